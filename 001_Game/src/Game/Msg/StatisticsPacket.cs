namespace Game.Msg
{
    // Traffic of one message type, kept by FlowStatistics.
    public class StatisticsPacket
    {
        public bool IsReceived;
        public uint Count;
        public byte BaseType;
        public byte SubType;
        public uint Traffic;
    }
}
