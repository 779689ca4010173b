/*
 * Shows the first-purchase reward items and lets the player open the top-up screen. OnShow fills
 * the item list from the first row of the first-pay award table, adding the one reward that
 * depends on profession. It stores each Item on its list entry so that a click can show that
 * item's tip. Closing sets Payment.UserCloseFirstPay before hiding, and the top-up button opens
 * the DlgTopUp charge screen.
 */
using System;

namespace Game.UI
{
    public class DlgFirstTopup : DlgBase<DlgFirstTopup, DlgFirstTopupBehaviour>
    {
        public override string fileName
        {
            get { return "DlgFirstTopup.UI"; }
        }
        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed item slots; it gets the five OnShow fills.
            for (int i = uiBehaviour.m_Group_Item.Count; i < 5; i++) uiBehaviour.m_Group_Item.AddListItem();
        }

        public override void Reset()
        {
            
        }
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonClose);
            uiBehaviour.m_Group_Item.RegisterListOnClickEventHandler(OnClickShowItemTip);
            uiBehaviour.m_Button_TopUp.RegisterClickEventHandler(OnShowCharge);
        }
        protected override void RefreshImplement()
        {

        }
        /// <summary>
        /// Returns false only when the entry or its data is missing. Data that is not an Item shows
        /// no tip but still returns true.
        /// </summary>
        bool OnClickShowItemTip(UICommon.IXUIListItem uiListItem)
        {
            if (uiListItem == null || uiListItem.Data == null)
            {
                return false;
            }
            Item item = uiListItem.Data as Item;
            if (item != null)
            {
                Game.Common.Singleton<TipManager>.singleton.ShowTipForItemCsv(item);
            }
            return true;
        }

        protected override void OnShow()
        {
            var xuiList = uiBehaviour.m_Group_Item;
            if (xuiList == null) return;
            // An empty award table leaves the list exactly as it was before.
            if (DataFirstpayawardManager.Instance.DataList.Count == 0) return;
            DataFirstpayaward data = DataFirstpayawardManager.Instance.DataList[0];
            // Profession is used as a 1-based index, and this check keeps Profession-1 within both
            // lists. For example, profession 3 needs each list to hold at least 3 entries, or
            // nothing is filled.
            if (PlayerRole.Instance.Profession > data.FirstPayAwardItemID1.Count || PlayerRole.Instance.Profession > data.FirstPayAwardItem1num.Count)
            {
                return;
            }
            // The profession-specific reward takes the last slot, so list slot i shows items[i].
            int[] items = { 
                            data.FirstPayAwardItemID2,
                            data.FirstPayAwardItemID3,
                            data.FirstPayAwardItemID4,
                            data.FirstPayAwardItemID5,
                            data.FirstPayAwardItemID1[PlayerRole.Instance.Profession-1]};
            // Parallel to items: counts[i] is the amount shown for items[i].
            int[] counts = { 
                            data.FirstPayAwardItem2num,
                            data.FirstPayAwardItem3num,
                            data.FirstPayAwardItem4num,
                            data.FirstPayAwardItem5num,
                            data.FirstPayAwardItem1num[PlayerRole.Instance.Profession-1]};
            // Fills at most min(list size, 5) slots. Any extra list entries are not touched.
            for (int i = 0; i < xuiList.Count && i < items.Length; ++i)
            {
                var item = xuiList.GetItemByIndex(i);
                if (item == null) continue;
                Item temItem = ItemManager.Instance.GetItem(items[i]);
                // The slot is cleared before the null check, so an unknown item id leaves it blank
                // instead of showing stale data.
                item.Clear();
                if (temItem == null) continue;
                item.Id = temItem.Base.ID;
                item.DataType = 1;
                // OnClickShowItemTip reads this Data back to find the item for the tip.
                item.Data = temItem;
                item.SetText(0, Function.GetNumKString(counts[i]));
                item.SetText(1, temItem.Base.ItemName);
                item.SetIconTexture(temItem.Base.IconFile);
                item.SetQuality(temItem.Base.Quality);
                item.SetEnable(true);
            }
        }

        public void ShowFirstChargeAward()
        {
            SetVisible(true);
        }

        public bool OnButtonClose(UICommon.IXUIButton iXUIButton)
        {
            // The flag is set before hiding, so closing always records that the player dismissed
            // the offer.
            Game.Logic.Payment.Instance.UserCloseFirstPay = true;
            SetVisible(false);
            return true;
        }

        public bool OnShowCharge(UICommon.IXUIButton iXUIButton)
        {
            DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.ShowCharge();
            return true;
        }
    }
}
