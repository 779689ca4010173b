using System.Collections.Generic;

// One mail of the mailbox as the server sends it (refresh list, new-mail notice).
namespace Game.Msg
{
    public class ClientMailData : IDynamicData
    {
        public uint m_uiID;
        public bool m_bNew;
        public uint m_uiCreateTime;
        public uint m_uiMoney;
        public uint m_uiGold;
        public uint m_uiPayNum;
        public List<ulong> m_oVecItemIDVec = new List<ulong>();
        public List<ClientSItemData> m_oVecItemVec = new List<ClientSItemData>();

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiID);
            packet.Write(m_bNew);
            packet.Write(m_uiCreateTime);
            packet.Write(m_uiMoney);
            packet.Write(m_uiGold);
            packet.Write(m_uiPayNum);
            packet.Write(m_oVecItemIDVec);
            packet.Write(m_oVecItemVec);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiID);
            packet.Read(out m_bNew);
            packet.Read(out m_uiCreateTime);
            packet.Read(out m_uiMoney);
            packet.Read(out m_uiGold);
            packet.Read(out m_uiPayNum);
            packet.Read(out m_oVecItemIDVec);
            packet.Read(out m_oVecItemVec);
        }
    }
}
