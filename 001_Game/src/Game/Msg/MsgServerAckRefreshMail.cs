/*
 * Server reply to a refresh, type 14*256+6 = 3590, holding the mails as one ClientMailData list.
 * Deserialize replaces the list field through an out argument.
 */
using System.Collections.Generic;
namespace Game.Msg
{
    public class MsgServerAckRefreshMail : MsgMail
    {
        protected const byte SubType = 6;
        public const ushort Type = BaseType * 256 + SubType;

        public List<ClientMailData> m_oVecMailVec = new List<ClientMailData>();
        
        public MsgServerAckRefreshMail(): base() 
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_oVecMailVec);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_oVecMailVec);
        }
    }
}
