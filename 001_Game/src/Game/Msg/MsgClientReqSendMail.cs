/*
 * Client request to send a mail to a target by ID and name, with text, money, gold, experience,
 * m_uiPayNum and a list of item IDs. The type puts BaseType in the high byte: 14*256+1 = 3585.
 */
using System.Collections.Generic;
namespace Game.Msg
{
    public class MsgClientReqSendMail : MsgMail
    {
        protected const byte SubType = 1;
        public const ushort Type = BaseType * 256 + SubType;

        public uint m_uiTargetID;
        public string m_strTargetName = string.Empty;
        public string m_strContent = string.Empty;
        public uint m_uiMoney;
        public uint m_uiGold;
        public uint m_uiExp;
        public List<ulong> m_oVecItemIDVec = new List<ulong>();
        public uint m_uiPayNum;
        
        public MsgClientReqSendMail(): base() 
        {
            SetMsgType(Type);
        }

        /// <summary>
        /// m_uiPayNum goes on the wire before the item list even though it is declared after it;
        /// Deserialize must read in exactly this order, or every later field is misread.
        /// </summary>
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiTargetID);
            packet.Write(m_strTargetName);
            packet.Write(m_strContent);
            packet.Write(m_uiMoney);
            packet.Write(m_uiGold);
            packet.Write(m_uiExp);
            packet.Write(m_uiPayNum);
            packet.Write(m_oVecItemIDVec);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiTargetID);
            packet.Read(out m_strTargetName);
            packet.Read(out m_strContent);
            packet.Read(out m_uiMoney);
            packet.Read(out m_uiGold);
            packet.Read(out m_uiExp);
            packet.Read(out m_uiPayNum);
            packet.Read(out m_oVecItemIDVec);
        }
    }
}
