/*
 * Client request to delete several mails at once, type 14*256+11 = 3595, sending their IDs as one
 * uint list. Deserialize replaces the list through an out argument.
 */
using System.Collections.Generic;
namespace Game.Msg
{
    public class MsgClientReqMassDeleteMail : MsgMail
    {
        protected const byte SubType = 11;
        public const ushort Type = BaseType * 256 + SubType;

        public List<uint> m_oVecMailList = new List<uint>();
        
        public MsgClientReqMassDeleteMail(): base() 
        {
            SetMsgType(Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_oVecMailList);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_oVecMailList);
        }
    }
}
