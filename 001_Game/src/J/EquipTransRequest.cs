/*
 * The equipment transfer request of DlgEquipTrans: the properties of the source item (fwt) move onto
 * the target item (fwu). RoleEquip has no two-item transfer (its inherit message carries one id).
 */
namespace J
{
    public class EquipTransRequest : global::App.Gameplay.GameplayMessage
    {
        public ulong SourceItemGUID;
        public ulong DestItemGUID;

        public ulong fwt
        {
            get { return SourceItemGUID; }
            set { SourceItemGUID = value; }
        }

        public ulong fwu
        {
            get { return DestItemGUID; }
            set { DestItemGUID = value; }
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(SourceItemGUID);
            stream.Write(DestItemGUID);
        }
    }
}
