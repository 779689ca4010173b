namespace Game.Msg
{
    // An older message as sent, in this family's frame (as Flags.ServerConnection reads it): an int32 length that
    // counts the 6-byte header, the ushort type, then the body.
    public class SendMsgPacket : DynamicPacket
    {
        public const int HeaderLength = 6;

        public SendMsgPacket(MsgBase msg)
        {
            Write(0);
            Write(msg.GetMsgType());
            msg.Serialize(this);
            memStream.Position = 0;
            Write(GetLength());
            memStream.Position = memStream.Length;
        }

        public int GetLength()
        {
            return (int)memStream.Length;
        }
    }
}
