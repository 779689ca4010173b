/*
 * Holds one item's data and writes and reads its eight fields to a packet in a single fixed order.
 */
using P31;


namespace Game.Msg
{
    public class ClientSItemBase : IDynamicData
    {
        public uint m_uiItemID;
        public ushort m_usItemCount;
        public ushort m_usShopItemCount;

        public long m_lOnlyInt;		//物品累计消耗型使用的只有一个玩家才有的字段

        public uint m_uiUseTime;	//使用次数


        ///<summary>
        /// 物品状态ItemBase的ITEM_STATUS
        ///</summary>
        public byte m_btStatus;


        //装备容器ID，用于标记角色包裹和银行里的装备
        public byte m_btPackType;
        public byte m_btPackIndex;



        #region IDynamicData Members

        /// <summary>
        /// The order is ID, item count, shop item count, m_lOnlyInt, use time, status, pack type,
        /// pack index. Deserialize follows the same order, so a field added to one method must be
        /// added at the same place in the other.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            packet.Write(this.m_uiItemID);
            packet.Write(this.m_usItemCount);
            packet.Write(this.m_usShopItemCount);
            packet.Write(this.m_lOnlyInt);
            packet.Write(this.m_uiUseTime);
            packet.Write(this.m_btStatus);
            packet.Write(this.m_btPackType);
            packet.Write(this.m_btPackIndex);
        }

        /// <summary>
        /// Restores every field from the packet; none keeps the value it had before the call.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_uiItemID);
            packet.Read(out this.m_usItemCount);
            packet.Read(out this.m_usShopItemCount);
            packet.Read(out this.m_lOnlyInt);
            packet.Read(out this.m_uiUseTime);
            packet.Read(out this.m_btStatus);
            packet.Read(out this.m_btPackType);
            packet.Read(out this.m_btPackIndex);
        }

        #endregion
    }
}
