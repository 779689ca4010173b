/*
 * Drives a tabbed activities window whose current tab, held in _currentType, decides which group
 * is visible, which list OnRefresh rebuilds and which marks ResetMarkOfType clears. Each rebuild
 * reads ActivityManager, EctypeRegistry or BossConfigManager and fills list items with the config
 * object as Data. It then selects the first row and stores it in one of three _selected fields.
 * Row clicks replace that field and redraw the detail pane and action buttons, and the action
 * buttons read only that field to travel, post a team call to chat or open other dialogs. The
 * public Refresh methods update timers, the clock and completion texts in place on items already
 * built, and do nothing while the window is unprepared or hidden.
 */
using Game.UI.UICommon;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
    //在线活动对话框
    public class DlgActivity : DlgBase<DlgActivity, DlgActivityBehaviour>
    {
        /// <summary>
        /// Chosen tab. Only ShowType and the four checkbox handlers write it; OnShow, OnRefresh and
        /// the two mark-list getters branch on it.
        /// </summary>
        private eDlgActivityType _currentType;

        /// <summary>
        /// Rows per world boss page. With 12 configured bosses, GetBossPageCount gives ceil(12/5) =
        /// 3 pages holding 5, 5 and 2 rows.
        /// </summary>
        private const int _bossCountOnePage = 5;

        /// <summary>
        /// Zero-based boss page. Only the page buttons change it, so the page is kept when the
        /// window is hidden and shown again.
        /// </summary>
        private int _currentBOSSPageIndex = 0;

        /// <summary>
        /// Row last chosen on the dungeon or event tab. Both tabs share this field, and the Take,
        /// Team, Auto and Soon flows act on it.
        /// </summary>
        private Core.EctypeInfo _selectedOnlineActivie;

        /// <summary>
        /// Boss row last chosen, read by the boss Take and Team buttons. It is set when a page is
        /// built and when a row is selected.
        /// </summary>
        private global::D.BossConfig _selectedWorldBOSS;

        /// <summary>
        /// Row last chosen on the daily tab. Each daily button looks up its ActivityId in EctypeRegistry
        /// again to get the activity's details.
        /// </summary>
        private Gameplay.TeamActivity _selectedDailyActivie;

        /// <summary>
        /// The values double as tab indexes. UpdateData casts Ectype and Activity to int and passes
        /// them to ActivityManager, so the numbers 1 and 2 must stay as they are.
        /// </summary>
        public enum eDlgActivityType
        {
            Activeness = 0,
            Ectype = 1,
            Activity = 2,
            Boss = 3

        }

        /// <summary>
        /// Page count has a floor of one, so an empty boss table still shows page 1 of 1 and
        /// neither page button can move.
        /// </summary>
        private int GetBossPageCount()
        {
            // Multiplying by 1f forces float division before rounding up. Integer division would
            // drop the partial last page: 12/5 would give 2 instead of 3.
            int pageCount = Mathf.CeilToInt(global::D.BossConfigManager.Instance().GetBosses().Count * 1f / _bossCountOnePage);
            if (pageCount == 0)
            {
                pageCount = 1;
            }
            return pageCount;
        }

        /// <summary>
        /// Slices the boss table for _currentBOSSPageIndex. Earlier pages take _bossCountOnePage
        /// rows and the last page takes the remainder. An index below zero or past the last page
        /// yields an empty list.
        /// </summary>
        private List<global::D.BossConfig> GetWorldBossPage()
        {
            List<global::D.BossConfig> list = new List<global::D.BossConfig>();
            // Last page: with 12 bosses and index 2, the slice starts at 10 and its length is GetBossCount()
            // minus 10.
            if (this._currentBOSSPageIndex >= 0 && this._currentBOSSPageIndex == this.GetBossPageCount() - 1)
            {
                list = global::D.BossConfigManager.Instance().GetBosses().GetRange(this._currentBOSSPageIndex * _bossCountOnePage, global::D.BossConfigManager.Instance().GetBossCount() - this._currentBOSSPageIndex * _bossCountOnePage);
            }
            else if (this._currentBOSSPageIndex < this.GetBossPageCount() - 1)
            {
                // Any earlier page holds a full set, so index 1 takes rows 5 to 9.
                list = global::D.BossConfigManager.Instance().GetBosses().GetRange(this._currentBOSSPageIndex * _bossCountOnePage, _bossCountOnePage);
            }
            return list;
        }

        /// <summary>
        /// Returns the ActivityManager list of actived-mark ids for the current tab: newActivedActivityMarks for
        /// events, newActivedEctypeMarks for dungeons. Other tabs get a new empty list, so Contains on it is false
        /// and Remove on it changes nothing stored.
        /// </summary>
        private List<int> GetNewActivedActivityMarkIdList()
        {
            if (this._currentType == eDlgActivityType.Activity)
            {
                return App.Tiles.ActivityManager.Instance().newActivedActivityMarks;
            }
            if (this._currentType == eDlgActivityType.Ectype)
            {
                return App.Tiles.ActivityManager.Instance().newActivedEctypeMarks;
            }
            return new List<int>();
        }

        /// <summary>
        /// Same pattern as the actived list, with newUnactivedActivityMarks for events and newUnactivedEctypeMarks for dungeons. UpdateData
        /// and OnActivity_Click use it to decide when to show the unactived text.
        /// </summary>
        private List<int> GetNewUnactivedActivityMarkIdList()
        {
            if (this._currentType == eDlgActivityType.Activity)
            {
                return App.Tiles.ActivityManager.Instance().newUnactivedActivityMarks;
            }
            if (this._currentType == eDlgActivityType.Ectype)
            {
                return App.Tiles.ActivityManager.Instance().newUnactivedEctypeMarks;
            }
            return new List<int>();
        }

        public override string fileName
        {
            get { return Localization.StringTable.CachedString2151(); }
        }

        public override int layer
        {
            get { return 1; }
        }

        /// <summary>
        /// Other code opens the window here. The tab must be stored before SetVisible(true),
        /// because OnShow and OnRefresh both branch on _currentType.
        /// </summary>
        public void ShowType(eDlgActivityType dlgActivityType)
        {
            this._currentType = dlgActivityType;
            SetVisible(true);
        }

        /// <summary>
        /// Prepares the window for the stored tab. It clears both description text lists, refreshes
        /// the tab badges, ticks the matching checkbox and shows only its group, then clears that
        /// tab's marks. The Ectype and Activity cases leave m_Button_Soon alone, since
        /// UpdateOnlineActiveView sets it from the selected row.
        /// </summary>
        protected override void OnShow()
        {
            this._behaviour.m_TextList_Info.Clear();
            this._behaviour.m_TextList_Info3.Clear();
            this.UpdateTabView();
            switch (_currentType)
            {
                case eDlgActivityType.Activeness:
                    this._behaviour.m_Checkbox_1Activeness.bChecked = true;
                    this._behaviour.m_Group_Activeness.SetVisible(true);
                    this._behaviour.m_Group_BOSS.SetVisible(false);
                    this._behaviour.m_Group_Activity.SetVisible(false);
                    this._behaviour.m_Button_Soon.SetVisible(false);
                    break;
                case eDlgActivityType.Ectype:
                    this._behaviour.m_Checkbox_2Ectype.bChecked = true;
                    this._behaviour.m_Group_Activity.SetVisible(true);
                    this._behaviour.m_Group_BOSS.SetVisible(false);
                    this._behaviour.m_Group_Activeness.SetVisible(false);
                    break;
                case eDlgActivityType.Activity:
                    this._behaviour.m_Checkbox_3Activity.bChecked = true;
                    this._behaviour.m_Group_Activity.SetVisible(true);
                    this._behaviour.m_Group_BOSS.SetVisible(false);
                    this._behaviour.m_Group_Activeness.SetVisible(false);
                    break;
                case eDlgActivityType.Boss:
                    this._behaviour.m_Checkbox_4BOSS.bChecked = true;
                    this._behaviour.m_Group_BOSS.SetVisible(true);
                    this._behaviour.m_Group_Activity.SetVisible(false);
                    this._behaviour.m_Group_Activeness.SetVisible(false);
                    this._behaviour.m_Button_Soon.SetVisible(false);
                    break;
            }
            // Marks are cleared only for the tab being opened, after its group has been chosen.
            this.ResetMarkOfType(_currentType);
            App.Tiles.ItemManager.Instance().ForEachAcceptedTask((Catalog.RedDotNode a) => a.Goal().O());
        }

        /// <summary>
        /// Shows a count badge on the dungeon tab only when GetEctypeMarkCount() is positive, and on the event tab
        /// only when GetActivityMarkCount() is positive, writing the value into the badge label. It then hides the B
        /// button of the joystick dialog. Nothing happens while this dialog is unprepared or
        /// hidden.
        /// </summary>
        private void UpdateTabView()
        {
            bool flag = !this.Prepared || !this.IsVisible();
            if (!flag)
            {
                if (App.Tiles.ActivityManager.Instance().GetEctypeMarkCount() > 0)
                {
                    this._behaviour.m_Group_Num_2Ectype.SetVisible(true);
                    this._behaviour.m_Label_Num_2Ectype.SetText(App.Tiles.ActivityManager.Instance().GetEctypeMarkCount().ToString());
                }
                else
                {
                    this._behaviour.m_Group_Num_2Ectype.SetVisible(false);
                }
                if (App.Tiles.ActivityManager.Instance().GetActivityMarkCount() > 0)
                {
                    this._behaviour.m_Group_Num_3Activity.SetVisible(true);
                    this._behaviour.m_Label_Num_3Activity.SetText(App.Tiles.ActivityManager.Instance().GetActivityMarkCount().ToString());
                }
                else
                {
                    this._behaviour.m_Group_Num_3Activity.SetVisible(false);
                }
                // The joystick button is hidden on every badge refresh, including the one made on
                // each dungeon or event row click.
                DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.RefreshSkills();
            }
        }

        /// <summary>
        /// Empties all three row lists first, so a tab switch never leaves another tab's rows
        /// behind, and then rebuilds only the current tab. Ectype and Activity share UpdateData,
        /// with the tab value as the query.
        /// </summary>
        protected override void OnRefresh()
        {
            this._behaviour.m_List_Activity3.Clear();
            this._behaviour.m_List_Activity.Clear();
            this._behaviour.m_List_BOSS.Clear();
            switch (this._currentType)
            {
                case eDlgActivityType.Activeness:
                    this.UpdateDailyActiveData();
                    break;
                case eDlgActivityType.Ectype:
                case eDlgActivityType.Activity:
                    this.UpdateData(this._currentType);
                    break;
                case eDlgActivityType.Boss:
                    this.UpdateWorldBOSSData();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Wires every control. The six award lists all forward clicks to the shared
        /// TipManager.OnListClickShowTips, and this file gives each of their items an ItemData
        /// as Data with DataType 1. Both friend buttons share one handler. The boss list uses a
        /// select event, while the two activity lists use click events.
        /// </summary>
        public override void RegisterEvent()
        {
            _behaviour.m_Button_Close.RegisterClickEventHandler(OnCloseButtonClick);
            _behaviour.m_Button_Soon.RegisterClickEventHandler(OnButton_SoonClick);
            this._behaviour.m_ImageButton_Take.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnImageButton_TakeButtonClick));

            this._behaviour.m_ImageButton_Team.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnImageButton_TeamButtonClick));

            this._behaviour.m_ImageButton_Auto.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnImageButton_AutoButtonClick));

            this._behaviour.m_ImageButton_BOSSTake.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnImageButton_BOSSTakeButtonClick));

            this._behaviour.m_ImageButton_BOSSTeam.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnImageButton_BOSSTeamButtonClick));

            _behaviour.m_ImageButton_Take3.RegisterClickEventHandler(OnImageButton_TakeButtonClickDailyActive);

            _behaviour.m_ImageButton_Team3.RegisterClickEventHandler(OnImageButton_TeamButtonClickDailyActive);

            _behaviour.m_ImageButton_Auto3.RegisterClickEventHandler(OnImageButton_AutoButtonClickDailyActive);

            this._behaviour.m_ImageButton_Friend.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnImageButton_FriendButtonClick));

            this._behaviour.m_ImageButton_Friend3.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnImageButton_FriendButtonClick));

            this._behaviour.m_List_Activity.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnActivity_Click));

            this._behaviour.m_List_BOSS.RegisterListOnSelectEventHandler(new ListOnSelectEventHandler(this.OnList_BOSSSelect));

            this._behaviour.m_List_Activity3.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnDailyonActivity_Click));

            _behaviour.m_List_Award1.RegisterListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips);

            _behaviour.m_List_Award2.RegisterListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips);

            _behaviour.m_List_Award31.RegisterListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips);

            _behaviour.m_List_Award32.RegisterListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips);

            _behaviour.m_List_Button_Award.RegisterListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips);
            _behaviour.m_List_AwardBOSS1.RegisterListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips);

            this._behaviour.m_Checkbox_1Activeness.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnCheckbox_1ActivenessCheck));

            this._behaviour.m_Checkbox_2Ectype.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnCheckbox_2EctypeCheck));

            this._behaviour.m_Checkbox_3Activity.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnCheckbox_3Changed));

            this._behaviour.m_Checkbox_4BOSS.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnCheckbox_4BOSSCheck));

            this._behaviour.m_Button_Left.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnBtn_Page_LeftButtonClick));

            this._behaviour.m_Button_Right.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnBtn_Page_RightButtonClick));
        }
        /// <summary>
        /// Builds the daily tab: the activeness label and progress bar, the tier award buttons, and
        /// one row for each team activity whose dungeon entry is open today and fits the local
        /// player's level. It then selects the first row.
        /// </summary>
        private void UpdateDailyActiveData()
        {
            // The label formats the localized CachedString2153 text with GetActiveness() from ActivityManager,
            // the same value that fills the progress bar below.
            _behaviour.m_Label_Activeness.SetText(string.Format(Localization.StringTable.CachedString2152(), App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2153()), App.Tiles.ActivityManager.Instance().GetActiveness()));
            List<Core.AwardTier> list = new List<Core.AwardTier>();
            // Award tiers are sorted ascending by GetActiveness() through CompareAwardTier, so index 0 is the
            // lowest tier and the last index is the highest.
            if (Core.AwardConfigTable.Instance().GetTiers() != null)
            {
                list = Core.AwardConfigTable.Instance().GetTiers();
                if (list.Count > 1)
                {
                    list.Sort(new Comparison<Core.AwardTier>(CompareAwardTier));
                }
            }
            // Button i gets the item of tier i. Buttons beyond the number of tiers keep whatever
            // Data they had, and a tier whose item id is not found leaves its button unchanged.
            for (int i = 0; i < this._behaviour.m_List_Button_Award.Count; i++)
            {
                IXUIListItem itemByIndex = this._behaviour.m_List_Button_Award.GetItemByIndex(i);
                if (itemByIndex != null && list.Count > i)
                {
                    Catalog.ItemData o = Catalog.ItemManager.Instance().Find(list[i].GetItemId());
                    if (o != null)
                    {
                        itemByIndex.Data = o;
                        itemByIndex.DataType = 1;
                    }
                }
            }
            // Fill ratio is GetActiveness() divided by the highest tier's GetActiveness(): with GetActiveness() = 60 and a top tier of
            // 100, the bar is set to 0.6. A missing or zero top tier skips the update, so there is
            // never a division by zero.
            if (list.Count > 0 && list[list.Count - 1].GetActiveness() > 0)
            {
                this._behaviour.m_ProgressBar_Activeness.value = (App.Tiles.ActivityManager.Instance().GetActiveness() * 1f / list[list.Count - 1].GetActiveness());
            }
            // Sorts ActivityManager's own GetActivenessRows() list in place, by UsedCount then ActivityId, so any other reader
            // of that list sees the new order.
            if (App.Tiles.ActivityManager.Instance().GetActivenessRows().Count > 1)
            {
                App.Tiles.ActivityManager.Instance().GetActivenessRows().Sort(new Comparison<Gameplay.TeamActivity>(CompareTeamActivity));
            }
            this._behaviour.m_List_Activity3.Clear();
            using (List<Gameplay.TeamActivity>.Enumerator enumerator2 = App.Tiles.ActivityManager.Instance().GetActivenessRows().GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    Gameplay.TeamActivity current = enumerator2.Current;
                    // Each team activity is matched to its dungeon entry by ActivityId. When no entry
                    // exists, the activity gets no row.
                    Core.EctypeInfo t = Core.EctypeRegistry.Instance().GetEctype((int)current.ActivityId);
                    // A row appears only when three conditions hold. The entry's day list GetOpenDays() must
                    // contain today's server weekday (.NET DayOfWeek, Sunday = 0) or the value 7.
                    // The player's H() must lie within GetMinLevel()..GetMaxLevel() inclusive: with H() = 30, a range
                    // of 20..40 passes and 35..60 does not. An entry containing 7 passes on every
                    // weekday.
                    if (t != null && (t.GetOpenDays().Contains((int)App.Tiles.ServerClock.Instance().GetServerTime().DayOfWeek) || t.GetOpenDays().Contains(7)) && Flags.GameContext.GetInstance().H() >= t.GetMinLevel() && Flags.GameContext.GetInstance().H() <= t.GetMaxLevel())
                    {
                        IXUIListItem ixuilistItem = this._behaviour.m_List_Activity3.AddListItem();
                        if (ixuilistItem != null)
                        {
                            ixuilistItem.Data = current;
                            // When UsedCount is zero, the CachedString2154 slot is blanked and the
                            // CachedString2155 slot gets the CachedString2156 text. Otherwise the
                            // first slot gets the CachedString2153 text and the second shows UsedCount.
                            if (current.UsedCount == 0)
                            {
                                ixuilistItem.SetText(Localization.StringTable.CachedString2154(), string.Empty);
                                ixuilistItem.SetText(Localization.StringTable.CachedString2155(), Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2156()));
                            }
                            else
                            {
                                ixuilistItem.SetText(Localization.StringTable.CachedString2154(), Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2153()));
                                ixuilistItem.SetText(Localization.StringTable.CachedString2155(), current.UsedCount.ToString());
                            }
                            // The name, level and title slots take GetTitle(), GetMinLevel() and GetName() of the dungeon
                            // entry, the same slots UpdateData fills for dungeon and event rows.
                            ixuilistItem.SetText(Localization.StringTable.CachedString2157(), t.GetTitle());
                            ixuilistItem.SetText(Localization.StringTable.CachedString2158(), t.GetMinLevel().ToString());
                            ixuilistItem.SetText(Localization.StringTable.CachedString2159(), t.GetName());
                            if (!string.IsNullOrEmpty(t.GetIcon()))
                            {
                                ixuilistItem.SetIconTexture(t.GetIcon());
                            }
                            // Start time is stored as fractional hours in GetStartHour(). The whole part is
                            // the hour, the fraction times 60 gives the minutes, and GetDurationMinutes() minutes
                            // are added to get the end. With GetStartHour() = 19.5 and GetDurationMinutes() = 90: start 19:30,
                            // end hour 19 + (30 + 90) / 60 = 21, end minute (30 + 90) % 60 = 0.
                            int num = Mathf.FloorToInt(t.GetStartHour());
                            // A floored value of exactly 25 replaces the time range with the fixed
                            // CachedString2161 text.
                            bool flag = num == 25;
                            if (flag)
                            {
                                ixuilistItem.SetText(Localization.StringTable.CachedString2160(), Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2161()));
                            }
                            else
                            {
                                int num2 = (int)((t.GetStartHour() - num) * 60f);
                                int num3 = num + ((num2 + t.GetDurationMinutes()) / 60);
                                int num4 = (num2 + t.GetDurationMinutes()) % 60;
                                ixuilistItem.SetText(Localization.StringTable.CachedString2160(), string.Format(Localization.StringTable.CachedString2162(), num, num2, num3, num4));
                            }
                            if (!string.IsNullOrEmpty(t.GetIcon()))
                            {
                                ixuilistItem.SetIconTexture(t.GetIcon());
                            }
                        }
                    }
                }
            }
            // The first row is selected and drives the detail pane and buttons. With no rows, the
            // previous _selectedDailyActivie and detail pane stay as they were.
            if (this._behaviour.m_List_Activity3.Count > 0 && App.Tiles.ActivityManager.Instance().GetActivenessRows().Count > 0)
            {
                this._behaviour.m_List_Activity3.SetSelectedIndex(0);
                IXUIListItem selectedItem = this._behaviour.m_List_Activity3.GetItemByIndex(0);
                if (selectedItem != null)
                {
                    // The type test keeps the stored selection a TeamActivity, which the daily
                    // buttons need to look up ActivityId.
                    bool flag2 = selectedItem.Data is Gameplay.TeamActivity;
                    if (flag2)
                    {
                        this._selectedDailyActivie = (selectedItem.Data as Gameplay.TeamActivity);
                        this.UpdateOnlineActiveViewDaily(this._selectedDailyActivie);
                        this.UpdateTeamButtons(this._selectedDailyActivie);
                    }
                }
            }
        }
        /// <summary>
        /// Fills the detail pane for a daily row. It looks up the dungeon entry from ActivityId, shows its
        /// GetDescription() text, and fills two award lists from the id lists GetAwardItems() and GetExtraAwardItems(). Ids with no item, or
        /// whose item has an empty icon path, are skipped. A null row changes nothing.
        /// </summary>
        private void UpdateOnlineActiveViewDaily(Gameplay.TeamActivity ea)
        {
            if (ea != null)
            {
                Core.EctypeInfo t = Core.EctypeRegistry.Instance().GetEctype((int)ea.ActivityId);
                // The text list is cleared and its scroll reset, so a long description from the
                // previous row does not stay scrolled down.
                this._behaviour.m_TextList_Info3.Clear();
                this._behaviour.m_TextList_Info3.ResetScroll();
                this._behaviour.m_TextList_Info3.Add(t.GetDescription());
                this._behaviour.m_List_Award31.Clear();
                using (IEnumerator<int> enumerator = t.GetAwardItems().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        int current = enumerator.Current;
                        Catalog.ItemData o = Catalog.ItemManager.Instance().Find(current);
                        if (o != null && !string.IsNullOrEmpty(o.Source().d()))
                        {
                            IXUIListItem ixuilistItem = this._behaviour.m_List_Award31.AddListItem();
                            if (ixuilistItem != null)
                            {
                                ixuilistItem.Data = o;
                                ixuilistItem.DataType = 1;
                                ixuilistItem.SetIconTexture(o.Source().d());
                            }
                        }
                    }
                }
                this._behaviour.m_List_Award32.Clear();
                using (IEnumerator<int> enumerator2 = t.GetExtraAwardItems().GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        int current2 = enumerator2.Current;
                        Catalog.ItemData o2 = Catalog.ItemManager.Instance().Find(current2);
                        if (o2 != null && !string.IsNullOrEmpty(o2.Source().d()))
                        {
                            IXUIListItem ixuilistItem2 = this._behaviour.m_List_Award32.AddListItem();
                            if (ixuilistItem2 != null)
                            {
                                ixuilistItem2.Data = o2;
                                ixuilistItem2.DataType = 1;
                                ixuilistItem2.SetIconTexture(o2.Source().d());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the dungeon or event list. It asks ActivityManager for the entries of that type,
        /// orders them with CompareEctype, and fills each row's name, level, title, completion,
        /// bonus, time and mark texts. It then selects the first row.
        /// </summary>
        private void UpdateData(eDlgActivityType activityType)
        {
            List<Core.EctypeInfo> onlineActivity = App.Tiles.ActivityManager.Instance().GetEctypes((int)activityType);
            if (onlineActivity.Count > 1)
            {
                onlineActivity.Sort(new Comparison<Core.EctypeInfo>(CompareEctype));
            }
            // Cleared again here because UpdateData may also be reached on its own, and rows must
            // never be added twice.
            this._behaviour.m_List_Activity.Clear();
            using (List<Core.EctypeInfo>.Enumerator enumerator = onlineActivity.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Core.EctypeInfo current = enumerator.Current;
                    IXUIListItem ixuilistItem = this._behaviour.m_List_Activity.AddListItem();
                    if (ixuilistItem != null)
                    {
                        // The entry is stored as Data so that row clicks, RefreshActivityStates
                        // and the Soon button can read it back.
                        ixuilistItem.Data = current;
                        ixuilistItem.SetText(Localization.StringTable.CachedString2157(), current.GetTitle());
                        ixuilistItem.SetText(Localization.StringTable.CachedString2158(), current.GetMinLevel().ToString());
                        ixuilistItem.SetText(Localization.StringTable.CachedString2159(), current.GetName());
                        // flag2 records that the entry is finished, which also suppresses the
                        // bonus line below.
                        bool flag2 = false;
                        // Only entries with GetHasCount() true show a completion status; for the others both
                        // status slots are blanked.
                        if (current.GetHasCount())
                        {
                            // With progress data, ema at or above the limit from
                            // ActivityManager.GetRunLimit(current) shows the CachedString2156 text. Below
                            // the limit, ema and the limit go through the CachedString2166
                            // pattern, for example 1 and 3. Without progress data the same
                            // CachedString2156 text is shown, but flag2 stays false.
                            if (App.Tiles.ActivityManager.Instance().GetRunCounts().ContainsKey((uint)current.GetId()))
                            {
                                bool flag3 = App.Tiles.ActivityManager.Instance().GetRunCounts()[(uint)current.GetId()].ema >= App.Tiles.ActivityManager.Instance().GetRunLimit(current);
                                if (flag3)
                                {
                                    ixuilistItem.SetText(Localization.StringTable.CachedString2163(), string.Empty);
                                    ixuilistItem.SetText(Localization.StringTable.CachedString2164(), Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2156()));
                                    flag2 = true;
                                }
                                else
                                {
                                    ixuilistItem.SetText(Localization.StringTable.CachedString2163(), App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2165()));
                                    ixuilistItem.SetText(Localization.StringTable.CachedString2164(), string.Format(Localization.StringTable.CachedString2166(), App.Tiles.ActivityManager.Instance().GetRunCounts()[(uint)current.GetId()].ema, App.Tiles.ActivityManager.Instance().GetRunLimit(current)));
                                }
                            }
                            else
                            {
                                ixuilistItem.SetText(Localization.StringTable.CachedString2163(), string.Empty);
                                ixuilistItem.SetText(Localization.StringTable.CachedString2164(), Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2156()));
                            }
                        }
                        else
                        {
                            ixuilistItem.SetText(Localization.StringTable.CachedString2163(), string.Empty);
                            ixuilistItem.SetText(Localization.StringTable.CachedString2164(), string.Empty);
                        }
                        // The bonus line needs an unfinished entry with progress data and a
                        // positive emb.
                        bool flag4 = !flag2 && App.Tiles.ActivityManager.Instance().GetRunCounts().ContainsKey((uint)current.GetId()) && App.Tiles.ActivityManager.Instance().GetRunCounts()[(uint)current.GetId()].emb > 0f;
                        if (flag4)
                        {
                            // emb is multiplied by 100 before formatting, so 0.25 is passed as 25
                            // into ResourceString191. That result is then inserted into the
                            // localized CachedString2167 text.
                            float num = App.Tiles.ActivityManager.Instance().GetRunCounts()[(uint)current.GetId()].emb;
                            string text = string.Format(Localization.StringTable.ResourceString191(), num * 100f);
                            string text2 = string.Format(Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2167()), text);
                            ixuilistItem.SetText(Localization.StringTable.CachedString2168(), text2);
                        }
                        else
                        {
                            ixuilistItem.SetText(Localization.StringTable.CachedString2168(), string.Empty);
                        }
                        if (!string.IsNullOrEmpty(current.GetIcon()))
                        {
                            ixuilistItem.SetIconTexture(current.GetIcon());
                        }
                        // Same fractional-hour split as the daily rows, including the special
                        // value 25.
                        int num2 = Mathf.FloorToInt(current.GetStartHour());
                        bool flag5 = num2 == 25;
                        if (flag5)
                        {
                            ixuilistItem.SetText(Localization.StringTable.CachedString2160(), Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2161()));
                        }
                        else
                        {
                            int num3 = (int)((current.GetStartHour() - num2) * 60f);
                            int num4 = num2 + ((num3 + current.GetDurationMinutes()) / 60);
                            int num5 = (num3 + current.GetDurationMinutes()) % 60;
                            ixuilistItem.SetText(Localization.StringTable.CachedString2160(), string.Format(Localization.StringTable.CachedString2162(), num2, num3, num4, num5));
                        }
                        // Marks: Groups[0] is shown for ids in the actived list. The unactived
                        // text appears only when that marker is not shown, so a row never carries
                        // both. Rows without groups can still get the unactived text.
                        bool flag6 = false;
                        bool flag7 = ixuilistItem.Groups.Count > 0;
                        if (flag7)
                        {
                            bool flag8 = this.GetNewActivedActivityMarkIdList().Contains(current.GetId());
                            if (flag8)
                            {
                                ixuilistItem.Groups[0].SetVisible(true);
                                flag6 = true;
                            }
                            else
                            {
                                ixuilistItem.Groups[0].SetVisible(false);
                            }
                        }
                        bool flag9 = !flag6 && this.GetNewUnactivedActivityMarkIdList().Contains(current.GetId());
                        if (flag9)
                        {
                            ixuilistItem.SetText(Localization.StringTable.CachedString2169(), Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2170()));
                        }
                        else
                        {
                            ixuilistItem.SetText(Localization.StringTable.CachedString2169(), string.Empty);
                        }
                    }
                }
            }
            // Selecting the first sorted entry also sets _selectedOnlineActivie and refreshes the
            // detail pane and buttons. An empty result leaves the previous selection and detail
            // pane untouched.
            if (onlineActivity.Count > 0)
            {
                this._behaviour.m_List_Activity.SetSelectedIndex(0);
                this._selectedOnlineActivie = onlineActivity[0];
                this.UpdateOnlineActiveView(onlineActivity[0]);
                this.UpdateActivityButtons(onlineActivity[0]);
            }
        }

        /// <summary>
        /// Fills the detail pane for a dungeon or event. It shows the description GetDescription(), fills award
        /// lists from GetAwardItems() and GetExtraAwardItems() (skipping ids with no item or icon path), adds the two star rows,
        /// and shows the Soon button only when IsSoonOpen() is true. A null entry changes nothing.
        /// </summary>
        private void UpdateOnlineActiveView(Core.EctypeInfo ea)
        {
            bool flag = ea == null;
            if (!flag)
            {
                this._behaviour.m_TextList_Info.Clear();
                this._behaviour.m_TextList_Info.ResetScroll();
                this._behaviour.m_TextList_Info.Add(ea.GetDescription());
                this._behaviour.m_List_Award1.Clear();
                using (IEnumerator<int> enumerator = ea.GetAwardItems().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        int current = enumerator.Current;
                        Catalog.ItemData o = Catalog.ItemManager.Instance().Find(current);
                        bool flag2 = o != null && !string.IsNullOrEmpty(o.Source().d());
                        if (flag2)
                        {
                            IXUIListItem ixuilistItem = this._behaviour.m_List_Award1.AddListItem();
                            bool flag3 = ixuilistItem != null;
                            if (flag3)
                            {
                                ixuilistItem.Data = o;
                                ixuilistItem.DataType = 1;
                                ixuilistItem.SetIconTexture(o.Source().d());
                            }
                        }
                    }
                }
                this._behaviour.m_List_Award2.Clear();
                using (IEnumerator<int> enumerator2 = ea.GetExtraAwardItems().GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        int current2 = enumerator2.Current;
                        Catalog.ItemData o2 = Catalog.ItemManager.Instance().Find(current2);
                        bool flag4 = o2 != null && !string.IsNullOrEmpty(o2.Source().d());
                        if (flag4)
                        {
                            IXUIListItem ixuilistItem2 = this._behaviour.m_List_Award2.AddListItem();
                            bool flag5 = ixuilistItem2 != null;
                            if (flag5)
                            {
                                ixuilistItem2.Data = o2;
                                ixuilistItem2.DataType = 1;
                                ixuilistItem2.SetIconTexture(o2.Source().d());
                            }
                        }
                    }
                }
                // Star lists are rebuilt by count alone: GetExpStars() items in one list and GetGoldStars() in the
                // other. A count of zero or less leaves a list empty.
                this._behaviour.m_List_EXP_Star.Clear();
                for (int i = 0; i < ea.GetExpStars(); i++)
                {
                    this._behaviour.m_List_EXP_Star.AddListItem();
                }
                this._behaviour.m_List_Gold_Star.Clear();
                for (int j = 0; j < ea.GetGoldStars(); j++)
                {
                    this._behaviour.m_List_Gold_Star.AddListItem();
                }
                // OnButton_SoonClick checks IsSoonOpen() again before opening its prompt, so the button and
                // the handler agree.
                this._behaviour.m_Button_Soon.SetVisible(ea.IsSoonOpen());
            }
        }

        /// <summary>
        /// Rewrites only the two completion slots of rows already in m_List_Activity, using the
        /// same rules as UpdateData. It does not re-sort, touch marks, change the selection or
        /// rebuild rows. Items whose Data is not an EctypeInfo are skipped, and nothing happens
        /// while the dialog is hidden.
        /// </summary>
        public void RefreshActivityStates()
        {
            bool flag = !this.Prepared || !this.IsVisible();
            if (!flag)
            {
                for (int i = 0; i < this._behaviour.m_List_Activity.Count; i++)
                {
                    IXUIListItem itemByIndex = this._behaviour.m_List_Activity.GetItemByIndex(i);
                    bool flag2 = itemByIndex == null;
                    if (!flag2)
                    {
                        Core.EctypeInfo t = itemByIndex.Data as Core.EctypeInfo;
                        bool flag3 = t != null;
                        if (flag3)
                        {
                            bool flag4 = t.GetHasCount();
                            if (flag4)
                            {
                                bool flag5 = App.Tiles.ActivityManager.Instance().GetRunCounts().ContainsKey((uint)t.GetId());
                                if (flag5)
                                {
                                    bool flag6 = App.Tiles.ActivityManager.Instance().GetRunCounts()[(uint)t.GetId()].ema >= App.Tiles.ActivityManager.Instance().GetRunLimit(t);
                                    if (flag6)
                                    {
                                        itemByIndex.SetText(Localization.StringTable.CachedString2163(), string.Empty);
                                        itemByIndex.SetText(Localization.StringTable.CachedString2164(), Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2156()));
                                        // The continue statements end the row at the same point
                                        // the if/else would, so each row gets exactly one pair of
                                        // status texts.
                                        continue;
                                    }
                                    itemByIndex.SetText(Localization.StringTable.CachedString2163(), App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2165()));
                                    itemByIndex.SetText(Localization.StringTable.CachedString2164(), string.Format(Localization.StringTable.CachedString2166(), App.Tiles.ActivityManager.Instance().GetRunCounts()[(uint)t.GetId()].ema, App.Tiles.ActivityManager.Instance().GetRunLimit(t)));
                                    continue;
                                }
                                else
                                {
                                    itemByIndex.SetText(Localization.StringTable.CachedString2163(), string.Empty);
                                    itemByIndex.SetText(Localization.StringTable.CachedString2164(), Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2156()));
                                }
                            }
                            else
                            {
                                itemByIndex.SetText(Localization.StringTable.CachedString2163(), string.Empty);
                                itemByIndex.SetText(Localization.StringTable.CachedString2164(), string.Empty);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the current boss page. It sets the page label and adds one row per boss with
        /// difficulty text, names, a respawn timer and GetStarCount() star items. It then shows the awards for
        /// the first boss and selects it.
        /// </summary>
        private void UpdateWorldBOSSData()
        {
            List<global::D.BossConfig> worldBossPage = this.GetWorldBossPage();
            // The label shows a one-based index: page index 0 of 3 pages passes 1 and 3 to the
            // CachedString2166 pattern.
            this._behaviour.m_Label_Page.SetText(string.Format(Localization.StringTable.CachedString2166(), this._currentBOSSPageIndex + 1, this.GetBossPageCount()));
            this._behaviour.m_List_BOSS.Clear();
            using (List<global::D.BossConfig>.Enumerator enumerator = worldBossPage.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    global::D.BossConfig current = enumerator.Current;
                    IXUIListItem ixuilistItem = this._behaviour.m_List_BOSS.AddListItem();
                    bool flag = ixuilistItem != null;
                    if (flag)
                    {
                        // The BossConfig is stored as Data for OnList_BOSSSelect and
                        // RefreshBossTimers.
                        ixuilistItem.Data = current;
                        string text = Localization.StringTable.ResourceString199();
                        // GetBossType() picks the text that goes into the CachedText636 pattern along with
                        // GetLevelLimit(). The values 0 and 2 have their own strings; 1 and any other value
                        // use ResourceString199.
                        switch (current.GetBossType())
                        {
                            case 0:
                                text = Localization.StringTable.ResourceString200();
                                break;
                            case 1:
                                text = Localization.StringTable.ResourceString199();
                                break;
                            case 2:
                                text = Localization.StringTable.CachedText620();
                                break;
                        }
                        ixuilistItem.SetText(Localization.StringTable.CachedString2159(), current.GetName());
                        ixuilistItem.SetText(Localization.StringTable.CachedString2158(), current.GetDateText());
                        ixuilistItem.SetText(Localization.StringTable.CachedString2171(), string.Format(Localization.StringTable.CachedText636(), text, current.GetLevelLimit()));
                        ixuilistItem.SetText(Localization.StringTable.CachedString2157(), current.GetStartTime());
                        ixuilistItem.SetText(Localization.StringTable.CachedString2160(), current.GetShowTime());
                        // GetBossTimes() holds a value per boss, keyed by GetBossId(). It is multiplied by 0.001 and
                        // truncated to whole seconds by the uint cast. Adding that many seconds to
                        // the server time and subtracting the same time leaves just the duration
                        // as a TimeSpan.
                        bool flag2 = App.Tiles.ActivityManager.Instance().GetBossTimes().ContainsKey(current.GetBossId());
                        if (flag2)
                        {
                            uint num = (uint)(App.Tiles.ActivityManager.Instance().GetBossTimes()[current.GetBossId()] * 0.001f);
                            TimeSpan timeSpan = App.Tiles.ServerClock.Instance().GetServerTime().AddSeconds(num) - App.Tiles.ServerClock.Instance().GetServerTime();
                            // Hours include whole days, so a long wait does not wrap back below
                            // 24. A duration of 3,723 seconds gives 1 hour 2 minutes and the
                            // CachedString2173 pattern. A duration of 36,000 seconds gives 10
                            // hours and the CachedString2174 pattern. Seconds are dropped.
                            int num2 = timeSpan.Days * 24 + timeSpan.Hours;
                            bool flag3 = num2 < 10;
                            if (flag3)
                            {
                                ixuilistItem.SetText(Localization.StringTable.CachedString2172(), string.Format(Localization.StringTable.CachedString2173(), num2, timeSpan.Minutes));
                            }
                            else
                            {
                                ixuilistItem.SetText(Localization.StringTable.CachedString2172(), string.Format(Localization.StringTable.CachedString2174(), num2, timeSpan.Minutes));
                            }
                        }
                        else
                        {
                            // Bosses absent from GetBossTimes() show the fixed CachedString2175 text.
                            ixuilistItem.SetText(Localization.StringTable.CachedString2172(), Localization.StringTable.CachedString2175());
                        }
                        // The star row is a child control found by name. If it is missing or is
                        // not an IXUIList, the row gets no stars.
                        IXUIObject iXUIObject = ixuilistItem.GetUIObject(Localization.StringTable.CachedString2176());
                        bool flag4 = iXUIObject != null;
                        if (flag4)
                        {
                            IXUIList ixuilist = iXUIObject as IXUIList;
                            bool flag5 = ixuilist != null;
                            if (flag5)
                            {
                                for (int i = 0; i < current.GetStarCount(); i++)
                                {
                                    ixuilist.AddListItem();
                                }
                            }
                        }
                    }
                }
            }
            // Award view and selection follow the first boss of the page. An empty page keeps the
            // previous _selectedWorldBOSS and award list.
            bool flag6 = worldBossPage.Count > 0;
            if (flag6)
            {
                this.UpdateWorldBOSSAwardView(worldBossPage[0]);
                this._behaviour.m_List_BOSS.SetSelectedIndex(0);
                this._selectedWorldBOSS = worldBossPage[0];
            }
        }

        /// <summary>
        /// Shows the boss's GetDescription() text and fills the boss award list from GetRewardTips(), a ';'-separated list
        /// of item ids such as 101;205. An empty GetRewardTips() clears the list and adds nothing. Every other
        /// piece goes through int.Parse, which throws on text that is not an integer. Ids with no
        /// item or no icon path are skipped.
        /// </summary>
        private void UpdateWorldBOSSAwardView(global::D.BossConfig wb)
        {
            bool flag = wb == null;
            if (!flag)
            {
                this._behaviour.m_Label.SetText(wb.GetDescription());
                string[] array = wb.GetRewardTips().Split(new char[]
                {
                    ';'
                });
                this._behaviour.m_List_AwardBOSS1.Clear();
                // Splitting an empty string yields one empty piece, hence the second test.
                bool flag2 = array.Length == 0 || (array.Length == 1 && array[0] == string.Empty);
                if (!flag2)
                {
                    foreach (string text in array)
                    {
                        int iD = int.Parse(text);
                        Catalog.ItemData o = Catalog.ItemManager.Instance().Find(iD);
                        bool flag3 = o != null && !string.IsNullOrEmpty(o.Source().d());
                        if (flag3)
                        {
                            IXUIListItem ixuilistItem = this._behaviour.m_List_AwardBOSS1.AddListItem();
                            bool flag4 = ixuilistItem != null;
                            if (flag4)
                            {
                                ixuilistItem.Data = o;
                                ixuilistItem.DataType = 1;
                                ixuilistItem.SetIconTexture(o.Source().d());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites only the respawn slot of rows already in m_List_BOSS, using the same GetBossTimes()
        /// conversion and the same 10-hour pattern switch as UpdateWorldBOSSData. Timers can thus
        /// change without rebuilding the page or losing the selected boss. Nothing happens while
        /// the dialog is hidden.
        /// </summary>
        public void RefreshBossTimers()
        {
            bool flag = !this.Prepared || !this.IsVisible();
            if (!flag)
            {
                for (int i = 0; i < this._behaviour.m_List_BOSS.Count; i++)
                {
                    IXUIListItem itemByIndex = this._behaviour.m_List_BOSS.GetItemByIndex(i);
                    bool flag2 = itemByIndex == null;
                    if (!flag2)
                    {
                        global::D.BossConfig c = itemByIndex.Data as global::D.BossConfig;
                        bool flag3 = c != null;
                        if (flag3)
                        {
                            bool flag4 = App.Tiles.ActivityManager.Instance().GetBossTimes().ContainsKey(c.GetBossId());
                            if (flag4)
                            {
                                uint num = (uint)(App.Tiles.ActivityManager.Instance().GetBossTimes()[c.GetBossId()] * 0.001f);
                                TimeSpan timeSpan = App.Tiles.ServerClock.Instance().GetServerTime().AddSeconds(num) - App.Tiles.ServerClock.Instance().GetServerTime();
                                int num2 = timeSpan.Days * 24 + timeSpan.Hours;
                                bool flag5 = num2 < 10;
                                if (flag5)
                                {
                                    itemByIndex.SetText(Localization.StringTable.CachedString2172(), string.Format(Localization.StringTable.CachedString2173(), num2, timeSpan.Minutes));
                                }
                                else
                                {
                                    itemByIndex.SetText(Localization.StringTable.CachedString2172(), string.Format(Localization.StringTable.CachedString2174(), num2, timeSpan.Minutes));
                                }
                            }
                            else
                            {
                                itemByIndex.SetText(Localization.StringTable.CachedString2172(), Localization.StringTable.CachedString2175());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the server time's hour, minute and second into m_Label_Time through the
        /// CachedString2177 pattern. Nothing happens while the dialog is hidden.
        /// </summary>
        public void RefreshClock()
        {
            bool flag = !this.Prepared || !this.IsVisible();
            if (!flag)
            {
                this._behaviour.m_Label_Time.SetText(string.Format(Localization.StringTable.CachedString2177(), App.Tiles.ServerClock.Instance().GetServerTime().Hour, App.Tiles.ServerClock.Instance().GetServerTime().Minute, App.Tiles.ServerClock.Instance().GetServerTime().Second));
            }
        }

        /// <summary>
        /// Sets the dungeon and event action buttons for the chosen entry. It first hides
        /// DlgActivityTeamFind if it is open, so that dialog never stays up for a previous
        /// selection. A null entry, or a hidden or unprepared dialog, leaves the buttons as they
        /// were.
        /// </summary>
        public void UpdateActivityButtons(Core.EctypeInfo ea)
        {
			bool flag = !this.Prepared || !this.IsVisible();
			if (!flag)
			{
				bool isVisible = DlgActivityTeamFind.singleton.IsVisible();
				if (isVisible)
				{
					DlgActivityTeamFind.singleton.SetVisible(false);
				}
				bool flag2 = ea == null;
				if (!flag2)
				{
					// Auto shows only when GetKind() is 2 and WorldMapRegistry has an entry for GetMapId()
					// whose HasAutoButton() is true.
					bool flag3 = ea.GetKind() == 2;
					if (flag3)
					{
						App.Configuration.WorldMapEntry mapEntry = App.Configuration.WorldMapRegistry.Instance().GetEntry(ea.GetMapId());
						bool flag4 = mapEntry != null;
						if (flag4)
						{
							this._behaviour.m_ImageButton_Auto.SetVisible(mapEntry.HasAutoButton());
						}
						else
						{
							this._behaviour.m_ImageButton_Auto.SetVisible(false);
						}
					}
					else
					{
						this._behaviour.m_ImageButton_Auto.SetVisible(false);
					}
					// Team follows IsTeamEnabled(), and Friend shows only for the entry whose GetId() is 42.
					this._behaviour.m_ImageButton_Team.SetVisible(ea.IsTeamEnabled());
					this._behaviour.m_ImageButton_Friend.SetVisible(ea.GetId() == 42);
					// Auto also depends on IsTeamEnabled(): even with a valid map entry, it is hidden when IsTeamEnabled()
					// is false.
					bool flag5 = this._behaviour.m_ImageButton_Auto.IsVisible() && !ea.IsTeamEnabled();
					if (flag5)
					{
						this._behaviour.m_ImageButton_Auto.SetVisible(false);
					}
				}
			}
        }

        /// <summary>
        /// Daily-tab counterpart of UpdateActivityButtons. It resolves the row's ActivityId to a dungeon
        /// entry and applies the same rules to the Auto3, Team3 and Friend3 buttons. A null row or
        /// an unknown ActivityId leaves them unchanged, after DlgActivityTeamFind has already been hidden.
        /// </summary>
        public void UpdateTeamButtons(Gameplay.TeamActivity ea)
        {
            bool flag = !this.Prepared || !this.IsVisible();
            if (!flag)
            {
                bool isVisible = DlgActivityTeamFind.singleton.IsVisible();
                if (isVisible)
                {
                    DlgActivityTeamFind.singleton.SetVisible(false);
                }
				bool flag2 = ea == null;
				if (!flag2)
				{
					Core.EctypeInfo t = Core.EctypeRegistry.Instance().GetEctype((int)ea.ActivityId);
					bool flag3 = t == null;
					if (!flag3)
					{
						bool flag4 = t.GetKind() == 2;
						if (flag4)
						{
							App.Configuration.WorldMapEntry mapEntry = App.Configuration.WorldMapRegistry.Instance().GetEntry(t.GetMapId());
							bool flag5 = mapEntry != null;
							if (flag5)
							{
								this._behaviour.m_ImageButton_Auto3.SetVisible(mapEntry.HasAutoButton());
							}
							else
							{
								this._behaviour.m_ImageButton_Auto3.SetVisible(false);
							}
						}
						else
						{
							this._behaviour.m_ImageButton_Auto3.SetVisible(false);
						}
						this._behaviour.m_ImageButton_Team3.SetVisible(t.IsTeamEnabled());
						this._behaviour.m_ImageButton_Friend3.SetVisible(t.GetId() == 42);
						bool flag6 = this._behaviour.m_ImageButton_Auto3.IsVisible() && !t.IsTeamEnabled();
						if (flag6)
						{
							this._behaviour.m_ImageButton_Auto3.SetVisible(false);
						}
					}
				}
            }
        }
        /// <summary>
        /// Handles a click on a dungeon or event row. It stores the row as the selection, then
        /// refreshes the tab badges, detail pane and buttons. Returns false only for a null sender
        /// or null Data.
        /// </summary>
        private bool OnActivity_Click(IXUIListItem sender)
        {
            bool flag = sender == null || sender.Data == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                // Data that is not an EctypeInfo makes the selection null, which the view and
                // button updates then ignore.
                this._selectedOnlineActivie = (sender.Data as Core.EctypeInfo);
                // A row carrying the actived marker loses it on its first click: the id is removed
                // from the list for the current tab and the marker group is hidden.
                bool flag2 = this._selectedOnlineActivie != null && this.GetNewActivedActivityMarkIdList().Contains(this._selectedOnlineActivie.GetId());
                if (flag2)
                {
                    this.GetNewActivedActivityMarkIdList().Remove(this._selectedOnlineActivie.GetId());
                    bool flag3 = sender.Groups.Count > 0;
                    if (flag3)
                    {
                        sender.Groups[0].SetVisible(false);
                    }
                    // The unactived text was blanked while the actived marker showed (see
                    // UpdateData), so it is restored here if the id is also in the unactived list.
                    bool flag4 = this.GetNewUnactivedActivityMarkIdList().Contains(this._selectedOnlineActivie.GetId());
                    if (flag4)
                    {
                        sender.SetText(Localization.StringTable.CachedString2169(), Flags.NetworkManager.GetInstance().A(Localization.StringTable.CachedString2170()));
                    }
                }
                this.UpdateTabView();
                this.UpdateOnlineActiveView(this._selectedOnlineActivie);
                this.UpdateActivityButtons(this._selectedOnlineActivie);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Handles selection in the boss list. It accepts only BossConfig data, stores it and
        /// redraws the boss award pane. The boss buttons read _selectedWorldBOSS when clicked, so
        /// they need no update here.
        /// </summary>
        private bool OnList_BOSSSelect(IXUIListItem sender)
        {
            bool flag = sender == null || !(sender.Data is global::D.BossConfig);
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                this._selectedWorldBOSS = (sender.Data as global::D.BossConfig);
                this.UpdateWorldBOSSAwardView(this._selectedWorldBOSS);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Handles a click on a daily row. It stores the TeamActivity and refreshes the daily
        /// detail pane and buttons; other Data types return false.
        /// </summary>
        private bool OnDailyonActivity_Click(IXUIListItem sender)
        {
            bool flag = sender == null || !(sender.Data is Gameplay.TeamActivity);
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                this._selectedDailyActivie = (sender.Data as Gameplay.TeamActivity);
                this.UpdateOnlineActiveViewDaily(this._selectedDailyActivie);
                this.UpdateTeamButtons(this._selectedDailyActivie);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Tab handlers act only when their box becomes checked, and always return true. Each one
        /// shows its group, hides the others, stores the tab and clears that tab's marks. None of
        /// them rebuilds a list.
        /// </summary>
        private bool OnCheckbox_1ActivenessCheck(IXUICheckBox sender)
        {
            bool flag = sender.bChecked;
            if (flag)
            {
                this._behaviour.m_Group_Activeness.SetVisible(true);
                this._behaviour.m_Group_BOSS.SetVisible(false);
                this._behaviour.m_Group_Activity.SetVisible(false);
                this._behaviour.m_Button_Soon.SetVisible(false);
                this._currentType = eDlgActivityType.Activeness;
                this.ResetMarkOfType(this._currentType);
                this.Refresh();
            }
            return true;
        }

        private bool OnCheckbox_2EctypeCheck(IXUICheckBox sender)
        {
            bool flag = sender.bChecked;
            if (flag)
            {
                this._behaviour.m_Group_Activity.SetVisible(true);
                this._behaviour.m_Group_BOSS.SetVisible(false);
                this._behaviour.m_Group_Activeness.SetVisible(false);
                this._currentType = eDlgActivityType.Ectype;
                this.ResetMarkOfType(this._currentType);
                this.Refresh();
            }
            return true;
        }

        /// <summary>
        /// Same as the dungeon tab handler, but for events. Both tabs use m_Group_Activity, so only
        /// _currentType tells them apart.
        /// </summary>
        private bool OnCheckbox_3Changed(IXUICheckBox sender)
        {
            bool flag = sender.bChecked;
            if (flag)
            {
                this._behaviour.m_Group_Activity.SetVisible(true);
                this._behaviour.m_Group_BOSS.SetVisible(false);
                this._behaviour.m_Group_Activeness.SetVisible(false);
                this._currentType = eDlgActivityType.Activity;
                this.ResetMarkOfType(this._currentType);
                this.Refresh();
            }
            return true;
        }

        /// <summary>
        /// The boss tab hides m_Button_Soon, which only the dungeon and event detail pane can show.
        /// </summary>
        private bool OnCheckbox_4BOSSCheck(IXUICheckBox sender)
        {
            bool flag = sender.bChecked;
            if (flag)
            {
                this._behaviour.m_Group_BOSS.SetVisible(true);
                this._behaviour.m_Group_Activity.SetVisible(false);
                this._behaviour.m_Group_Activeness.SetVisible(false);
                this._behaviour.m_Button_Soon.SetVisible(false);
                this._currentType = eDlgActivityType.Boss;
                this.ResetMarkOfType(this._currentType);
                this.Refresh();
            }
            return true;
        }

        /// <summary>
        /// Clears one tab's marks in ActivityManager: ClearActivenessMarks() for the daily tab, ClearTabMarks() shared by dungeons
        /// and events, and ClearBossMarks() for bosses.
        /// </summary>
        private void ResetMarkOfType(eDlgActivityType type)
        {
            eDlgActivityType eDlgActivityType = type;
            switch (eDlgActivityType)
            {
                case eDlgActivityType.Activeness:
                    App.Tiles.ActivityManager.Instance().ClearActivenessMarks();
                    break;
                case eDlgActivityType.Ectype:
                case eDlgActivityType.Activity:
                    App.Tiles.ActivityManager.Instance().ClearTabMarks();
                    break;
                case eDlgActivityType.Boss:
                    App.Tiles.ActivityManager.Instance().ClearBossMarks();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Callback of the prompt opened by OnButton_SoonClick, which passes the entry as userData.
        /// The b return or a missing or non-EctypeInfo userData sends nothing. Any other return
        /// sends a DungeonInviteAnswer, with accepted true only for return A.
        /// </summary>
        private void ListBtnClickCallBack(Dlg_MessageBox.MessageBoxReturn ret, object userData)
        {
            bool flag = ret == Dlg_MessageBox.MessageBoxReturn.b || userData == null;
            if (!flag)
            {
                Core.EctypeInfo t = userData as Core.EctypeInfo;
                bool flag2 = t == null;
                if (!flag2)
                {
                    Network.Messages.DungeonInviteAnswer message = new Network.Messages.DungeonInviteAnswer();
                    // The byte cast keeps only the low eight bits of GetId(), so an id of 300 would be
                    // sent as 44.
                    message.dungeonId = (byte)t.GetId();
                    message.accepted = (ret == Dlg_MessageBox.MessageBoxReturn.A);
                    Flags.NetworkManager.GetInstance().GetConnection().SendMessage(message);
                }
            }
        }

        /// <summary>
        /// Opens a confirmation prompt for the selected dungeon or event row when IsSoonOpen() is true. GetOpenTimeText()
        /// and the name GetName() are formatted into it, and the entry is passed as userData for
        /// ListBtnClickCallBack, with b as the default return. Always returns true, even when
        /// nothing is shown.
        /// </summary>
        private bool OnButton_SoonClick(IXUIButton sender)
        {
            IXUIListItem selectedItem = this._behaviour.m_List_Activity.GetSelectedItem();
            if (selectedItem == null)
            {
                return true;
            }
            Core.EctypeInfo t = selectedItem.Data as Core.EctypeInfo;
            if (t == null || !t.IsSoonOpen())
            {
                return true;
            }
            string format = string.Format(App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2178()), t.GetOpenTimeText(), t.GetName());
            Dlg_MessageBox.singleton.ShowMessageBox(format, App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2179()), Dlg_MessageBox.MessageBoxType.B, App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2180()), App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2181()), App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2182()), null, new Dlg_MessageBox.CallBackEventHandler(this.ListBtnClickCallBack), 0f, Dlg_MessageBox.MessageBoxReturn.b, t);
            return true;
        }

        /// <summary>
        /// Travels to the selected dungeon or event according to its kind GetKind(). Kind A parses GetTarget() as
        /// a building target, kind a converts GetTarget() to a point id, and kind B compares GetTarget() with four
        /// localized keys and calls the service that matches. The window closes after any kind once
        /// a selection exists.
        /// </summary>
        private bool OnImageButton_TakeButtonClick(IXUIButton sender)
        {
            if (this._selectedOnlineActivie != null)
            {
                App.Tiles.ActivityKind kind = (App.Tiles.ActivityKind)this._selectedOnlineActivie.GetKind();
                switch (kind)
                {
                    case App.Tiles.ActivityKind.A:
                        // int.Parse throws if GetTarget() is not an integer, so kind A entries must store
                        // a number.
                        int num = int.Parse(this._selectedOnlineActivie.GetTarget());
                        Flags.GameContext.GetInstance().NavigateToTarget(num, Flags.GameContext.NavigationMode.Building);
                        SetVisible(false);
                        break;
                    case App.Tiles.ActivityKind.a:
                        {
                            // Convert.ToInt32 returns 0 for a null GetTarget(). The id is passed with 0f
                            // and 0f as the other two arguments.
                            int id = Convert.ToInt32(this._selectedOnlineActivie.GetTarget());
                            Flags.GameContext.GetInstance().NavigateToPoint(id, 0f, 0f);
                            this.SetVisible(false);
                        }
                        break;
                    case App.Tiles.ActivityKind.B:
                        {
                            string text = this._selectedOnlineActivie.GetTarget();
                            // A null or unmatched GetTarget() calls nothing, but the window still closes
                            // below.
                            if (text != null)
                            {
                                if (text == Localization.StringTable.CachedString2183())
                                {
                                    App.Tiles.PlayerData.Instance().OpenBoard();
                                }
                                else if (text == Localization.StringTable.CachedString2184())
                                {
                                    App.Tiles.ActivityService.Instance().SendFestivalInfoRequest();
                                }
                                else if (text == Localization.StringTable.CachedString2185())
                                {
                                    App.Tiles.ArenaManager.Instance().OpenArenaWindow();
                                }
                                else if (text == Localization.StringTable.CachedString2186())
                                {
                                    global::a.RideManager.A().d();
                                }
                            }
                        }
                        break;
                }
                this.SetVisible(false);
            }
            return true;
        }

        /// <summary>
        /// Posts a team call for the selected dungeon or event. It calls K() on TeamService when
        /// its a() is false, then builds a link from the local player's f(). It formats the team
        /// text with the current line (Login.LineId) and hands chat the combined text (team text,
        /// player H(), entry name GetName(), link). Afterwards it shows a fly-text notice and closes the
        /// window.
        /// </summary>
        private bool OnImageButton_TeamButtonClick(IXUIButton sender)
        {
            bool flag = this._selectedOnlineActivie == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                bool flag2 = !Gameplay.TeamService.A().a();
                if (flag2)
                {
                    Gameplay.TeamService.A().K();
                }
                string value = Core.ServiceLocator<global::Platform.LinkFormatter>.Instance().GetTeamInfo(Flags.GameContext.GetInstance().f());
                string teamText = string.Format(App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2187()), Game.Logic.Login.Instance.LineId);
                // Models.Usage.SecondAlias is passed as the style for the chat message.
                DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.TrySetMessageStyle(string.Format(Localization.StringTable.CachedString2188(), teamText, Flags.GameContext.GetInstance().H(), this._selectedOnlineActivie.GetName(), value), Models.Usage.SecondAlias);
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2189()));
                this.SetVisible(false);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Only kind a entries open DlgActivityTeamFind with the selection; for other kinds the
        /// click does nothing.
        /// </summary>
        private bool OnImageButton_AutoButtonClick(IXUIButton sender)
        {
            if (_selectedOnlineActivie != null)
            {
                App.Tiles.ActivityKind kind = (App.Tiles.ActivityKind)_selectedOnlineActivie.GetKind();
                if (kind == App.Tiles.ActivityKind.a)
                {
                    DlgActivityTeamFind.singleton.Show(_selectedOnlineActivie);
                }
            }
            return true;
        }

        /// <summary>
        /// Navigates using the boss's GetEctypeId(), GetPosX() and GetPosZ() values. Unlike the other travel buttons, it
        /// leaves the window open.
        /// </summary>
        private bool OnImageButton_BOSSTakeButtonClick(IXUIButton sender)
        {
            bool flag = this._selectedWorldBOSS == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                Flags.GameContext.GetInstance().NavigateToPoint(this._selectedWorldBOSS.GetEctypeId(), this._selectedWorldBOSS.GetPosX(), this._selectedWorldBOSS.GetPosZ());
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Same team-call flow as the dungeon Team button, with the boss name GetName() in the message.
        /// </summary>
        private bool OnImageButton_BOSSTeamButtonClick(IXUIButton sender)
        {
            bool flag = this._selectedWorldBOSS == null;
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                bool flag2 = !Gameplay.TeamService.A().a();
                if (flag2)
                {
                    Gameplay.TeamService.A().K();
                }
                string value = Core.ServiceLocator<global::Platform.LinkFormatter>.Instance().GetTeamInfo(Flags.GameContext.GetInstance().f());
                string teamText = string.Format(App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2187()), Game.Logic.Login.Instance.LineId);
                DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.TrySetMessageStyle(string.Format(Localization.StringTable.CachedString2188(), teamText, Flags.GameContext.GetInstance().H(), this._selectedWorldBOSS.GetName(), value), Models.Usage.SecondAlias);
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2189()));
                this.SetVisible(false);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Daily-tab Take button. It resolves ActivityId to a dungeon entry, returning false if there is
        /// none, and then follows the same per-kind travel rules as OnImageButton_TakeButtonClick.
        /// </summary>
        private bool OnImageButton_TakeButtonClickDailyActive(IXUIButton sender)
        {
            bool flag = this._selectedDailyActivie != null;
            if (flag)
            {
                Core.EctypeInfo t = Core.EctypeRegistry.Instance().GetEctype((int)this._selectedDailyActivie.ActivityId);
                if (t == null)
                {
                    return false;
                }
                App.Tiles.ActivityKind kind = (App.Tiles.ActivityKind)t.GetKind();
                switch (kind)
                {
                    case App.Tiles.ActivityKind.A:
                        int num = int.Parse(t.GetTarget());
                        Flags.GameContext.GetInstance().NavigateToTarget(num, Flags.GameContext.NavigationMode.Building);
                        SetVisible(false);
                        break;
                    case App.Tiles.ActivityKind.a:
                        {
                            int id = Convert.ToInt32(t.GetTarget());
                            Flags.GameContext.GetInstance().NavigateToPoint(id, 0f, 0f);
                            SetVisible(false);
                        }
                        break;
                    case App.Tiles.ActivityKind.B:
                        {
                            string text2 = t.GetTarget();
                            if (text2 != null)
                            {
                                if (text2 == Localization.StringTable.CachedString2183())
                                {
                                    App.Tiles.PlayerData.Instance().OpenBoard();
                                }
                                else if (text2 == Localization.StringTable.CachedString2184())
                                {
                                    App.Tiles.ActivityService.Instance().SendFestivalInfoRequest();
                                }
                                else if (text2 == Localization.StringTable.CachedString2185())
                                {
                                    App.Tiles.ArenaManager.Instance().OpenArenaWindow();
                                }
                                else if (text2 == Localization.StringTable.CachedString2186())
                                {
                                    global::a.RideManager.A().d();
                                }
                            }
                        }
                        break;
                }
                SetVisible(false);
            }
            return true;
        }

        /// <summary>
        /// Daily-tab Team button. K() on TeamService runs before the entry lookup, so it still
        /// happens when ActivityId resolves to nothing and false is returned.
        /// </summary>
        private bool OnImageButton_TeamButtonClickDailyActive(IXUIButton sender)
        {
            bool flag = this._selectedDailyActivie == null;
            if (flag)
            {
                return false;
            }
            bool flag2 = !Gameplay.TeamService.A().a();
            if (flag2)
            {
                Gameplay.TeamService.A().K();
            }
            Core.EctypeInfo t = Core.EctypeRegistry.Instance().GetEctype((int)this._selectedDailyActivie.ActivityId);
            if (t == null)
            {
                return false;
            }
            string value = Core.ServiceLocator<global::Platform.LinkFormatter>.Instance().GetTeamInfo(Flags.GameContext.GetInstance().f());
            string teamText = string.Format(App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2187()), Game.Logic.Login.Instance.LineId);
            DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.TrySetMessageStyle(string.Format(Localization.StringTable.CachedString2188(), teamText, Flags.GameContext.GetInstance().H(), t.GetName(), value), Models.Usage.SecondAlias);
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(App.Configuration.TextLocalizer.GetInstance().GetText(Localization.StringTable.CachedString2189()));
            this.SetVisible(false);
            return true;
        }

		/// <summary>
		/// Daily-tab Auto button. It opens DlgActivityTeamFind only for kind a entries; an unknown
		/// ActivityId returns false.
		/// </summary>
		private bool OnImageButton_AutoButtonClickDailyActive(IXUIButton sender)
        {
			if (this._selectedDailyActivie != null)
			{
				Core.EctypeInfo t = Core.EctypeRegistry.Instance().GetEctype((int)this._selectedDailyActivie.ActivityId);
				if (t == null)
				{
					return false;
				}
				App.Tiles.ActivityKind kind = (App.Tiles.ActivityKind)t.GetKind();
				if (kind == App.Tiles.ActivityKind.a)
				{
					DlgActivityTeamFind.singleton.Show(t);
				}
			}
			return true;
        }

        /// <summary>
        /// Opens the friend dialog on its FriendlyDegree tab unless it is already visible, and
        /// always closes this window.
        /// </summary>
        private bool OnImageButton_FriendButtonClick(IXUIButton sender)
        {
            bool flag = !DlgFriendMain.singleton.IsVisible();
            if (flag)
            {
                DlgFriendMain.singleton.ShowTab(DlgFriendMain.enumDlgType.FriendlyDegree);
            }
            this.SetVisible(false);
            return true;
        }

        /// <summary>
        /// The page buttons move only within 0 to page count minus 1. Each move rebuilds the page,
        /// which also resets the boss selection to the page's first row.
        /// </summary>
        private bool OnBtn_Page_LeftButtonClick(IXUIButton sender)
        {
            bool flag = this._currentBOSSPageIndex > 0;
            if (flag)
            {
                this._currentBOSSPageIndex--;
                this.UpdateWorldBOSSData();
            }
            return true;
        }

        private bool OnBtn_Page_RightButtonClick(IXUIButton sender)
        {
            bool flag = this._currentBOSSPageIndex < this.GetBossPageCount() - 1;
            if (flag)
            {
                this._currentBOSSPageIndex++;
                this.UpdateWorldBOSSData();
            }
            return true;
        }

        private bool OnCloseButtonClick(IXUIButton sender)
        {
            this.SetVisible(false);
            return true;
        }

        /// <summary>
        /// An entry is done when its progress ema has reached the limit from
        /// ActivityManager.GetRunLimit(info). The map is indexed directly, so callers must confirm the key
        /// first, as CompareEctype does.
        /// </summary>
        private static bool IsEctypeDone(Core.EctypeInfo info)
        {
            return App.Tiles.ActivityManager.Instance().GetRunCounts()[(uint)info.GetId()].ema >= App.Tiles.ActivityManager.Instance().GetRunLimit(info);
        }

        /// <summary>
        /// Orders by GetPriority(), then by GetId() when GetPriority() is equal, so entries of equal priority still sort in
        /// a fixed order.
        /// </summary>
        private static int CompareByPriority(Core.EctypeInfo left, Core.EctypeInfo right)
        {
            if (left.GetPriority() == right.GetPriority())
            {
                return left.GetId().CompareTo(right.GetId());
            }
            return left.GetPriority().CompareTo(right.GetPriority());
        }

        /// <summary>
        /// Sort rule for UpdateData: finished entries go after all others, and everything else is
        /// ordered by CompareByPriority. An entry without progress data counts as unfinished, which
        /// is why IsEctypeDone is only called for entries known to have data. For example, with
        /// left done and right not done, it returns 1 and right comes first.
        /// </summary>
        private static int CompareEctype(Core.EctypeInfo left, Core.EctypeInfo right)
        {
            bool leftHasData = App.Tiles.ActivityManager.Instance().GetRunCounts().ContainsKey((uint)left.GetId());
            bool rightHasData = App.Tiles.ActivityManager.Instance().GetRunCounts().ContainsKey((uint)right.GetId());
            if (leftHasData && rightHasData)
            {
                bool leftDone = IsEctypeDone(left);
                bool rightDone = IsEctypeDone(right);
                if (leftDone != rightDone)
                {
                    return leftDone ? 1 : -1;
                }
                return CompareByPriority(left, right);
            }
            if (!leftHasData && !rightHasData)
            {
                return CompareByPriority(left, right);
            }
            if (leftHasData)
            {
                if (IsEctypeDone(left))
                {
                    return 1;
                }
                return CompareByPriority(left, right);
            }
            if (IsEctypeDone(right))
            {
                return -1;
            }
            return CompareByPriority(left, right);
        }

        /// <summary>
        /// Ascending by GetActiveness(). UpdateDailyActiveData relies on this order to take the last tier as
        /// the progress bar's maximum.
        /// </summary>
        private static int CompareAwardTier(Core.AwardTier left, Core.AwardTier right)
        {
            return left.GetActiveness().CompareTo(right.GetActiveness());
        }

        /// <summary>
        /// Ascending by UsedCount, with ActivityId breaking ties, so rows with UsedCount 0 come first.
        /// </summary>
        private static int CompareTeamActivity(Gameplay.TeamActivity left, Gameplay.TeamActivity right)
        {
            bool flag = left.UsedCount == right.UsedCount;
            int result;
            if (flag)
            {
                result = left.ActivityId.CompareTo(right.ActivityId);
            }
            else
            {
                result = left.UsedCount.CompareTo(right.UsedCount);
            }
            return result;
        }
    }
}
