// The notice opened when a senior equipment item is gained: shows that item's name until closed.
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgGetSeniorEquip : DlgBase<DlgGetSeniorEquip, DlgGetSeniorEquipBehaviour>
    {
        public override string fileName { get { return "DlgGetSeniorEquip.UI"; } }

        public uint ItemID { get; private set; }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        public void Show(uint itemId)
        {
            ItemID = itemId;
            SetVisible(true);
            Refresh();
        }

        protected override void OnRefresh()
        {
            Item item = ItemManager.Instance.GetItem((int)ItemID);
            uiBehaviour.m_Label_Name.SetText(item != null && item.Base != null ? item.Base.ItemName : string.Empty);
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
