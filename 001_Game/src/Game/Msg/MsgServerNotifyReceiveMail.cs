/*
 * Server notice of one arriving mail as ClientMailData, type 14*256+7 = 3591. Deserialize passes
 * the field without out, so it fills the existing instance rather than replacing it.
 */
namespace Game.Msg
{
    public class MsgServerNotifyReceiveMail : MsgMail
    {
        protected const byte SubType = 7;
        public const ushort Type = BaseType * 256 + SubType;

        public ClientMailData m_stMailData = new ClientMailData();
        
        public MsgServerNotifyReceiveMail(): base() 
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stMailData);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stMailData);
        }
    }
}
