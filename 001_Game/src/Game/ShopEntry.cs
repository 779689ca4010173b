namespace Game
{
    // One item held in a bag slot: template id, count, server guid, place and flags. The names after
    // the first group are the same fields under the other versions' names.
    public class ShopEntry
    {
        public uint ItemId;
        public uint Count;
        public long Guid;
        public byte BagType;
        public byte Slot;
        public uint BindFlags;
        public uint LastUseTime;

        public uint CategoryId { get { return ItemId; } }
        public uint m_idItem { get { return ItemId; } }
        public uint TableId { get { return ItemId; } }
        public uint equip_tab_id { get { return ItemId; } }
        public uint ThisTableID { get { return ItemId; } }
        public uint itemID { get { return ItemId; } }
        public uint TypeID { get { return ItemId; } }
        public uint typeId { get { return ItemId; } }
        public uint conID { get { return ItemId; } }
        public uint equipId { get { return ItemId; } }

        public uint stack_cnt { get { return Count; } }
        public uint itemCount { get { return Count; } }
        public uint ItemNum { get { return Count; } }
        public uint hasNum { get { return Count; } }
        public uint m_byCount { get { return Count; } }

        public long id { get { return Guid; } }
        public long Uid { get { return Guid; } }
        public long GUID { get { return Guid; } }
        public long qwInstanceID { get { return Guid; } }
        public long uiID { get { return Guid; } }
        public long typeGuId { get { return Guid; } }

        public byte m_byPackType { get { return BagType; } }
        public byte m_byIndex { get { return Slot; } }
    }
}
