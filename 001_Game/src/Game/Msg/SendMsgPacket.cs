namespace Game.Msg
{
    // An older message as sent: its ushort type, then its body.
    public class SendMsgPacket : DynamicPacket
    {
        public SendMsgPacket(MsgBase msg)
        {
            Write(msg.GetMsgType());
            msg.Serialize(this);
        }

        public int GetLength()
        {
            return (int)memStream.Length;
        }
    }
}
