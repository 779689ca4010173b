/*
 * Drives the party invitation dialog, which pages through one of three player sources: online
 * friends, a server-sent recommendation list, or the guild's member list. Each checkbox handler
 * sets showMode, and for recommendations and guild it may first request fresh data.
 * RefreshTeamList then fills the fixed slots of m_List_Team for the current page and stores each
 * player record on its list item as Data. OnClickInvite reads that Data back from the selected
 * item, casting it to the record type of the current mode, and sends an invite with the player's
 * ID. AddRecommendList only stores and sorts the recommendations; they appear on the next refresh
 * in recommend mode.
 */
using Game.UI.UICommon;
using System;
using System.Collections.Generic;
using Game.Logic;
using client.protocol;
using Game.Data;
using UnityEngine;

namespace Game.UI
{
    public class DlgPartyInvite : DlgBase<DlgPartyInvite, DlgPartyInviteBehaviour>
    {
        /// <summary>
        /// Time of the last recommendation request, compared against RecommendReFreshCD. It starts
        /// at -15, so the first test is Time.time + 15 &gt; cooldown, which passes early in a
        /// session whenever the cooldown is shorter than that.
        /// </summary>
        private float m_fLastRefreshTime = -15.0f;

        /// <summary>
        /// Zero-based page index; the page label shows it plus one.
        /// </summary>
        private int m_iCurrentPage;
        /// <summary>
        /// Number of pages for the current source, never below 1 after a refresh, so the label
        /// reads at least "1/1".
        /// </summary>
        private int m_iTotalPage;

        /// <summary>
        /// Replaced wholesale by AddRecommendList, and kept sorted by ascending level.
        /// </summary>
        private List<TeamMemberInfo> m_RecommendPlayers = new List<TeamMemberInfo>();
        public bool m_inFriendPage = true;

        public enum ShowMode
        {
            Friend,
            Recommand,
            Guild,
        }

        /// <summary>
        /// Chooses both which source RefreshTeamList reads and which record type OnClickInvite
        /// expects in a list item's Data.
        /// </summary>
        public ShowMode showMode;

        #region implement of widget
        public override string fileName
        {
            get { return "DlgPartyInvite.UI"; }
        }

        /// <summary>
        /// Hides the first three list slots and clears all three checkboxes, so nothing shows
        /// before the first refresh fills the list.
        /// </summary>
        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed slots; it gets the three hidden here.
            for (int i = uiBehaviour.m_List_Team.Count; i < 3; i++) uiBehaviour.m_List_Team.AddListItem();
            uiBehaviour.m_List_Team.GetItemByIndex(0).SetVisible(false);
            uiBehaviour.m_List_Team.GetItemByIndex(1).SetVisible(false);
            uiBehaviour.m_List_Team.GetItemByIndex(2).SetVisible(false);
            uiBehaviour.m_Checkbox_Friend.bChecked = false;
            uiBehaviour.m_Checkbox_Recommend.bChecked = false;
            uiBehaviour.m_Checkbox_Guild.bChecked = false;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_Button_Invite.RegisterClickEventHandler(OnClickInvite);
            uiBehaviour.m_Checkbox_Friend.RegisterOnClickEventHandler(OnClickFriendList);
            uiBehaviour.m_Checkbox_Recommend.RegisterOnClickEventHandler(OnClickRecommendList);
            uiBehaviour.m_Checkbox_Guild.RegisterOnCheckEventHandler(OnClickGuild);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnClickPrevPage);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnClickNextPage);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            RefreshTeamList(true);
        }
        #endregion

        #region event handler
        public bool OnClickClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Refreshes only when the mode actually changes, and always restarts at the first page.
        /// </summary>
        public bool OnClickFriendList(IXUICheckBox iXUIButton)
        {
            if (showMode != ShowMode.Friend)
            {
                showMode =  ShowMode.Friend;
                RefreshTeamList(true);
            }
            return true;
        }

        /// <summary>
        /// The guild list is requested only when the shared cooldown has run out. The refresh that
        /// follows draws whatever RoleGuild currently holds, so a reply that arrives later shows up
        /// on a later refresh.
        /// </summary>
        public bool OnClickGuild(IXUICheckBox iXCheckBox)
        {
            if (showMode != ShowMode.Guild)
            {
                showMode = ShowMode.Guild;
                if (Time.time - m_fLastRefreshTime > GameConfig.Instance.RecommendReFreshCD)
                {
                    RoleGuild.Instance.SendReqForGuildAllOnlineMember();
                }
                RefreshTeamList(true);
            }
            return false;
        }

        public bool OnClickRecommendList(IXUICheckBox iXUIButton)
        {
            // Sends a new recommendation request only after the cooldown; otherwise the player
            // sees a localized cooldown message and the stored list stays as it was.
            if (Time.time - m_fLastRefreshTime > GameConfig.Instance.RecommendReFreshCD)
            {
                var ptc = new PtcC2GReq_TeamRecommend();
                Client.Instance.Network.Send(ptc);
                m_fLastRefreshTime = Time.time;
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_TeamError_RecommendRefreshCD"));
            }
            showMode = ShowMode.Recommand;
            RefreshTeamList(true);
            return true;
        }

        /// <summary>
        /// Passing true resets to page 0; the page buttons pass false to keep the page they have
        /// just set.
        /// </summary>
        public void RefreshTeamList(bool bFirstPage)
        {
            // Returns before touching any widget until the dialog is Prepared, since every later
            // step uses uiBehaviour.
            if (!Prepared)
            {
                return;
            }

            // All three boxes are cleared, then only the current mode's box is checked, so exactly
            // one appears selected.
            uiBehaviour.m_Checkbox_Friend.bChecked = false;
            uiBehaviour.m_Checkbox_Recommend.bChecked = false;
            uiBehaviour.m_Checkbox_Guild.bChecked = false;

            if (bFirstPage)
            {
                m_iCurrentPage = 0;
            }

            if (showMode == ShowMode.Friend)
            {
                uiBehaviour.m_Checkbox_Friend.bChecked = true;

                // Only friends whose online flag equals 1 are listed and paged.
                List<RelationWrapper> furtherList = new List<RelationWrapper>();
                foreach (RelationWrapper p in RoleRelation.Instance.GetFriendList())
                {
                    if (p.info.m_btOnLine == 1)
                    {
                        furtherList.Add(p);
                    }
                }

                int iTotalPlayers = furtherList.Count;

                // Page count is ceiling(players / slots): with 7 players and 3 slots, 7 / 3 = 2,
                // remainder 1 adds one page, giving 3.
                m_iTotalPage = iTotalPlayers / uiBehaviour.m_List_Team.Count;
                if (iTotalPlayers % uiBehaviour.m_List_Team.Count != 0)
                {
                    ++m_iTotalPage;
                }

                // With no players the count would be 0, so it is raised to 1 and the label reads
                // "1/1".
                if (m_iTotalPage == 0)
                {
                    m_iTotalPage = 1;
                }

                if (m_iCurrentPage >= m_iTotalPage)
                {
                    m_iCurrentPage = 0;
                }

                for (int iListIndex = 0; iListIndex < uiBehaviour.m_List_Team.Count; ++iListIndex)
                {
                    IXUIListItem iXUIListItem = uiBehaviour.m_List_Team.GetItemByIndex(iListIndex);
                    // Maps a slot on the current page to a position in the source list: on page 1
                    // with 3 slots, slot 2 shows entry 3 * 1 + 2 = 5.
                    int iDataIndex = uiBehaviour.m_List_Team.Count * m_iCurrentPage + iListIndex;
                    if (iDataIndex < iTotalPlayers)
                    {
                        iXUIListItem.SetVisible(true);

                        RelationWrapper p = furtherList[iDataIndex];

                        string strName = string.Empty;
                        Define.GetStringFromOctets(p.info.m_strname, ref strName);
                        iXUIListItem.SetText("Label_ledear_T", strName);
                        iXUIListItem.SetText("Label_Job_T", Define.GetProfessionLocalName(p.info.m_wProfession));
                        iXUIListItem.SetText("Label_Level_T", p.info.m_btlevel.ToString());
                        iXUIListItem.SetText("Label_Power_T", p.info.m_dwFightPower.ToString());
                        iXUIListItem.Data = p;
                    }
                    else
                    {
                        // Slots beyond the last player are hidden and cleared, so a shorter final
                        // page does not keep rows from the page before.
                        iXUIListItem.SetVisible(false);
                        iXUIListItem.Clear();
                    }
                }
            }
            else if (showMode == ShowMode.Recommand)
            {
                uiBehaviour.m_Checkbox_Recommend.bChecked = true;

                // Uses the list stored by AddRecommendList, already ordered by level.
                int iTotalPlayers = m_RecommendPlayers.Count;

                m_iTotalPage = iTotalPlayers / uiBehaviour.m_List_Team.Count;
                if (iTotalPlayers % uiBehaviour.m_List_Team.Count != 0)
                {
                    ++m_iTotalPage;
                }

                if (m_iTotalPage == 0)
                {
                    m_iTotalPage = 1;
                }

                if (m_iCurrentPage >= m_iTotalPage)
                {
                    m_iCurrentPage = 0;
                }

                for (int iListIndex = 0; iListIndex < uiBehaviour.m_List_Team.Count; ++iListIndex)
                {
                    IXUIListItem iXUIListItem = uiBehaviour.m_List_Team.GetItemByIndex(iListIndex);
                    int iDataIndex = uiBehaviour.m_List_Team.Count * m_iCurrentPage + iListIndex;
                    if (iDataIndex < iTotalPlayers)
                    {
                        iXUIListItem.SetVisible(true);

                        TeamMemberInfo p = m_RecommendPlayers[iDataIndex];

                        string strName = string.Empty;
                        Define.GetStringFromOctets(p.m_strname, ref strName);
                        iXUIListItem.SetText("Label_ledear_T", strName);
                        iXUIListItem.SetText("Label_Job_T", Define.GetProfessionLocalName(p.m_btProfession));
                        iXUIListItem.SetText("Label_Level_T", p.m_btlevel.ToString());
                        iXUIListItem.SetText("Label_Power_T", p.m_dwFightPower.ToString());
                        iXUIListItem.Data = p;
                    }
                    else
                    {
                        iXUIListItem.SetVisible(false);
                        iXUIListItem.Clear();
                    }
                }
            }
            else if (showMode == ShowMode.Guild)
            {
                uiBehaviour.m_Checkbox_Guild.bChecked = true;

                // The guild list comes from RoleGuild's last received member-list message and is
                // null until one has arrived.
                PtcG2CRes_GuildMemberList listInfo = RoleGuild.Instance.GuildMemberListInfo;
                if (listInfo != null)
                {
                    m_iTotalPage = listInfo.m_oVecMemberList.Count / uiBehaviour.m_List_Team.Count;
                    if (listInfo.m_oVecMemberList.Count % uiBehaviour.m_List_Team.Count != 0)
                    {
                        ++m_iTotalPage;
                    }

                    if (m_iTotalPage == 0)
                    {
                        m_iTotalPage = 1;
                    }

                    // Unlike the other two modes, the current page is not compared with the page
                    // count here.
                    for (int iListIndex = 0; iListIndex < uiBehaviour.m_List_Team.Count; ++iListIndex)
                    {
                        IXUIListItem iXUIListItem = uiBehaviour.m_List_Team.GetItemByIndex(iListIndex);
                        int iDataIndex = uiBehaviour.m_List_Team.Count * m_iCurrentPage + iListIndex;
                        if (iDataIndex < listInfo.m_oVecMemberList.Count)
                        {
                            iXUIListItem.SetVisible(true);

                            GuildMemberInfo p = listInfo.m_oVecMemberList[iDataIndex];

                            string strName = string.Empty;
                            Define.GetStringFromOctets(p.m_strName, ref strName);
                            iXUIListItem.SetText("Label_ledear_T", strName);
                            iXUIListItem.SetText("Label_Job_T", Define.GetProfessionLocalName(p.m_btProfession));
                            iXUIListItem.SetText("Label_Level_T", p.m_wLevel.ToString());
                            iXUIListItem.SetText("Label_Power_T", p.m_dwFightPower.ToString());
                            iXUIListItem.Data = p;
                        }
                        else
                        {
                            iXUIListItem.SetVisible(false);
                            iXUIListItem.Clear();
                        }
                    }

                }
                else
                {
                    // With no guild data the page count is 1, and the list slots are hidden and
                    // cleared.
                    m_iTotalPage = 1;
                    for (int iListIndex = 0; iListIndex < uiBehaviour.m_List_Team.Count; ++iListIndex)
                    {
                        IXUIListItem iXUIListItem = uiBehaviour.m_List_Team.GetItemByIndex(iListIndex);
                        iXUIListItem.SetVisible(false);
                        iXUIListItem.Clear();
                    }
                }
            }
            // Shows a one-based current page over the total, for example "2/3" on page index 1 of
            // 3.
            uiBehaviour.m_Label_Num.SetText(string.Format("{0}/{1}", m_iCurrentPage+1, m_iTotalPage));
        }

        /// <summary>
        /// Copies the incoming entries into a new list, so the caller's list is not reordered by
        /// the sort.
        /// </summary>
        public void AddRecommendList(List<TeamMemberInfo> RecommendList)
        {
            m_RecommendPlayers.Clear();
            m_RecommendPlayers = new List<TeamMemberInfo>(RecommendList.ToArray());
            m_RecommendPlayers.Sort(SortRecommendPlayer);
        }

        /// <summary>
        /// The bounds check keeps the index at 0 or above; the redraw keeps the current page.
        /// </summary>
        private bool OnClickPrevPage(IXUIButton iXUIButton)
        {
            if (m_iCurrentPage > 0)
            {
                --m_iCurrentPage;
                RefreshTeamList(false);
            }

            return true;
        }

        private bool OnClickNextPage(IXUIButton iXUIButton)
        {
            // Moves forward only while a later page exists: with 3 pages, index 2 stays at 2.
            if (m_iCurrentPage + 1 < m_iTotalPage)
            {
                ++m_iCurrentPage;
                RefreshTeamList(false);
            }

            return true;
        }

        /// <summary>
        /// Returns false only when no list item is selected; otherwise true, even when no invite
        /// was sent.
        /// </summary>
        private bool OnClickInvite(IXUIButton iXUIButton)
        {
            IXUIListItem iXUIListItem = uiBehaviour.m_List_Team.GetSelectedItem();
            if (iXUIListItem == null)
            {
                return false;
            }

            if (showMode == ShowMode.Friend)
            {
                // Data is cast to the record type of the current mode; when the cast fails the
                // result is null and nothing is sent.
                RelationWrapper p = iXUIListItem.Data as RelationWrapper;
                if (p != null)
                {
                    var ptc = new PtcC2GReq_InviteAddTeam();
                    ptc.m_dwInviteID = p.info.m_dwPlayerID;
                    Client.Instance.Network.Send(ptc);

                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Team_SendInvate"));
                }
            }
            else if (showMode == ShowMode.Recommand)
            {
                TeamMemberInfo p = iXUIListItem.Data as TeamMemberInfo;
                if (p != null)
                {
                    var ptc = new PtcC2GReq_InviteAddTeam();
                    ptc.m_dwInviteID = p.m_dwPlayerID;
                    Client.Instance.Network.Send(ptc);

                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Team_SendInvate"));
                }
            }
            else if (showMode == ShowMode.Guild)
            {
                GuildMemberInfo p = iXUIListItem.Data as GuildMemberInfo;
                if (p != null)
                {
                    var ptc = new PtcC2GReq_InviteAddTeam();
                    ptc.m_dwInviteID = p.m_dwID;
                    Client.Instance.Network.Send(ptc);

                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Team_SendInvate"));
                }
            }
            return true;
        }
        #endregion
        #region help_function
        /// <summary>
        /// Orders ascending by level, so levels 30, 10, 20 become 10, 20, 30 and the lowest level
        /// is listed first.
        /// </summary>
        private static int SortRecommendPlayer(TeamMemberInfo a, TeamMemberInfo b)
        {
            return a.m_btlevel.CompareTo(b.m_btlevel);
        }

        /// <summary>
        /// Same ascending level order for guild members, compared on their level field.
        /// </summary>
        private static int SortGuildPlayer(GuildMemberInfo a, GuildMemberInfo b)
        {
            return a.m_wLevel.CompareTo(b.m_wLevel);
        }

        #endregion
    }
}
