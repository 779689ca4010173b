/*
 * The soul-equip request of DlgEquipSoul and DlgEquipSoulTemper: the source and target items
 * (ful/fun are the same two ids), their slots and the extra cost.
 */
namespace J
{
    public class SoulEquipRequest : global::App.Gameplay.GameplayMessage
    {
        public ulong SourceItemGUID;
        public ulong DestItemGUID;
        public byte SourceSlot;
        public byte DestSlot;
        public uint CostBGold;

        public ulong ful
        {
            get { return SourceItemGUID; }
            set { SourceItemGUID = value; }
        }

        public ulong fun
        {
            get { return DestItemGUID; }
            set { DestItemGUID = value; }
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(SourceItemGUID);
            stream.Write(DestItemGUID);
            stream.Write(SourceSlot);
            stream.Write(DestSlot);
            stream.Write(CostBGold);
        }
    }
}
