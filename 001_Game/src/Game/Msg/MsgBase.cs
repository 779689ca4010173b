namespace Game.Msg
{
    // Older message: a ushort type (SubType << 8 | BaseType, as the message classes write it) and a body written
    // through a DynamicPacket.
    public class MsgBase
    {
        private ushort m_MsgType;

        public void SetMsgType(ushort type)
        {
            m_MsgType = type;
        }

        public ushort GetMsgType()
        {
            return m_MsgType;
        }

        public byte GetBaseType()
        {
            return (byte)(m_MsgType & 0xFF);
        }

        public byte GetSubType()
        {
            return (byte)(m_MsgType >> 8);
        }

        public virtual void Serialize(DynamicPacket packet)
        {
        }

        public virtual void Deserialize(DynamicPacket packet)
        {
        }
    }
}
