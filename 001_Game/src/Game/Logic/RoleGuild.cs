/*
 * Client-side cache and message hub for the local player's guild, reached through the single
 * static Instance. Each feature pairs a SendReq… method, which fills a protocol packet and passes
 * it to Client.Instance.Network.Send, with an OnMsg… handler that stores the server's reply,
 * patches cached fields and refreshes whichever dialogs are visible. The paged lists (recommended
 * guilds, fight ranks, applications, event records, members) share one scheme: the request offset
 * is page index times page size, and each reply's total gives the page count and pulls the index
 * back onto the last page when it overshoots. Init has to run first, because it loads the guild
 * dungeon data and sets every member-sort direction to descending. Reset drops cached server data
 * and restores page sizes, and Release also forgets the dungeon data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Game.Data;
using Game.UI; 
using UnityEngine;


namespace Game.Logic
{
    /// <summary>
    /// The constructor is private and the only object is created in a static field initializer, so
    /// every caller shares one set of cached lists, page counters and sort flags through Instance.
    /// </summary>
    class RoleGuild
    {
        /// <summary>
        /// Cap on how many pending guild invites are queued; OnMsgServerForInvite stops appending
        /// once ten are stored, but it still replaces an entry that already exists for the same
        /// guild.
        /// </summary>
        const int MaxGuildInviteRecordCot = 10;
        const int nGuildEctypeId = 0;
        /// <summary>
        /// One flag per Property value below Max, so five entries. A true flag makes
        /// CompareGuildMemberByProperty negate its result, which puts larger values first. Init
        /// sets every flag to true and SetSortProperty toggles one flag per call.
        /// </summary>
        private bool[] m_lSortOrder = new bool[(int)Property.Max];
        /// <summary>
        /// Time.time of the last enter-guild application actually sent; SendReqForEnterGuild
        /// compares the current time against it to throttle requests.
        /// </summary>
        private float m_fLastAskForEnterGuildTime = 0;
        /// <summary>
        /// Minimum gap in seconds between two enter-guild applications. The check is strict: with
        /// the last send at 10.0, a call at 11.0 is dropped and a call at 11.2 is sent.
        /// </summary>
        private float m_fGuildQuerySeg = 1f;
        /// <summary>
        /// Page size for the recommended guild list; AskForRecommendGuildList multiplies it by
        /// nGuildListIdx to get the server offset.
        /// </summary>
        public int nGuildPageItemNumber = 4;
        /// <summary>
        /// Zero-based page index of the recommended list; OnMsgServerRecommendGuildList clamps it
        /// back to the last page, and a search result sets it to 0.
        /// </summary>
        public int nGuildListIdx;
        /// <summary>
        /// Page count of the recommended list, computed from the total count in the last reply, and
        /// never below 1.
        /// </summary>
        public int nGuildMaxPage;
        /// <summary>
        /// The player's own guild record, holding the guild id, the pending application ids, post,
        /// medal, contribution and leave time. It stays null until OnMsgServerResPlayerGuildInfo
        /// arrives. HasGuild, the member-list requests and the attribute-change handler all depend
        /// on it being loaded.
        /// </summary>
        protected client.protocol.PlayerGuildInfo m_PlayerGuildInfo;
        /// <summary>
        /// Shared data of the guild the player belongs to, exposed as MyGuildInfo. It is replaced
        /// by OnMsgServerGuildInfo and then patched in place by attribute changes, level-ups,
        /// donations, accepted applications, post changes and notice changes.
        /// </summary>
        protected client.protocol.PtcG2CRes_GuildInfo m_PlayerGuildCommonInfo ;
        
        //推荐列表
        public List<client.protocol.ClientGuildInfo> m_oVecGuildInfo = new List<client.protocol.ClientGuildInfo>();
       
        // 邀请列表
        public List<client.protocol.PtcG2CRes_GuildInvite> m_InviteGuildList = new List<client.protocol.PtcG2CRes_GuildInvite>();

        // 战派Rank
        public int m_iGuildRankPageIdx = 0;
        /// <summary>
        /// Page count of the fight-rank list, recomputed by OnMsgServerGuildRankList from the reply
        /// total.
        /// </summary>
        public int m_iGuildRankPageNumber = 0;
        /// <summary>
        /// Page size of the fight-rank list; Reset restores it to 4.
        /// </summary>
        public int m_iGuildRankNumberPerPage = 4; 
        /// <summary>
        /// Last fight-rank reply, stored whole; null until the first reply and after Reset.
        /// </summary>
        public client.protocol.PtcG2CRes_GuildFightList mFightList;

        // 申请，处理列表
        public int m_iGuildApplyPageIdx = 0;
        /// <summary>
        /// Page count of the application list, recomputed on each OnMsgServerGuildApplyRecord.
        /// </summary>
        public int m_iGuildApplyPageNumber = 0;
        /// <summary>
        /// Page size of the application list, used both for the request offset and for the page
        /// math in the reply.
        /// </summary>
        public int m_iGuildApplyNumberPerPage = 4;
        /// <summary>
        /// Last application-list reply. It starts as an empty message object rather than null, so
        /// readers can use it before any reply arrives.
        /// </summary>
        public client.protocol.PtcG2CRes_GuildApplyList m_GuildAppList = new client.protocol.PtcG2CRes_GuildApplyList();

        // 帮会事件
        public int m_iGuildEventIdx = 0;
        /// <summary>
        /// Page count of the event record list, recomputed by OnMsgServerGuildRecord.
        /// </summary>
        public int m_iGuildEventNumberPageNumber = 0;
        /// <summary>
        /// Event records are paged seven at a time, unlike the four used by the other lists.
        /// </summary>
        public int m_iGuildEventNumberPerPage = 7;
        /// <summary>
        /// Last event record reply; starts as an empty message object, as the application list
        /// does.
        /// </summary>
        public client.protocol.PtcG2CRes_GuildRecordList m_GuildRecordList = new client.protocol.PtcG2CRes_GuildRecordList();

        // 帮会成员
        public int m_iGuildMemberIdx = 0;
        /// <summary>
        /// Page count of the member list, computed from the reply total in OnMsgServerGuildMember.
        /// </summary>
        public int m_iGuildMemPageNum = 0;
        /// <summary>
        /// Page size of the member list, used by the paged member requests.
        /// </summary>
        public int m_iGuildMemNumPerItem = 4;
        /// <summary>
        /// Last member-list reply. It is sorted in place, has rows edited by post-change and gag
        /// handlers, and may have the local player removed when the party invite dialog is in guild
        /// mode.
        /// </summary>
        protected client.protocol.PtcG2CRes_GuildMemberList m_GuildMemeberList;

        /// <summary>
        /// Guild shop purchase counts keyed by commodity id. The whole dictionary is rebuilt from
        /// the limits reply, and a single entry is overwritten after each purchase reply.
        /// </summary>
        public Dictionary<uint, uint> m_ShopLimitDict = new Dictionary<uint, uint>(); // 购买次数
        /// <summary>
        /// Cached guild skill list; null until OnMsgServerGuildSkill. While it is null,
        /// skill-change messages are ignored and building level-ups request the list again.
        /// </summary>
        public client.protocol.PtcG2CRes_GuildSkill m_GuildSkill = null;
        /// <summary>
        /// Last guild activity reply. Its bonfire data is overwritten by level attribute changes
        /// and by bonfire sign-in replies.
        /// </summary>
        public client.protocol.PtcG2CRes_GuildActivity mActivityList = null;

        /// <summary>
        /// Guild dungeon table row, loaded in Init from GameConfig.Instance.GuildEctypeId. While it
        /// is null, the dungeon team, enter and check methods do nothing or return false.
        /// </summary>
        DataEctype m_dataEctype;
        /// <summary>
        /// Last wage reply, exposed as WageInfo; Reset does not clear it.
        /// </summary>
        client.protocol.PtcG2CRes_GuildWageInfo m_WageInfo;
        /// <summary>
        /// Last welfare info reply. It is stored only for the status codes that open the welfare
        /// dialog.
        /// </summary>
        client.protocol.PtcG2CRes_GuildWelfareInfo m_WelfareInfo;
        /// <summary>
        /// Guild names keyed by id, filled from guild notifications. A later notification for the
        /// same id overwrites the earlier name.
        /// </summary>
        Dictionary<ulong, string> m_GuildNames = new Dictionary<ulong, string>();
        /// <summary>
        /// Primary key for member sorting; starts at Level. It is static while the direction flags
        /// are per instance, which makes no difference because only one instance exists.
        /// </summary>
        static Property m_mainSortProperty = Property.Level;

        /// <summary>
        /// The single instance, created when the type is first used; it is returned by Instance.
        /// </summary>
        private static RoleGuild m_Instance = new RoleGuild();

        static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(RoleGuild));
        
        /// <summary>
        /// Values match the post byte the server sends in m_btPost and in post-change notices.
        /// OnNtfPostChange compares against ChairMan and uses the post value as an index into
        /// m_oVecPostNum, so the order of these values matters.
        /// </summary>
        public enum GuildPost
        {
            Member = 0, //普通成员
            ChairMan,   //会长
            ViceChairMan,   //副会长
            BuildingChief,  //事业长
            HiringChief,    //外交长
            Execellent,     //帮众领袖
            Beauty,       //帮会之花
            
        }
        /// <summary>
        /// The declaration order is the tie-break order used by CompareGuildMember. Max is only a
        /// count that sizes m_lSortOrder. A new value added before Max also needs a case in
        /// CompareGuildMemberByProperty, or it always compares as equal.
        /// </summary>
        public enum Property
        {
            Level = 0,
            Profession,
            OfficalPos,
            FightPower,
            Contribution,
            Max,
        }

        /// <summary>
        /// Lets the member list UI mark which column is the current primary sort key.
        /// </summary>
        public bool IsMainSortProperty(Property eProperty)
        {
            return m_mainSortProperty == eProperty;

        }

        /// <summary>
        /// Range-checked, so a value outside the flag array, such as Max, reports ascending instead
        /// of throwing.
        /// </summary>
        public bool IsSortDescend(Property eProperty)
        {
            int nIntProp = (int)eProperty;
            return nIntProp >= 0 && nIntProp < m_lSortOrder.Length && m_lSortOrder[nIntProp];
        }

        /// <summary>
        /// Every call flips the chosen property's direction, including when it is already the
        /// primary key. Right after Init, Level is descending, so the first SetSortProperty(Level)
        /// makes it ascending. The cached list is then re-sorted and the page index goes back to
        /// the first page.
        /// </summary>
        public void SetSortProperty(Property eProperty)
        {
            m_mainSortProperty = eProperty;

            int nIntProp = (int)eProperty;
            if (nIntProp >= 0 && nIntProp < m_lSortOrder.Length)
            {
                // Reads the flag with the same index just range-checked, so an out-of-range
                // property changes the primary key but toggles nothing.
                m_lSortOrder[nIntProp] = !m_lSortOrder[(int)eProperty];
            }

            SortMemberByProperty();
            // Only the index is reset here; no new member request is sent, so the caller must
            // refresh or re-request the page.
            m_iGuildMemberIdx = 0;
        }

        /// <summary>
        /// Maps profession codes 1, 2, 3 and 4 to ranks 4, 3, 2 and 1, so a lower code compares as
        /// larger. Any other code ranks 0 and sorts together with other unknown codes.
        /// </summary>
        public int GetProfessionPriority(int nProfession)
        {
            int lPriority = 0;

            switch (nProfession)
            {
                case 1: lPriority = 4;
                    break;
                case 2: lPriority = 3;
                    break;
                case 3: lPriority = 2;
                    break;
                case 4: lPriority = 1;
                    break;
            }

            return lPriority;
        }
        /// <summary>
        /// Turns a post byte into a rank where 1 becomes 6 and 6 becomes 1, with 0 and unknown
        /// posts at 0. By GuildPost, ChairMan therefore ranks highest and ordinary Member lowest,
        /// so descending order lists officers first.
        /// </summary>
        public int GetOfficalPriority(int nOfficial)
        {
            int lPriority = 0;

            switch (nOfficial)
            {
                case 0: lPriority = 0;
                    break;
                case 1: lPriority = 6;
                    break;
                case 2: lPriority = 5;
                    break;
                case 3: lPriority = 4;
                    break;
                case 4: lPriority = 3;
                    break;
                case 5: lPriority = 2;
                    break;
                case 6: lPriority = 1;
                    break;
            }

            return lPriority;
        }

        /// <summary>
        /// Sorts the cached member rows in place with CompareGuildMember; it does nothing before
        /// the first member reply. List.Sort is not stable, so fully equal rows may swap places.
        /// </summary>
        public void SortMemberByProperty()
        {
            if (m_GuildMemeberList != null)
            {
                m_GuildMemeberList.m_oVecMemberList.Sort(CompareGuildMember);
            }
        }
        /// <summary>
        /// Compares a single field in natural ascending order, then applies that property's
        /// direction flag. Example: levels 30 against 40 give -1; with the flag true the method
        /// returns 1, so the level-40 member sorts first. eProperty must be below Max, because the
        /// flag lookup at the end indexes m_lSortOrder directly.
        /// </summary>
        private int CompareGuildMemberByProperty(Property eProperty, client.protocol.GuildMemberInfo lhs, client.protocol.GuildMemberInfo rhh)
        {
            int compareResult = 0;

            switch (eProperty)
            {
                case Property.Level:
                    compareResult = System.Collections.Generic.Comparer<int>.Default.Compare(lhs.m_wLevel, rhh.m_wLevel);
                    break;

                case Property.Profession:
                    {
                        // Professions and posts are compared by rank, not by raw code, so the
                        // order follows the priority tables above.
                        int lhsRank = GetProfessionPriority(lhs.m_btProfession);
                        int rhsRank = GetProfessionPriority(rhh.m_btProfession);
                        compareResult = System.Collections.Generic.Comparer<int>.Default.Compare(lhsRank, rhsRank);
                    }
                    break;

                case Property.FightPower:
                    compareResult = System.Collections.Generic.Comparer<uint>.Default.Compare(lhs.m_dwFightPower, rhh.m_dwFightPower);
                    break;
                case Property.Contribution:
                    compareResult = System.Collections.Generic.Comparer<uint>.Default.Compare(lhs.m_dwContribution, rhh.m_dwContribution);
                    break;
                case Property.OfficalPos:
                    {
                        int nlhsOfficial = GetOfficalPriority(lhs.m_btPost);
                        int nrhsOfficial = GetOfficalPriority(rhh.m_btPost);
                        compareResult = System.Collections.Generic.Comparer<int>.Default.Compare(nlhsOfficial, nrhsOfficial);
                    }
                    break;
            }

            // A true flag flips the sign, which turns the natural ascending comparison into
            // descending.
            if (m_lSortOrder[(int)eProperty])
            {
                return -compareResult;
            }
            return compareResult;
        }

        /// <summary>
        /// The primary property decides first. Ties fall through to every other property in enum
        /// order, each with its own direction flag. Example: with FightPower as primary and two
        /// members tied on it, Level is checked next, then Profession, OfficalPos and Contribution.
        /// </summary>
        private int CompareGuildMember(client.protocol.GuildMemberInfo lhs, client.protocol.GuildMemberInfo rhs)
        {
            int compareResult = CompareGuildMemberByProperty(m_mainSortProperty, lhs, rhs);

            if (compareResult != 0)
            {
                return compareResult;
            }

            // Reached only when the primary key tied; the loop skips the primary property so it is
            // not compared twice.
            compareResult = 0;
            for (int i = 0; i < m_lSortOrder.Length; ++i)
            {
                if (i != (int)m_mainSortProperty)
                {
                    compareResult = CompareGuildMemberByProperty((Property)i, lhs, rhs);

                    if (compareResult != 0)
                    {
                        return compareResult;
                    }
                }
            }

            // Zero here means the two members are equal on all five properties.
            return compareResult;
        }

        /// <summary>
        /// Must run before any member sorting or guild dungeon call. It looks up the dungeon row
        /// and sets all five sort directions to descending.
        /// </summary>
        public void Init()
        {
            // A missing table row leaves m_dataEctype null, which turns off every guild dungeon
            // helper further down.
            m_dataEctype = DataEctypeManager.Instance.GetDataByEctypeID(GameConfig.Instance.GuildEctypeId);
            for (int i = 0; i < m_lSortOrder.Length; ++i)
            {
                m_lSortOrder[i] = true;
            }
        }

        /// <summary>
        /// Clears the session data through Reset, then also drops the dungeon row; Init must run
        /// again before the dungeon helpers work.
        /// </summary>
        public void Release()
        {
            Reset();
            m_dataEctype = null;
        }

        /// <summary>
        /// Clears per-session guild data and restores page indices and sizes. It leaves the sort
        /// flags, the primary sort key, the wage and welfare replies, the guild name cache and the
        /// apply throttle timestamp as they are.
        /// </summary>
        public void Reset()
        {
            m_PlayerGuildInfo = null;
            m_PlayerGuildCommonInfo = null;

            // Lists and dictionaries are replaced with new objects rather than cleared, so code
            // still holding the old object keeps seeing its old content.
            this.m_InviteGuildList = new List<client.protocol.PtcG2CRes_GuildInvite>();

            m_iGuildRankPageIdx = 0;
            m_iGuildRankPageNumber = 0;
            m_iGuildRankNumberPerPage = 4;
            mFightList = null;

            nGuildListIdx = 0;
            nGuildPageItemNumber = 4;
            nGuildMaxPage = 0;
            m_oVecGuildInfo = new List<client.protocol.ClientGuildInfo>();

            m_iGuildApplyPageIdx = 0;
            m_iGuildApplyPageNumber = 0;
            m_iGuildApplyNumberPerPage = 4;
            m_GuildAppList = new client.protocol.PtcG2CRes_GuildApplyList();

            m_iGuildEventIdx = 0;
            m_iGuildEventNumberPageNumber = 0;
            m_iGuildEventNumberPerPage = 7;
            m_GuildRecordList = new client.protocol.PtcG2CRes_GuildRecordList();

            m_iGuildMemberIdx = 0;
            m_iGuildMemPageNum = 0;
            m_iGuildMemNumPerItem = 4;
            m_GuildMemeberList = null;

            m_GuildSkill = null;
            m_ShopLimitDict = new Dictionary<uint, uint>();
            mActivityList = null;

            // Also sets the next notice edit back to the current notice rather than the new one.
            bEditingNew = false;
        }

        /// <summary>
        /// Shows the localized "operation too frequent" toast; nothing in this class calls it, so
        /// callers decide when to use it.
        /// </summary>
        public void ShowOpFreqWarning()
        {
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_OP_FREQUENT"));
        }
       /// <summary>
       /// Private so that Instance is the only way to reach the guild state.
       /// </summary>
       private RoleGuild( )
        {
        }

        public static RoleGuild Instance
        {
            get { return m_Instance; }
        }
        #region 申请加入
        /// <summary>
        /// Throttled: the application goes out only when more than m_fGuildQuerySeg seconds have
        /// passed since the last one sent, and a dropped call gives no feedback. Because the
        /// timestamp starts at 0, calls made while Time.time is 1 second or less are also dropped.
        /// </summary>
        public void SendReqForEnterGuild(uint id)
        {
            if (Time.time - m_fLastAskForEnterGuildTime > m_fGuildQuerySeg)
            {
                m_fLastAskForEnterGuildTime = Time.time;
                client.protocol.PtcC2GReq_GuildApply oPtc = new client.protocol.PtcC2GReq_GuildApply();
                oPtc.m_dwGuildID = id;
                Client.Instance.Network.Send(oPtc);
            }
        }

        /// <summary>
        /// The result arrives as a number and is cast to EMsgResult. On success the guild id is
        /// added to the player's pending application list, but only if the player record is loaded
        /// and the id is not already there; the dialog refresh and success toast happen only in
        /// that case too. Results not listed here are ignored silently.
        /// </summary>
        public void OnMsgServerResForGuildApply(client.protocol.PtcG2CRes_GuildApply msg)
        {
            switch ((client.protocol.EMsgResult)(int)msg.m_dwresult)
            {
                case client.protocol.EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        if (m_PlayerGuildInfo != null && !m_PlayerGuildInfo.m_oVecGuildApply.Contains(msg.m_dwGuildID))
                        {
                            m_PlayerGuildInfo.m_oVecGuildApply.Add(msg.m_dwGuildID);
                            if (DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.Refresh();
                            }
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_APPLY_SUCCESS"));

                        }
                    }
                    break;
                case client.protocol.EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_ENTER_NOT_ENOUGH_LEVEL"));
                    }
                    break;
                case client.protocol.EMsgResult.WM_GUILD_YOU_APPLY_GUILD_ALREADY:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_APPLY_GUILD_ALREADL"));
                    }
                    break;
                case client.protocol.EMsgResult.WM_GUILD_YOU_APPLY_IS_FULL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_APPLY_IS_FULL"));
                    }
                    break;
                case client.protocol.EMsgResult.WM_APPLY_GUILD_FULL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("APPLY_GUILD_FULL"));
                    }
                    break;
                case client.protocol.EMsgResult.WM_GUILD_YOU_IN_GUILD:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_IN_GUILD"));
                    }
                    break;
            }
        }
        #endregion
        #region 推荐列表
        /// <summary>
        /// Returns the live list object, so later replies that replace or clear it affect what the
        /// caller sees on the next call.
        /// </summary>
        public List<client.protocol.ClientGuildInfo> GetRecommendGuildList()
        {
            return m_oVecGuildInfo;
        }

        /// <summary>
        /// Requests one page. Example: page index 2 with page size 4 sends index 8 and count 4.
        /// Both values are narrowed to ushort and byte.
        /// </summary>
        public void AskForRecommendGuildList()
        {
            m_Log.DebugFormat("[GUILD]Send Seq for RecommendGuildList");

            client.protocol.PtcC2GReq_GuildList oPtc = new client.protocol.PtcC2GReq_GuildList();
            oPtc.m_wIndex = (ushort)(nGuildListIdx * nGuildPageItemNumber);
            oPtc.m_btNum = (byte)nGuildPageItemNumber;
            Client.Instance.Network.Send(oPtc);
        }

        /// <summary>
        /// Page count is the ceiling of total over page size. Example: 9 guilds with size 4 gives
        /// (9+3)/4 = 3 pages, and a total of 0 still gives 1 page so index 0 stays valid. The reply
        /// also opens the guild dialog if it is hidden.
        /// </summary>
        public void OnMsgServerRecommendGuildList(client.protocol.PtcG2CRes_GuildList msg)
        {
            m_Log.DebugFormat("[GUILD]Recevie Res for RecommendGuildList num:{0}", msg.m_wSunNum);


            nGuildMaxPage = (msg.m_wSunNum == 0) ? 1 : (msg.m_wSunNum + nGuildPageItemNumber - 1) / nGuildPageItemNumber;
            // Pulls the index back when the current page now starts past the end. Example: index 3
            // with total 9 starts at 12, which is at least 9, so the index becomes 2. A total of 0
            // moves the index to 0.
            if (nGuildListIdx * nGuildPageItemNumber >= msg.m_wSunNum)
            {
                nGuildListIdx = nGuildMaxPage - 1;
            }

            m_Log.DebugFormat("[GUILD]MaxPageNum:{0} {1}", nGuildListIdx, nGuildMaxPage);
 
            // Keeps the message's own list object, so later edits by search replies change that
            // list.
            m_oVecGuildInfo = msg.m_oVecGuildInfo;

            if (!DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.SetVisible(true);
            }
            DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.Refresh();
        }
        #endregion
        #region Guild Search

        /// <summary>
        /// Asks the server for one guild by id; the answer comes back through
        /// OnMsgServerGuildSearch.
        /// </summary>
        public void SendReqForGuildSearch(uint ID)
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildSearch:{0}", ID);
            client.protocol.PtcC2GReq_SearchGuild msg = new client.protocol.PtcC2GReq_SearchGuild();
            msg.m_dwGuildID = ID;

            Client.Instance.Network.Send(msg);

        }

        /// <summary>
        /// Shows the search hit as a one-page list. Clear mutates the current list object, which
        /// may be the list taken from the last recommended-list reply.
        /// </summary>
        public void OnMsgServerGuildSearch(client.protocol.PtcG2CRes_SearchGuild msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildSearch:{0}", msg.m_oGuildInfo.m_dwGuildID);

            m_oVecGuildInfo.Clear();
            m_oVecGuildInfo.Add(msg.m_oGuildInfo);
            nGuildListIdx = 0;
            nGuildMaxPage = 1;
            if (DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.Refresh();
            }
        }
        #endregion

        #region 建立帮会

        /// <summary>
        ///  是否有帮会
        /// </summary>
        public bool HasGuild()
        {
            // The player counts as having a guild only when the record is loaded and its guild id
            // is non-zero.
            return m_PlayerGuildInfo != null && m_PlayerGuildInfo.m_dwGuildID != 0;
        }

        /// <summary>
        /// The name is sent as UTF-8 bytes copied into the packet's octet field.
        /// </summary>
        public void SendReqForCreateGuild(string str)
        {
            m_Log.DebugFormat("[GUILD]SendReqForCreateGuild");
            client.protocol.PtcC2GReq_CreateGuild msg = new client.protocol.PtcC2GReq_CreateGuild();
            msg.m_strname.replace(Encoding.UTF8.GetBytes(str));
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        ///  帮会操作结果
        /// </summary>
        public void OnMsgServerResForGuildOperation(client.protocol.PtcG2CRes_GuildResult msg)
        {
            // Shared result handler for most guild operations, such as create, join, leave, kick,
            // appoint, level-up, donate and sign-in. Each code maps to a localized toast, and a
            // few also close or refresh dialogs or send follow-up requests. Any code not listed
            // shows the unknown-error toast.
            m_Log.DebugFormat("[GUILD]OnMsgServerCreateGuild result:{0}", msg.m_dwresult);

            switch ((client.protocol.EMsgResult)(int)msg.m_dwresult)
            {
                case client.protocol.EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_CREATE_SUCCESS"));
                        // The dialog is closed and the player's guild info is requested only when
                        // the guild dialog is open; otherwise success just shows the toast.
                        if (DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.IsVisible())
                        {
                            DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.SetVisible(false);
                            SendReqForMyGuildInfo();
                        }
                    }
                    break;
                case client.protocol.EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_NOT_ENOUGH_MONEY"));
                        // The money and gold failures both close the guild dialog, and the gold
                        // case opens the shop's gold prompt instead of showing a toast.
                        DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.SetVisible(false);
                    }
                    break;
                case client.protocol.EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD:
                    {
                        ShopCommodityManager.Instance.ShowNoEnoughUnlockGold();
                        DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.SetVisible(false);
                        break;
                    }
                case client.protocol.EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_NOT_ENOUGH_LEVEL"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_REGISTER_NAME_DULPLICATE:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_GOLD_NAME_DUPLICATE"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_PLAYER_NO_ONLINE:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_PLAYER_NOTONLINE"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_GUILD_IS_FULL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_GUILD_IS_FULL"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_YOU_NO_GUILD:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_NO_GUILD"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_YOU_NO_RIGHT:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_NO_RIGHT"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_NOT_NORMAL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_NOT_NORMAL"));
                        break;
                    }
                // A refusal carries the refused guild's id in m_dwID and its name in m_strname.
                // The id is removed from the player's pending application list so the UI no longer
                // shows it as applied.
                case client.protocol.EMsgResult.WM_GUILD_APPLY_GUILD_REFUSE:
                    {
                        string strName = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname, ref strName);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_APPLY_GUILD_REFUSE"), strName));

                        bool bHasChange = false;
                        // Walks backwards so RemoveAt does not shift entries still to be checked;
                        // every duplicate of the id is removed.
                        for (int i = m_PlayerGuildInfo.m_oVecGuildApply.Count - 1; i >= 0; --i)
                        {
                            if (m_PlayerGuildInfo.m_oVecGuildApply[i] == msg.m_dwID)
                            {
                                m_PlayerGuildInfo.m_oVecGuildApply.RemoveAt(i);
                                bHasChange = true;
                            }
                        }
            
                        // The guild dialog is refreshed only if an entry was actually removed and
                        // the dialog is open.
                        if (bHasChange && DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.IsVisible())
                        {
                            DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.Refresh();
                        }
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_APPLY_GUILD_AGREE:
                    {
                        string strName = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname, ref strName);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_APPLY_GUILD_AGREE"), strName));

                        // Being accepted closes the guild browsing dialog; the new guild data
                        // arrives through other messages.
                        if (DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.IsVisible())
                        {
                            DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.SetVisible(false);
                        }
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_CHAIRMAN_NO_LEAVE:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_CHAIRMAN_NO_LEAV")));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_YOU_IN_GUILD:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_IN_GUILD"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_YOU_LEAVE_OK:
                    {
                        string strName = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname, ref strName);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_YOU_LEAVE_OK"), strName));
                        // After leaving, the main guild dialog is hidden, since its cached data no
                        // longer applies.
                        DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.SetVisible(false);
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_BE_CHANGE_CHAIRMAN:
                    {
                        string strName = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname, ref strName);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_BE_CHANGE_CHAIRMA"), strName));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_AUTO_CHANGE_CHAIRMAN:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_AUTO_CHANGE_CHAIRMAN"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_BE_KICK:
                    {
                        string strName = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname, ref strName);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_BE_KICK"), strName));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_KICK_SUCCESS:
                    {
                        string strName = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname, ref strName);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_KICK_OUT"), strName));
                        // After a kick, the current member page is requested again so the list
                        // drops the kicked player. Prepared is checked first so the behaviour's
                        // checkbox is read only once the dialog is built; otherwise the full (not
                        // online-only) list is requested.
                        if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
                        {
                            if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.Prepared
                                && DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.uiBehaviour.m_Checkbox_OnLineMember.bChecked)
                            {
                                SendReqForGuildOnlineMember();
                            }
                            else
                            {
                                SendReqForGuildMember();
                            }
                        }

                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_NOT_HAVE_PLAYER:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_UNKNOWN_ERROR"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_APPOINT:
                    {
                        string strName = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname, ref strName);
                        string strName2 = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname2, ref strName2);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_APPOINT_SUCCESS"), strName, strName2));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_NO_APPOINT:
                    {
                        string strName1 = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname, ref strName1);
                        string strName2 = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname2, ref strName2);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_NO_APPOINT"), strName1, strName2));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_BE_APPOINT:
                    {

                        string strName = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname, ref strName);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_BE_APPOINT"), strName));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_BE_NO_APPOINT:
                    {
                        string strName = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname, ref strName);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_BE_NO_APPOINT"), strName));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_JOIN_OK:
                    {
                        string strName = string.Empty;
                        Define.GetStringFromOctets(msg.m_strname, ref strName);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_JOIN_OK"), strName));
                        if (DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.IsVisible())
                        {
                            // As with creation, the own-guild info is requested only when the
                            // guild dialog was open and has just been closed.
                            DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.SetVisible(false);
                            SendReqForMyGuildInfo();
                        }

                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_PLAYER_IN_GUILD:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_PLAYER_IN_GUILD"));
                    }
                    break;
                case client.protocol.EMsgResult.WM_GUILD_POST_IS_FULL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_POST_IS_FULL"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_FUND_NO_ENOUGH:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_FUND_NO_ENOUGH"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_LEVEL_IS_MAX:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_LEVEL_IS_MAX"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_NO_ENOUGH_LEVEL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_NO_ENOUGH_LEVEL"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_NO_ENOUGH_BUILD_LEVEL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_NO_ENOUGH_BUILD_LEVEL"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_NO_ENOUGH_MEDAL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_NO_ENOUGH_MEDAL"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_TIME_LIMIT_FINISH:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_TIME_LIMIT_FINISH"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_ALREADY_SIGNIN:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_ALREADY_SIGNIN"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_IN_LEAVE_GUILD_TIME:
                    {
                        // Works out the remaining rejoin cooldown from the player's leave time and
                        // the server clock, and stays 0 when the record is missing or the time has
                        // passed.
                        uint unRestTime = 0;
                        if (PlayerGuildInfo != null)
                        {
                            uint unNowTime = Synchronization.Instance.GetServerTimeInSeconds();
                            if (PlayerGuildInfo.m_dwLeaveGuildTime > unNowTime)
                            {
                                unRestTime = PlayerGuildInfo.m_dwLeaveGuildTime - unNowTime;
                            }
                        }
                        if (unRestTime >= 0)
                        {
                            // Converts seconds to whole hours, rounding up. Example: 5000 seconds
                            // remaining gives (5000+3599)/3600 = 2 hours, and 0 seconds gives 0.
                            unRestTime = (unRestTime + 3600-1) / 3600;
                        }
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_IN_LEAVE_GUILD_TIME"), unRestTime));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_NO_GUILD:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_NO_GUILD"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_NO_ENOUGH_MONEY_DONATE_NUMBER:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_MONEY_DONATE_NUMBER"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_NO_ENOUGH_GOLD_DONATE_NUMBER:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_GOLD_DONATE_NUMBER"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_DISSOLVE_OK:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_DISSOLVE_OK"));
                        // Dissolving closes the main guild dialog if it is open.
                        if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
                        {
                            DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.SetVisible(false);
                        }
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_HAVE_SKILL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_HAVE_SKILL"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_MAX_SKILL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_HAVE_MAX_SKILL"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_GUILD_NO_APPLY:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_OBJECT_NO_APPLY"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_OBJECT_IN_GUILD:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_OBJECT_IN_GUILD"));
                        break;
                    }
                case client.protocol.EMsgResult.WM_MSG_GUILD_LUCK:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_LOCKED"));
                        break;
                    }
                // Any result without its own case still produces feedback, through the generic
                // unknown-error toast.
                default:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_UNKNOWN_ERROR"));
                        break;
                    }
            }
        }


        #endregion
        #region 帮会邀请
        /// <summary>
        /// Invites another player to the player's guild by player id; the outcome comes back
        /// through the shared result handler.
        /// </summary>
        public void SendReqForGuildInvitePlayer(uint PlayerId)
        {
            m_Log.DebugFormat("[GUILD]SendReqForInvitePlayer: id:{0}", PlayerId);
            client.protocol.PtcC2GReq_GuildInvite ptc = new client.protocol.PtcC2GReq_GuildInvite();
            ptc.m_dwInviteID = PlayerId;
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Invites are ignored while the player has a guild. An invite from a guild already queued
        /// replaces that entry and keeps its position. A new guild is appended only while fewer
        /// than ten invites are queued, and extra invites are dropped without a message. The
        /// notification center is re-checked in every case except the early return.
        /// </summary>
        public void OnMsgServerForInvite(client.protocol.PtcG2CRes_GuildInvite msg)
        {
            m_Log.DebugFormat("[GUILD]Receive Invite form:{0}", msg.m_dwGuildID);

            if (HasGuild())
            {
                return;
            }

            bool bHasChange = false;
            for (int i = 0; i < this.m_InviteGuildList.Count; ++i)
            {
                if (this.m_InviteGuildList[i].m_dwGuildID == msg.m_dwGuildID)
                {
                    this.m_InviteGuildList[i] = msg;
                    m_Log.DebugFormat("[GUILD]Has Invited");
                    bHasChange = true;
                }
            }

            if (!bHasChange)
            {
                if (m_InviteGuildList.Count < MaxGuildInviteRecordCot)
                {
                    m_Log.DebugFormat("[GUILD]New Invited And Added");
                    this.m_InviteGuildList.Add(msg);
                }
            }
            NotifyCenter.Instance.CheckNotifyItems();
        }
        #endregion
        #region 帮会成员属性变化
        /// <summary>
        /// Applies a batch of attribute changes to the player's guild record. If that record is not
        /// loaded yet, the values are only logged as warnings and the whole batch is discarded.
        /// Values arrive as int and are narrowed to byte or uint per field.
        /// </summary>
        public void OnMsgeServerPlayerGuildAttributeChange(client.protocol.PtcG2CRes_GuildAttrChange msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgeServerPlayerGuildAttributeChange chgcot:{0}", msg.m_oVecVecAttr.Count);

            if (m_PlayerGuildInfo == null)
            {
                foreach (client.protocol.GuildAttrInfo info in msg.m_oVecVecAttr)
                {
                    m_Log.WarnFormat("[GUILD]OnMsgServerGUildAttributeChange Attribyte {0} {1}", info.m_btAttrType, info.m_nAttrValue);
                }
                m_Log.WarnFormat("[GUILD]OnMsgServerGUildAttributeChange PlayerGuildInfo is NULL");
                return;
            }
            foreach (client.protocol.GuildAttrInfo info in msg.m_oVecVecAttr)
            {
                switch ((client.protocol.EGuildAttrType)info.m_btAttrType)
                {
                    case client.protocol.EGuildAttrType.EGUILDATTR_GUILDLEVEL:
                        {
                            // Level, bonfire level and fund are written only when their caches
                            // exist, but the matching dialog is refreshed either way.
                            if (m_PlayerGuildCommonInfo != null)
                            {
                                m_PlayerGuildCommonInfo.m_oGuildInfo.m_btGuildLevel = (byte)info.m_nAttrValue;
                            }
                            if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.Refresh();
                            }
                        }
                        break;
                    case client.protocol.EGuildAttrType.EGUILDATTR_FIRELEVEL:
                        {
                            if (mActivityList != null)
                            {
                                mActivityList.m_oBonfire.m_btlvl = (byte)info.m_nAttrValue;
                            }
                            if (DlgBase<DlgGuildFire, DlgGuildFireBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgGuildFire, DlgGuildFireBehaviour>.singleton.Refresh();
                            }
                        }
                        break;
                    case client.protocol.EGuildAttrType.EGUILDATTR_GUILDFUND:
                        {
                            if (m_PlayerGuildCommonInfo != null)
                            {
                                m_PlayerGuildCommonInfo.m_oGuildInfo.m_dwGuildFund = (uint)info.m_nAttrValue;
                            }
                            if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.Refresh();
                            }
                        }
                        break;
                    case client.protocol.EGuildAttrType.EGUILDATTR_ID:
                        {
                            // Any guild id change clears the pending application list, because
                            // applications do not apply once the player joins or leaves a guild.
                            m_PlayerGuildInfo.m_oVecGuildApply.Clear();
                            if (m_PlayerGuildInfo.m_dwGuildID == 0 && info.m_nAttrValue != 0)
                            {
                                m_Log.DebugFormat("[GUILD]OnMsgServerGUildAttributeChange Create or Enter");
                            }
                            // A change from a non-zero id to zero means the player left, so the
                            // main guild dialog is hidden before the new id is stored.
                            if (m_PlayerGuildInfo.m_dwGuildID != 0 && info.m_nAttrValue == 0)
                            {
                                m_Log.DebugFormat("[GUILD]OnMsgServerGUildAttributeChange Levae");
                                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.SetVisible(false);
                            }
                            m_PlayerGuildInfo.m_dwGuildID = (uint)info.m_nAttrValue;
                            m_Log.DebugFormat("[GUILD]OnMsgServerGUildAttributeChange ID: {0}", m_PlayerGuildInfo.m_dwGuildID);
                            break;
                        }
                    case client.protocol.EGuildAttrType.EGUILDATTR_MEDAL:
                        {
                            m_PlayerGuildInfo.m_dwMedal = (uint)info.m_nAttrValue;
                            m_Log.DebugFormat("[GUILD]OnMsgServerGUildAttributeChange Medal: {0}", m_PlayerGuildInfo.m_dwMedal);
                            if (DlgBase<DlgGuildShop, DlgGuildShopBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgGuildShop, DlgGuildShopBehaviour>.singleton.Refresh();
                            }
                        }
                        break;
                    case client.protocol.EGuildAttrType.EGUILDATTR_COSTGOLDNUM:
                        {
                            m_PlayerGuildInfo.m_btCostGoldNum = (byte)info.m_nAttrValue;
                            m_Log.DebugFormat("[GUILD]OnMsgServerGUildAttributeChange CostGoldNum:{0}", m_PlayerGuildInfo.m_btCostGoldNum);
                            if (DlgBase<DlgGuildDonate, DlgGuildDonateBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgGuildDonate, DlgGuildDonateBehaviour>.singleton.Refresh();
                            }
                        }
                        break;
                    case client.protocol.EGuildAttrType.EGUILDATTR_COSTMONEYNUM:
                        {
                            m_PlayerGuildInfo.m_btCostMoneyNum = (byte)info.m_nAttrValue;
                            m_Log.DebugFormat("[GUILD]OnMsgServerGUildAttributeChange CostMoneyNum:{0}", m_PlayerGuildInfo.m_btCostMoneyNum);
                            if (DlgBase<DlgGuildDonate, DlgGuildDonateBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgGuildDonate, DlgGuildDonateBehaviour>.singleton.Refresh();
                            }
                        }
                        break;
                    case client.protocol.EGuildAttrType.EGUILDATTR_LEAVETIME:
                        {
                            m_PlayerGuildInfo.m_dwLeaveGuildTime = (uint)info.m_nAttrValue;
                            m_Log.DebugFormat("[GUILD]OnMsgServerGUildAttributeChange LeaveTime:{0}", m_PlayerGuildInfo.m_dwLeaveGuildTime);
                        }
                        break;
                    case client.protocol.EGuildAttrType.EGUILDATTR_POST:
                        {
                            m_PlayerGuildInfo.m_btPost = (byte)info.m_nAttrValue;
                            m_Log.DebugFormat("[GUILD]OnMsgServerGUildAttributeChange LeaveTime:{0}", m_PlayerGuildInfo.m_btPost);
                        }
                        break;
                    case client.protocol.EGuildAttrType.EGUILDATTR_CONTRIBUTION:
                        {
                            m_PlayerGuildInfo.m_dwContribution = (uint)info.m_nAttrValue;
                            m_Log.DebugFormat("[GUILD]OnMsgServerGUildAttributeChange LeaveTime:{0}", m_PlayerGuildInfo.m_dwContribution);
                        }
                        break;
                }
            }
            // After all changes, the visible main dialog refreshes only its player section, once
            // for the whole batch.
            if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.RefreshPlayerGuildInfo();
            }

        }
        #endregion
        #region 玩家帮会属性
        /// <summary>
        /// Null until the player's guild info reply arrives and again after Reset.
        /// </summary>
        public client.protocol.PlayerGuildInfo PlayerGuildInfo
        {
            get { return m_PlayerGuildInfo; }
        }
        /// <summary>
        /// Requests the player's own guild record; the reply arrives in
        /// OnMsgServerResPlayerGuildInfo.
        /// </summary>
        public void SendReqForPlayerGuildInfo()
        {
            m_Log.DebugFormat("[GUILD]------------------------------------------------------------------------------");
            m_Log.DebugFormat("[GUILD]Send Seq for PlayerGuildInfo");

            client.protocol.PtcC2GReq_PlayerGuildInfo oPtc = new client.protocol.PtcC2GReq_PlayerGuildInfo();
            Client.Instance.Network.Send(oPtc);
        }

        /// <summary>
        /// Stores the reply's info object as is, replacing any earlier record along with its
        /// pending application list.
        /// </summary>
        public void OnMsgServerResPlayerGuildInfo(client.protocol.PtcG2CRes_PlayerGuildInfo msg)
        {
            m_Log.DebugFormat("[GUILD]Receive PlayerGuildInfo GUILD_ID{0}", msg.m_oInfo.m_dwGuildID);
            m_PlayerGuildInfo = msg.m_oInfo;
        }
        #endregion
        #region 查看帮会属性

        /// <summary>
        /// Null until OnMsgServerGuildInfo and again after Reset; handlers that patch guild fields
        /// check it first.
        /// </summary>
        public client.protocol.PtcG2CRes_GuildInfo MyGuildInfo
        {
            get
            {
                return m_PlayerGuildCommonInfo;
            }
        }

        public void SendReqForMyGuildInfo()
        {
            m_Log.DebugFormat("[GUILD]SendReqForMyGuildInfo");

            client.protocol.PtcC2GReq_GuildInfo oPtc = new client.protocol.PtcC2GReq_GuildInfo();
            Client.Instance.Network.Send(oPtc);
        }

        /// <summary>
        /// Both branches store the reply the same way; they differ only in the debug text. If the
        /// main guild dialog is hidden it is opened through ShowGuildInfoImmediate, otherwise it is
        /// refreshed. The bonfire dialog is refreshed in both cases.
        /// </summary>
        public void OnMsgServerGuildInfo(client.protocol.PtcG2CRes_GuildInfo msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildInfo:{0}", msg.m_oGuildInfo.m_dwGuildID);
            if (m_PlayerGuildCommonInfo == null)
            {
                m_Log.DebugFormat("[GUILD]OnMsgServerGuildInfo: New");
                m_PlayerGuildCommonInfo = msg;
            }
            else
            {
                m_Log.DebugFormat("[GUILD]OnMsgServerGuildInfo: Old");
                m_PlayerGuildCommonInfo = msg;
            }
        #endregion
            if (!DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.ShowGuildInfoImmediate();
            }
            else
            {
                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.Refresh();
            }
            DlgBase<DlgGuildFire, DlgGuildFireBehaviour>.singleton.Refresh();
        }
        #region 设置新帮会编辑信息

        /// <summary>
        /// Chooses which notice the next edit targets. SendReqForModifyNotice sends it as m_bIsNew,
        /// and OnNoticeChange uses the same flag to pick between the new notice and the current
        /// one. Reset sets it back to false.
        /// </summary>
        public bool bEditingNew
        {
            get;
            set;
        }

        /// <summary>
        /// The content is sent as UTF-8 bytes; the cached notice changes only when the server's
        /// change notice arrives.
        /// </summary>
        public void SendReqForModifyNotice(string strContent)
        {
            m_Log.DebugFormat("[GUILD]SendReqForModifyNotice:{0}", strContent);
            client.protocol.PtcC2GReq_GuildChangeNotice ptc = new client.protocol.PtcC2GReq_GuildChangeNotice();
            ptc.m_bIsNew = this.bEditingNew;
            ptc.m_strcontent.replace(Encoding.UTF8.GetBytes(strContent));
            Client.Instance.Network.Send(ptc);
        }
        #endregion
        #region 战派帮会列表

        /// <summary>
        /// Same offset scheme as the other lists: page index times page size, narrowed to ushort,
        /// with the count narrowed to byte.
        /// </summary>
        public void SendReqForGuildRankList()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildRankList");
            client.protocol.PtcC2GReq_GuildFightList ptc = new client.protocol.PtcC2GReq_GuildFightList();
            ptc.m_wIndex = (ushort)(m_iGuildRankPageIdx * m_iGuildRankNumberPerPage);
            ptc.m_btNum = (byte)m_iGuildRankNumberPerPage;
            Client.Instance.Network.Send(ptc);

        }

        /// <summary>
        /// The reply is stored before the page math runs. Example: 5 guilds with page size 4 gives
        /// (5+3)/4 = 2 pages.
        /// </summary>
        public void OnMsgServerGuildRankList(client.protocol.PtcG2CRes_GuildFightList msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildRankList all-cot:{0} this-cot{1} ", msg.m_wSunNum, msg.m_oVecGuildInfo.Count);

            mFightList = msg;
            m_iGuildRankPageNumber = (msg.m_wSunNum == 0) ? 1 : (msg.m_wSunNum + m_iGuildRankNumberPerPage - 1) / m_iGuildRankNumberPerPage;

            //在上一页有后面的帮会删除时，向前调整
            int nFirstOne = (m_iGuildRankPageIdx * m_iGuildRankNumberPerPage);
            // Example: on index 1, where page 1 starts at offset 4, a new total of 4 means 4 >= 4,
            // so the index moves back to 0.
            if (nFirstOne >= msg.m_wSunNum)
            {
                m_iGuildRankPageIdx = m_iGuildRankPageNumber - 1;
            }
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildRankList: idx:{0} pagenum:{1}", m_iGuildRankPageIdx, m_iGuildRankPageNumber);
            if (DlgBase<DlgGuildRank, DlgGuildRankBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildRank, DlgGuildRankBehaviour>.singleton.Refresh();
            }
        }
        #endregion
        #region 帮会申请记录
        /// <summary>
        /// Requests the current page of players applying to join the guild.
        /// </summary>
        public void SendReqForGuildApplyRecord()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildApplyRecord"); 
            client.protocol.PtcC2GReq_GuildApplyList ptc = new client.protocol.PtcC2GReq_GuildApplyList();
            ptc.m_wIndex = (ushort)(m_iGuildApplyPageIdx * m_iGuildApplyNumberPerPage);
            ptc.m_btNum = (byte)m_iGuildApplyNumberPerPage;
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Uses the same ceiling and clamp as the other lists. Example: 8 applications with size 4
        /// gives 2 pages; if the total falls to 3 while on page 1, offset 4 &gt;= 3 and the index
        /// becomes 0. Both the list dialog and the main dialog's application hint are refreshed.
        /// </summary>
        public void OnMsgServerGuildApplyRecord(client.protocol.PtcG2CRes_GuildApplyList msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildApplyRecord cot:{0} sum:{1}", msg.m_oVecApplyList.Count, msg.m_wSunNum);

            m_iGuildApplyPageNumber = (msg.m_wSunNum == 0) ? 1 : (msg.m_wSunNum + m_iGuildApplyNumberPerPage - 1) / m_iGuildApplyNumberPerPage;

            //在上一页有后面的帮会删除时，向前调整
            int nFirstOne = (m_iGuildApplyPageIdx * m_iGuildApplyNumberPerPage);
            if (nFirstOne >= msg.m_wSunNum)
            {
                m_iGuildApplyPageIdx = m_iGuildApplyPageNumber - 1;
            }
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildApplyRecord: idx:{0} pagenum:{1}", m_iGuildApplyPageIdx, m_iGuildApplyPageNumber);
            m_GuildAppList = msg;

            if (DlgBase<DlgGuildApplyList, DlgGuildApplyListBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildApplyList, DlgGuildApplyListBehaviour>.singleton.Refresh();
            }

            if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.RefreshApplyHint();
            }
        }
        #endregion
        #region 帮会搜索记录
        /// <summary>
        /// Requests a page of guild event records using the seven-item page size.
        /// </summary>
        public void SendReqForGuildRecord()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildRecord"); 
            client.protocol.PtcC2GReq_GuildRecordList ptc = new client.protocol.PtcC2GReq_GuildRecordList();
            ptc.m_wIndex = (ushort)(m_iGuildEventIdx * m_iGuildEventNumberPerPage);
            ptc.m_btNum = (byte)m_iGuildEventNumberPerPage;
            Client.Instance.Network.Send(ptc);
        }

        public void OnMsgServerGuildRecord(client.protocol.PtcG2CRes_GuildRecordList msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildApplyRecord cot:{0} sum:{1}", msg.m_oVecRecordList.Count, msg.m_wSunNum);
            // The first-row offset is taken before the page count is recomputed; it only depends
            // on the old index.
            int nFirstOne = (m_iGuildEventIdx * m_iGuildEventNumberPerPage);
            // Example: 15 records with 7 per page gives (15+6)/7 = 3 pages.
            m_iGuildEventNumberPageNumber = (msg.m_wSunNum == 0) ? 1 : (msg.m_wSunNum + m_iGuildEventNumberPerPage - 1) / m_iGuildEventNumberPerPage;

            //在上一页有后面的帮会删除时，向前调整
            if (nFirstOne >= msg.m_wSunNum)
            {
                // When the current page now starts past the last record, the index falls back to
                // the last page, which is 0 when the total is 0.
                m_iGuildEventIdx = m_iGuildEventNumberPageNumber - 1;
            }
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildApplyRecord: idx:{0} pagenum:{1}", m_iGuildEventIdx, m_iGuildEventNumberPageNumber);
            m_GuildRecordList = msg;

            if (DlgBase<DlgGuildLog, DlgGuildLogBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildLog, DlgGuildLogBehaviour>.singleton.Refresh();
            }

        }

        #endregion
        #region 成员列表

        /// <summary>
        /// Resets the page index and asks for online members with offset 0 and count 0, where the
        /// paged requests send the page size. Nothing is sent while the player's guild record is
        /// missing.
        /// </summary>
        public void SendReqForGuildAllOnlineMember()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildAllOnlineMember");
            if (m_PlayerGuildInfo != null)
            {
                m_iGuildMemberIdx = 0;
                client.protocol.PtcC2GReq_GuildMemberList ptc = new client.protocol.PtcC2GReq_GuildMemberList();
                ptc.m_wIndex = 0;
                ptc.m_btNum = 0;
                ptc.m_btOnlyOnLine = 1;
                Client.Instance.Network.Send(ptc);
            }
        }

        /// <summary>
        /// Requests the current page of online members only; the index is kept, so it is used after
        /// kicks to reload the page being viewed.
        /// </summary>
        public void SendReqForGuildOnlineMember()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildMember");
            if (m_PlayerGuildInfo != null)
            {
                client.protocol.PtcC2GReq_GuildMemberList ptc = new client.protocol.PtcC2GReq_GuildMemberList();
                ptc.m_wIndex = (ushort)(m_iGuildMemberIdx * m_iGuildMemNumPerItem);
                ptc.m_btNum = (byte)m_iGuildMemNumPerItem;
                ptc.m_btOnlyOnLine = 1;
                Client.Instance.Network.Send(ptc);
            }
        }

        /// <summary>
        /// Requests the current page of all members, online or not.
        /// </summary>
        public void SendReqForGuildMember()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildMember");
            if (m_PlayerGuildInfo != null)
            {
                client.protocol.PtcC2GReq_GuildMemberList ptc = new client.protocol.PtcC2GReq_GuildMemberList();
                // Offset is page index times page size. Example: index 1 with 4 per page asks from
                // row 4.
                ptc.m_wIndex = (ushort)(m_iGuildMemberIdx * m_iGuildMemNumPerItem);
                ptc.m_btNum = (byte)m_iGuildMemNumPerItem;
                ptc.m_btOnlyOnLine = 0;
                Client.Instance.Network.Send(ptc);
            }
        }

        /// <summary>
        /// Like SendReqForGuildAllOnlineMember but without the online-only flag. Here the index is
        /// reset even when no request is sent.
        /// </summary>
        public void SendReqForGuildAllMember()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildMember");
            m_iGuildMemberIdx = 0;
            if (m_PlayerGuildInfo != null)
            {
                client.protocol.PtcC2GReq_GuildMemberList ptc = new client.protocol.PtcC2GReq_GuildMemberList();
                ptc.m_wIndex = 0;
                ptc.m_btNum = 0;
                ptc.m_btOnlyOnLine = 0;
                Client.Instance.Network.Send(ptc);
            }
        }

        /// <summary>
        /// Null until the first member reply; the returned list is the same one sorted and edited
        /// here.
        /// </summary>
        public client.protocol.PtcG2CRes_GuildMemberList GuildMemberListInfo
        {
            get { return this.m_GuildMemeberList; }
        }

        /// <summary>
        /// Computes the page count and clamps the index as the other lists do, then stores the
        /// reply. Sorting by the chosen property happens only when the main guild dialog is open.
        /// </summary>
        public void OnMsgServerGuildMember(client.protocol.PtcG2CRes_GuildMemberList msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildMember: cot:{0} sum:{1}", msg.m_oVecMemberList.Count, msg.m_wSunNum);

            m_iGuildMemPageNum = (msg.m_wSunNum == 0) ? 1 : (msg.m_wSunNum + m_iGuildMemNumPerItem - 1) / m_iGuildMemNumPerItem;
            int nFirstOne = (m_iGuildMemberIdx * m_iGuildMemNumPerItem);
            if (nFirstOne >= msg.m_wSunNum)
            {
                m_iGuildMemberIdx = m_iGuildMemPageNum - 1;

            }

            m_Log.DebugFormat("[GUILD]OnMsgServerGuildMember: idx:{0} pagenum:{1}", m_iGuildMemberIdx, m_iGuildMemPageNum);

            m_GuildMemeberList = msg;

            if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
            {
                SortMemberByProperty();
                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.Refresh();
            }
            // 分派邀请队伍
            if (DlgBase<DlgPartyInvite, DlgPartyInviteBehaviour>.singleton.IsVisible())
            {
                if (DlgBase<DlgPartyInvite, DlgPartyInviteBehaviour>.singleton.showMode == DlgPartyInvite.ShowMode.Guild)
                {
                    // For the party invite dialog in guild mode, the local player's row is removed
                    // from the stored list; only the first matching row is removed.
                    for (int k = 0; k < msg.m_oVecMemberList.Count; k++)
                    {
                        if (msg.m_oVecMemberList[k].m_dwID == PlayerRole.Instance.Id)
                        {
                            msg.m_oVecMemberList.RemoveAt(k);
                            break;
                        }
                    }
                    // The online sort runs after the property sort, so when both dialogs are open
                    // the cached list ends up ordered by online status.
                    SortMemberByOnline();
                    DlgBase<DlgPartyInvite, DlgPartyInviteBehaviour>.singleton.RefreshTeamList(true);
                }
            }

        }
        /// <summary>
        /// Orders by m_btStatus with larger values first and keeps equal statuses as ties; no other
        /// field breaks the tie.
        /// </summary>
        private int OnlineStatusSort(client.protocol.GuildMemberInfo lhs, client.protocol.GuildMemberInfo rhs)
        {
            if (lhs.m_btStatus == rhs.m_btStatus)
            {
                return 0;
            }
            if (lhs.m_btStatus > rhs.m_btStatus)
            {
                return -1;
            }
            else if (lhs.m_btStatus < rhs.m_btStatus)
            {
                return 1;
            }
            return 0;


        }
        /// <summary>
        /// Sorts the cached member list in place; it does nothing before the first member reply.
        /// </summary>
        protected void SortMemberByOnline()
        {
            if (m_GuildMemeberList != null)
            {
                m_GuildMemeberList.m_oVecMemberList.Sort(OnlineStatusSort);
            }
        }
        #endregion
        #region 申请处理
        /// <summary>
        /// Accepting an application increments the cached member count right away instead of
        /// waiting for a server reply. Refusing, below, changes nothing locally.
        /// </summary>
        public void SendApplyPass(uint pId)
        {
            m_Log.DebugFormat("[GUILD]SendApplyPass: cot:{0}", pId);
            client.protocol.PtcC2GReq_GuildApplyOperator ptc = new client.protocol.PtcC2GReq_GuildApplyOperator();
            ptc.m_bIsAgree = true;
            ptc.m_dwPlayerID = pId;
            Client.Instance.Network.Send(ptc);

            if (m_PlayerGuildCommonInfo != null)
            {
                m_PlayerGuildCommonInfo.m_oGuildInfo.m_wMemberNum++;
            }
        }

        public void SendApplyRefuse(uint pId)
        {
            m_Log.DebugFormat("[GUILD]SendApplyRefuse: cot:{0}", pId);
            client.protocol.PtcC2GReq_GuildApplyOperator ptc = new client.protocol.PtcC2GReq_GuildApplyOperator();
            ptc.m_bIsAgree = false;
            ptc.m_dwPlayerID = pId;
            Client.Instance.Network.Send(ptc);
        }
        #endregion
        #region 帮会事件

        /// <summary>
        /// Builds a localized line for one event record. Both names are decoded up front even when
        /// the record type uses one or none. Building and guild level-ups format m_btValue as well,
        /// and an unknown record type yields an empty string.
        /// </summary>
        public string GetRecordStr(client.protocol.GuildRecord info)
        {
            string strName = "";
            string strName2 = "";
            Define.GetStringFromOctets(info.m_strName, ref strName);
            Define.GetStringFromOctets(info.m_strName2, ref strName2);
            string str = string.Empty;

            switch ((client.protocol.EGuildRecordType)info.m_btRecordType)
            {
                case client.protocol.EGuildRecordType.EGUILDRECORD_CREATE:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_RECORD_CREATE"), strName);
                    }
                    break;

                case client.protocol.EGuildRecordType.EGUILDRECORD_JOIN:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_RECORD_JOIN"), strName);
                    }
                    break;
                case client.protocol.EGuildRecordType.EGUILDRECORD_LEAVE:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_RECORD_LEAVE"), strName);
                    }
                    break;
                case client.protocol.EGuildRecordType.EGUILDRECORD_APPOINT:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_RECORD_APPOINT"), strName, strName2);
                    }
                    break;
                case client.protocol.EGuildRecordType.EGUILDRECORD_CHANGECHAIRMAN:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_RECORD_CHANGECHARIMAN"), strName, strName2);
                    }
                    break;
                case client.protocol.EGuildRecordType.EGUILDRECORD_DONATE:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_RECORD_DONATE"), strName, strName2);
                    }
                    break;
                case client.protocol.EGuildRecordType.EGUILDRECORD_BONFIRE:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_RECORD_BONFIRE"), strName, strName2);
                    }
                    break;
                case client.protocol.EGuildRecordType.EGUILDRECORD_NOTICE:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_RECORD_NOTICE"), strName, strName2);
                    }
                    break;
                case client.protocol.EGuildRecordType.EGUILDRECORD_BUILDLEVELUP:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_BUILDING_LEVELUP_RECORD"), strName, info.m_btValue);
                    }
                    break;
                case client.protocol.EGuildRecordType.EGUILDRECORD_GUILDLEVELUP:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_LEVELUP_RECORD"), info.m_btValue);
                    }
                    break;
                case client.protocol.EGuildRecordType.EGUILDRECORD_UNAPPOINT:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_RECORD_DISAPPOINT"), strName, strName2);
                    }
                    break;
                case client.protocol.EGuildRecordType.EGUILDRECORD_AUTOCHANGECHAIRMAN:
                    {
                        str = string.Format(LocalString.Instance.Get("GUILD_RECORD_AUTO_CHANGE_CHAIRMAN"), strName);
                    }
                    break;
            }
            return str;
        }
        #endregion
        #region 帮会解散
        /// <summary>
        /// Asks to dissolve the guild; success arrives through the shared result handler as
        /// WM_GUILD_DISSOLVE_OK.
        /// </summary>
        public void SendReqForGuildDissolve()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildDissolve");
            client.protocol.PtcC2GReq_GuildDissolve ptc = new client.protocol.PtcC2GReq_GuildDissolve();
            Client.Instance.Network.Send(ptc);
        }

        #endregion
        #region 帮会踢人
        /// <summary>
        /// Removes a member by id; a successful kick re-requests the member page in the result
        /// handler.
        /// </summary>
        public void SendReqForKickPlayer(uint PlayerId)
        {
            m_Log.DebugFormat("[GUILD]SendApplyRefuse: id:{0}", PlayerId);
            client.protocol.PtcC2GReq_GuildKick ptc = new client.protocol.PtcC2GReq_GuildKick();
            ptc.m_dwKickID = PlayerId;
            Client.Instance.Network.Send(ptc);
        }
        #endregion
        #region 帮会转会长
        /// <summary>
        /// Hands the chairman post to another member by player id.
        /// </summary>
        public void SendReqForGuildChangeChairMan(uint PlayerId)
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildIChangeChairMan: id:{0}", PlayerId);
            client.protocol.PtcC2GReq_GuildChangeChairman ptc = new client.protocol.PtcC2GReq_GuildChangeChairman();
            ptc.m_dwnewChairmanID = PlayerId;
            Client.Instance.Network.Send(ptc);
        }
        #endregion
        #region 帮会任命
        /// <summary>
        /// The same request appoints a member to a post or removes them from it, depending on
        /// bAppoint.
        /// </summary>
        public void SendReqForGuildAppoint(uint PlayerId, byte officalId, bool bAppoint)
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildIChangeChairMan: id:{0} appoint{1}", PlayerId, bAppoint);
            client.protocol.PtcC2GReq_GuildAppointPost ptc = new client.protocol.PtcC2GReq_GuildAppointPost();
            ptc.m_bIsAppoint = bAppoint;
            ptc.m_btPost = officalId;
            ptc.m_dwPlayerID = PlayerId;
            Client.Instance.Network.Send(ptc);
        }
        #endregion
        #region 主动退出帮会
        /// <summary>
        /// Leaves the guild; the result handler hides the main dialog on success.
        /// </summary>
        public void SendReqForGuildLeave()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildLeave");
            client.protocol.PtcC2GReq_GuildLeave ptc = new client.protocol.PtcC2GReq_GuildLeave();
            Client.Instance.Network.Send(ptc);
        }
        #endregion
        #region 涨会级
        /// <summary>
        /// Requests a guild level-up; the new level and fund arrive in OnMsgSeverGuildLevelUp.
        /// </summary>
        public void SendReqForGuildLevelUp()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildLevelUp");
            client.protocol.PtcC2GReq_GuildLevelUp ptc = new client.protocol.PtcC2GReq_GuildLevelUp();
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// The level-up toast is always shown, but the cached fund and level are updated only when
        /// the guild info is loaded. The main dialog may refresh twice, since UpdateFundUI
        /// refreshes it again.
        /// </summary>
        public void OnMsgSeverGuildLevelUp(client.protocol.PtcG2CRes_GuildLevelUp msg)
        {
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GUILD_LEVELUP_NOTICE"), msg.m_btLvl));
            if (m_PlayerGuildCommonInfo != null)
            {
                m_PlayerGuildCommonInfo.m_oGuildInfo.m_dwGuildFund = msg.m_dwFund;
                m_PlayerGuildCommonInfo.m_oGuildInfo.m_btGuildLevel = msg.m_btLvl;
                if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.Refresh();
                }
                UpdateFundUI();
            }
        }
        #endregion
        #region 涨设施级
        /// <summary>
        /// Asks to raise one building's level, identified by its building id.
        /// </summary>
        public void SendReqForGuildBuildingLevelUp(byte id)
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildBuildingLevelUp");
            client.protocol.PtcC2GReq_GuildBuildLevelUp ptc = new client.protocol.PtcC2GReq_GuildBuildLevelUp();
            ptc.m_btBuildID = id;
            Client.Instance.Network.Send(ptc);

        }

        /// <summary>
        /// Finds the building by id, sets its new level, pushes that level to the skills tied to it
        /// and shows a success toast. The fund is overwritten even when no building matched, and
        /// the dialogs refresh even without cached guild info.
        /// </summary>
        public void OnMsgSeverGuildBuildingLevelUp(client.protocol.PtcG2CRes_GuildBuildLevelUp msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgSeverGuildBuildingLevelUp: buildid:{0} lv:{1}", msg.m_btBuildID, msg.m_btLvl, msg.m_dwFund);

            if (m_PlayerGuildCommonInfo != null)
            {
                for (int i = 0; i < m_PlayerGuildCommonInfo.m_oVecBuild.Count; ++i)
                {
                    if (m_PlayerGuildCommonInfo.m_oVecBuild[i].m_btID == msg.m_btBuildID)
                    {
                        m_PlayerGuildCommonInfo.m_oVecBuild[i].m_btlvl = msg.m_btLvl;
                        UpdateLearnedSkillInfo(msg);
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_BUILDING_LEVELUP_SUCCESS"));
                        break;
                    }
                }
                m_PlayerGuildCommonInfo.m_oGuildInfo.m_dwGuildFund = msg.m_dwFund;
            }
            if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.Refresh();
            }
            UpdateFundUI();
        }
        /// <summary>
        /// Sets the level of each cached skill whose table row names this building. Skills with no
        /// table row are skipped. With no skill cache at all, the full skill list is requested
        /// instead.
        /// </summary>
        public void UpdateLearnedSkillInfo(client.protocol.PtcG2CRes_GuildBuildLevelUp msg)
        {
            if (m_GuildSkill != null)
            {
                for (int i = 0; i < m_GuildSkill.m_oVecSkill.Count; ++i)
                {
                    client.protocol.GuildSkill skill = m_GuildSkill.m_oVecSkill[i];
                    DataGuildskill skillData = DataGuildskillManager.Instance.GetDataBySkillID(skill.m_wSkillID);
                    if (skillData != null && skillData.BuildingID == msg.m_btBuildID)
                    {
                        skill.m_btLvl = msg.m_btLvl;
                    }
                }
            }
            else
            {
                SendRegForGuildSkill();
            }
        }
        #endregion
        #region 帮会经费捐赠
        /// <summary>
        /// The donation type byte is passed through unchanged; the new fund arrives in
        /// OnMsgServerResDonate.
        /// </summary>
        public void SendReqForGuildDonate(byte type)
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildDonate");
            client.protocol.PtcC2GReq_GuildDonate ptc = new client.protocol.PtcC2GReq_GuildDonate();
            ptc.m_btDonateType = type;
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Refreshes the two dialogs that show the guild fund, whichever of them are open.
        /// </summary>
        public void UpdateFundUI()
        {
            if (DlgBase<DlgGuildDonate, DlgGuildDonateBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildDonate, DlgGuildDonateBehaviour>.singleton.Refresh();
            }
            if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.Refresh();
            }
        }
        /// <summary>
        /// The fund update, dialog refresh and success toast all happen only when the guild info is
        /// loaded.
        /// </summary>
        public void OnMsgServerResDonate(client.protocol.PtcG2CRes_GuildDonate msg)
        {
            m_Log.DebugFormat("[GUILD]SendResForGuildDonate, new fund:{0}", msg.m_dwFund);
            if (m_PlayerGuildCommonInfo != null)
            {
                m_PlayerGuildCommonInfo.m_oGuildInfo.m_dwGuildFund = msg.m_dwFund;
                UpdateFundUI();
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_Donate_Success"));

            }
        }
        #endregion
        #region 学会帮会技能
        /// <summary>
        /// The skill index is narrowed to a byte for the packet, so values above 255 wrap.
        /// </summary>
        public void SendReqForGuildLearnSkill(ushort idx)
        {
            m_Log.DebugFormat("[GUILD]SendreqForGuildLearnSkill");
            client.protocol.PtcC2GReq_GuildLearnSkill ptc = new client.protocol.PtcC2GReq_GuildLearnSkill();
            ptc.m_btskillIndex = (byte)idx;
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Applies skill changes by m_btType: 1 removes the listed skills, 2 replaces only skills
        /// already cached, and 0 replaces or appends each one. The message is ignored while no
        /// skill list is cached, and any other type only refreshes the dialog.
        /// </summary>
        public void OnMsgServerGuildLearnSkill(client.protocol.PtcG2CRes_GuildSkillChange msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildLearnSkill");
            if (m_GuildSkill == null)
            {
                return;
            }
            if (msg.m_btType == 1)
            {
                // Walks backwards so removals do not skip entries, and stops at the first id match
                // for each cached skill.
                for (int i = m_GuildSkill.m_oVecSkill.Count - 1; i >= 0; --i)
                {
                    foreach (client.protocol.GuildSkill skill in msg.m_oVecSkillData)
                    {
                        if (m_GuildSkill.m_oVecSkill[i].m_wSkillID == skill.m_wSkillID)
                        {
                            m_GuildSkill.m_oVecSkill.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            if (msg.m_btType == 2)
            {
                for (int i = m_GuildSkill.m_oVecSkill.Count - 1; i >= 0; --i)
                {
                    foreach (client.protocol.GuildSkill skill in msg.m_oVecSkillData)
                    {
                        if (m_GuildSkill.m_oVecSkill[i].m_wSkillID == skill.m_wSkillID)
                        {
                            m_GuildSkill.m_oVecSkill[i] = skill;
                            break;
                        }
                    }
                }
            }
            // Upsert: a skill id not already cached is appended at the end of the list.
            if (msg.m_btType == 0)
            {
                foreach (client.protocol.GuildSkill skill in msg.m_oVecSkillData)
                {
                    bool bHas = false;
                    for (int i = m_GuildSkill.m_oVecSkill.Count - 1; i >= 0; --i)
                    {
                        if (m_GuildSkill.m_oVecSkill[i].m_wSkillID == skill.m_wSkillID)
                        {
                            m_GuildSkill.m_oVecSkill[i] = skill;
                            bHas = true;
                            break;
                        }
                    }
                    if (!bHas)
                    {
                        m_GuildSkill.m_oVecSkill.Add(skill);
                    }
                }
            }
            if (DlgBase<DlgGuildSkill, DlgGuildSkillBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildSkill, DlgGuildSkillBehaviour>.singleton.Refresh();
            }
        }
        #endregion
        #region 帮会技能
        /// <summary>
        /// Requests the full guild skill list; also sent from UpdateLearnedSkillInfo when no list
        /// is cached.
        /// </summary>
        public void SendRegForGuildSkill()
        {
            m_Log.DebugFormat("[GUILD]SendreqForGuildLearnSkill");
            client.protocol.PtcC2GReq_GuildSkill ptc = new client.protocol.PtcC2GReq_GuildSkill();
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Replaces the skill cache with the reply object, discarding earlier incremental changes.
        /// </summary>
        public void OnMsgServerGuildSkill(client.protocol.PtcG2CRes_GuildSkill msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildSkill: skill cot:{0}", msg.m_oVecSkill.Count);
            m_GuildSkill = msg;
            if (DlgBase<DlgGuildSkill, DlgGuildSkillBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildSkill, DlgGuildSkillBehaviour>.singleton.Refresh();
            }
        }
        #endregion
        #region 帮会兑换
        /// <summary>
        /// Requests the per-commodity purchase counts for the guild shop.
        /// </summary>
        public void SendReqForGuildShopLimits()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildShopLimits");
            client.protocol.PtcC2GReq_GuildShopLimit ptc = new client.protocol.PtcC2GReq_GuildShopLimit();
            Client.Instance.Network.Send(ptc);
        }

        public void OnMsgServerResForGuildShopLimits(client.protocol.PtcG2CRes_GuildShopLimit msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgServerResForGuildShopLimits: limist-count:{0}", msg.m_oVecshop.Count);
            // The dictionary is rebuilt from scratch. When a commodity id appears twice in the
            // reply, the first count is kept.
            m_ShopLimitDict.Clear();
            for (int i = 0; i < msg.m_oVecshop.Count; ++i)
            {
                if (!m_ShopLimitDict.ContainsKey(msg.m_oVecshop[i].m_dwCommodityID))
                {
                    m_ShopLimitDict[msg.m_oVecshop[i].m_dwCommodityID] = msg.m_oVecshop[i].m_dwCount;
                }
            }
            if (DlgBase<DlgGuildShop, DlgGuildShopBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildShop, DlgGuildShopBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// The count is narrowed to ushort for the packet.
        /// </summary>
        public void SendReqForGuildShopBuy(uint id, int cot)
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildShopLimits: itemid:{0} cot:{1}", id, cot);
            client.protocol.PtcC2GReq_GuildShopBuy ptc = new client.protocol.PtcC2GReq_GuildShopBuy();
            ptc.m_dwItemID = id;
            ptc.m_wCount = (ushort)cot;
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Overwrites the item's entry with the daily count reported by the server instead of
        /// adding to the old value.
        /// </summary>
        public void OnMsgServerResGuildShopBuy(client.protocol.PtcG2CRes_GuildShopBuy msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgServerResGuildShopBuy: id:{0} cot:{1}", msg.m_dwItemID, msg.m_wDayCount);
            m_ShopLimitDict[msg.m_dwItemID] = msg.m_wDayCount;
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_Shop_Buy_Success"));
            if (DlgBase<DlgGuildShop, DlgGuildShopBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildShop, DlgGuildShopBehaviour>.singleton.Refresh();
            }
        }
        #endregion
        #region 帮会活动
        /// <summary>
        /// Requests guild activity data; the reply opens the bonfire dialog.
        /// </summary>
        public void SendReqForGuildActivity()
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildActivity");
            client.protocol.PtcC2GReq_GuildActivity ptc = new client.protocol.PtcC2GReq_GuildActivity();
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Stores the activity reply and opens the bonfire dialog if it is hidden; if it is already
        /// open it is not refreshed here.
        /// </summary>
        public void OnMsgServerForGuildActivity(client.protocol.PtcG2CRes_GuildActivity msg)
        {
            m_Log.DebugFormat("[GUILD]SendReqForGuildActivity");
            mActivityList = msg;
            if (!DlgBase<DlgGuildFire, DlgGuildFireBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildFire, DlgGuildFireBehaviour>.singleton.SetVisible(true);
            }
        }

        /// <summary>
        /// Signs in at the guild bonfire; the reply updates the cached bonfire data.
        /// </summary>
        public void SendReqForBonFire()
        {
            m_Log.DebugFormat("[GUILD]SendReqForBonFire");
            client.protocol.PtcC2GReq_GuildBonfireSignin ptc = new client.protocol.PtcC2GReq_GuildBonfireSignin();
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Expects the activity reply and the guild info to be loaded, since both are written
        /// without checks. The fire count and fire experience each go up by one locally, and the
        /// success effect plays only while the bonfire dialog is open.
        /// </summary>
        public void OnMsgServerGuildBonFire(client.protocol.PtcG2CRes_GuildBonfireSignin msg)
        {
            m_Log.DebugFormat("[GUILD]OnMsgServerGuildBonFire{0} {1}", msg.m_oBonfire.m_btlvl, msg.m_oBonfire.m_btlvl);
            mActivityList.m_oBonfire = msg.m_oBonfire;
            MyGuildInfo.m_oGuildInfo.m_wFireNum++;
            MyGuildInfo.m_oGuildInfo.m_dwFireExp++;
            if (DlgBase<DlgGuildFire, DlgGuildFireBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildFire, DlgGuildFireBehaviour>.singleton.Refresh();
                EffectManager.Instance.PlayGuildFireSuccessEffect();
            }

        }
        #endregion

        #region 回复帮会邀请
        /// <summary>
        /// Answers one guild invite by guild id with agree or refuse.
        /// </summary>
        public void SendReqForGuildInviteAgree(uint id, bool bAgree)
        {
            client.protocol.PtcC2GReq_GuildAgree ptc = new client.protocol.PtcC2GReq_GuildAgree();
            ptc.m_dwGuildID = id;
            ptc.m_bIsAgree = bAgree;
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Always answers the invite at the front of the queue. OK agrees and No refuses, while any
        /// other button removes the invite without sending a reply. Once the queue is empty, the
        /// invite notification state is re-checked.
        /// </summary>
        public void OnAnswerGuildInviteRequest(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            if (this.m_InviteGuildList.Count > 0)
            {
                if (ret == Dlg_MessageBox.MessageBoxReturn.OK)
                {
                    SendReqForGuildInviteAgree(this.m_InviteGuildList[0].m_dwGuildID, true);
                }
                else if (ret == Dlg_MessageBox.MessageBoxReturn.No)
                {
                    SendReqForGuildInviteAgree(this.m_InviteGuildList[0].m_dwGuildID, false);
                }
                this.m_InviteGuildList.RemoveAt(0);
                if (this.m_InviteGuildList.Count == 0)
                {
                    NotifyCenter.Instance.CheckNotifyTypeState(NotifyType.NotifyGuildInvite);
                }
            }
        }
        #endregion

        #region 帮会通知
        public void OnNtfPostChange(client.protocol.PtcG2CNtf_GuildMemberPostChange msg)
        {
            // Instance is this same object, so this is the cached member list.
            client.protocol.PtcG2CRes_GuildMemberList list = Instance.m_GuildMemeberList;
            if (list != null)
            {
                for (int i = 0; i < list.m_oVecMemberList.Count; ++i)
                {
                    if (list.m_oVecMemberList[i].m_dwID == msg.m_dwPlayerID)
                    {
                        // Every cached member row with the player's id gets the new post.
                        list.m_oVecMemberList[i].m_btPost = msg.m_btNewPost;
                    }
                }
            }

            if (MyGuildInfo != null)
            {
                //改变会长信息
                if (msg.m_btNewPost == (int)GuildPost.ChairMan)
                {
                    // A new chairman also replaces the chairman id and name shown in the guild
                    // info.
                    MyGuildInfo.m_oGuildInfo.m_dwChairmanID = msg.m_dwPlayerID;
                    MyGuildInfo.m_oGuildInfo.m_strChairmanName = msg.m_strName;
                }

                // 增加数量
                if (msg.m_btNewPost >= 0 && msg.m_btNewPost < MyGuildInfo.m_oVecPostNum.Count)
                {
                    // Post counts are per-post slots indexed by post value; an index outside the
                    // list is skipped.
                    MyGuildInfo.m_oVecPostNum[msg.m_btNewPost]++;
                }

                // The old post's count is lowered only if it is above zero, so it never drops
                // below 0.
                if (msg.m_btOldPost >= 0 && msg.m_btOldPost < MyGuildInfo.m_oVecPostNum.Count)
                {
                    if (MyGuildInfo.m_oVecPostNum[msg.m_btOldPost] > 0)
                    {
                        MyGuildInfo.m_oVecPostNum[msg.m_btOldPost]--;
                    }
                }
            }

            // 如果是自己，就改变自己的职位
            if (msg.m_dwPlayerID == PlayerRole.Instance.Id && m_PlayerGuildInfo != null)
            {
                // The player's own post is updated too, so permission checks based on it follow
                // the change.
                m_PlayerGuildInfo.m_btPost = msg.m_btNewPost;
            }

            // 刷新界面
            if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.Refresh();
            }

            if (DlgBase<DlgGuildSetOfficial, DlgGuildSetOfficialBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildSetOfficial, DlgGuildSetOfficialBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Ignored until the guild info is loaded; the notice text is stored as received, without
        /// decoding.
        /// </summary>
        public void OnNoticeChange(client.protocol.PtcG2CNtf_GuildNoticeChange msg)
        {
            if (MyGuildInfo == null)
            {
                return;
            }

            // 如果是新的公告改变是新公告
            if (msg.m_bIsNew)
            {
                MyGuildInfo.m_oGuildInfo.m_strNewNotice = msg.m_strcontent;
            }
            else
            {
                MyGuildInfo.m_oGuildInfo.m_strGuildNotice = msg.m_strcontent;
            }

            if (DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton.Refresh();
            }
        }      

        // 有新的玩家申请加入
        public void OnMsgServerPlayerApply(client.protocol.PtcG2CNtf_GuildPlayerApply msg)
        {
            // A new application triggers a toast with the applicant's name and a re-request of the
            // current application page, so the hint and list update.
            string player = string.Empty;
            Define.GetStringFromOctets(msg.m_oApply.m_strName, ref player);
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(
                string.Format(LocalString.Instance.Get("Guild_Apply_Notice"), player));

            RoleGuild.Instance.SendReqForGuildApplyRecord();
        }

        /// <summary>
        /// Decodes both string arguments, passes them with the integer argument to chat, and caches
        /// the first string as the guild name for that id.
        /// </summary>
        public void OnMsgeGuildNtf(client.protocol.PtcG2CNtf_GuildNtf msg)
        {
            string str = string.Empty;
            Define.GetStringFromOctets(msg.m_strstrArg, ref str);
            string str1 = string.Empty;
            Define.GetStringFromOctets(msg.m_strstrArg1, ref str1);

            Chat.Instance.AddGuildCreateInfo(msg.m_dwIntArg, str, str1);
            AddGuildName(msg.m_dwIntArg, str);
        }

        /// <summary>
        /// Returns an empty string for an id that no notification has named.
        /// </summary>
        public string GetGuildName( ulong id )
        {
            if (m_GuildNames.ContainsKey(id))
            {
                return m_GuildNames[id];
            }
            return string.Empty;
        }
        /// <summary>
        /// Overwrites any earlier name for the same id.
        /// </summary>
        public void AddGuildName( ulong id , string name )
        {
            m_GuildNames[id] = name;
        }
        #endregion

        #region Guild Gag

        /// <summary>
        /// Asks the server to mute a member; the time value is passed through unchanged and is
        /// stored as the member's can-say time on success.
        /// </summary>
        public void SendReqForGap(uint unPlayerId, uint time)
        {
            client.protocol.PtcC2GReq_GuildGag ptc = new client.protocol.PtcC2GReq_GuildGag();
            ptc.m_dwPlayerID = unPlayerId;
            ptc.m_dwtimeS = time;
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Only a success result updates the cached member row, using the time echoed by the
        /// server; failures change nothing and show nothing.
        /// </summary>
        public void OnMsgGuildGap(client.protocol.PtcG2CRes_GuildGag msg)
        {
            bool bIsSuc = false;
            switch (msg.m_nResult)
            {
                case client.protocol.EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        bIsSuc = true;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            if (bIsSuc)
            {
                UpdatePlayerSayTime(msg.m_dwPlayerID, msg.m_dwtimeS);
            }
        }

        /// <summary>
        /// Asks the server to lift a member's mute.
        /// </summary>
        public void SendReqForUnGap(uint unPlayerId)
        {
            client.protocol.PtcC2GReq_GuildFree ptc = new client.protocol.PtcC2GReq_GuildFree();
            ptc.m_dwPlayerID = unPlayerId;
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// On success the member's can-say time is set to 0; other results are ignored.
        /// </summary>
        public void OnMsgGuildUnGap(client.protocol.PtcG2CRes_GuildFree msg)
        {
            bool bIsSuc = false;
            switch (msg.m_nResult)
            {
                case client.protocol.EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        bIsSuc = true;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            if (bIsSuc)
            {
                UpdatePlayerSayTime(msg.m_dwPlayerID, 0);
            }
        }

        /// <summary>
        /// Updates every cached member row with this id; nothing happens before the first member
        /// reply.
        /// </summary>
        public void UpdatePlayerSayTime(uint unPlayerId, uint time)
        {
            if (m_GuildMemeberList != null)
            {
                for (int i = 0; i < m_GuildMemeberList.m_oVecMemberList.Count; ++i)
                {
                    if (m_GuildMemeberList.m_oVecMemberList[i].m_dwID == unPlayerId)
                    {
                        m_GuildMemeberList.m_oVecMemberList[i].m_dwCanSayTime = time;
                    }
                }
            }
        }

        #endregion

        #region Guild Ectype
        /// <summary>
        /// Opens the confirm box; LeaveHandler leaves the dungeon only on confirmation.
        /// </summary>
        public void ShowLeaveGuildEctype()
        {
            DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.ShowInfo(LocalString.Instance.Get("GuildEctype_Leave_Confirm"), LeaveHandler);
        }
        /// <summary>
        /// Passes the confirmation to the dungeon's own leave handler as an OK result.
        /// </summary>
        public void LeaveHandler(bool bOK)
        {
            if (bOK)
            {
                Ectype.Instance.LeaveHandle(Dlg_MessageBox.MessageBoxReturn.OK, null);
            }
        }
        /// <summary>
        /// When the team is already set to the guild dungeon, the party info dialog is shown and
        /// nothing else happens. A team set to another stage requests to leave it first. A new team
        /// is then created for the guild dungeon, and its chapter, stage and mode are written back
        /// to the party settings so later IsGuildEctype checks match.
        /// </summary>
        public void GuildEctypeTeam()
        {
            if (Team.Instnace.InTeam)
            {
                m_Log.DebugFormat("GuildEctypeTeam already in team {0} {1} {2}",
                    DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iChapterIndex,
                    DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iStageIndex,
                    DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iDiffIndex);
            }

            if (Team.Instnace.InTeam && IsGuildEctype(DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iChapterIndex,
                 DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iStageIndex,
                 DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iDiffIndex))
            {
                DlgBase<DlgPartyInfo, DlgPartyInfoBehaviour>.singleton.SetVisible(true);
                return;
            }
            else if (Team.Instnace.InTeam && !IsGuildEctype(DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iChapterIndex,
                 DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iStageIndex,
                 DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iDiffIndex))
            {
                Team.Instnace.ReqLevelTeam();
                m_Log.DebugFormat("SendReqFor LeaveTeam");
            }
            if (m_dataEctype != null)
            {
                m_Log.DebugFormat("GuildEctypeTeam create team for guild ectype {0} {1} {2}",
                    m_dataEctype.Chapter,
                    m_dataEctype.SelectUIID,
                    m_dataEctype.Mode);

                DlgBase<DlgParty, DlgPartyBehaviour>.singleton.m_InEctypeShortCut = false;
                Team.Instnace.CreateTeam(m_dataEctype.Chapter, m_dataEctype.SelectUIID, m_dataEctype.Mode);
                DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iChapterIndex = m_dataEctype.Chapter;
                DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iStageIndex = m_dataEctype.SelectUIID;
                DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton.m_iDiffIndex = m_dataEctype.Mode;
            }
        }

        /// <summary>
        /// Returns false without sending when the dungeon row is missing. Otherwise it marks the
        /// dungeon as a group one and sends its id narrowed to ushort.
        /// </summary>
        public bool SendReqForEnterGuildEctype()
        {
            if (m_dataEctype != null)
            {
                m_Log.DebugFormat("SendReqForEnterGuildEctype {0}", m_dataEctype.EctypeID);

                Ectype.Instance.m_bSingleEctype = false;
                client.protocol.PtcC2GReq_EnterEctype ptc = new client.protocol.PtcC2GReq_EnterEctype();

                ptc.m_wEctypeID = (ushort)m_dataEctype.EctypeID;
                Client.Instance.Network.Send(ptc);

                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when the dungeon row is loaded and chapter, stage and mode all match it.
        /// </summary>
        public bool IsGuildEctype(int iChapter, int iStatge, int iMode)
        {
            return m_dataEctype != null && m_dataEctype.Chapter == iChapter && m_dataEctype.SelectUIID == iStatge && m_dataEctype.Mode == iMode;
        }
        #endregion

        #region 福利

        // 福利请求
        public void SendReqForWelfare()
        {
            // Requests the weekly guild welfare reward; the result arrives in OnMsgForGetWerlfare.
            m_Log.Debug("SendReqForWelfare");
            client.protocol.PtcC2GReq_GetGuildWelfare ptc = new client.protocol.PtcC2GReq_GetGuildWelfare();
            Client.Instance.Network.Send(ptc);
        }

        // 福利领取结果
        public void OnMsgForGetWerlfare(client.protocol.PtcG2CRes_GetGuildWelfare msg)
        {
            // A success shows the award for the level in the reply; the listed failures show
            // toasts, and any other result is ignored silently.
            m_Log.DebugFormat("OnMsgForGetWerlfare {0}", msg.m_nResult);
            switch (msg.m_nResult)
            {
                case client.protocol.EMsgResult.WM_MSG_RESULT_SUCCESS:
                    // 领取成功
                    DlgBase<DlgGuildWelfare, DlgGuildWelfareBehaviour>.singleton.ShowAward(msg.m_btLastWeekLevel);
                    break;
                case client.protocol.EMsgResult.WM_MSG_RESULT_NO_ITEM:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_Welfare_Roulettecharge_Num"));
                    break;
                case client.protocol.EMsgResult.WM_MSG_RESULT_GUILD_WELEARE_ALDER_GET:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_Welfare_Already_Get"));
                    break;
                case client.protocol.EMsgResult.WM_GUILD_NO_ENOUGH_MEDAL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_Welfare_MedalNotEnough"));
                    break;
                case client.protocol.EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_Welfare_NotEnoughLevel"));
                    break;
            }
        }

        #endregion

        #region 禄米
        /// <summary>
        /// Requests wage information; the reply opens the wage dialog.
        /// </summary>
        public void SendReqForGuildWage()
        {
            m_Log.Debug("SendReqForGuildWage");
            client.protocol.PtcC2GReq_GuildWageInfo ptc = new client.protocol.PtcC2GReq_GuildWageInfo();
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Null until the first wage reply.
        /// </summary>
        public client.protocol.PtcG2CRes_GuildWageInfo WageInfo
        {
            get { return m_WageInfo; }
        }

        /// <summary>
        /// Stores the reply and always shows the wage dialog.
        /// </summary>
        public void OnMsgServerGuildWage(client.protocol.PtcG2CRes_GuildWageInfo msg)
        {
            m_Log.DebugFormat("OnMsgServerGuildWage {0} {1}", msg.m_btGuildLevel, msg.m_btPost);
            m_WageInfo = msg;
            DlgBase<DlgGuildWage, DlgGuildWageBehaviour>.singleton.SetVisible(true);
        }

        #endregion

        #region 福利信息

        /// <summary>
        /// Requests welfare status; the reply picks the dialog state or a toast from m_btTeag.
        /// </summary>
        public void SendReqForGuildWelfare()
        {
            m_Log.Debug("SendReqForGuildWelfare");
            client.protocol.PtcC2GReq_GuildWelfareInfo ptc = new client.protocol.PtcC2GReq_GuildWelfareInfo();
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Holds the last welfare reply whose status code opened the welfare dialog; it stays null
        /// until then.
        /// </summary>
        public client.protocol.PtcG2CRes_GuildWelfareInfo WelfareInfo
        {
            get { return m_WelfareInfo; }
        }
        /// <summary>
        /// The reply is stored only for status codes 0, 1 and 4, which open the dialog as claimable
        /// or blocked. Codes 2, 3 and any other value only show a toast and leave the previous
        /// WelfareInfo in place.
        /// </summary>
        public void OnMsgServerGuildWelfare(client.protocol.PtcG2CRes_GuildWelfareInfo msg)
        {
            m_Log.DebugFormat("OnMsgServerGuildWelfare {0} {1}", msg.m_btLastWeekLevel, msg.m_btTeag);

            switch (msg.m_btTeag)
            {
                //0	可领取
                case 0:
                    m_WelfareInfo = msg;
                    DlgBase<DlgGuildWelfare, DlgGuildWelfareBehaviour>.singleton.ShowAccpetable();
                    break;
                //1	不可领取，已领取过
                //4	大于工资等级无法领取
                case 1:
                case 4:
                    m_WelfareInfo = msg;
                    DlgBase<DlgGuildWelfare, DlgGuildWelfareBehaviour>.singleton.ShowForbidden();
                    break;
                //2	会长等级不够
                case 2:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_Welfare_LevelNotEnough"));
                    break;
                //3	会长入会时间未满七天
                case 3:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_Welfare_EnterGuildTimeNotEnough"));
                    break;
                //5	其他错误
                default:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_Welfare_OtherError"));
                    break;
            }

        }


        #endregion
       
    }
}
