// One sale in detail: the brief row plus the item itself.
namespace Game.Msg
{
    public class AuctionDetailSale : IDynamicData
    {
        public AuctionBriefSale m_stBrief = new AuctionBriefSale();
        public ClientSItemData m_stItem = new ClientSItemData();

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(m_stBrief);
            packet.Write(m_stItem);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(m_stBrief);
            packet.Read(m_stItem);
        }
    }
}
