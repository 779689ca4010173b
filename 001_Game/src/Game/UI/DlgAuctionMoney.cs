/*
 * Runs a currency market window with two tabs. The buy tab pages through AuctionManager's money
 * auction list six rows at a time, and the sell tab lists the entries from getMoneySells together
 * with a count against a cap of 10 or 5, chosen by GameContext E(). OnShow switches to the buy
 * tab, shows the balances, clears the sort arrows, resets to the first page and sends the list
 * request. The public Refresh methods return early unless the dialog is prepared, visible and on
 * the matching tab, so they can be called at any time. Header clicks sort AuctionManager's shared
 * lists in place and then redraw.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using App.Configuration;
using App.Tiles;
using Flags;
using Game.UI.UICommon;
using Gameplay;
using Localization;
namespace Game.UI
{
    public class DlgAuctionMoney : DlgBase<DlgAuctionMoney, DlgAuctionMoneyBehaviour>
    {
        /// <summary>
        /// Rows per buy page. Both getMaxPage and gatCurConsignInfos divide and slice by this
        /// value.
        /// </summary>
        private const int PageCount = 6;
        /// <summary>
        /// Sort direction flags, which each header click flips. When a flag is true the Up arrow is
        /// shown, and when it is false the Down arrow is shown. Reset clears only the first three
        /// flags.
        /// </summary>
        private bool isIdSortDown = false;
        private bool isTimeSortDown = false;
        private bool isFreeSortDown = false;
        private bool isTitle1SortDown = false;
        private bool isTitle2SortDown = false;
        private bool isTitle3SortDown = false;
        /// <summary>
        /// Zero-based index of the buy page. It is shown as iCurPage + 1 and clamped in
        /// RefreshBuyList.
        /// </summary>
        private int iCurPage = 0;

        public override string fileName
        {
            get
            {
                return StringTable.Wo();
            }
        }

        public override int layer
        {
            get
            {
                return 0;
            }
        }

        #region override method

        /// <summary>
        /// Puts the window into its default state: buy tab checked, sell group hidden and page 0.
        /// The rows themselves are not drawn here, because RefreshBuyList must run once the
        /// requested data is there.
        /// </summary>
        protected override void OnShow()
        {
            GetBehaviour().m_Checkbox_Buy.bChecked = true;
            GetBehaviour().m_Group_Buy.SetVisible(true);
            GetBehaviour().m_Group_Sell.SetVisible(false);
            GetBehaviour().m_Label_Gold.SetText(Game.Logic.RoleBag.Instance.Gold.ToString());
            GetBehaviour().m_Label_Money.SetText(Game.Logic.RoleBag.Instance.Money.ToString());
            iCurPage = 0;
            Reset();
            AuctionManager.GetInstance().SendMoneyListRequest();
        }

        /// <summary>
        /// Rebuilds the visible buy page from scratch. It first clamps the page, then updates the
        /// page label, then clears the list and adds one row for each listing in the current slice.
        /// </summary>
        public void RefreshBuyList()
        {
            if (!Prepared || !IsVisible() || !GetBehaviour().m_Checkbox_Buy.bChecked)
            {
                return;
            }
            // Keeps the page in range when the list shrinks. For example, with 13 listings there
            // are 3 pages, and a user on page index 2 who sees the list drop to 12 listings is
            // moved to index 1.
            if (iCurPage > getMaxPage() - 1)
            {
                iCurPage = getMaxPage() - 1;
            }
            GetBehaviour().m_Label_Page.SetText(string.Format(StringTable.uR(), iCurPage + 1, getMaxPage()));
            // The paging controls are hidden when everything fits on one page.
            GetBehaviour().m_Group_Page.SetVisible(getMaxPage() > 1);
            GetBehaviour().m_List.Clear();
            List<AuctionListing> consignInfos = gatCurConsignInfos();
            foreach (var info in consignInfos)
            {
                var data = GetBehaviour().m_List.AddListItem();
                if (null != data)
                {
                    data.Data = info;
                    // The first column shows the total, which is unit value times amount. For
                    // example, UnitPrice = 3 and Units = 200 gives 600. Both factors are multiplied
                    // directly, so large values can overflow the integer type.
                    data.SetText(StringTable.Wg(), (info.UnitPrice * info.Units).ToString());
                    data.SetText(StringTable.WP(), info.Units.ToString());
                    data.SetText(StringTable.Wp(), StringTable.GF());
                    data.SetText(StringTable.WQ(), info.UnitPrice.ToString());
                }
            }
        }

        /// <summary>
        /// Redraws the player's own listings. It does nothing while the sell list is null.
        /// </summary>
        public void RefreshSellList()
        {
            if (!Prepared || !IsVisible() || !GetBehaviour().m_Checkbox_Sell.bChecked)
            {
                return;
            }
            if (null == AuctionManager.GetInstance().getMoneySells())
            {
                return;
            }
            // These caps must match the ones in OnRealSellItem, or the count shown here will
            // disagree with what selling allows.
            int maxCount = 0;
            if (GameContext.GetInstance().E())
            {
                maxCount = 10;
            }
            else
            {
                maxCount = 5;
            }
            // Shows the count against the cap. For example, 3 listings with a cap of 5 are shown
            // with the values 3 and 5.
            GetBehaviour().m_Label_Sell.SetText(string.Format(StringTable.uR(), AuctionManager.GetInstance().getMoneySells().Count, maxCount));
            GetBehaviour().m_List_Sell.Clear();
            foreach (var info in AuctionManager.GetInstance().getMoneySells())
            {
                var data = GetBehaviour().m_List_Sell.AddListItem();
                if (null != data)
                {
                    data.Data = info;
                    // The total is computed the same way as on the buy tab.
                    data.SetText(StringTable.Wg(), (info.UnitPrice * info.Units).ToString());
                    // The fee column is shown as amount times 10. For example, Units = 50 shows 500.
                    data.SetText(StringTable.Wq(), (info.Units * 10).ToString());
                    {
                        System.DateTime now = ServerClock.Instance().GetServerTime();
                        // Remaining time is taken from LeftSeconds, read as seconds. Only the Hours,
                        // Minutes and Seconds parts are printed, so whole days are not shown: a
                        // span of 26 hours displays as 2 hours.
                        System.TimeSpan span = now.AddSeconds(info.LeftSeconds).ToLocalTime() - ServerClock.Instance().GetServerTime();
                        string strTime = string.Format(StringTable.uw(), span.Hours, span.Minutes, span.Seconds);
                        data.SetText(StringTable.uO(), strTime);              
                    } 
                }
            }
        }
        /// <summary>
        /// Updates only the gold and money balances, whatever tab is selected.
        /// </summary>
        public void RefreshMoney()
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }
            GetBehaviour().m_Label_Gold.SetText(Game.Logic.RoleBag.Instance.Gold.ToString());
            GetBehaviour().m_Label_Money.SetText(Game.Logic.RoleBag.Instance.Money.ToString());
        }

        /// <summary>
        /// Wires the title checkboxes to the three buy-list sorts. The sell-list sort handlers
        /// below are not registered here.
        /// </summary>
        public override void RegisterEvent()
        {
            GetBehaviour().m_List.RegisterListOnClickEventHandler(OnListItemBuyClicked);
            GetBehaviour().m_List_Sell.RegisterListOnClickEventHandler(OnListItemSellClicked);
            GetBehaviour().m_Checkbox_Buy.RegisterOnCheckEventHandler(OnSelectBuyType);
            GetBehaviour().m_Checkbox_Sell.RegisterOnCheckEventHandler(OnSelectSellType);
            GetBehaviour().m_Button_Ok1.RegisterClickEventHandler(OnRealSellItem);
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnDlgClose);
            GetBehaviour().m_Button_Left.RegisterClickEventHandler(OnPagePrevious);
            GetBehaviour().m_Button_Right.RegisterClickEventHandler(OnPageNext);
            GetBehaviour().m_Checkbox_Title1.RegisterOnClickEventHandler(OnIDSort);
            GetBehaviour().m_Checkbox_Title2.RegisterOnClickEventHandler(OnTimeSort);
            GetBehaviour().m_Checkbox_Title3.RegisterOnClickEventHandler(OnFreeSort);
        }

        #endregion


        #region Event
        /// <summary>
        /// Each row's Data is the AuctionListing set in RefreshBuyList. A row without data returns
        /// false and opens nothing.
        /// </summary>
        private bool OnListItemBuyClicked(IXUIListItem data)
        {
            if (null == data || null == data.Data)
            {
                return false;
            }
           
            DlgAuctionMoneyBuy.singleton.Show(data.Data as AuctionListing);
            return true;
        }
        /// <summary>
        /// Opens the cancel dialog for the player's own listing. A row without data is ignored.
        /// </summary>
        private bool OnListItemSellClicked(IXUIListItem data)
        {
            if (null == data|| null== data.Data)
            {
                return false;
            }
            
            DlgAuctionMoneyCancel.singleton.Show(data.Data as AuctionListing);
            return true;
        }
        /// <summary>
        /// Acts only when the box becomes checked. Reset changes the arrows and flags but neither
        /// re-sorts nor redraws, so the shared list keeps its last sort order.
        /// </summary>
        private bool OnSelectBuyType(IXUICheckBox box)
        {
            if (box.bChecked)
            {
                GetBehaviour().m_Group_Buy.SetVisible(true);
                GetBehaviour().m_Group_Sell.SetVisible(false);
                Reset();
            }
            return true;
        }
        /// <summary>
        /// Sends the request for the player's own listings only when the box becomes checked, and
        /// leaves the drawing to RefreshSellList.
        /// </summary>
        private bool OnSelectSellType(IXUICheckBox box)
        {
            if (box.bChecked)
            {
                GetBehaviour().m_Group_Buy.SetVisible(false);
                GetBehaviour().m_Group_Sell.SetVisible(true);
                AuctionManager.GetInstance().SendMyAuctionListRequest();
            }
            return true;
        }
        /// <summary>
        /// Refuses to open the sell dialog when the player's current listings reach the cap. For
        /// example, with a cap of 5 and five listings already placed, the warning text is shown and
        /// false is returned.
        /// </summary>
        private bool OnRealSellItem(IXUIButton btn)
        {
            if (GameContext.GetInstance().E())
            {
                if (AuctionManager.GetInstance().getMoneySells().Count >= 10)
                {
                    DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.WM()));
                    return false;
                }
            }
            else
            {
                if (AuctionManager.GetInstance().getMoneySells().Count >= 5)
                {
                    DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.WM()));
                    return false;
                }
            }
            
            DlgAuctionMoneySell.singleton.SetVisible(true);
            return true;
        }
        private bool OnDlgClose(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }
        /// <summary>
        /// Moves back only when a previous page exists, and redraws only when the page has changed.
        /// </summary>
        private bool OnPagePrevious(IXUIButton btn)
        {
            if (iCurPage > 0)
            {
                iCurPage--;
                RefreshBuyList();
            }
            return true;
        }
        /// <summary>
        /// Moves forward only while iCurPage is below the last index, getMaxPage() - 1.
        /// </summary>
        private bool OnPageNext(IXUIButton btn)
        {
            if (iCurPage < getMaxPage() - 1)
            {
                iCurPage++;
                RefreshBuyList();
            }
            return true;
        }

        /// <summary>
        /// Does nothing on an empty list. The first click after Reset flips the flag from false to
        /// true, shows the Up arrow and sorts by field d with that direction, then redraws the
        /// current page.
        /// </summary>
        private bool OnIDSort(IXUICheckBox box)
        {
            if (AuctionManager.GetInstance().getMoneyAuctions().Count > 0)
            {
                isIdSortDown = !isIdSortDown;
                if (isIdSortDown)
                {
                    GetBehaviour().m_Texture_Title1_Down.SetVisible(false);
                    GetBehaviour().m_Texture_Title1_Up.SetVisible(true);
                }
                else
                {
                    GetBehaviour().m_Texture_Title1_Down.SetVisible(true);
                    GetBehaviour().m_Texture_Title1_Up.SetVisible(false);
                }
                AuctionManager.AuctionSortComparer consignInfoComparer = new AuctionManager.AuctionSortComparer(isIdSortDown, AuctionManager.SortField.d);
                // The sort reorders AuctionManager's own list, so the new order persists for
                // paging and for later redraws until the list is replaced.
                AuctionManager.GetInstance().getMoneyAuctions().Sort(consignInfoComparer);
                RefreshBuyList();
            }
            return true;
        }
        /// <summary>
        /// Works the same way as OnIDSort, but uses its own flag, the second header's arrows and
        /// field E.
        /// </summary>
        private bool OnTimeSort(IXUICheckBox box)
        {
            if (AuctionManager.GetInstance().getMoneyAuctions().Count > 0)
            {
                isTimeSortDown = !isTimeSortDown;
                if (isTimeSortDown)
                {
                    GetBehaviour().m_Texture_Title2_Down.SetVisible(false);
                    GetBehaviour().m_Texture_Title2_Up.SetVisible(true);
                }
                else
                {
                    GetBehaviour().m_Texture_Title2_Down.SetVisible(true);
                    GetBehaviour().m_Texture_Title2_Up.SetVisible(false);
                }
                AuctionManager.AuctionSortComparer consignInfoComparer = new AuctionManager.AuctionSortComparer(isTimeSortDown, AuctionManager.SortField.E);
                AuctionManager.GetInstance().getMoneyAuctions().Sort(consignInfoComparer);
                RefreshBuyList();
            }
            return true;
        }
        
        /// <summary>
        /// Works the same way as OnIDSort, but uses its own flag, the third header's arrows and
        /// field F.
        /// </summary>
        private bool OnFreeSort(IXUICheckBox box)
        {
            if (AuctionManager.GetInstance().getMoneyAuctions().Count > 0)
            {
                isFreeSortDown = !isFreeSortDown;
                if (isFreeSortDown)
                {
                    GetBehaviour().m_Texture_Title3_Down.SetVisible(false);
                    GetBehaviour().m_Texture_Title3_Up.SetVisible(true);
                }
                else
                {
                    GetBehaviour().m_Texture_Title3_Down.SetVisible(true);
                    GetBehaviour().m_Texture_Title3_Up.SetVisible(false);
                }
                AuctionManager.AuctionSortComparer consignInfoComparer = new AuctionManager.AuctionSortComparer(isFreeSortDown, AuctionManager.SortField.F);
                AuctionManager.GetInstance().getMoneyAuctions().Sort(consignInfoComparer);
                RefreshBuyList();
            }
            return true;
        }
        /// <summary>
        /// Sorts the sell list in place by field d and redraws it. It reuses the first header's
        /// arrow textures but keeps its own direction flag.
        /// </summary>
        private bool OnTitle1Sort(IXUICheckBox box)
        {
            if (AuctionManager.GetInstance().getMoneySells().Count > 0)
            {
                isTitle1SortDown = !isTitle1SortDown;
                if (isTitle1SortDown)
                {
                    GetBehaviour().m_Texture_Title1_Down.SetVisible(false);
                    GetBehaviour().m_Texture_Title1_Up.SetVisible(true);
                }
                else
                {
                    GetBehaviour().m_Texture_Title1_Down.SetVisible(true);
                    GetBehaviour().m_Texture_Title1_Up.SetVisible(false);
                }
                AuctionManager.AuctionSortComparer consignInfoComparer = new AuctionManager.AuctionSortComparer(isTitle1SortDown, AuctionManager.SortField.d);
                AuctionManager.GetInstance().getMoneySells().Sort(consignInfoComparer);
                RefreshSellList();
            }
            return true;
        }
        /// <summary>
        /// Sorts the sell list in place by field e, sets the second header's arrows from
        /// isTitle2SortDown and redraws the sell tab.
        /// </summary>
        private bool OnTitle2Sort(IXUICheckBox box)
        {
            if (AuctionManager.GetInstance().getMoneySells().Count > 0)
            {
                isTitle2SortDown = !isTitle2SortDown;
                if (isTitle2SortDown)
                {
                    GetBehaviour().m_Texture_Title2_Down.SetVisible(false);
                    GetBehaviour().m_Texture_Title2_Up.SetVisible(true);
                }
                else
                {
                    GetBehaviour().m_Texture_Title2_Down.SetVisible(true);
                    GetBehaviour().m_Texture_Title2_Up.SetVisible(false);
                }
                AuctionManager.AuctionSortComparer consignInfoComparer = new AuctionManager.AuctionSortComparer(isTitle2SortDown, AuctionManager.SortField.e);
                AuctionManager.GetInstance().getMoneySells().Sort(consignInfoComparer);
                RefreshSellList();
            }
            return true;
        }

        /// <summary>
        /// Flips isTitle3SortDown, sorts the sell list in place by field F with that direction and
        /// redraws the sell tab.
        /// </summary>
        private bool OnTitle3Sort(IXUICheckBox box)
        {
            if (AuctionManager.GetInstance().getMoneySells().Count > 0)
            {
                isTitle3SortDown = !isTitle3SortDown;
                if (isTitle2SortDown)
                {
                    GetBehaviour().m_Texture_Title3_Down.SetVisible(false);
                    GetBehaviour().m_Texture_Title3_Up.SetVisible(true);
                }
                else
                {
                    GetBehaviour().m_Texture_Title3_Down.SetVisible(true);
                    GetBehaviour().m_Texture_Title3_Up.SetVisible(false);
                }
                AuctionManager.AuctionSortComparer consignInfoComparer = new AuctionManager.AuctionSortComparer(isTitle3SortDown, AuctionManager.SortField.F);
                AuctionManager.GetInstance().getMoneySells().Sort(consignInfoComparer);
                RefreshSellList();
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Returns the three buy-tab headers to the Down arrow with their flags false. The sell-tab
        /// flags are left as they are.
        /// </summary>
        private void Reset()
        {
            isIdSortDown = false;
            GetBehaviour().m_Texture_Title1_Down.SetVisible(true);
            GetBehaviour().m_Texture_Title1_Up.SetVisible(false);
            isTimeSortDown = false;
            GetBehaviour().m_Texture_Title2_Down.SetVisible(true);
            GetBehaviour().m_Texture_Title2_Up.SetVisible(false);
            isFreeSortDown = false;
            GetBehaviour().m_Texture_Title3_Down.SetVisible(true);
            GetBehaviour().m_Texture_Title3_Up.SetVisible(false);
        }
        /// <summary>
        /// Returns the page count, which is never less than 1. For example, 13 listings give
        /// ceil(13 / 6) = 3 pages, and 0 listings give 0, which is raised to 1. A null list also
        /// counts as one page.
        /// </summary>
        private int getMaxPage()
        {
            if (null == AuctionManager.GetInstance().getMoneyAuctions())
            {
                return 1;
            }
            else
            {
                int MaxPage = Mathf.CeilToInt((AuctionManager.GetInstance().getMoneyAuctions().Count * 1.0f) / PageCount);
                return Math.Max(MaxPage, 1);
            }

        }
        /// <summary>
        /// Slices the current page out of the shared list. Every page before the last takes exactly
        /// PageCount rows, and the last page takes the remainder. For example, 13 listings on page
        /// index 2 give GetRange(12, 1). An empty list yields GetRange(0, 0), and a page index past
        /// the last page yields an empty list.
        /// </summary>
        private List<AuctionListing> gatCurConsignInfos()
        {
            List<AuctionListing> list = new List<AuctionListing>();
            if (null != AuctionManager.GetInstance().getMoneyAuctions())
            {
                if (iCurPage < getMaxPage() - 1)
                {
                    list = AuctionManager.GetInstance().getMoneyAuctions().GetRange(iCurPage * PageCount, PageCount);
                }
                else if (iCurPage == getMaxPage() - 1)
                {
                    list = AuctionManager.GetInstance().getMoneyAuctions().GetRange(iCurPage * PageCount, AuctionManager.GetInstance().getMoneyAuctions().Count - iCurPage * PageCount);
                }
            }
            return list;
        }
    }
}
