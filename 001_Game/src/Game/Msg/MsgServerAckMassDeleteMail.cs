/*
 * Server reply to a mass delete, type 14*256+12 = 3596, carrying a list of MailDeleteResult
 * entries, the plural counterpart of the single-delete reply. Deserialize replaces the list
 * through an out argument.
 */
using System.Collections.Generic;
namespace Game.Msg
{
    public class MsgServerAckMassDeleteMail : MsgMail
    {
        protected const byte SubType = 12;
        public const ushort Type = BaseType * 256 + SubType;

        public List<MailDeleteResult> m_oVecResultList = new List<MailDeleteResult>();
        
        public MsgServerAckMassDeleteMail(): base() 
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_oVecResultList);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_oVecResultList);
        }
    }
}
