/*
 * Drives the auction window: cached listings are shown twenty per page and re-sorted in place, a
 * chain of five filter buttons builds an AuctionSearchRequest, and the player's consignments are
 * listed with their remaining time. Each filter choice resets and refills the options of every
 * later button. It often auto-selects the first option, so one pick cascades down the chain. Sort
 * field and direction are stored on AuctionManager.Instance rather than on the dialog, so OnShow
 * keeps them. Listing data is only read and sorted here; AuctionManager owns it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Game;
using App.Configuration;
using App.Tiles;
using Catalog;
using Codes;
using Core;
using Flags;
using Gameplay;
using Localization;
using Network.Messages;

namespace Game.UI
{
    /// <summary>
    /// Filter state is held in the m_temp* fields and the m_Is* enable flags near the end. The
    /// m_Auciton* lists hold the options each filter button offers, and OnTypeListClick uses a
    /// clicked row's index directly as an index into the matching list.
    /// </summary>
    public class DlgAuction : DlgBase<DlgAuction, DlgAuctionBehaviour>
    {
        #region 属性
        public override string fileName
        {
            get { return "UI/Dialog/DlgAuction"; }
        }
        public override int layer
        {
            get { return 0; }
        }
        #endregion
        #region Enum
        /// <summary>
        /// Names the five filter buttons in chain order, from Type (first level) to Level3 (fifth).
        /// None is the default of m_curListenButtonType, and for it SetListData only clears the
        /// option list.
        /// </summary>
        private enum enumButtonType
        {
            None,
            Type,
            Kind,
            Level1,
            Level2,
            Level3
        }
        #endregion
        #region RegisterEvent

        /// <summary>
        /// The sort checkboxes are wired by the sort they trigger, not by their names: BuyPrice
        /// sorts by BUYNO, BuyQuality by LEVEL and Level by SELLNO. RefreshTitleStatus ties the
        /// Title1, Title2 and Title3 arrows to LEVEL, SELLNO and BUYNO.
        /// </summary>
        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Type.RegisterClickEventHandler(OnTypeButtonClick);
            GetBehaviour().m_Button_Kind.RegisterClickEventHandler(OnKindButtonClick);
            GetBehaviour().m_Button_Level1.RegisterClickEventHandler(OnLevel1ButtonClick);
            GetBehaviour().m_Button_Level2.RegisterClickEventHandler(OnLevel2ButtonClick);
            GetBehaviour().m_Button_Level3.RegisterClickEventHandler(OnLevel3ButtonClick);
            // One shared option list serves all five filter buttons; m_curListenButtonType records
            // which button opened it.
            GetBehaviour().m_List_Type.RegisterListOnClickEventHandler(OnTypeListClick);

            GetBehaviour().m_List.RegisterListOnClickEventHandler(OnAuctionListClick);
            GetBehaviour().m_List_Sell.RegisterListOnClickEventHandler(OnSellListClick);
            GetBehaviour().m_Checkbox_Buy.RegisterOnCheckEventHandler(OnBuyTabCheck);

            GetBehaviour().m_Checkbox_Sell.RegisterOnCheckEventHandler(OnSellTabCheck);
            GetBehaviour().m_Checkbox_GoldBuy.RegisterOnCheckEventHandler(OnGoldBuyCheck);
            GetBehaviour().m_Checkbox_MoneyBuy.RegisterOnCheckEventHandler(OnMoneyBuyCheck);

            GetBehaviour().m_Button_Ok1.RegisterClickEventHandler(OnConsignButtonClick);

            GetBehaviour().m_Button_Ok.RegisterClickEventHandler(OnSearchButtonClick);

            GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnCloseButtonClick);

            GetBehaviour().m_Checkbox_BuyPrice.RegisterOnClickEventHandler(OnSortByBuyPrice);
            GetBehaviour().m_Checkbox_BuyQuality.RegisterOnClickEventHandler(OnSortByLevel);
            GetBehaviour().m_Checkbox_Level.RegisterOnClickEventHandler(OnSortBySellPrice);
            GetBehaviour().m_Button_Left.RegisterClickEventHandler(OnPrevPageClick);
            GetBehaviour().m_Button_Right.RegisterClickEventHandler(OnNextPageClick);
        }
        #endregion
        #region Method
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void OnShow()
        {
            //初始化界面组和按钮
            GetBehaviour().m_Group_Sell.SetVisible(false);
            // Level2 and Level3 stay hidden until a first-level choice leads to
            // SellCancelRefresh(false).
            GetBehaviour().m_Button_Level2.SetVisible(false);
            GetBehaviour().m_Button_Level3.SetVisible(false);

            // The window opens on the buy tab, with AuctionPriceType.Money as the search currency.
            GetBehaviour().m_Checkbox_Buy.bChecked = true;
            //拍卖显示
            GetBehaviour().m_Group_Buy.SetVisible(true);
            GetBehaviour().m_Group_Sell.SetVisible(false);

            GetBehaviour().m_Checkbox_MoneyBuy.bChecked = true;
            m_MoneyType = AuctionPriceType.Money;
            m_CurSellItem = null;
            m_CurProvideItem = null;

            // Label_Gold shows TierC and Label_Money shows TierA; RefreshMoney repeats this later.
            GetBehaviour().m_Label_Gold.SetText(PlayerData2.Instance().TierC().ToString());
            GetBehaviour().m_Label_Money.SetText(PlayerData2.Instance().TierA().ToString());

            // Re-sorts the listings already cached with the stored sort field and direction, so
            // the arrows and the cached order agree.
            RefreshCheckButtonFace();
            // Resets all five filters and fills the first-level options. This also clears
            // m_tempSelectMonery, so a currency checkbox sends nothing until a first-level kind is
            // picked.
            this.SetAuctionKind_1();
            GetBehaviour().m_Group_List.SetVisible(false);
            GetBehaviour().m_List.SetVisible(true);

            // The opening search is sent with isRefresh false, sortingId 255 and no other fields
            // set; OnSearchButtonClick is the path that sets isRefresh true.
            AuctionManager.Instance.isRefresh = false;
            AuctionSearchRequest pb = new AuctionSearchRequest();
            pb.sortingId = 255;
            NetworkManager.Instance().Connection().SendObjectMessage(pb);
            // In scene 505 the gold currency checkbox is hidden.
            if (GameState.Current.SceneId == 505) GetBehaviour().m_Checkbox_GoldBuy.SetVisible(false);
        }

        /// <summary>
        /// 刷新购买分页信息
        /// </summary>
        public void RefreshBuyPage()
        {
            // Does nothing unless the dialog is prepared, visible and on the buy tab.
            if (!Prepared || !IsVisible() || !GetBehaviour().m_Checkbox_Buy.bChecked)
            {
                return;
            }

            // With no listings the whole pager group is hidden rather than showing page 1 of 0.
            if (AuctionManager.Instance.getAuctions().Count == 0)
            {
                GetBehaviour().m_Label_Page.SetText(string.Empty);
                GetBehaviour().m_Group_Page.SetVisible(false);
                return;
            }

            GetBehaviour().m_Group_Page.SetVisible(true);
            // Unlike RefreshBuyList, this only returns to the first page and rewrites the page
            // label; it does not rebuild the rows. Example: 41 listings give CeilToInt(2.05) = 3
            // pages, and the label is filled with 1 and 3.
            int PageNum = Mathf.CeilToInt(AuctionManager.Instance.getAuctions().Count * 1.0f / PAGEMAXNUM);
            curPageIndex = 0;
            GetBehaviour().m_Label_Page.SetText(string.Format(StringTable.CachedString2166(), curPageIndex + 1, PageNum));
        }

        /// <summary>
        /// 购买列表
        /// </summary>
        public void RefreshBuyList()
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }

            // A refresh while the sell tab is checked switches the window back to the buy tab by
            // setting the checkbox and the group visibility directly.
            if (!GetBehaviour().m_Checkbox_Buy.bChecked)
            {
                GetBehaviour().m_Checkbox_Buy.bChecked = true;
                GetBehaviour().m_Group_Buy.SetVisible(true);
                GetBehaviour().m_Group_Sell.SetVisible(false);
            }
            GetBehaviour().m_List.Clear();

            // Pages hold PAGEMAXNUM (20) listings. The float multiply avoids integer division, so
            // a partial last page still counts. Example: 45 listings give CeilToInt(2.25) = 3
            // pages.
            int PageNum = UnityEngine.Mathf.CeilToInt(AuctionManager.Instance.getAuctions().Count * 1.0f / PAGEMAXNUM);
            List<AuctionBuyEntry> vList = new List<AuctionBuyEntry>();
            if (AuctionManager.Instance.getAuctions().Count > 0)
            {
                GetBehaviour().m_Button_Left.SetVisible(true);
                GetBehaviour().m_Button_Right.SetVisible(true);
                // Pages before the last are always full, so GetRange(index * 20, 20) stays in
                // bounds; with 45 listings, page 1 takes items 20 to 39.
                if (curPageIndex < PageNum - 1)
                {
                    vList = AuctionManager.Instance.getAuctions().GetRange(curPageIndex * PAGEMAXNUM, PAGEMAXNUM);
                }
                else if (curPageIndex == PageNum - 1)
                {
                    // The last page takes the remainder: with 45 listings, page 2 gets 45 - 40 = 5
                    // items.
                    int num = AuctionManager.Instance.getAuctions().Count - curPageIndex * PAGEMAXNUM;
                    if (num > 0)
                    {
                        vList = AuctionManager.Instance.getAuctions().GetRange(curPageIndex * PAGEMAXNUM, num);
                    }

                }
                else if (curPageIndex > PageNum - 1)
                {
                    // If the list shrank below the current page, for example to 15 listings while
                    // on page 1, the index is clamped to the last page (0) and that page's 15
                    // items are shown.
                    curPageIndex = PageNum - 1;
                    int num = AuctionManager.Instance.getAuctions().Count - curPageIndex * PAGEMAXNUM;
                    if (num > 0)
                    {
                        vList = AuctionManager.Instance.getAuctions().GetRange(curPageIndex * PAGEMAXNUM, num);
                    }
                }
            }
            else
            {
                // With no listings the rows stay cleared, the page label is emptied and both arrow
                // buttons are hidden.
                GetBehaviour().m_Label_Page.SetText(string.Empty);
                GetBehaviour().m_Button_Left.SetVisible(false);
                GetBehaviour().m_Button_Right.SetVisible(false);
                return;
            }
            foreach (AuctionBuyEntry _auctionitem in vList)
            {
                // Listings whose itemId ItemManager cannot find are skipped, so a page can show
                // fewer than 20 rows.
                ItemData _treasure = global::Catalog.ItemManager.Instance().Find(_auctionitem.itemId);
                if (_treasure != null)
                {
                    IXUIListItem _listitem = GetBehaviour().m_List.AddListItem();
                    if (_listitem != null)
                    {
                        // The row keeps its AuctionBuyEntry in Data, and OnAuctionListClick reads
                        // it back.
                        _listitem.Data = _auctionitem;
                        IXUIObject uiobject = _listitem.GetUIObject("Texture_Item");
                        if (uiobject != null && uiobject is IXUIPicture) (uiobject as IXUIPicture).SetTexture(_treasure.Source().IconName);
                        _listitem.SetText("Label_Name", string.Format(StringTable.CachedText636(), AttributeFormatter.GetColorName(_treasure), _treasure.Source().GetName()));
                        _listitem.SetText("Label_Count", _auctionitem.number.ToString());
                        _listitem.SetText("Label_Level", _treasure.Source().Level.ToString());
                        _listitem.SetText("Label_Price", _auctionitem.price.ToString());

                        // moneyType 1 shows the Money tag and 2 shows the Gold tag. Any other
                        // value leaves both tags as the row template has them.
                        if (_auctionitem.moneyType == 1)
                        {
                            IXUIObject _m_SpriteGold = _listitem.GetUIObject("m_Sprite_GoldTag");
                            if (_m_SpriteGold != null)
                                _m_SpriteGold.SetVisible(false);
                            IXUIObject _m_SpriteMoney = _listitem.GetUIObject("m_Sprite_MoneyTag");
                            if (_m_SpriteMoney != null)
                                _m_SpriteMoney.SetVisible(true);
                        }
                        else if (_auctionitem.moneyType == 2)
                        {
                            IXUIObject _m_SpriteGold = _listitem.GetUIObject("m_Sprite_GoldTag");
                            if (_m_SpriteGold != null)
                                _m_SpriteGold.SetVisible(true);
                            IXUIObject _m_SpriteMoney = _listitem.GetUIObject("m_Sprite_MoneyTag");
                            if (_m_SpriteMoney != null)
                                _m_SpriteMoney.SetVisible(false);
                        }
                    }
                }
            }
            // The label is written after the rows are built, so it reflects a clamped page index.
            GetBehaviour().m_Label_Page.SetText(string.Format(StringTable.CachedString2166(), curPageIndex + 1, PageNum));
        }

        /// <summary>
        /// 刷新寄卖列表
        /// </summary>
        public void RefreshSellList()
        {
            if (!Prepared || !IsVisible() || !GetBehaviour().m_Checkbox_Sell.bChecked)
            {
                return;
            }

            // Returns before touching any widget while AuctionManager has no consignment list,
            // leaving the previous rows in place.
            if (AuctionManager.Instance.getAuctionSells() == null)
            {
                return;
            }

            // The slot cap is 10 when the player IsHighlighted and 5 otherwise, the same caps
            // OnConsignButtonClick enforces. The label fills the page label's CachedString2166
            // format with the consignment count and this cap.
            int _maxSellNum = 0;
            if (((global::Flags.Player)GameContext.GetInstance()).IsHighlighted())
            {
                _maxSellNum = 10;
            }
            else
            {
                _maxSellNum = 5;
            }
            GetBehaviour().m_Label_Sell.SetText(string.Format(StringTable.CachedString2166(), AuctionManager.Instance.getAuctionSells().Count, _maxSellNum));
            GetBehaviour().m_List_Sell.Clear();
            foreach (ConsignmentInfo _Sellitem in AuctionManager.Instance.getAuctionSells())
            {
                // Consignments whose item id ItemManager cannot find are skipped, but they still
                // count in the label above.
                ItemData _treasure = global::Catalog.ItemManager.Instance().Find(_Sellitem.itemInfo.itemData.itemID);
                if (_treasure != null)
                {
                    IXUIListItem _listitem = GetBehaviour().m_List_Sell.AddListItem();
                    if (_listitem != null)
                    {
                        // Data keeps the ConsignmentInfo for OnSellListClick.
                        _listitem.Data = _Sellitem;
                        IXUIObject uiobject = _listitem.GetUIObject("Texture_Item");
                        if (uiobject != null && uiobject is IXUIPicture) (uiobject as IXUIPicture).SetTexture(_treasure.Source().IconName);
                        _listitem.SetText("Label_Name", string.Format(StringTable.CachedText636(), AttributeFormatter.GetColorName(_treasure), _treasure.Source().GetName()));
                        // The widget name for the count column comes from
                        // StringTable.CachedString2164() rather than a literal.
                        _listitem.SetText(StringTable.CachedString2164(), _Sellitem.itemInfo.itemData.itemCount.ToString());
                        _listitem.SetText("Label_Price", _Sellitem.price.ToString());
                        // endTime is taken as seconds from the fixed epoch built here. ToLocalTime
                        // treats the Unspecified kind as UTC, and the result is measured against
                        // GetServerTimeFast(). Example: an end 3723 seconds ahead yields 1, 2 and
                        // 3.
                        DateTime _datetime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified).AddSeconds(_Sellitem.endTime).ToLocalTime();
                        TimeSpan _ts = _datetime - ServerClock.Instance().GetServerTimeFast();
                        // The whole hours of the span, full days included, then its Minutes and
                        // Seconds components are formatted.
                        string _date = string.Format(StringTable.CachedString2177(), (int)_ts.TotalHours, _ts.Minutes, _ts.Seconds); 
                        _listitem.SetText("Label_Time", _date);
                        if (_Sellitem.moneyType == 1)
                        {
                            IXUIObject _m_SpriteGold = _listitem.GetUIObject("m_Sprite_GoldTag");
                            if (_m_SpriteGold != null)
                                _m_SpriteGold.SetVisible(false);
                            IXUIObject _m_SpriteMoney = _listitem.GetUIObject("m_Sprite_MoneyTag");
                            if (_m_SpriteMoney != null)
                                _m_SpriteMoney.SetVisible(true);
                        }
                        else if (_Sellitem.moneyType == 2)
                        {
                            IXUIObject _m_SpriteGold = _listitem.GetUIObject("m_Sprite_GoldTag");
                            if (_m_SpriteGold != null)
                                _m_SpriteGold.SetVisible(true);
                            IXUIObject _m_SpriteMoney = _listitem.GetUIObject("m_Sprite_MoneyTag");
                            if (_m_SpriteMoney != null)
                                _m_SpriteMoney.SetVisible(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 刷新金钱
        /// </summary>
        public void RefreshMoney()
        {
            // Re-reads both currency labels, but is skipped while the dialog is not prepared or is
            // hidden.
            if (!Prepared || !IsVisible()) { return; }
            GetBehaviour().m_Label_Gold.SetText(PlayerData2.Instance().TierC().ToString());
            GetBehaviour().m_Label_Money.SetText(PlayerData2.Instance().TierA().ToString());
        }
        // MsgHandler's name for the money refresh after a currency change.
        public void UpdateAuctionInfo()
        {
            RefreshMoney();
        }
        // Auction (Game.Logic) received a list of listings: item listings fill the buy list,
        // currency listings (main type Auction.m_MoneyMainType) the currency dialog.
        public void SetItemList(int mainType = 0, int subType = 0)
        {
            if (mainType == Game.Logic.Auction.m_MoneyMainType)
            {
                DlgAuctionMoney.singleton.RefreshBuyList();
                return;
            }
            curPageIndex = 0;
            RefreshCheckButtonFace();
            RefreshBuyList();
        }

        // Auction's list of the player's own sales changed.
        public void SetMyActionList(bool reset)
        {
            RefreshSellList();
            DlgAuctionMoney.singleton.RefreshSellList();
        }

        // Auction's listings changed in place (bought, withdrawn or gone).
        public void UpdateItemList(bool reset)
        {
            if (reset)
            {
                curPageIndex = 0;
            }
            RefreshBuyList();
            DlgAuctionMoney.singleton.RefreshBuyList();
        }

        // The detail of the picked listing: shown as an item tip whose button buys it.
        public void SetAuctionItemDetail(client.protocol.CItemData itemData)
        {
            m_CurDetailItem = itemData;
            DlgHolyTip.singleton.ShowTip(itemData, TipSourceEnum.Auction);
        }

        public bool OnClickBuyItem(IXUIButton button)
        {
            if (m_CurSellItem == null)
            {
                return false;
            }
            DlgHolyTip.singleton.SetVisible(false);
            DlgAuctionBuy.singleton.ShowBuy(m_CurSellItem.Source, m_CurDetailItem);
            return true;
        }
        #region 初始化数据
        /// <summary>
        /// Each Init method handles one button in chain order: it clears that button's m_Is* enable
        /// flag, drops its stored choice and restores its default caption. The Set* methods later
        /// re-enable a button after refilling its options.
        /// </summary>
        private void InitDefoutLabel()
        {
            //只重置玩家选择的按钮
            InitMonery();
            InitAuctionType();
            InitKind1();
            InitKind2();
            InitKind3();
        }
        private void InitMonery()
        {
            m_IsKind1 = false;
            m_tempSelectMonery = null;
            GetBehaviour().m_Button_Type.SetCaption(TextLocalizer.Instance.GetText("Data_1000642"));
        }
        private void InitAuctionType()
        {
            m_IsKind2 = false;
            m_tempSelectKind1 = null;
            GetBehaviour().m_Button_Kind.SetCaption(TextLocalizer.Instance.GetText("Data_1000643"));
        }
        /// <summary>
        /// Level1's "no choice" value is 0, the same value as the inserted "all" option, so
        /// SellItemToAuction omits dangerId in both cases.
        /// </summary>
        private void InitKind1()
        {
            m_IsKind3 = false;
            m_tempSelectKind2Level = 0;
            GetBehaviour().m_Button_Level1.SetCaption(TextLocalizer.Instance.GetText("Data_1000644"));
        }
        /// <summary>
        /// Level2 uses null for no choice, matching the null "all" entry SetAuctionShowtype
        /// inserts.
        /// </summary>
        private void InitKind2()
        {
            m_IsKind4 = false;
            m_tempSelectKind2Level1 = null;
            GetBehaviour().m_Button_Level2.SetCaption(TextLocalizer.Instance.GetText("Data_1000644"));
        }
        /// <summary>
        /// Level3 resets to 0, the first of its 0 to 5 options. Levels 1 to 3 share the caption key
        /// the option lists use for their 0 or null entries.
        /// </summary>
        private void InitKind3()
        {
            m_IsColorType = false;
            m_DangerType = 0;
            GetBehaviour().m_Button_Level3.SetCaption(TextLocalizer.Instance.GetText("Data_1000644"));
        }
        #endregion
        #region 设置数据
        /// <summary>
        /// 设置物品类型
        /// </summary>
        private void SetAuctionKind_1()
        {
            // InitDefoutLabel clears m_IsKind1 along with everything else, so the flag is set
            // again only after the reset.
            InitDefoutLabel();
            m_IsKind1 = true;
            m_AucitonKind1.Clear();
            // The first-level options are the kinds from GetKinds(0), followed by those from
            // GetSubKinds(0) whose sorting type 1 is non-zero. This order is both the row order
            // and the index OnTypeListClick resolves.
            List<ItemKind> _Auction_SortingType = ItemKindRepository.Instance.GetKinds(0);
            m_AucitonKind1.AddRange(_Auction_SortingType);
            List<ItemKind> _Auction_SortingType_2 = ItemKindRepository.Instance.GetSubKinds(0);
            foreach (ItemKind _st2 in _Auction_SortingType_2)
            {
                if (_st2.GetSortingType_1() != 0)
                {
                    m_AucitonKind1.Add(_st2);
                }
            }
        }

        /// <summary>
        /// 设置拍卖类型
        /// </summary>
        /// <param name="type_1"></param>
        /// <param name="type_2"></param>
        private void SetAuctionKind_2(int type_1, int type_2)
        {
            // Resets the Kind button and every button after it, then enables Kind with fresh
            // options.
            InitAuctionType();
            InitKind1();
            InitKind2();
            InitKind3();
            m_IsKind2 = true;
            m_AucitonKind2.Clear();
            // When the first-level kind's sorting type 1 is 0, the options are the three Category
            // values FirstAlias, Second and SecondAlias. They are stored as ints, in the order
            // Enum.GetValues returns them.
            if (type_1 == 0)
            {
                foreach (int value in Enum.GetValues(typeof(Category)))
                {
                    switch ((Category)value)
                    {
                        case Category.FirstAlias:
                        case Category.Second:
                        case Category.SecondAlias:
                            m_AucitonKind2.Add(value);
                            break;
                    }
                }
            }
            else if (type_2 == 0)
            {
                // Otherwise, when its sorting type 2 is 0, the options are the kinds from
                // GetKinds(type_1) with a non-zero sorting type 2. When both types are non-zero
                // the list stays empty and the Kind button opens no rows.
                List<ItemKind> mAuctionKind_2 = ItemKindRepository.Instance.GetKinds(type_1);
                foreach (ItemKind kind_2 in mAuctionKind_2)
                {
                    if (kind_2.GetSortingType_2() != 0)
                    {
                        m_AucitonKind2.Add(kind_2);
                    }
                }
            }
            // Auto-selects a Kind option, which cascades through SetLabelText into
            // SetAuctionKind_3. In the Category branch the index is GetWeaponPack() - 1, so a
            // return of 2 picks index 1. An index outside 0..Count-1 selects nothing, and every
            // other case picks index 0.
            if (m_tempSelectMonery != null && m_tempSelectMonery.GetSortingType_1() == 0)
            {
                SetLabelText(enumButtonType.Kind, GameContext.GetInstance().GetWeaponPack() - 1);
            }
            else
            {
                SetLabelText(enumButtonType.Kind, 0);
            }
        }

        /// <summary>
        /// 设置易受攻击类型
        /// </summary>
        /// <param name="type_1"></param>
        /// <param name="type_2"></param>
        private void SetAuctionKind_3(int type_1, int type_2)
        {
            // Resets Level1 and the buttons after it before rebuilding Level1's options.
            InitKind1();
            InitKind2();
            InitKind3();
            m_IsKind3 = true;
            m_AucitonKind3.Clear();
            // Collects integers from the vulnerability strings of every kind under type_1 whose
            // sorting type 2 equals type_2. A string is used only if splitting on ';' gives more
            // than one piece, so "3;5" adds 3 and 5 while a lone "4" adds nothing.
            List<ItemKind> mAuctionKind_2 = ItemKindRepository.Instance.GetKinds(type_1);
            foreach (ItemKind kind_2 in mAuctionKind_2)
            {
                if (kind_2.GetSortingType_2() == type_2)
                {
                    string _kind_3 = kind_2.GetVulnerability();
                    string[] _cu = _kind_3.Split(';');
                    if (_cu.Length > 1)
                    {
                        foreach (string _c in _cu)
                        {
                            // Each piece goes through Convert.ToInt32, which throws
                            // FormatException on a non-numeric piece, such as the empty piece
                            // after a trailing ';'.
                            int _ck3 = Convert.ToInt32(_c);
                            m_AucitonKind3.Add(_ck3);
                        }
                    }
                }
            }
            // With more than one value, a 0 is placed first as the "all" entry, so [3, 5] becomes
            // [0, 3, 5].
            if (m_AucitonKind3.Count > 1)
            {
                m_AucitonKind3.Insert(0, 0);
            }
            // Auto-selects index 0, normally the "all" entry. With an empty list nothing is
            // selected and Level1 keeps its default caption, although the button is enabled.
            SetLabelText(enumButtonType.Level1, 0);
        }

        /// <summary>
        /// 设置物品位置
        /// </summary>
        /// <param name="type_1"></param>
        /// <param name="type_2"></param>
        private void SetAuctionShowtype(int type_1, int type_2)
        {
            // Refills Level2 with the subtypes of type_1 whose sorting type 2 equals type_2. It is
            // called from the Level1 choice with the first-level kind's sorting type 2 and the
            // Level1 value.
            InitKind2();
            InitKind3();
            m_IsKind4 = true;
            m_AucitonShowType.Clear();
            List<ItemSubtype> _Auction_Shelf = ItemSubtypeRepository.Instance.GetSubtypes(type_1);
            foreach (ItemSubtype _shelf in _Auction_Shelf)
            {
                if (_shelf.GetSortingType_2() == type_2)
                {
                    m_AucitonShowType.Add(_shelf);
                }
            }
            // A null "all" entry goes first when there are several. Nothing is auto-selected here,
            // so Level3 stays disabled until a Level2 row is picked.
            if (m_AucitonShowType.Count > 1)
            {
                m_AucitonShowType.Insert(0, null);
            }
        }

        /// <summary>
        /// 设置物品品质
        /// </summary>
        private void SetAuctionColorType()
        {
            // Level3 offers the six values 0 to 5 only when a concrete Level2 subtype is chosen.
            // After the null "all" entry the list stays empty, although the button is enabled.
            InitKind3();
            m_IsColorType = true;
            m_AuctionDangType.Clear();
            if (m_tempSelectKind2Level1 != null)
            {
                for (int i = 0; i <= 5; i++)
                {
                    m_AuctionDangType.Add(i);
                }
                // Index 0 is auto-selected, so m_DangerType starts at 0 and the caption shows the
                // default text.
                SetLabelText(enumButtonType.Level3, 0);
            }
        }

        /// <summary>
        /// 设置按钮的文本
        /// </summary>
        /// <param name="type"></param>
        /// <param name="text"></param>
        private void SetLabelText(enumButtonType type, string text)
        {
            // Only writes the caption; storing choices and cascading are done by the int overload.
            // None matches no case and changes nothing.
            switch (type)
            {
                case enumButtonType.Type:
                    GetBehaviour().m_Button_Type.SetCaption(text);
                    break;
                case enumButtonType.Kind:
                    GetBehaviour().m_Button_Kind.SetCaption(text);
                    break;
                case enumButtonType.Level1:
                    GetBehaviour().m_Button_Level1.SetCaption(text);
                    break;
                case enumButtonType.Level2:
                    GetBehaviour().m_Button_Level2.SetCaption(text);
                    break;
                case enumButtonType.Level3:
                    GetBehaviour().m_Button_Level3.SetCaption(text);
                    break;
            }
        }
        #endregion
        #region 选择列表
        /// <summary>
        /// 做选择列表的设置
        /// </summary>
        private void SetListData()
        {
            // Rebuilds the shared option list for m_curListenButtonType. When it offers rows, the
            // option group replaces the listing view; OnTypeListClick swaps them back.
            GetBehaviour().m_List_Type.Clear();
            switch (m_curListenButtonType)
            {
                case enumButtonType.Type:
                    GetBehaviour().m_Group_List.SetVisible(true);
                    GetBehaviour().m_List.SetVisible(false);
                    foreach (ItemKind _sortingType_1 in m_AucitonKind1)
                    {
                        IXUIListItem _listitem = GetBehaviour().m_List_Type.AddListItem();
                        if (_listitem != null)
                        {
                            _listitem.SetText("Label_Type", _sortingType_1.GetName());
                            _listitem.Data = _sortingType_1;
                        }
                    }
                    break;
                case enumButtonType.Kind:
                    GetBehaviour().m_Group_List.SetVisible(true);
                    GetBehaviour().m_List.SetVisible(false);
                    // Without a first-level choice the group opens empty.
                    if (m_tempSelectMonery != null)
                    {
                        int _type1 = m_tempSelectMonery.GetSortingType_1();
                        int _type2 = m_tempSelectMonery.GetSortingType_2();
                        // Rows must match m_AucitonKind2 one to one, because a clicked row's Index
                        // is used to look the choice up again. This holds because the Category
                        // switch covers exactly the three values SetAuctionKind_2 stores, and the
                        // ItemKind filter below repeats the filter used there.
                        if (_type1 == 0)
                        {
                            foreach (int _sorting2 in m_AucitonKind2)
                            {
                                IXUIListItem _listitem = GetBehaviour().m_List_Type.AddListItem();
                                if (_listitem != null)
                                {
                                    switch ((Category)_sorting2)
                                    {
                                        case Category.FirstAlias:
                                            _listitem.Data = Category.FirstAlias;
                                            _listitem.SetText("Label_Type", TextLocalizer.Instance.GetText("Data_1000645"));
                                            break;
                                        case Category.Second:
                                            _listitem.Data = Category.Second;
                                            _listitem.SetText("Label_Type", TextLocalizer.Instance.GetText("Data_1000646"));
                                            break;
                                        case Category.SecondAlias:
                                            _listitem.Data = Category.SecondAlias;
                                            _listitem.SetText("Label_Type", TextLocalizer.Instance.GetText("Data_1000647"));
                                            break;
                                    }
                                }
                            }
                        }
                        else if (_type2 == 0)
                        {
                            foreach (ItemKind _sorting2 in m_AucitonKind2)
                            {
                                if (_sorting2.GetSortingType_2() != 0)
                                {
                                    IXUIListItem _listitem = GetBehaviour().m_List_Type.AddListItem();
                                    if (_listitem != null)
                                    {
                                        _listitem.Data = _sorting2;
                                        _listitem.SetText("Label_Type", _sorting2.GetName());
                                    }
                                }
                            }
                        }
                    }
                    break;
                case enumButtonType.Level1:
                    // A single option is taken silently, without opening the list or changing the
                    // caption; with no options nothing opens. Level2 and Level3 follow the same
                    // rule.
                    if (m_AucitonKind3.Count == 1)
                    {
                        m_tempSelectKind2Level = m_AucitonKind3[0];
                        break;
                    }
                    else if (m_AucitonKind3.Count > 1)
                    {
                        GetBehaviour().m_Group_List.SetVisible(true);
                        GetBehaviour().m_List.SetVisible(false);
                        foreach (int _cu in m_AucitonKind3)
                        {
                            IXUIListItem _listitem = GetBehaviour().m_List_Type.AddListItem();
                            if (_listitem != null)
                            {
                                _listitem.Data = _cu;
                                if (_cu == 0)
                                {
                                    _listitem.SetText("Label_Type", TextLocalizer.Instance.GetText("Data_1000644"));
                                }
                                else
                                {
                                    // Non-zero values are captioned by filling ResourceString57
                                    // with the Data_1000648 text and the number; 0 gets the
                                    // default caption.
                                    _listitem.SetText("Label_Type", string.Format(StringTable.ResourceString57(), TextLocalizer.Instance.GetText("Data_1000648"), _cu));
                                }
                            }
                        }
                    }
                    break;
                case enumButtonType.Level2:
                    if (m_AucitonShowType.Count == 1)
                    {
                        m_tempSelectKind2Level1 = m_AucitonShowType[0];
                        SetAuctionColorType();
                        break;
                    }
                    if (m_AucitonShowType.Count > 1)
                    {
                        GetBehaviour().m_Group_List.SetVisible(true);
                        GetBehaviour().m_List.SetVisible(false);
                        foreach (ItemSubtype _auction_shelf in m_AucitonShowType)
                        {
                            IXUIListItem _listitem = GetBehaviour().m_List_Type.AddListItem();
                            if (_listitem != null)
                            {
                                _listitem.Data = _auction_shelf;
                                // The null "all" row gets the default caption, and real subtypes
                                // show their vulnerability text.
                                if (_auction_shelf == null)
                                {
                                    _listitem.SetText("Label_Type", TextLocalizer.Instance.GetText("Data_1000644"));
                                }
                                else
                                {
                                    _listitem.SetText("Label_Type", _auction_shelf.GetVulnerability());
                                }
                            }
                        }
                    }
                    break;
                case enumButtonType.Level3:
                    // Same single-option shortcut as Level1, assigning m_DangerType directly.
                    if (m_AuctionDangType.Count == 1)
                    {
                        m_DangerType = m_AuctionDangType[0];
                        break;
                    }
                    else if (m_AuctionDangType.Count > 1)
                    {
                        GetBehaviour().m_Group_List.SetVisible(true);
                        GetBehaviour().m_List.SetVisible(false);
                        foreach (int _danger_level in m_AuctionDangType)
                        {
                            IXUIListItem _listitem = GetBehaviour().m_List_Type.AddListItem();
                            if (_listitem != null)
                            {
                                _listitem.Data = _danger_level;
                                if (_danger_level == 0)
                                {
                                    _listitem.SetText("Label_Type", TextLocalizer.Instance.GetText("Data_1000644"));
                                }
                                else
                                {
                                    _listitem.SetText("Label_Type", string.Format(StringTable.ResourceString57(), TextLocalizer.Instance.GetText("Data_1000648"), _danger_level));
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 点击的时候显示选择列表
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        private bool OnTypeButtonClick(IXUIButton button)
        {
            // A filter button opens its list only after an earlier choice has set its m_Is* flag.
            // Otherwise the click is ignored but still reports true; the other four handlers
            // behave the same way.
            if (m_IsKind1)
            {
                m_curListenButtonType = enumButtonType.Type;
                SetListData();
            }
            return true;
        }

        private bool OnKindButtonClick(IXUIButton button)
        {
            if (m_IsKind2)
            {
                m_curListenButtonType = enumButtonType.Kind;
                SetListData();
            }
            return true;
        }

        private bool OnLevel1ButtonClick(IXUIButton button)
        {
            if (m_IsKind3)
            {
                m_curListenButtonType = enumButtonType.Level1;
                SetListData();
            }
            return true;
        }

        private bool OnLevel2ButtonClick(IXUIButton button)
        {
            if (m_IsKind4)
            {
                m_curListenButtonType = enumButtonType.Level2;
                SetListData();
            }
            return true;
        }
        private bool OnLevel3ButtonClick(IXUIButton button)
        {
            if (m_IsColorType)
            {
                m_curListenButtonType = enumButtonType.Level3;
                SetListData();
            }
            return true;
        }

        /// <summary>
        /// 点击列表执行相应的操作
        /// </summary>
        /// <param name="listItem"></param>
        /// <returns></returns>
        private bool OnTypeListClick(IXUIListItem listItem)
        {
            if (listItem == null)
            {
                return false;
            }
            // Applies the choice by row position, so listItem.Index must equal the row's position
            // in the backing option list.
            SetLabelText(m_curListenButtonType, listItem.Index);
            // Closing the option group brings back the listing view.
            GetBehaviour().m_List_Type.Clear();
            GetBehaviour().m_Group_List.SetVisible(false);
            GetBehaviour().m_List.SetVisible(true);
            return true;
        }

        /// <summary>
        /// 选择后将文本设置成目标的
        /// </summary>
        /// <param name="buttonType"></param>
        /// <param name="index"></param>
        private void SetLabelText(enumButtonType buttonType, int index)
        {
            // Stores the choice for a button, sets its caption and rebuilds the buttons after it.
            // Through the auto-selections, picking a first-level kind can cascade as far as
            // Level1.
            switch (buttonType)
            {
                case enumButtonType.Type:
                    // Out-of-range indexes are ignored.
                    if (m_AucitonKind1.Count > index)
                    {
                        m_tempSelectMonery = m_AucitonKind1[index];
                        SetLabelText(buttonType, m_tempSelectMonery.GetName());
                        if (m_tempSelectMonery == null)
                        {
                            return;
                        }
                        // Level2 and Level3 are shown only when the kind's sorting type 1 is 0 and
                        // GetSubtypeBySorting finds a subtype for its sorting type 2; any other
                        // kind hides them.
                        if (m_tempSelectMonery.GetSortingType_1() == 0)
                        {
                            ItemSubtype _sort_2 = ItemSubtypeRepository.Instance.GetSubtypeBySorting(m_tempSelectMonery.GetSortingType_2());
                            if (_sort_2 == null)
                            {
                                SellCancelRefresh(true);
                            }
                            else
                            {
                                SellCancelRefresh(false);
                            }
                        }
                        else
                        {
                            SellCancelRefresh(true);
                        }
                        // Clearing Level1's options first makes the Kind auto-selection inside
                        // SetAuctionKind_2 rebuild them, because the Category branch below
                        // rebuilds only an empty list.
                        m_AucitonKind3.Clear();
                        SetAuctionKind_2(m_tempSelectMonery.GetSortingType_1(), m_tempSelectMonery.GetSortingType_2());
                    }
                    break;
                case enumButtonType.Kind:
                    if (index >= 0 && m_AucitonKind2.Count > index)
                    {
                        if (m_tempSelectMonery == null)
                        {
                            return;
                        }
                        // In the Category branch the Level1 options depend only on the first-level
                        // kind, so they are rebuilt only when empty. The Kind choice here is the
                        // boxed int taken from m_AucitonKind2.
                        if (m_tempSelectMonery.GetSortingType_1() == 0)
                        {
                            m_tempSelectKind1 = m_AucitonKind2[index];
                            switch ((Category)m_tempSelectKind1)
                            {
                                case Category.FirstAlias:
                                    SetLabelText(buttonType, TextLocalizer.Instance.GetText("Data_1000645"));
                                    break;
                                case Category.Second:
                                    SetLabelText(buttonType, TextLocalizer.Instance.GetText("Data_1000646"));
                                    break;
                                case Category.SecondAlias:
                                    SetLabelText(buttonType, TextLocalizer.Instance.GetText("Data_1000647"));
                                    break;
                            }
                            if (m_AucitonKind3.Count == 0)
                            {
                                SetAuctionKind_3(m_tempSelectMonery.GetSortingType_1(), m_tempSelectMonery.GetSortingType_2());
                            }
                        }
                        else
                        {
                            // In this branch the Kind option is an ItemKind, and its own sorting
                            // types drive Level1.
                            m_tempSelectKind1 = m_AucitonKind2[index] as ItemKind;
                            if (m_tempSelectKind1 != null)
                            {
                                SetLabelText(buttonType, (m_tempSelectKind1 as ItemKind).GetName());
                                SetAuctionKind_3((m_tempSelectKind1 as ItemKind).GetSortingType_1(), (m_tempSelectKind1 as ItemKind).GetSortingType_2());
                            }
                        }
                    }
                    break;
                case enumButtonType.Level1:
                    if (m_AucitonKind3.Count > index)
                    {
                        // The Level1 value is a vulnerability number, or 0 for "all".
                        m_tempSelectKind2Level = m_AucitonKind3[index];
                        if (m_tempSelectKind2Level == 0)
                        {
                            SetLabelText(buttonType, TextLocalizer.Instance.GetText("Data_1000644"));
                        }
                        else
                        {
                            SetLabelText(buttonType, string.Format(StringTable.ResourceString57(), TextLocalizer.Instance.GetText("Data_1000648"), m_tempSelectKind2Level));
                        }
                        if (m_tempSelectMonery == null)
                        {
                            return;
                        }
                        // For a Category-branch kind, Level2 and Level3 appear and Level2's
                        // options are refilled only when GetSubtype finds a subtype for this
                        // value; otherwise both buttons are hidden.
                        if (m_tempSelectMonery.GetSortingType_1() == 0)
                        {
                            ItemSubtype _kind = ItemSubtypeRepository.Instance.GetSubtype(m_tempSelectKind2Level);
                            if (_kind == null)
                            {
                                SellCancelRefresh(true);
                            }
                            else
                            {
                                SellCancelRefresh(false);
                                SetAuctionShowtype(m_tempSelectMonery.GetSortingType_2(), m_tempSelectKind2Level);
                            }
                        }
                        else
                        {
                            SellCancelRefresh(true);
                        }
                    }
                    break;
                case enumButtonType.Level2:
                    if (m_AucitonShowType.Count > index)
                    {
                        // Picking any Level2 row, including the null "all" row, rebuilds Level3
                        // through SetAuctionColorType.
                        m_tempSelectKind2Level1 = m_AucitonShowType[index];
                        if (m_tempSelectKind2Level1 == null)
                        {
                            SetLabelText(buttonType, TextLocalizer.Instance.GetText("Data_1000644"));
                        }
                        else
                        {
                            SetLabelText(buttonType, m_tempSelectKind2Level1.GetVulnerability());
                        }
                        SetAuctionColorType();
                    }
                    break;
                case enumButtonType.Level3:
                    if (m_AuctionDangType.Count > index)
                    {
                        // m_DangerType feeds the kindId computed in SellItemToAuction.
                        m_DangerType = m_AuctionDangType[index];
                        if (m_DangerType == 0)
                        {
                            SetLabelText(buttonType, TextLocalizer.Instance.GetText("Data_1000644"));
                        }
                        else
                        {
                            SetLabelText(buttonType, string.Format(StringTable.ResourceString57(), TextLocalizer.Instance.GetText("Data_1000648"), m_DangerType));
                        }
                    }
                    break;
            }
        }
        #endregion
        #region 入口
        /// <summary>
        /// 拍卖列表
        /// </summary>
        /// <param name="listItem"></param>
        /// <returns></returns>
        private bool OnAuctionListClick(IXUIListItem listItem)
        {
            if (listItem == null)
            {
                return false;
            }
            // Rows carry their AuctionBuyEntry in Data. The entry is remembered in m_CurSellItem
            // and its UID is passed to AuctionManager.toStagePortion.
            m_CurSellItem = listItem.Data as AuctionBuyEntry;
            if (m_CurSellItem == null)
            {
                return false;
            }
            AuctionManager.Instance.toStagePortion(m_CurSellItem.UID);
            return true;
        }

        /// <summary>
        /// 寄卖物品列表
        /// </summary>
        /// <param name="listItem"></param>
        /// <returns></returns>
        private bool OnSellListClick(IXUIListItem listItem)
        {
            if (listItem == null)
            {
                return false;
            }
            // The consignment from the row is passed to DlgAuctionCancel, which opens with it.
            m_CurProvideItem = listItem.Data as ConsignmentInfo;
            if (m_CurProvideItem == null)
            {
                return false;
            }
            DlgAuctionCancel.singleton.OpenWithItem(m_CurProvideItem);
            return true;
        }
        #endregion
        #region 按钮事件

        /// <summary>
        /// 从寄卖到购买
        /// </summary>
        /// <param name="checkBox"></param>
        private bool OnBuyTabCheck(IXUICheckBox checkBox)
        {
            // Only the newly checked tab reacts; unchecking is ignored.
            if (checkBox.bChecked)
            {
                GetBehaviour().m_Group_Buy.SetVisible(true);
                GetBehaviour().m_Group_Sell.SetVisible(false);
                GetBehaviour().m_List.Clear();
                // Re-sorting and resetting the arrows before the rebuild restores the buy-side
                // sort display that OnSellTabCheck hides.
                RefreshCheckButtonFace();
                GetBehaviour().m_Group_Page.SetVisible(true);
                RefreshBuyList();
            }
            return true;
        }

        /// <summary>
        /// 从购买到寄卖
        /// </summary>
        /// <param name="checkBox"></param>
        private bool OnSellTabCheck(IXUICheckBox checkBox)
        {
            if (checkBox.bChecked)
            {
                GetBehaviour().m_Group_Buy.SetVisible(false);
                GetBehaviour().m_Group_Sell.SetVisible(true);
                GetBehaviour().m_Group_Page.SetVisible(false);

                // The six arrow textures are shared by both tabs. They are hidden here so the buy
                // sort direction does not show over the consignment list.
                GetBehaviour().m_Texture_Title1_Down.SetVisible(false);
                GetBehaviour().m_Texture_Title1_Up.SetVisible(false);
                GetBehaviour().m_Texture_Title2_Down.SetVisible(false);
                GetBehaviour().m_Texture_Title2_Up.SetVisible(false);
                GetBehaviour().m_Texture_Title3_Down.SetVisible(false);
                GetBehaviour().m_Texture_Title3_Up.SetVisible(false);

                RefreshSellList();
            }
            return true;
        }
        /// <summary>
        /// 金币竞拍
        /// </summary>
        /// <param name="checkBox"></param>
        private bool OnGoldBuyCheck(IXUICheckBox checkBox)
        {
            if (checkBox.bChecked)
            {
                // Switching currency searches at once with the current filters and isRefresh
                // false, as OnMoneyBuyCheck does for Money. Nothing is sent while no first-level
                // kind is chosen.
                m_MoneyType = AuctionPriceType.Gold;
                AuctionManager.Instance.isRefresh = false;
                SellItemToAuction();
            }
            return true;
        }

        /// <summary>
        /// 银币竞拍
        /// </summary>
        /// <param name="checkBox"></param>
        private bool OnMoneyBuyCheck(IXUICheckBox checkBox)
        {
            if (checkBox.bChecked)
            {
                m_MoneyType = AuctionPriceType.Money;
                AuctionManager.Instance.isRefresh = false;
                SellItemToAuction();
            }
            return true;
        }

        /// <summary>
        /// 按当前筛选条件发送搜索请求
        /// </summary>
        private bool SellItemToAuction()
        {
            // Returns false without sending when no first-level kind is chosen;
            // OnSearchButtonClick turns that result into a message.
            if (m_tempSelectMonery == null)
            {
                return false;
            }
            AuctionSearchRequest _ExPB = new AuctionSearchRequest();
            // sortingId encodes the first-level kind. It is sorting type 2 alone when sorting type
            // 1 is 0, and otherwise (type1 + 1) * 10 + type2; types 2 and 3 give 33. In an
            // unchecked context the byte cast keeps only the low 8 bits of a larger result.
            if (m_tempSelectMonery.GetSortingType_1() == 0)
            {
                _ExPB.sortingId = (byte)m_tempSelectMonery.GetSortingType_2();
            }
            else
            {
                _ExPB.sortingId = (byte)(((m_tempSelectMonery.GetSortingType_1() + 1) * 10) + m_tempSelectMonery.GetSortingType_2());
            }
            // subSortingId carries the Kind choice: the Category value itself in the Category
            // branch, otherwise the chosen ItemKind's sorting type 2.
            if (m_tempSelectKind1 != null)
            {
                if (m_tempSelectMonery.GetSortingType_1() == 0)
                {
                    Category _sort1 = (Category)m_tempSelectKind1;
                    _ExPB.subSortingId = (byte)_sort1;
                }
                else
                {
                    ItemKind sorting = m_tempSelectKind1 as ItemKind;
                    if (sorting != null)
                    {
                        _ExPB.subSortingId = (byte)sorting.GetSortingType_2();
                    }
                }
            }

            // dangerId is set only for a concrete Level1 value, so the "all" entry 0 leaves it at
            // its default.
            if (m_tempSelectKind2Level > 0)
            {
                _ExPB.dangerId = (byte)m_tempSelectKind2Level;
            }
            // kindId is set only when a concrete Level2 subtype is chosen. AuctionManager.GetUID
            // combines the Level1 value, the subtype's kind id and the Level3 value.
            if (m_tempSelectKind2Level1 != null)
            {
                _ExPB.kindId = AuctionManager.Instance.GetUID(m_tempSelectKind2Level, m_tempSelectKind2Level1.GetKindId(), m_DangerType);
            }
            // type carries the currency from the checkboxes, which OnShow resets to Money.
            _ExPB.type = (byte)m_MoneyType;
            NetworkManager.Instance().Connection().SendObjectMessage(_ExPB);
            return true;
        }

        /// <summary>
        /// 竞拍上架确定按钮回调
        /// </summary>
        /// <param name="button"></param>
        private bool OnSearchButtonClick(IXUIButton button)
        {
            // isRefresh is set before the send, so it stays true even when no request goes out.
            AuctionManager.Instance.isRefresh = true;
            if (!SellItemToAuction())
            {
                DlgFlyText.singleton.ShowSystemInfo(TextLocalizer.Instance.GetText("Data_1000654"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 寄卖按钮回调
        /// </summary>
        /// <param name="button"></param>
        private bool OnConsignButtonClick(IXUIButton button)
        {
            // Stops the bag from opening once the player holds as many consignments as the cap
            // RefreshSellList shows: 10 when IsHighlighted, otherwise 5.
            if (((global::Flags.Player)GameContext.GetInstance()).IsHighlighted())
            {
                if (AuctionManager.Instance.getAuctionSells().Count >= 10)
                {
                    DlgFlyText.singleton.ShowSystemInfo(TextLocalizer.Instance.GetText("Data_1000655"));
                    return false;
                }
            }
            else
            {
                if (AuctionManager.Instance.getAuctionSells().Count >= 5)
                {
                    DlgFlyText.singleton.ShowSystemInfo(TextLocalizer.Instance.GetText("Data_1000655"));
                    return false;
                }
            }
            // Items are listed from the bag: the Bag page of DlgFunctionRole is selected, then
            // DlgMain shows its Role tab.
            DlgFunctionRole.singleton.SetSelectedType(DlgFunctionRole.enumDlgType.Bag);
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Role);
            return true;
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="button"></param>
        private bool OnPrevPageClick(IXUIButton button)
        {
            // Page moves stay within 0..PageNum-1 and rebuild only the rows.
            if (curPageIndex > 0)
            {
                curPageIndex -= 1;
                RefreshBuyList();
            }
            return true;
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="button"></param>
        private bool OnNextPageClick(IXUIButton button)
        {
            // The page count is recomputed from the live list on each click. With 45 listings
            // PageNum is 3, so Next works only from pages 0 and 1.
            int _PageNum = Mathf.CeilToInt(AuctionManager.Instance.getAuctions().Count * 1.0f / PAGEMAXNUM);
            if (curPageIndex < _PageNum - 1)
            {
                curPageIndex += 1;
                RefreshBuyList();
            }
            return true;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="button"></param>
        private bool OnCloseButtonClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
        #endregion
        #region 排序
        /// <summary>
        /// 等级排序
        /// </summary>
        /// <param name="checkBox"></param>
        /// <returns></returns>
        private bool OnSortByLevel(IXUICheckBox checkBox)
        {
            // With no listings the click does nothing. Otherwise it returns to the first page; a
            // new field sets m_Increasing false and the same field again flips it, so clicking
            // LEVEL, LEVEL, then SELLNO gives false, true, false.
            if (AuctionManager.Instance.getAuctions().Count > 0)
            {
                curPageIndex = 0;
                if (m_eSortingCMD != AuctionManager.SortField.LEVEL)
                {
                    m_Increasing = false;
                }
                else
                {
                    m_Increasing = !m_Increasing;
                }
                m_eSortingCMD = AuctionManager.SortField.LEVEL;
                RefreshTitleStatus();
                AuctionManager.AuctionBuyComparer _comparer = new AuctionManager.AuctionBuyComparer(m_Increasing, m_eSortingCMD);
                // The cached list in AuctionManager is sorted in place, so RefreshBuyList and the
                // page buttons read the sorted order.
                AuctionManager.Instance.getAuctions().Sort(_comparer);
                RefreshBuyList();
            }
            return true;
        }

        /// <summary>
        /// 一口价排序
        /// </summary>
        /// <param name="checkBox"></param>
        /// <returns></returns>
        private bool OnSortBySellPrice(IXUICheckBox checkBox)
        {
            if (AuctionManager.Instance.getAuctions().Count > 0)
            {
                curPageIndex = 0;
                // Same toggle rule as OnSortByLevel, applied to SELLNO.
                if (m_eSortingCMD != AuctionManager.SortField.SELLNO)
                {
                    m_Increasing = false;
                }
                else
                {
                    m_Increasing = !m_Increasing;
                }
                m_eSortingCMD = AuctionManager.SortField.SELLNO;
                RefreshTitleStatus();
                AuctionManager.AuctionBuyComparer _comparer = new AuctionManager.AuctionBuyComparer(m_Increasing, m_eSortingCMD);
                AuctionManager.Instance.getAuctions().Sort(_comparer);
                RefreshBuyList();
            }
            return true;
        }

        /// <summary>
        /// 回价排序
        /// </summary>
        /// <param name="checkBox"></param>
        /// <returns></returns>
        private bool OnSortByBuyPrice(IXUICheckBox checkBox)
        {
            if (AuctionManager.Instance.getAuctions().Count > 0)
            {
                curPageIndex = 0;
                // Same toggle rule, applied to BUYNO.
                if (m_eSortingCMD != AuctionManager.SortField.BUYNO)
                {
                    m_Increasing = false;
                }
                else
                {
                    m_Increasing = !m_Increasing;
                }
                m_eSortingCMD = AuctionManager.SortField.BUYNO;
                RefreshTitleStatus();
                AuctionManager.AuctionBuyComparer _comparer = new AuctionManager.AuctionBuyComparer(m_Increasing, m_eSortingCMD);
                AuctionManager.Instance.getAuctions().Sort(_comparer);
                RefreshBuyList();
            }
            return true;
        }

        /// <summary>
        /// 数量排序
        /// </summary>
        /// <param name="checkBox"></param>
        /// <returns></returns>
        private bool OnSortSellByNumber(IXUICheckBox checkBox)
        {
            // Each consignment sort keeps its own direction flag, which flips on every call and is
            // not reset when another sort is used; the Title1 arrows show it.
            m_bNumber = !m_bNumber;
            if (m_bNumber)
            {
                GetBehaviour().m_Texture_Title1_Down.SetVisible(false);
                GetBehaviour().m_Texture_Title1_Up.SetVisible(true);
            }
            else
            {
                GetBehaviour().m_Texture_Title1_Down.SetVisible(true);
                GetBehaviour().m_Texture_Title1_Up.SetVisible(false);
            }
            // AuctionSellComparer gets the flag and NUMBER, and it sorts the consignment list in
            // place before the list is redrawn.
            AuctionManager.AuctionSellComparer _comparer = new AuctionManager.AuctionSellComparer(m_bNumber, AuctionManager.SortField.NUMBER);
            AuctionManager.Instance.getAuctionSells().Sort(_comparer);
            RefreshSellList();
            return true;
        }

        /// <summary>
        /// 金额排序
        /// </summary>
        /// <param name="checkBox"></param>
        /// <returns></returns>
        private bool OnSortSellByMoney(IXUICheckBox checkBox)
        {
            // Same pattern with m_bMoney, MONEY and the Title2 arrows.
            m_bMoney = !m_bMoney;
            if (m_bMoney)
            {
                GetBehaviour().m_Texture_Title2_Down.SetVisible(false);
                GetBehaviour().m_Texture_Title2_Up.SetVisible(true);
            }
            else
            {
                GetBehaviour().m_Texture_Title2_Down.SetVisible(true);
                GetBehaviour().m_Texture_Title2_Up.SetVisible(false);
            }
            AuctionManager.AuctionSellComparer _comparer = new AuctionManager.AuctionSellComparer(m_bMoney, AuctionManager.SortField.MONEY);
            AuctionManager.Instance.getAuctionSells().Sort(_comparer);
            RefreshSellList();
            return true;
        }

        /// <summary>
        /// 时间排序
        /// </summary>
        /// <param name="checkBox"></param>
        /// <returns></returns>
        private bool OnSortSellByTime(IXUICheckBox checkBox)
        {
            // Same pattern with m_bTime, DEADLINE and the Title3 arrows.
            m_bTime = !m_bTime;
            if (m_bTime)
            {
                GetBehaviour().m_Texture_Title3_Down.SetVisible(false);
                GetBehaviour().m_Texture_Title3_Up.SetVisible(true);
            }
            else
            {
                GetBehaviour().m_Texture_Title3_Down.SetVisible(true);
                GetBehaviour().m_Texture_Title3_Up.SetVisible(false);
            }
            AuctionManager.AuctionSellComparer _comparer = new AuctionManager.AuctionSellComparer(m_bTime, AuctionManager.SortField.DEADLINE);
            AuctionManager.Instance.getAuctionSells().Sort(_comparer);
            RefreshSellList();
            return true;
        }

        /// <summary>
        /// 刷新二、三级筛选按钮的显示
        /// </summary>
        /// <param name="cancel"></param>
        private void SellCancelRefresh(bool cancel)
        {
            // true hides the Level2 and Level3 buttons and false shows them; each change is made
            // only when the current visibility differs.
            if (cancel)
            {
                if (GetBehaviour().m_Button_Level2.IsVisible())
                {
                    GetBehaviour().m_Button_Level2.SetVisible(false);
                }
                if (GetBehaviour().m_Button_Level3.IsVisible())
                {
                    GetBehaviour().m_Button_Level3.SetVisible(false);
                }
            }
            else
            {
                if (!GetBehaviour().m_Button_Level2.IsVisible())
                {
                    GetBehaviour().m_Button_Level2.SetVisible(true);
                }
                if (!GetBehaviour().m_Button_Level3.IsVisible())
                {
                    GetBehaviour().m_Button_Level3.SetVisible(true);
                }
            }
        }
        #endregion
        #region 拍卖排序

        /// <summary>
        /// 默认按钮状态
        /// </summary>
        private void RefreshCheckButtonFace()
        {
            // Reapplies the stored sort without changing its field or direction, unlike the sort
            // handlers.
            RefreshTitleStatus();
            AuctionManager.AuctionBuyComparer _comparer = new AuctionManager.AuctionBuyComparer(m_Increasing, m_eSortingCMD);
            AuctionManager.Instance.getAuctions().Sort(_comparer);
        }

        /// <summary>
        /// 刷新排序的按钮
        /// </summary>
        private void RefreshTitleStatus()
        {
            // At most one of the six arrows is shown: the Up or Down texture of the active field,
            // with Up when m_Increasing is true. A field other than LEVEL, SELLNO or BUYNO hides
            // all six.
            GetBehaviour().m_Texture_Title1_Down.SetVisible(m_eSortingCMD == AuctionManager.SortField.LEVEL && !m_Increasing);
            GetBehaviour().m_Texture_Title1_Up.SetVisible(m_eSortingCMD == AuctionManager.SortField.LEVEL && m_Increasing);
            GetBehaviour().m_Texture_Title2_Down.SetVisible(m_eSortingCMD == AuctionManager.SortField.SELLNO && !m_Increasing);
            GetBehaviour().m_Texture_Title2_Up.SetVisible(m_eSortingCMD == AuctionManager.SortField.SELLNO && m_Increasing);
            GetBehaviour().m_Texture_Title3_Down.SetVisible(m_eSortingCMD == AuctionManager.SortField.BUYNO && !m_Increasing);
            GetBehaviour().m_Texture_Title3_Up.SetVisible(m_eSortingCMD == AuctionManager.SortField.BUYNO && m_Increasing);
        }
        /// <summary>
        /// Forwards to AuctionManager.Instance, so the sort field is held there and kept across
        /// OnShow, which never resets it.
        /// </summary>
        private AuctionManager.SortField m_eSortingCMD
        {
            get
            {
                return AuctionManager.Instance.m_eSortingCMD;
            }
            set
            {
                AuctionManager.Instance.m_eSortingCMD = value;
            }
        }
        /// <summary>
        /// The sort direction, stored on AuctionManager.Instance the same way.
        /// </summary>
        private bool m_Increasing
        {
            get
            {
                return AuctionManager.Instance.m_Increasing;
            }
            set
            {
                AuctionManager.Instance.m_Increasing = value;
            }
        }

        #endregion
        #region 计算排序

        /// <summary>
        /// Rows per buy-list page; both the page count and the GetRange offsets depend on it.
        /// </summary>
        private const int PAGEMAXNUM = 20;

        private enumButtonType m_curListenButtonType;

        /// <summary>
        /// The first-level (Type) choice, null until a row is picked. Its two sorting types decide
        /// which branches the later filters and SellItemToAuction take.
        /// </summary>
        private ItemKind m_tempSelectMonery;

        /// <summary>
        /// The Kind choice: a boxed Category int when the first-level sorting type 1 is 0,
        /// otherwise an ItemKind; null means no choice.
        /// </summary>
        private object m_tempSelectKind1;

        /// <summary>
        /// The Level1 value; 0 means no choice or "all".
        /// </summary>
        private int m_tempSelectKind2Level;

        /// <summary>
        /// The Level2 subtype; null means no choice or "all".
        /// </summary>
        private ItemSubtype m_tempSelectKind2Level1;

        /// <summary>
        /// The Level3 value, from 0 to 5.
        /// </summary>
        private int m_DangerType;

        /// <summary>
        /// Enable flags for the Type, Kind, Level1, Level2 and Level3 buttons, in that order. The
        /// button handlers ignore clicks while a flag is false.
        /// </summary>
        private bool m_IsKind1;
        private bool m_IsKind2;
        private bool m_IsKind3;
        private bool m_IsKind4;
        private bool m_IsColorType;

        /// <summary>
        /// The last clicked listing and consignment, set by the row handlers and cleared in OnShow.
        /// </summary>
        private AuctionBuyEntry m_CurSellItem;
        private client.protocol.CItemData m_CurDetailItem;
        private ConsignmentInfo m_CurProvideItem;

        /// <summary>
        /// The currency sent as the request's type field.
        /// </summary>
        private AuctionPriceType m_MoneyType;
        private AuctionPriceType m_SellMoneyType;

        /// <summary>
        /// The zero-based buy page, clamped by RefreshBuyList to the last page.
        /// </summary>
        private int curPageIndex;

        /// <summary>
        /// 设置物品类型
        /// </summary>
        private List<ItemKind> m_AucitonKind1 = new List<ItemKind>();

        /// <summary>
        /// 设置目标类型
        /// </summary>
        private List<object> m_AucitonKind2 = new List<object>();

        /// <summary>
        /// 设置易感类型
        /// </summary>
        private List<int> m_AucitonKind3 = new List<int>();
        /// <summary>
        /// The Level3 options: 0 to 5, or empty.
        /// </summary>
        private List<int> m_AuctionDangType = new List<int>();

        /// <summary>
        /// 设置物品位置
        /// </summary>
        private List<ItemSubtype> m_AucitonShowType = new List<ItemSubtype>();

        /// <summary>
        /// 数量排序
        /// </summary>
        private bool m_bNumber = false;

        /// <summary>
        /// 金钱排序
        /// </summary>
        private bool m_bMoney = false;

        /// <summary>
        /// 时间排序
        /// </summary>
        private bool m_bTime = false;

        /// <summary>
        /// 获取当前货币的状态：金币竞拍 or 银币竞拍
        /// </summary>
        public AuctionPriceType BuyTabValue
        {
            // The currency of the last checkbox choice, which is Money after OnShow.
            get { return m_MoneyType; }
        }

        /// <summary>
        /// 获取当前金币竞拍or 银币竞拍状态
        /// </summary>
        public AuctionPriceType SellTabValue
        {
            get { return m_SellMoneyType; }
        }
        #endregion
        #endregion
    }
}
