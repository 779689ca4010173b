// One row of the auction sale list: sale id, item template, count, price and money type.
namespace Game.Msg
{
    public class AuctionBriefSale : IDynamicData
    {
        public uint m_uiID;
        public uint m_uiItemID;
        public byte m_btCount;
        public uint m_uiPrice;
        public byte m_btMoneyType;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_uiID);
            packet.Write(m_uiItemID);
            packet.Write(m_btCount);
            packet.Write(m_uiPrice);
            packet.Write(m_btMoneyType);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out m_uiID);
            packet.Read(out m_uiItemID);
            packet.Read(out m_btCount);
            packet.Read(out m_uiPrice);
            packet.Read(out m_btMoneyType);
        }
    }
}
