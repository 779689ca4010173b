global using EquipItem = Game.EquipItem;

namespace Game
{
    // The bag-slot side of an equip item: its server entry and its detail payload. The other-version
    // callers reach the same two parts under their own names, joined here.
    public partial class EquipItem
    {
        public class ExtraInfo
        {
            public byte Kind;
            public object Payload;

            public object Data { get { return Payload; } set { Payload = value; } }
            public object Details { get { return Payload; } set { Payload = value; } }
        }

        private ShopEntry m_Entry = new ShopEntry();
        private ExtraInfo m_Extra = new ExtraInfo();

        public ShopEntry Entry { get { return m_Entry; } set { m_Entry = value; } }
        public ShopEntry Template { get { return m_Entry; } }
        public ShopEntry Info { get { return m_Entry; } }
        public ShopEntry info { get { return m_Entry; } }
        public ShopEntry bag_obj { get { return m_Entry; } }
        public ShopEntry mTmpData { get { return m_Entry; } }
        public ShopEntry PetStudyItem { get { return m_Entry; } }
        public ShopEntry type_has { get { return m_Entry; } }
        public ShopEntry inventoryInfo { get { return m_Entry; } }
        public ShopEntry baseInfo { get { return m_Entry; } }
        public ShopEntry body { get { return m_Entry; } }

        // The other-version view of an item of the program's bag (RoleBag) or equipment (RoleEquip).
        public static EquipItem Of(client.protocol.CItemData data)
        {
            EquipItem item = new EquipItem();
            item.Entry.ItemId = data.m_oItemBase.m_dwItemID;
            item.Entry.Count = data.m_oItemBase.m_wItemCount;
            item.Entry.Guid = (long)data.m_oItemBase.m_qwUniqID;
            item.Entry.BagType = data.m_oItemBase.m_btBagType;
            item.Entry.Slot = data.m_oItemBase.m_btBagIndex;
            item.Entry.LastUseTime = data.m_oItemBase.m_dwUseTime;
            item.Extra.Payload = data.m_oItemDetail;
            return item;
        }

        public ExtraInfo Extra { get { return m_Extra; } set { m_Extra = value; } }
        public ExtraInfo mDetailData { get { return m_Extra; } }
    }
}
