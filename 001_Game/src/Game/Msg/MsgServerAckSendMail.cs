/*
 * Server reply to a send-mail request, type 14*256+2 = 3586, whose body is only a boolean result
 * written and read as one value.
 */
namespace Game.Msg
{
    public class MsgServerAckSendMail : MsgMail
    {
        protected const byte SubType = 2;
        public const ushort Type = BaseType * 256 + SubType;

        public bool m_bResult;
        
        public MsgServerAckSendMail(): base() 
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_bResult);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_bResult);
        }
    }
}
