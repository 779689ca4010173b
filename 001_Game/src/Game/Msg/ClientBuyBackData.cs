/*
 * Carries one buy-back entry, an item and its buy-back price, to and from a dynamic packet,
 * reading fields in the order they are written.
 */
namespace Game.Msg
{
    public class ClientBuyBackData : IDynamicData
    {
        public ClientSItemData m_stItem = new ClientSItemData();
        public uint m_uiBuyBackPrice;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write<ClientSItemData>(this.m_stItem);
            packet.Write<uint>(this.m_uiBuyBackPrice);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read<ClientSItemData>(this.m_stItem);
            packet.Read(out this.m_uiBuyBackPrice);
        }
    }
}
