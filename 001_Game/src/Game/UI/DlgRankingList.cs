/*
 * Drives a paged ranking dialog. A checkbox picks the ranking category, which is stored with the
 * current page and sent to PlayerManager as a request. OnRefresh later redraws the matching list,
 * but only when PlayerManager reports the same category and page. Each category has its own list
 * widget: the Label methods fill it from PlayerManager's cached page and preselect the first row,
 * whose PlayerEntity becomes the target of the friend, look and chat buttons. UpdateIndicator
 * separately writes a per-row status from a bitmask onto the rows already shown. The category and
 * page fields are the state every handler reads and writes, so changing either one must be
 * followed by a new request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Codes;
using Gameplay;
using Core;
using Localization;
using App.Tiles;
using App.Configuration;

namespace Game.UI
{
    /// <summary>
    /// base.GetBehaviour() from the generic base yields the behaviour object that exposes every
    /// checkbox, list, label and button used below.
    /// </summary>
    public class DlgRankingList : DlgBase<DlgRankingList, DlgRankingListBehaviour>
    {
        #region overrides
        public override string fileName { get { return StringTable.CachedString2925(); } }
        public override int layer { get { return -1; } }

        /// <summary>
        /// Binds each tab and sub-tab checkbox, each of the four result lists, and each paging and
        /// action button to its handler.
        /// </summary>
        public override void RegisterEvent()
        {
            base.GetBehaviour().m_Personal.RegisterOnCheckEventHandler(OnCheckPersonal_Level);
            base.GetBehaviour().m_Level.RegisterOnCheckEventHandler(OnCheckLevel);
            base.GetBehaviour().m_Kill.RegisterOnCheckEventHandler(OnCheckPersonal_Kill);
            base.GetBehaviour().m_Profession.RegisterOnCheckEventHandler(OnCheckProfession_All);
            base.GetBehaviour().m_AllProfession.RegisterOnCheckEventHandler(OnCheckAll);
            base.GetBehaviour().m_Worrior.RegisterOnCheckEventHandler(OnCheckWorrior);
            base.GetBehaviour().m_Mage.RegisterOnCheckEventHandler(OnCheckMage);
            base.GetBehaviour().m_Priest.RegisterOnCheckEventHandler(OnCheckPriest);
            base.GetBehaviour().m_Ciyuan.RegisterOnCheckEventHandler(OnCheckCiyuan);
            base.GetBehaviour().m_Ship.RegisterOnCheckEventHandler(OnCheckShip);

            // All four list clicks only update select, so the action buttons act on the row last
            // clicked or on the row a Label method preselected.
            base.GetBehaviour().m_List_Personal.RegisterListOnClickEventHandler(OnListPersonalClick);
            base.GetBehaviour().m_List_Profession.RegisterListOnClickEventHandler(OnProfessionClick);
            base.GetBehaviour().m_List_Ciyuan.RegisterListOnClickEventHandler(OnCiyuanClick);
            base.GetBehaviour().m_List_Ship.RegisterListOnClickEventHandler(OnShipClick);

            // Paging buttons only change m_showPage and send a request; drawing waits for
            // OnRefresh.
            base.GetBehaviour().m_Button_Left.RegisterClickEventHandler(OnLeftClick);
            base.GetBehaviour().m_Button_LeftToEnd.RegisterClickEventHandler(OnLeftToEndClick);
            base.GetBehaviour().m_Button_Right.RegisterClickEventHandler(OnRightClick);
            base.GetBehaviour().m_Button_RightToEnd.RegisterClickEventHandler(OnRightToEndClick);
            base.GetBehaviour().m_Button_Friend.RegisterClickEventHandler(OnFrientClick);
            base.GetBehaviour().m_Button_Look.RegisterClickEventHandler(OnLookClick);
            base.GetBehaviour().m_Button_Chat.RegisterClickEventHandler(OnChatClick);
        }

        //页签种类
        private RankingType m_RankingListType;
        //显示页码
        private int m_showPage = 0;

        //被选中的项的数据
        private PlayerEntity select;

        /// <summary>
        /// Stores the category to open on. OnShow replaces only RANKING_NULL, so a value set here
        /// before showing, or the one left from the last time the dialog was open, decides the
        /// opening tab.
        /// </summary>
        public void SetRankingType(RankingType type)
        {
            m_RankingListType = type;
        }

        protected override void OnShow()
        {
            // RANKING_NULL means no category was chosen, so the level ranking is used as the
            // default.
            if (m_RankingListType == RankingType.RANKING_NULL)
            {
                m_RankingListType = RankingType.RANKING_CHARACTER_LEVEL;
            }

            // Every opening starts on the first page with no selected player, so the action
            // buttons do nothing until a list has been drawn.
            m_showPage = 0;
            select = null;

            //设置显示的CheckBox
            base.GetBehaviour().m_Personal.bChecked = m_RankingListType == RankingType.RANKING_CHARACTER_LEVEL || m_RankingListType == RankingType.RANKING_CHARACTER_DEADLY;

            // m_Personal above is on for both personal subtypes; here each subtype box and its
            // column group follow the exact type, so only one of the level and kill groups is
            // visible.
            base.GetBehaviour().m_Level.bChecked = m_RankingListType == RankingType.RANKING_CHARACTER_LEVEL;
            base.GetBehaviour().m_Kill.bChecked = m_RankingListType == RankingType.RANKING_CHARACTER_DEADLY;
            base.GetBehaviour().m_Group_PersonalLevel.SetVisible(m_RankingListType == RankingType.RANKING_CHARACTER_LEVEL);
            base.GetBehaviour().m_Group_PersonalKill.SetVisible(m_RankingListType == RankingType.RANKING_CHARACTER_DEADLY);

            // The profession tab covers the all-professions type and the three single-profession
            // types, each of which also has its own sub-checkbox below.
            base.GetBehaviour().m_Profession.bChecked = m_RankingListType == RankingType.RANKING_PROFESSION_ALL ||
                                             m_RankingListType == RankingType.RANKING_PROFESSION_WORRIOR ||
                                             m_RankingListType == RankingType.RANKING_PROFESSION_MAGE ||
                                             m_RankingListType == RankingType.RANKING_PROFESSION_PRIEST;
            base.GetBehaviour().m_AllProfession.bChecked = m_RankingListType == RankingType.RANKING_PROFESSION_ALL;
            base.GetBehaviour().m_Worrior.bChecked = m_RankingListType == RankingType.RANKING_PROFESSION_WORRIOR;
            base.GetBehaviour().m_Mage.bChecked = m_RankingListType == RankingType.RANKING_PROFESSION_MAGE;
            base.GetBehaviour().m_Priest.bChecked = m_RankingListType == RankingType.RANKING_PROFESSION_PRIEST;
            // Ciyuan and Ship are single-type tabs with no sub-boxes.
            base.GetBehaviour().m_Ciyuan.bChecked = m_RankingListType == RankingType.RANKING_CIYUAN;
            base.GetBehaviour().m_Ship.bChecked = m_RankingListType == RankingType.RANKING_SHIP;

            // Only a request is sent here, and nothing is drawn. The lists wait until OnRefresh
            // finds PlayerManager's current type and page equal to these fields.
            PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);

            //聊天按钮
            if (GameState.MainPlayer().Level() == 501)
            {
                // The chat button is hidden only when the main player's level is exactly 501; at
                // any other level it is shown.
                base.GetBehaviour().m_Button_Chat.SetVisible(false);
            }
            else
            {
                base.GetBehaviour().m_Button_Chat.SetVisible(true);
            }
        }

        // The rank-list message's kinds as the dialog's tabs: level, fight power (profession tab), competitive (kill tab).
        private static RankingType ToRankingType(client.protocol.ERankListType listType)
        {
            switch (listType)
            {
                case client.protocol.ERankListType.ERANKLISTTYPE_LEVEL: return RankingType.RANKING_CHARACTER_LEVEL;
                case client.protocol.ERankListType.ERANKLISTTYPE_FIGHTPOWER: return RankingType.RANKING_PROFESSION_ALL;
                case client.protocol.ERankListType.ERANKLISTTYPE_COMPETITIVE: return RankingType.RANKING_CHARACTER_DEADLY;
                default: return RankingType.RANKING_NULL;
            }
        }

        public void UpdateRankList(client.protocol.PtcG2CRes_RankList msg)
        {
            List<PlayerEntity> entries = new List<PlayerEntity>();
            foreach (client.protocol.RankListNode node in msg.m_oVecRList)
            {
                PlayerEntity entry = new PlayerEntity();
                entry.PlayerId = node.m_dwPlayerID;
                entry.szChaName = Game.Data.Define.GetStringFromOctets(node.m_strPlayerName);
                entry.oProfession = (byte)node.m_wPlayerProfession;
                entry.oLevel = msg.m_nListType == client.protocol.ERankListType.ERANKLISTTYPE_LEVEL ? node.m_btPlayerLevel : node.m_dwPlayerValue;
                entries.Add(entry);
            }
            PlayerManager.Instance.StorePage(ToRankingType(msg.m_nListType), msg.m_btPage, entries);
        }

        public void UpdateRoleRank(client.protocol.PtcG2CRes_GetPlayerRank msg)
        {
            ShowRankingDetail(ToRankingType(msg.m_nListType), m_showPage, msg.m_nRank);
        }

        // The player's own place in a ranking (PlayerManager.OnRankingDetail).
        public void ShowRankingDetail(RankingType type, int mode, int rank)
        {
            PlayerManager ranking = PlayerManager.Instance;
            if (ranking.Categories.ContainsKey(type))
            {
                ranking.Categories[type].rankNum = rank;
            }
            Refresh();
        }

        void ClearAllList()
        {
            // All four lists are emptied, not only the active one, so no rows from a previous tab
            // stay behind when the visible list changes.
            base.GetBehaviour().m_List_Personal.Clear();
            base.GetBehaviour().m_List_Profession.Clear();
            base.GetBehaviour().m_List_Ciyuan.Clear();
            base.GetBehaviour().m_List_Ship.Clear();
            select = null;
        }
        #endregion

        #region 刷新数据
        protected override void OnRefresh()
        {
            var ranking = PlayerManager.Instance;

            // Data for another page or tab is ignored. If CurrentMode differs from m_showPage, or
            // CurrentType from m_RankingListType, the lists keep their contents, so a late reply
            // for an earlier tab cannot overwrite the current one.
            if(ranking.CurrentMode != m_showPage || ranking.CurrentType != m_RankingListType)
            {
                return;
            }

            // dwPage is the category's total page count. The label shows the page one-based:
            // m_showPage 2 with dwPage 5 shows 3 and 5, and a total of 0 shows 0 and 0 rather than
            // 1 of 0.
            int totalPage = ranking.Categories[m_RankingListType].PageCount;
            base.GetBehaviour().m_Label_Page.SetText(string.Format(StringTable.CachedString2926(), totalPage > 0 ? m_showPage + 1 : 0, totalPage));

            int ranking3 = ranking.Categories[m_RankingListType].rankNum;
            // A positive rankNum is formatted next to a localized word; zero or a negative value
            // shows a single localized text in its place.
            if (ranking3 > 0)
            {
                base.GetBehaviour().m_Label_Ranking.SetText(string.Format(StringTable.ResourceString57(), TextLocalizer.Instance().GetText(StringTable.CachedString2927()), ranking3));
            }
            else
            {
                base.GetBehaviour().m_Label_Ranking.SetText(TextLocalizer.Instance().GetText(StringTable.CachedString2928()));
            }

            // Personal level and kill share one list and one filler, as do the four profession
            // types; each of the four lists has its own Label method.
            switch (m_RankingListType)
            {
                //等级
                case RankingType.RANKING_CHARACTER_LEVEL:
                case RankingType.RANKING_CHARACTER_DEADLY:
                    Label5();
                    break;
                //职业
                case RankingType.RANKING_PROFESSION_ALL:
                case RankingType.RANKING_PROFESSION_WORRIOR:
                case RankingType.RANKING_PROFESSION_MAGE:
                case RankingType.RANKING_PROFESSION_PRIEST:
                    Label6();
                    break;
                //慈源塔
                case RankingType.RANKING_CIYUAN:
                    Label7();
                    break;
                //飞船
                case RankingType.RANKING_SHIP:
                    Label8();
                    break;

                default:
                    break;
            }
        }

        //个人排名
        void Label5()
        {
            // Rebuilds the personal list from the current page's cached rows. The category's list
            // dictionary is keyed by page number, and a page not yet in it leaves the list empty
            // with no rows added.
            ClearAllList();

            var ranking = PlayerManager.Instance;

            List<PlayerEntity> ranking2 = new List<PlayerEntity>();
            if(ranking.Categories[m_RankingListType].EntriesByMode.ContainsKey(m_showPage))
            {
                ranking2 = ranking.Categories[m_RankingListType].EntriesByMode[m_showPage];
            }

            // Rank comes from a page size of 8: row i on zero-based page p shows p*8+i+1, so page
            // 2 shows ranks 17 through 24.
            for (int i = 0; i < ranking2.Count; ++i)
            {
                var t = ranking2[i];

                // AddListItem can return null. That row is then skipped while i still advances, so
                // the rows after it keep their correct rank numbers.
                var item = base.GetBehaviour().m_List_Personal.AddListItem();
                if (item != null)
                {
                    // Data keeps the PlayerEntity so that click handlers and preselection can read
                    // the row's player back.
                    item.Data = t;
                    //排名index
                    item.SetText(StringTable.CachedString2198(), (m_showPage * 8 + i + 1).ToString());

                    item.SetText(StringTable.CachedString2159(), t.szChaName);

                    //职业
                    item.SetText(StringTable.CachedString2253(), AttributeFormatter.GetProfessionName(t.oProfession));

                    //等级
                    item.SetText(StringTable.CachedString2215(), t.oLevel.ToString());
                }
            }

            // With at least one row, the first is selected and stored in select, so the action
            // buttons work on the top entry without a click.
            if(base.GetBehaviour().m_List_Personal.Count > 0)
            {
                base.GetBehaviour().m_List_Personal.SetSelectedIndex(0);
                select = (base.GetBehaviour().m_List_Personal.GetItemByIndex(0).Data as PlayerEntity);
            }
        }

        //职业排名
        void Label6()
        {
            // Same steps as Label5, using the profession list; the last column is filled from
            // oLevel.
            ClearAllList();

            var ranking = PlayerManager.Instance;

            List<PlayerEntity> ranking2 = new List<PlayerEntity>();
            if(ranking.Categories[m_RankingListType].EntriesByMode.ContainsKey(m_showPage))
            {
                ranking2 = ranking.Categories[m_RankingListType].EntriesByMode[m_showPage];
            }

            for (int i = 0; i < ranking2.Count; ++i)
            {
                var t = ranking2[i];



                var item = base.GetBehaviour().m_List_Profession.AddListItem();
                if (item != null)
                {
                    item.Data = t;
                    //排名index
                    item.SetText(StringTable.CachedString2198(), ((m_showPage * 8 + i + 1).ToString()));

                    item.SetText(StringTable.CachedString2159(), t.szChaName);

                    //职业
                    item.SetText(StringTable.CachedString2253(), AttributeFormatter.GetProfessionName(t.oProfession));

                    //战斗力
                    item.SetText(StringTable.CachedString2238(), t.oLevel.ToString());
                }
            }

            if(base.GetBehaviour().m_List_Profession.Count > 0)
            {
                base.GetBehaviour().m_List_Profession.SetSelectedIndex(0);
                select = (base.GetBehaviour().m_List_Profession.GetItemByIndex(0).Data as PlayerEntity);
            }
        }

        /// <summary>
        /// Same steps as Label5, using the Ciyuan list, with an extra time column built from
        /// u32Time.
        /// </summary>
        void Label7()
        {
            ClearAllList();

            var ranking = PlayerManager.Instance;

            List<PlayerEntity> ranking2 = new List<PlayerEntity>();
            if(ranking.Categories[m_RankingListType].EntriesByMode.ContainsKey(m_showPage))
            {
                ranking2 = ranking.Categories[m_RankingListType].EntriesByMode[m_showPage];
            }

            for (int i = 0; i < ranking2.Count; ++i)
            {
                var t = ranking2[i];

                var item = base.GetBehaviour().m_List_Ciyuan.AddListItem();
                if (item != null)
                {
                    item.Data = t;
                    //排名index
                    item.SetText(StringTable.CachedString2198(), ((m_showPage * 8 + i + 1).ToString()));

                    item.SetText(StringTable.CachedString2159(), t.szChaName);
                    //职业
                    item.SetText(StringTable.CachedString2253(), AttributeFormatter.GetProfessionName(t.oProfession));
                    //当前层数
                    item.SetText(StringTable.CachedString2929(), t.oLevel.ToString());
                    
                    // u32Time is read as seconds since the Unix epoch. The epoch has Unspecified
                    // kind, and ToLocalTime treats an Unspecified value as UTC, so the seconds are
                    // taken as UTC and shifted to the device's time zone.
                    System.DateTime dt1970 = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
                    System.DateTime dt = dt1970.AddSeconds(t.u32Time);
                    System.DateTime dt8 = dt.ToLocalTime();

                    // Year, month, day, hour and minute are passed to the format string in that
                    // order; seconds are dropped.
                    item.SetText(StringTable.CachedString2160(), string.Format(StringTable.CachedString2930(), dt8.Year, dt8.Month, dt8.Day, dt8.Hour, dt8.Minute));
                }
            }

            if(base.GetBehaviour().m_List_Ciyuan.Count > 0)
            {
                base.GetBehaviour().m_List_Ciyuan.SetSelectedIndex(0);
                select = (base.GetBehaviour().m_List_Ciyuan.GetItemByIndex(0).Data as PlayerEntity);
            }
        }

        //飞船
        void Label8()
        {
            // Same steps as Label5, using the ship list, with only rank, name and the oLevel value
            // and no profession column.
            ClearAllList();
            var ranking = PlayerManager.Instance;

            List<PlayerEntity> ranking2 = new List<PlayerEntity>();
            if(ranking.Categories[m_RankingListType].EntriesByMode.ContainsKey(m_showPage))
            {
                ranking2 = ranking.Categories[m_RankingListType].EntriesByMode[m_showPage];
            }

            for (int i = 0; i < ranking2.Count; ++i)
            {
                var t = ranking2[i];

                var item = base.GetBehaviour().m_List_Ship.AddListItem();

                if (item != null)
                {
                    item.Data = t;
                    //排名index
                    item.SetText(StringTable.CachedString2198(), (m_showPage * 8 + i + 1).ToString());

                    item.SetText(StringTable.CachedString2159(), t.szChaName);

                    item.SetText(StringTable.CachedString2238(), t.oLevel.ToString());
                }
            }

            if (base.GetBehaviour().m_List_Ship.Count > 0)
            {
                base.GetBehaviour().m_List_Ship.SetSelectedIndex(0);
                select = (base.GetBehaviour().m_List_Ship.GetItemByIndex(0).Data as PlayerEntity);
            }
        }
        #endregion

        #region 刷新状态指示
        /// <summary>
        /// Writes a status bitmask onto the rows already shown. It returns early unless the dialog
        /// is prepared and visible and the type and page equal the current ones, so a mask meant
        /// for another page never lands on the wrong rows.
        /// </summary>
        public void UpdateIndicator(RankingType type, int page, uint indicator)
        {
            if (!Prepared || !IsVisible() || type != m_RankingListType || page != m_showPage)
            {
                return;
            }

            // Routes to the loop for the one list that the current type fills, with the same
            // grouping as OnRefresh.
            switch (m_RankingListType)
            {
                //等级
                case RankingType.RANKING_CHARACTER_LEVEL:
                case RankingType.RANKING_CHARACTER_DEADLY:
                    IndicatorLoop5(indicator);
                    break;
                //职业
                case RankingType.RANKING_PROFESSION_ALL:
                case RankingType.RANKING_PROFESSION_WORRIOR:
                case RankingType.RANKING_PROFESSION_MAGE:
                case RankingType.RANKING_PROFESSION_PRIEST:
                    IndicatorLoop6(indicator);
                    break;
                //慈源塔
                case RankingType.RANKING_CIYUAN:
                    IndicatorLoop7(indicator);
                    break;
                //飞船
                case RankingType.RANKING_SHIP:
                    IndicatorLoop8(indicator);
                    break;

                default:
                    break;
            }
        }

        //个人
        void IndicatorLoop5(uint indicator)
        {
            // Bit i of indicator belongs to row i. A set bit writes one localized text into the
            // status column and a clear bit writes another. For example, indicator 5 (binary 101)
            // marks rows 0 and 2 and clears row 1. Every row is written, so an earlier mask's
            // states are overwritten.
            for (int i = 0; i < base.GetBehaviour().m_List_Personal.Count; ++i)
            {
                var item = base.GetBehaviour().m_List_Personal.GetItemByIndex(i);
                if (item != null)
                {
                    bool bool1 = (indicator & (1 << i)) > 0;

                    if (bool1)
                    {
                        item.SetText(StringTable.CachedString2254(), TextLocalizer.Instance().GetText(StringTable.CachedString2255()));
                    }
                    else
                    {
                        item.SetText(StringTable.CachedString2254(), TextLocalizer.Instance().GetText(StringTable.CachedString2256()));
                    }
                }
            }
        }

        //职业
        void IndicatorLoop6(uint indicator)
        {
            // Same bit-per-row mapping as IndicatorLoop5, applied to the profession list.
            for (int i = 0; i < base.GetBehaviour().m_List_Profession.Count; ++i)
            {
                var item = base.GetBehaviour().m_List_Profession.GetItemByIndex(i);
                if (item != null)
                {
                    bool bool1 = (indicator & (1 << i)) > 0;

                    if (bool1)
                    {
                        item.SetText(StringTable.CachedString2254(), TextLocalizer.Instance().GetText(StringTable.CachedString2255()));
                    }
                    else
                    {
                        item.SetText(StringTable.CachedString2254(), TextLocalizer.Instance().GetText(StringTable.CachedString2256()));
                    }
                }
            }
        }

        //慈源塔
        void IndicatorLoop7(uint indicator)
        {
            // Same bit-per-row mapping as IndicatorLoop5, applied to the Ciyuan list.
            for (int i = 0; i < base.GetBehaviour().m_List_Ciyuan.Count; ++i)
            {
                var item = base.GetBehaviour().m_List_Ciyuan.GetItemByIndex(i);
                if (item != null)
                {
                    bool bool1 = (indicator & (1 << i)) > 0;

                    if (bool1)
                    {
                        item.SetText(StringTable.CachedString2254(), TextLocalizer.Instance().GetText(StringTable.CachedString2255()));
                    }
                    else
                    {
                        item.SetText(StringTable.CachedString2254(), TextLocalizer.Instance().GetText(StringTable.CachedString2256()));
                    }
                }
            }
        }

        //飞船
        void IndicatorLoop8(uint indicator)
        {
            // Same bit-per-row mapping as IndicatorLoop5, applied to the ship list.
            for (int i = 0; i < base.GetBehaviour().m_List_Ship.Count; ++i)
            {
                var item = base.GetBehaviour().m_List_Ship.GetItemByIndex(i);
                if (item != null)
                {
                    bool bool1 = (indicator & (1 << i)) > 0;

                    if (bool1)
                    {
                        item.SetText(StringTable.CachedString2254(), TextLocalizer.Instance().GetText(StringTable.CachedString2255()));
                    }
                    else
                    {
                        item.SetText(StringTable.CachedString2254(), TextLocalizer.Instance().GetText(StringTable.CachedString2256()));
                    }
                }
            }
        }
        #endregion

        #region 回调
        bool OnCheckPersonal_Level(IXUICheckBox sender)
        {
            // Checking the personal tab also ticks its level sub-box and opens the level ranking
            // at page 0. Unchecking only hides both personal column groups and leaves the lists,
            // type and page as they were.
            if (sender.bChecked)
            {
                base.GetBehaviour().m_Level.bChecked = true;
                base.GetBehaviour().m_Group_PersonalLevel.SetVisible(true);
                base.GetBehaviour().m_Group_PersonalKill.SetVisible(false);

                //请求数据 清除界面
                ClearAllList();

                // The type and page are set before the request, so later refreshes and indicator
                // updates match this tab.
                m_RankingListType = RankingType.RANKING_CHARACTER_LEVEL;
                m_showPage = 0;

                PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            }
            else
            {
                base.GetBehaviour().m_Group_PersonalLevel.SetVisible(false);
                base.GetBehaviour().m_Group_PersonalKill.SetVisible(false);
            }

            return true;
        }

        bool OnCheckLevel(IXUICheckBox sender)
        {
            // Same as the personal tab's checked branch, but the sub-box is not set here because
            // the event comes from that box; unchecking does nothing.
            if (sender.bChecked)
            {
                base.GetBehaviour().m_Group_PersonalLevel.SetVisible(true);
                base.GetBehaviour().m_Group_PersonalKill.SetVisible(false);

                //请求数据 清除界面
                ClearAllList();

                m_RankingListType = RankingType.RANKING_CHARACTER_LEVEL;
                m_showPage = 0;

                PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            }

            return true;
        }

        bool OnCheckPersonal_Kill(IXUICheckBox sender)
        {
            // Switches the visible column group to kill and requests page 0 of the kill ranking.
            if (sender.bChecked)
            {
                base.GetBehaviour().m_Group_PersonalLevel.SetVisible(false);
                base.GetBehaviour().m_Group_PersonalKill.SetVisible(true);

                //请求数据 清除界面
                ClearAllList();

                m_RankingListType = RankingType.RANKING_CHARACTER_DEADLY;
                m_showPage = 0;

                PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            }

            return true;
        }

        bool OnCheckProfession_All(IXUICheckBox sender)
        {
            // Checking the profession tab ticks the all-professions sub-box and loads that
            // ranking; the sub-box handlers below only swap the type.
            if (sender.bChecked)
            {
                base.GetBehaviour().m_AllProfession.bChecked = true;

                //请求数据 清除界面
                ClearAllList();

                m_RankingListType = RankingType.RANKING_PROFESSION_ALL;
                m_showPage = 0;

                PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            }

            return true;
        }

        bool OnCheckAll(IXUICheckBox sender)
        {
            // Like every profession sub-box handler, this clears all lists and requests page 0 of
            // its own type; an uncheck does nothing.
            if (sender.bChecked)
            {
                //请求数据 清除界面
                ClearAllList();

                m_RankingListType = RankingType.RANKING_PROFESSION_ALL;
                m_showPage = 0;

                PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            }

            return true;
        }

        bool OnCheckWorrior(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                //请求数据 清除界面
                ClearAllList();

                m_RankingListType = RankingType.RANKING_PROFESSION_WORRIOR;
                m_showPage = 0;

                PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            }

            return true;
        }

        bool OnCheckMage(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                //请求数据 清除界面
                ClearAllList();

                m_RankingListType = RankingType.RANKING_PROFESSION_MAGE;
                m_showPage = 0;

                PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            }

            return true;
        }

        bool OnCheckPriest(IXUICheckBox sender)
        {
            if (sender.bChecked)
            {
                //请求数据 清除界面
                ClearAllList();

                m_RankingListType = RankingType.RANKING_PROFESSION_PRIEST;
                m_showPage = 0;

                PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            }

            return true;
        }

        bool OnCheckCiyuan(IXUICheckBox sender)
        {
            // Checking the Ciyuan tab also ticks m_HundredTower, then loads page 0 of the Ciyuan
            // ranking.
            if (sender.bChecked)
            {
                base.GetBehaviour().m_HundredTower.bChecked = true;

                //请求数据 清除界面
                ClearAllList();

                m_RankingListType = RankingType.RANKING_CIYUAN;
                m_showPage = 0;

                PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            }

            return true;
        }

        bool OnCheckShip(IXUICheckBox sender)
        {
            // Checking the ship tab also ticks m_Button_Ship, then loads page 0 of the ship
            // ranking.
            if (sender.bChecked)
            {
                base.GetBehaviour().m_Button_Ship.bChecked = true;

                //请求数据 清除界面
                ClearAllList();

                m_RankingListType = RankingType.RANKING_SHIP;
                m_showPage = 0;

                PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            }

            return true;
        }

        #region 种类一


        
        /// <summary>
        /// Stores the clicked row's PlayerEntity as the target of the action buttons. Returns false
        /// when the item or its Data is null, or when the cast to PlayerEntity gives null; in that
        /// case select has already become null, so the action buttons then do nothing.
        /// </summary>
        bool OnListPersonalClick(IXUIListItem item)
        {
            if (item == null || item.Data == null)
                return false;

            select = (item.Data as PlayerEntity);
            if (select == null)
                return false;

            return true;
        }
        #endregion

        #region 种类二
        /// <summary>
        /// Same as OnListPersonalClick, for the profession list.
        /// </summary>
        bool OnProfessionClick(IXUIListItem item)
        {
            if (item == null || item.Data == null)
                return false;

            select = (item.Data as PlayerEntity);
            if (select == null)
                return false;

            return true;
        }
        #endregion

        #region 种类三
        /// <summary>
        /// Same as OnListPersonalClick, for the Ciyuan list.
        /// </summary>
        bool OnCiyuanClick(IXUIListItem item)
        {
            if (item == null || item.Data == null)
                return false;

            select = (item.Data as PlayerEntity);
            if (select == null)
                return false;

            return true;
        }
        #endregion

        #region 种类四
        /// <summary>
        /// Same as OnListPersonalClick, for the ship list.
        /// </summary>
        bool OnShipClick(IXUIListItem item)
        {
            if (item == null || item.Data == null)
                return false;

            select = (item.Data as PlayerEntity);
            if (select == null)
                return false;

            return true;
        }
        #endregion

        bool OnLeftClick(IXUIButton sender)
        {
            // On the first page nothing is requested and false is returned; otherwise the previous
            // page is requested, and Math.Max keeps the index from going below 0.
            if (m_showPage == 0)
                return false;

            m_showPage = Math.Max(m_showPage - 1, 0);
            PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            
            return true;
        }

        //拉到第一页
        bool OnLeftToEndClick(IXUIButton sender)
        {
            // Jumps to page 0 and requests it even when already there, which fetches the first
            // page again.
            m_showPage = 0;
            PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            return true;
        }

        //右切页
        bool OnRightClick(IXUIButton sender)
        {
            // Logs the current type as a warning before paging forward.
            Debug.LogWarning(StringTable.CachedString2931() + m_RankingListType);

            // dwPage - 1 is the last zero-based page; when already there, nothing is requested and
            // false is returned. For example, with dwPage 3, page 1 moves to 2 and page 2 stays.
            if (PlayerManager.Instance.Categories[m_RankingListType].PageCount - 1 == m_showPage)
            {
                return false;
            }

            //有几种情况不能右跳
            //1.当前为最后一页
            
            m_showPage = Math.Min(m_showPage + 1, PlayerManager.Instance.Categories[m_RankingListType].PageCount);
            // Math.Min caps the new page at dwPage. With dwPage 0 the check above does not match
            // (-1 against 0), and the cap keeps the page at 0, so page 0 is requested again.
            PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);
            return true;
        }

        //拉到最后一页
        bool OnRightToEndClick(IXUIButton sender)
        {
            // Moves to the last zero-based page, dwPage - 1, clamped to 0 when no pages are known:
            // dwPage 5 gives page 4, and dwPage 0 gives page 0.
            Debug.LogWarning(StringTable.CachedString2931() + m_RankingListType);

            m_showPage = Math.Max(PlayerManager.Instance.Categories[m_RankingListType].PageCount - 1, 0);
            PlayerManager.Instance.RequestRanking(m_RankingListType, m_showPage);

            return true;
        }

        

        //加好友
        bool OnFrientClick(IXUIButton sender)
        {
            // Adds the selected player as a friend by name. Without a selection nothing happens,
            // yet true is still returned.
            if (select != null)
            {
                PlayerRecordCache.Instance().AddFriend(select.szChaName);
            }

            return true;
        }

        //查看信息
        bool OnLookClick(IXUIButton sender)
        {
            if (select != null)
            {
                // Ship rankings ask PlayerManager for ship details by the selected player's id;
                // every other ranking opens the player view dialog for that id.
                if (m_RankingListType == RankingType.RANKING_SHIP)
                {
                    PlayerManager.Instance.RequestShipDetail(select.u32Id);
                }else
                {
                    DlgSeePlayer.singleton.OpenForPlayer(select.u32Id);
                }
            }

            return true;
        }

        //聊天
        bool OnChatClick(IXUIButton sender)
        {
            // Passes the selected player's name to the dynamic chat dialog's PostText; nothing
            // happens without a selection.
            if (select != null)
            {
                DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.PostText(select.szChaName);
            }

            return true;
        }
        #endregion
    }
}
