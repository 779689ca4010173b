/*
 * Server reply to a single delete, type 14*256+4 = 3588, whose body is defined by
 * MailDeleteResult. Deserialize passes the result without out, so the instance created at
 * construction is filled.
 */
namespace Game.Msg
{
    public class MsgServerAckDeleteMail : MsgMail
    {
        protected const byte SubType = 4;
        public const ushort Type = BaseType * 256 + SubType;

        public MailDeleteResult m_stDeleteResult = new MailDeleteResult();
        
        public MsgServerAckDeleteMail(): base() 
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stDeleteResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stDeleteResult);
        }
    }
}
