// The roulette dialog Reward opens with the item, its prize list and gold price; the spin result comes back in OnMsgServerAckRouletteAward.
using Game.UI.UICommon;
using Game.Msg;

namespace Game.UI
{
    public class DlgRoulette : DlgBase<DlgRoulette, DlgRouletteBehaviour>
    {
        public override string fileName { get { return "DlgRoulette.UI"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        public uint ItemID { get; private set; }
        public ClientSItemBase[] RouletteItems { get; private set; }
        public uint GoldPrice { get; private set; }
        public byte AwardResult { get; private set; }
        public ClientSItemBase AwardItem { get; private set; }

        public void OpenRoulette(uint itemId, ClientSItemBase[] items, uint goldPrice)
        {
            ItemID = itemId;
            RouletteItems = items;
            GoldPrice = goldPrice;
            AwardItem = null;
            SetVisible(true);
            Refresh();
        }

        public void OnMsgServerAckRouletteAward(byte result, ClientSItemBase item)
        {
            AwardResult = result;
            AwardItem = item;
            Refresh();
        }

        protected override void OnRefresh()
        {
            uiBehaviour.m_Label_Money.SetText(GoldPrice.ToString());
            uiBehaviour.m_List_Item.Clear();
            if (RouletteItems == null)
            {
                return;
            }
            foreach (ClientSItemBase rouletteItem in RouletteItems)
            {
                IXUIListItem item = uiBehaviour.m_List_Item.AddListItem();
                if (item != null)
                {
                    item.Data = rouletteItem;
                }
            }
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
