namespace Game.Msg
{
    // An older message as received: its type and the body bytes, read back through RecvMsgPacket.
    public class MsgDynamic : MsgBase
    {
        private byte[] m_Buffer;
        private int m_DataLength;

        public MsgDynamic(ushort type, byte[] buffer, int dataLength)
        {
            SetMsgType(type);
            m_Buffer = buffer;
            m_DataLength = dataLength;
        }

        public byte[] Buffer
        {
            get { return m_Buffer; }
        }

        public int GetDataLength()
        {
            return m_DataLength;
        }

        // The whole frame, header and body, as SendMsgPacket lays it out.
        public int GetLength()
        {
            return m_DataLength + SendMsgPacket.HeaderLength;
        }
    }
}
