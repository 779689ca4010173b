/*
 * A two-level help dialog: one group lists nine categories, and a second group shows one
 * category's filtered and sorted entries, three per page. A category is chosen either with
 * OnClassSelected before the dialog is shown, or by clicking a category item while it is open.
 * Both paths run _FiFterEvent, sort with _SortEventCount when there is more than one entry, and
 * call _RefreshDetail, which resets to the first page and draws it through _ShowListByCurrentPage.
 * mTempList and mCurrentPage are shared with the paging buttons, which work out the page count
 * again from the list size on every click. An entry's button runs ExecuteFunction and then hides
 * the dialog, and hiding resets the category so the next plain show opens on the category list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgFAQ : DlgBase<DlgFAQ, DlgFAQBehaviour>
    {
        /// <summary>
        /// ClassZero means no category is chosen and selects the first group. ClassOne to ClassNine
        /// equal the item ids set in _RefreshAllItem (index + 1), and their int values are passed
        /// to the registry lookup and the title format.
        /// </summary>
        public enum eClassType
        {
            ClassZero = 0,
            ClassOne,
            ClassTwo,
            ClassThree,
            ClassFour,
            ClassFive,
            ClassSix,
            ClassSeven,
            ClassEight,
            ClassNine,
        }

        public override string fileName
        {
            get { return Localization.StringTable.CachedString2433(); }
        }

        /// <summary>
        /// Only the category list and the six fixed buttons are wired here. Each entry's jump
        /// button is wired in _ShowListByCurrentPage, because those items are cleared and rebuilt
        /// on every page change.
        /// </summary>
        public override void RegisterEvent()
        {
            GetBehaviour().m_List_Function.RegisterListOnClickEventHandler(OnItemClick);
            GetBehaviour().m_Button_Back.RegisterClickEventHandler(OnClickBackBtn);
            GetBehaviour().m_Button_Left.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickBtnLeft));
            GetBehaviour().m_Button_Right.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickBtnRight));
            GetBehaviour().m_Button_LeftToEnd.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickBtnLeftToEnd));
            GetBehaviour().m_Button_RightToEnd.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickBtnRightToEnd));
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(OnClickBtnClose));
        }

        /// <summary>
        /// Page size, used both to slice mTempList and to compute the page count as ceil(count /
        /// 3); for example 7 entries give 3 pages.
        /// </summary>
        const int MAX_COUNT = 3;//每次最多显示3个
        /// <summary>
        /// Entries of the current category after filtering and sorting. The list is replaced on
        /// every category selection and only read by the paging code.
        /// </summary>
        List<Records.MethodItemData> mTempList = new List<Records.MethodItemData>();
        eClassType mClassType = eClassType.ClassZero;
        /// <summary>
        /// Zero-based page index, kept between 0 and pages - 1 by the paging handlers and reset to
        /// 0 by _RefreshDetail.
        /// </summary>
        int mCurrentPage = 0;

        /// <summary>
        /// The category must be stored before SetVisible(true), because OnShow reads mClassType to
        /// decide which group to show and whether to load entries. Passing ClassZero shows the
        /// category list.
        /// </summary>
        public void OnClassSelected(eClassType tt)
        {
            mClassType = tt;//获取点击类型
            SetVisible(true);
        }

        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
           
            // Clearing the category on hide means a later show without OnClassSelected starts on
            // the category list instead of reopening the last category.
            if (!visible)
            {
                mClassType = eClassType.ClassZero;
            }
        }

        /// <summary>
        /// The nine category labels are refilled on every show. Entries are loaded only when a
        /// category is already set, because ClassZero has no entries and shows only the first
        /// group.
        /// </summary>
        protected override void OnShow()
        {
            GetBehaviour().m_Group_FAQFirst.SetVisible(mClassType == eClassType.ClassZero);
            GetBehaviour().m_Group_FAQSecond.SetVisible(mClassType != eClassType.ClassZero);
            _RefreshAllItem();
            //刷新数据
            if (mClassType != eClassType.ClassZero)
            {
                /*筛选数据*/
                mTempList = _FiFterEvent(Records.MethodItemRegistry.Instance().GetByType((int)mClassType));

                // An empty or single-entry list is already in order, so sorting is skipped.
                if (mTempList.Count > 1)
                {
                    mTempList.Sort(_SortEventCount);
                }
                _RefreshDetail();
            }
            App.Tiles.ActivityManager.Instance().SendActivityListRequest();
        }

        void _RefreshAllItem()
        {
            // (int)eClassType.ClassNine is 9, so i runs 0 to 8 and the items get ids 1 to 9,
            // matching ClassOne to ClassNine. List items that do not exist come back null and are
            // skipped.
            for (int i = 0; i < (int)eClassType.ClassNine; i++)
            {
                IXUIListItem item = GetBehaviour().m_List_Function.GetItemByIndex(i);

                if (null != item)
                {
                    item.Id = i + 1;
                    item.SetText(Localization.StringTable.CachedString2159(), Flags.NetworkManager.GetInstance().A(string.Format(Localization.StringTable.CachedString2434(), i + 1)));
                }
            }
        }
        /// <summary>
        /// Casts the item id straight to eClassType, then loads entries the same way OnShow does.
        /// It switches the groups itself because the dialog is already visible, so OnShow does not
        /// run again. Returns false for a null item.
        /// </summary>
        bool OnItemClick(IXUIListItem item)
        {
            if (null == item)
            {
                return false;
            }

            mClassType = (eClassType)item.Id;//获取点击类型

            /*筛选数据*/
            mTempList = _FiFterEvent(Records.MethodItemRegistry.Instance().GetByType((int)mClassType));

            if (mTempList.Count > 1)
            {
                mTempList.Sort(_SortEventCount);
            }

            GetBehaviour().m_Group_FAQFirst.SetVisible(false);
            GetBehaviour().m_Group_FAQSecond.SetVisible(true);

            _RefreshDetail();

            return true;
        }


        /// <summary>
        /// Dispatches on GetFunType() cast to eFunType. A value outside 1 to 4 matches no case, so nothing
        /// happens.
        /// </summary>
        public void ExecuteFunction(Records.MethodItemData item)
        {
            if (null == item)
            {
                return;
            }
            switch ((eFunType)item.GetFunType())
            {
                case eFunType.OpenItem:/*下标跳页*/
                    {
                        Flags.GameContext.GetInstance().NavigateToTarget(item.GetTargetId(), Flags.GameContext.NavigationMode.Building);
                        break;
                    }
                case eFunType.RunItemAction:/*新面板*/
                    {
                        _OnShowDlg(item.GetDialogId());
                        break;
                    }
                case eFunType.OpenLinkedDialog:/*引导*/
                    {
                        // Looks the entry up by GetActivityId(). If the lookup returns null nothing happens;
                        // otherwise the result's GetTarget() is converted to an int and used as the point
                        // to navigate to.
                        Core.EctypeInfo npc = Core.EctypeRegistry.Instance().GetEctype(item.GetActivityId());
                        if (null != npc)
                        {
                            int targetId = Convert.ToInt32(npc.GetTarget());
                            Flags.GameContext.GetInstance().NavigateToPoint(targetId, 0, 0);
                        }
                        break;
                    }
                case eFunType.OpenDirectly:/*直接寻路*/
                    {
                        // Here the entry's own GetPointId() is used as the point id directly, with no
                        // registry lookup.
                        Flags.GameContext.GetInstance().NavigateToPoint(item.GetPointId(), 0, 0);
                    }
                    break;
            }
        }

        // The power-award dialog's go-to button: runs the entry's action.
        public void OnGoTo(Records.MethodItemData item)
        {
            ExecuteFunction(item);
        }

        /// <summary>
        /// Finds the entry through the button's parent list item, whose Data was set in
        /// _ShowListByCurrentPage. Returns false if the parent is not a list item or its Data is
        /// not a MethodItemData. After the action runs the dialog hides, which also resets the
        /// category to ClassZero.
        /// </summary>
        bool _OnClickBtnJump(IXUIButton btn)
        {
            IXUIListItem listItem = btn.parent as IXUIListItem;
            if (null == listItem || false == (listItem.Data is Records.MethodItemData))
            {
                return false;
            }
            Records.MethodItemData item = listItem.Data as Records.MethodItemData;

            if (null == item)
            {
                return false;
            }
            ExecuteFunction(item);

            SetVisible(false);

            return true;
        }

        /// <summary>
        /// Maps an entry's GetDialogId() value to a screen. Values with no case, including Dialog0, do
        /// nothing. Many cases first select a DlgMain tab and then pick a view inside the dialog
        /// that tab holds.
        /// </summary>
        void _OnShowDlg(int dlgid)
        {
            switch ((eDlg)dlgid)
            {
                case eDlg.Dialog1:
                    {
                        App.Tiles.ShipManager.Instance().SetActionMode(App.Tiles.ActionMode.A);
                        break;
                    }
                case eDlg.Dialog2:
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Task);
                        break;
                    }
                case eDlg.Dialog3:/*活动列表*/
                    {
                        DlgActivity.singleton.ShowType(DlgActivity.eDlgActivityType.Boss);
                        break;
                    }
                case eDlg.Dialog4:
                    {
                        DlgShop.singleton.Open(DlgShop.enumCommodityType.Hot, 1);
                        break;
                    }
                case eDlg.Dialog5:/*商城*/
                    {
                        DlgShop.singleton.Open(DlgShop.enumCommodityType.Hot, 0);
                        break;
                    }
                case eDlg.Dialog6:
                    {
                        DlgShop.singleton.Open(DlgShop.enumCommodityType.Gems, 0);
                        break;
                    }
                case eDlg.Dialog7:/*VIP*/
                    {
                        DlgVip.singleton.SetShowType(DlgVip.DlgVipShowType.A);
                        break;
                    }
                case eDlg.Dialog8:
                    {
                        DlgActivity.singleton.ShowType(DlgActivity.eDlgActivityType.Activeness);
                        break;
                    }
                case eDlg.Dialog9:/*拍卖行*/
                    {
                        DlgAuction.singleton.SetVisible(true);
                        break;
                    }
                case eDlg.Dialog10:/*工会列表(如果已加入工会，进右边个域的工会)*/

                    // Branches on GuildBattleManager.Instance().GetOwnGuildId(). When it is 0, the guild list opens
                    // and the main dialog is hidden; otherwise the Social tab opens on its Guild
                    // view.
                    if (0 == App.Tiles.GuildBattleManager.Instance().GetOwnGuildId())
                    {
                        DlgGuildList.singleton.SetVisible(true);
                        DlgMain.singleton.SetVisible(false);
                    }
                    else
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Social);
                        DlgFunctionSocial.singleton.ShowTab(DlgFunctionSocial.enumDlgType.Guild);
                    }
                    break;
                case eDlg.Dialog11:
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Team);
                        break;
                    }
                case eDlg.Dialog12:
                    {
                        DlgChatDynamic.singleton.SetVisible(true);
                        break;
                    }

                case eDlg.Dialog13:
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Social);
                        DlgFunctionSocial.singleton.ShowTab(DlgFunctionSocial.enumDlgType.RankingList);
                        break;
                    }
                case eDlg.Dialog14:
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Role);
                        DlgFunctionRole.singleton.SelectTab(DlgFunctionRole.enumDlgType.SkillStudy);
                        break;
                    }
                case eDlg.Dialog15:
                    {
                        DlgRich.singleton.SetVisible(true);
                        break;
                    }
                case eDlg.Dialog16:/*装备锻造*/
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Strength);
                        DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.Intensify);
                        break;
                    }
                case eDlg.Dialog17:
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Strength);
                        DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.GemInlay);
                        break;
                    }
                case eDlg.Dialog18:
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Pet);
                        DlgPetFunction.singleton.SwitchShowType(DlgPetFunction.ShowType.Intensify);
                        break;
                    }
                case eDlg.Dialog19:
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Pet);
                        DlgPetFunction.singleton.SwitchShowType(DlgPetFunction.ShowType.Skill);
                        break;
                    }
                case eDlg.Dialog20:
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Pet);
                        DlgPetFunction.singleton.SwitchShowType(DlgPetFunction.ShowType.Star);
                        break;
                    }
                case eDlg.Dialog21:
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Pet);
                        DlgPetFunction.singleton.SwitchShowType(DlgPetFunction.ShowType.Rebirth);
                        break;
                    }
                case eDlg.Dialog22:
                    {
                        // The auction-money dialog opens only when GameState.r().B() is not 505;
                        // otherwise this case does nothing.
                        if (Core.GameState.r().GetChannelId() != 505)
                        {
                            DlgAuctionMoney.singleton.SetVisible(true);/*竞拍界面*/
                        }
                        break;
                    }
                case eDlg.Dialog23:
                    {
                        DlgShop.singleton.Open(DlgShop.enumCommodityType.Special, 0);
                        break;
                    }
                case eDlg.Dialog24:/*好友列表*/
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Social);
                        DlgFunctionSocial.singleton.ShowTab(DlgFunctionSocial.enumDlgType.Friend);
                        break;
                    }
                case eDlg.Dialog25:
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Strength);
                        DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.EquipSoul);
                        break;
                    }
                case eDlg.Dialog26:
                    {
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Strength);
                        DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.MagicCase);
                        break;
                    }
                case eDlg.Dialog27:
                    {
                        DlgAFK.singleton.SetVisible(true);
                        break;
                    }
                case eDlg.Dialog28:
                    {
                        App.Tiles.ArenaManager.Instance().OpenArenaWindow();
                        break;
                    }
                case eDlg.Dialog29:
                    {
                        global::a.RideManager.A().d();
                        break;
                    }
            }
        }
        /// <summary>
        /// Returns to the category list and empties the entry list. mClassType and mTempList keep
        /// their values until the next category is chosen.
        /// </summary>
        bool OnClickBackBtn(IXUIButton btn)
        {
            GetBehaviour().m_Group_FAQFirst.SetVisible(true);
            GetBehaviour().m_List_Activity.Clear();
            GetBehaviour().m_Group_FAQSecond.SetVisible(false);
            return true;
        }
        /// <summary>
        /// Does nothing on the first page, so the index never goes below 0.
        /// </summary>
        bool OnClickBtnLeft(IXUIButton btn)
        {
            if (mCurrentPage > 0)
            {
                mCurrentPage -= 1;
                _ShowListByCurrentPage();
            }
            return true;
        }
        bool OnClickBtnRight(IXUIButton btn)
        {
            // The last page index is ceil(count / 3) - 1. With 7 entries that is 3 - 1 = 2, so the
            // page moves right only while it is below 2. With an empty list the limit is -1, so it
            // never moves.
            if (mCurrentPage < Math.Ceiling(mTempList.Count * 1.0f / MAX_COUNT) - 1)
            {
                mCurrentPage += 1;
                _ShowListByCurrentPage();
            }
            return true;
        }
        bool OnClickBtnLeftToEnd(IXUIButton btn)
        {
            if (mCurrentPage > 0)
            {
                mCurrentPage = 0;
                _ShowListByCurrentPage();
            }
            return true;
        }
        bool OnClickBtnRightToEnd(IXUIButton btn)
        {
            if (mCurrentPage < Math.Ceiling(mTempList.Count * 1.0f / MAX_COUNT) - 1)
            {
                // Jumps to the same last index, computed with Mathf.CeilToInt; 7 entries give 2.
                mCurrentPage = Mathf.CeilToInt(mTempList.Count * 1.0f / MAX_COUNT) - 1;
                _ShowListByCurrentPage();
            }
            return true;
        }

        bool OnClickBtnClose(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Always restarts at the first page. The paging label and buttons are shown only when
        /// there are more than three entries: 3 entries fit on one page with the controls hidden,
        /// while 4 give two pages.
        /// </summary>
        void _RefreshDetail()
        {
            mCurrentPage = 0;//初始化面板
            if (mTempList.Count <= MAX_COUNT)
            {
                GetBehaviour().m_Label_Page.SetVisible(false);
                GetBehaviour().m_Button_Left.SetVisible(false);
                GetBehaviour().m_Button_Right.SetVisible(false);
                GetBehaviour().m_Button_LeftToEnd.SetVisible(false);
                GetBehaviour().m_Button_RightToEnd.SetVisible(false);
            }
            else
            {
                GetBehaviour().m_Label_Page.SetVisible(true);
                GetBehaviour().m_Button_Left.SetVisible(true);
                GetBehaviour().m_Button_Right.SetVisible(true);
                GetBehaviour().m_Button_LeftToEnd.SetVisible(true);
                GetBehaviour().m_Button_RightToEnd.SetVisible(true);
            }


            GetBehaviour().m_Label_Title.SetText(Flags.NetworkManager.GetInstance().A(string.Format(Localization.StringTable.CachedString2435(), (int)mClassType)));
            _ShowListByCurrentPage();
        }

        /// <summary>
        /// Returns a new list and leaves orgList unchanged. It walks backwards, so kept entries
        /// come out in reverse order before any sort. An entry is kept when H() &gt;= GetLevelMin() and
        /// either GetLevelMax() is 0 or H() &lt; GetLevelMax(). For example, with H() = 30 and GetLevelMin() = 20, an entry with
        /// GetLevelMax() = 30 is dropped and one with GetLevelMax() = 0 is kept.
        /// </summary>
        List<Records.MethodItemData> _FiFterEvent(List<Records.MethodItemData> orgList)
        {
            List<Records.MethodItemData> filterList = new List<Records.MethodItemData>();

            for (int i = orgList.Count - 1; i >= 0; --i)
            {
                Records.MethodItemData temp = orgList[i];
                if (Flags.GameContext.GetInstance().H() >= temp.GetLevelMin())
                {
                    if (temp.GetLevelMax() == 0 || Flags.GameContext.GetInstance().H() < temp.GetLevelMax())
                    {
                        filterList.Add(temp);
                    }
                }
            }
            return filterList;
        }

        /// <summary>
        /// Returns early unless the dialog is prepared and visible, so a page is drawn only after
        /// the controls exist on screen.
        /// </summary>
        void _ShowListByCurrentPage()
        {
            if (false == Prepared || false == IsVisible())
            {
                return;
            }

            GetBehaviour().m_Label_Page.SetText(string.Format(Localization.StringTable.CachedString2166(), (mCurrentPage + 1), Mathf.CeilToInt(mTempList.Count * 1.0f / MAX_COUNT)));
            GetBehaviour().m_List_Activity.Clear();

            // start is page * 3, and end adds the smaller of the remaining count and 3. With 7
            // entries on page 2, start is 6, remaining is 1 and end is 7.
            int start = mCurrentPage * MAX_COUNT;
            int end = start + Math.Min(mTempList.Count - mCurrentPage * MAX_COUNT, MAX_COUNT);

            for (int i = start; i < end; i++)
            {
                // A RunItemAction entry that opens Dialog1 is skipped while ShipManager.Instance().GetActionMode() is
                // 0. Skipped entries still use a slot and count toward the page total, so that
                // page shows fewer than three items.
                Records.MethodItemData item = mTempList[i];
                /*自动战斗处于关闭状态，处于自动战斗需求的列表不显示*/
                if (item.GetFunType() == (int)eFunType.RunItemAction && item.GetDialogId() == (int)eDlg.Dialog1 && App.Tiles.ShipManager.Instance().GetActionMode() == 0)
                {
                    continue;
                }
                IXUIListItem listItem = GetBehaviour().m_List_Activity.AddListItem();
                if (null != listItem)
                {
                    listItem.Data = item;
                    listItem.SetText(Localization.StringTable.CachedString2159(), item.GetName());
                    listItem.SetText(Localization.StringTable.CachedString2436(), item.GetDescription());

                    //tips

                    if (listItem.Lists.Count > 0)
                    {
                        // The first child list is cleared and then filled with GetStars() blank items,
                        // the same GetStars() that sets the sort order. A GetStars() of 0 or less adds none.
                        listItem.Lists[0].Clear();

                        for (int l = 0; l < item.GetStars(); l++)
                        {
                            listItem.Lists[0].AddListItem();
                        }
                    }

                    listItem.SetIconTexture(item.GetIcon());
                    // A row made without its layout (development mode) gets its jump button here.
                    listItem.GetUIObject("Button_Jump");

                    if (listItem.Buttons.Count > 0)
                    {
                        // An OpenLinkedDialog entry whose condition is met gets a new caption and
                        // a disabled button with no click handler. All other entries get an
                        // enabled button wired to _OnClickBtnJump. The items are new after the
                        // Clear, so each handler is registered once.
                        if (item.GetFunType() == (int)eFunType.OpenLinkedDialog && _ConditionallyComplete(item.GetActivityId()))
                        {
                            listItem.Buttons[0].SetCaption(Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2156()));
                            listItem.Buttons[0].SetEnable(false);//置灰操作
                        }
                        else
                        {
                            listItem.Buttons[0].SetEnable(true);
                            listItem.Buttons[0].RegisterClickEventHandler(_OnClickBtnJump);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// True only when all three checks pass: the registry has a config for the id,
        /// ActivityManager's dictionary holds the id, and that record's ema cast to uint is at
        /// least config.GetNeedCount(). For example, ema 5 with GetNeedCount() 5 gives true and ema 4 gives false. Any
        /// failed check returns false, which leaves the entry's button enabled.
        /// </summary>
        bool _ConditionallyComplete(int achieveid)
        {
            Core.EctypeInfo config = Core.EctypeRegistry.Instance().GetEctype(achieveid);
            if (null == config)
            {
                return false;
            }

            if (false == App.Tiles.ActivityManager.Instance().GetRunCounts().ContainsKey((uint)achieveid))
            {
                return false;
            }

            if (((uint)App.Tiles.ActivityManager.Instance().GetRunCounts()[(uint)achieveid].ema) < config.GetNeedCount())
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Orders entries by GetStars() from highest to lowest and breaks ties by GetId() from lowest to
        /// highest. For example, GetStars() 3 against 1 returns -1, so the first entry comes first.
        /// </summary>
        int _SortEventCount(Records.MethodItemData l, Records.MethodItemData r)
        {
            if (l.GetStars() > r.GetStars())
            {
                return -1;
            }

            if (l.GetStars() < r.GetStars())
            {
                return 1;
            }

            return l.GetId().CompareTo(r.GetId());
        }

        /// <summary>
        /// These values are compared with GetDialogId() of RunItemAction entries in _OnShowDlg and
        /// _ShowListByCurrentPage. Dialog0 has no case there.
        /// </summary>
        public enum eDlg
        {
            Dialog0 = 0,
            Dialog1,
            Dialog2,
            Dialog3,
            Dialog4,
            Dialog5,
            Dialog6,
            Dialog7,
            Dialog8,
            Dialog9,
            Dialog10,
            Dialog11,
            Dialog12,
            Dialog13,
            Dialog14,
            Dialog15,
            Dialog16,
            Dialog17,
            Dialog18,
            Dialog19,
            Dialog20,
            Dialog21,
            Dialog22,
            Dialog23,
            Dialog24,
            Dialog25,
            Dialog26,
            Dialog27,
            Dialog28,
            Dialog29,
        }

        /// <summary>
        /// Numbering starts at 1, so a GetFunType() of 0 matches no case in ExecuteFunction.
        /// </summary>
        public enum eFunType
        {
            OpenItem = 1,
            RunItemAction,
            OpenLinkedDialog,
            OpenDirectly,
        }
    }
}
