/*
 * Keeps the client's copy of guild battle state: each Send method sends a request, and the
 * matching OnMsg handler stores the reply, reshapes it when needed and opens or refreshes a dialog
 * when the player is in the main city. Init must run before reward lookups or record replies. It
 * builds one reward dictionary per group from the reward table and a pool of eight reusable
 * records. The record handler draws from that pool to pad every ranking list to eight slots.
 * BattleInfo is shared by several paths: the record handler, ShowGuildUI and Update all read it.
 * Update polls two flags set elsewhere to open dialogs once the player is back in the main city.
 */
using client.protocol;
using System;
using System.Collections.Generic;
using Game.Common;
using Game.UI;
using log4net;

namespace Game.Logic
{
    // 军团战 数据层逻辑
    public class GuildBattleAwardInfo
    {
        /// <summary>
        /// The group this award entry belongs to, stored next to the record it was earned with.
        /// </summary>
        public EGuildBattleGroup eGroup;
        public GuildBattleRecord recordInfo;
    };

	/// <summary>
	/// Singleton that caches the server replies for the guild battle screens. Callers reach it only
	/// through Instance, because the constructor is private.
	/// </summary>
	internal class GuildBattleManager
	{
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(GuildBattleManager));

        //奖励表映射
        private List<Dictionary<int, DataReward>> m_AwardMap = new List<Dictionary<int,DataReward>>();

        /// <summary>
        /// Created eagerly when the type is first used, so Instance is never null.
        /// </summary>
        private static GuildBattleManager m_Instance = new GuildBattleManager();
        //金杯
        public string GoldCupSprite = "Cup_C";
        //银杯
        public string SilverCupSprite = "Cup_B";
        //铜杯
        public string BronzeCupSprite = "Cup_A";
        //第四名杯子
        public string FourthCupSprite = "Cup_D";
        //其他的杯子
        public string OtherCupSprite = "Cup_E";

        /// <summary>
        /// Reward class ids, matched against DataReward.RewardClass keys in m_AwardMap. Guild-wide
        /// awards use 10..17 and chairman awards use 18..25, one per rank 1..8. Personal awards use
        /// three ids per stage for ranks 1..3: 26..28 for the top eight, 29..31 for the top four
        /// and 32..34 for the final.
        /// </summary>
        private enum AwardIdx
        {
            Selected = 1,
            AllAwardWin8 = 2,
            AllAwardFail8 = 3,
            AllAwardWin4 = 4,
            AllAwardFail4 = 5,
            AllAwardWin34 = 6,
            AllAwardFail34 = 7,
            AllAwardWin = 8,
            AllAwardFail = 9,
            AllAwardBegin = 10,
            AllAwardEnd = 17,
            ChairmanAwardBegin = 18,
            ChairmanAwardEnd = 25,
            PersonalAwardBegin8 = 26,
            PersonalAwardEnd8 = 28,
            PersonalAwardBegin4 = 29,
            PersonalAwardEnd4 = 31,
            PersonalAwardBegin = 32,
            PersonalAwardEnd = 34,
        }
        /// <summary>
        /// Groups are numbered from 1 here, while reward maps are indexed by the raw
        /// EGuildBattleGroup value.
        /// </summary>
        private enum BattleGroup
        {
            GoldGroup = 1,//金组 
            SilverGroup = 2,//银组
            Bronze = 3,//铜组
        }
		
        /// <summary>
        /// Private so that the static m_Instance is the only instance created by this class.
        /// </summary>
        private GuildBattleManager()
        {
        }
        //军团试炼战局信息
        private PtcG2CRes_GuildBattleInfo m_BattleInfo = null;

        public PtcG2CRes_GuildBattleInfo BattleInfo
        {
            get
            {
                return m_BattleInfo;
            }
        }

        /// <summary>
        /// Only sends the request. The cached state changes when the reply is passed to
        /// OnMsgServerGuildBattleInfo.
        /// </summary>
        public void SendReqForGuildBattleInfo()
        {
            m_Log.Debug("SendReqForGuildBattleInfo");
            var req = new PtcC2GReq_GuildBattleInfo();
            Client.Instance.Network.Send(req);
        }

        /// <summary>
        /// Replaces the cached info with the whole message. The record handler, ShowGuildUI and
        /// Update read season, state and process from it afterwards. The joystick refresh follows
        /// because the activity buttons depend on this state.
        /// </summary>
        public void OnMsgServerGuildBattleInfo(PtcG2CRes_GuildBattleInfo msg)
        {
            m_Log.DebugFormat("OnMsgServerGuildBattleInfo {0} {1}", msg.m_nState, msg.m_dwServerSeason);
            m_BattleInfo = msg;
            //刷新连续签到和军团战活动按钮
            DlgJoyStick3.singleton.RefreshNewWeekSignAndGuildBattleAndOnlineAwardAndFirstAward();
        }

        /// <summary>
        /// Set by OnBattleFightRoundEnd when the player's guild took part in the round. Update
        /// clears it once the result dialog has been opened.
        /// </summary>
        bool bShowBattleResult = false;
        /// <summary>
        /// The full round-end notification. BattleTeamResult below holds just the entry involving
        /// the player's guild.
        /// </summary>
        public PtcG2CNtf_GuildBattleTeamResult m_BattleTeamResult;
        public GuildBattleTeamResult BattleTeamResult;
        /// <summary>
        /// Drops every cached reply and flag, and rewinds the record pool cursor. m_BattleList,
        /// m_CurBattle and m_FightInfo start as empty objects but become null here, so their
        /// getters can return null after a Reset. m_PersonalRecord is not in this list and keeps
        /// its last value.
        /// </summary>
        public void Reset()
        {
            nNextRecordidx = 0;
            m_BattleInfo = null;
            bShowBattleResult = false;
            AutoShowVS = false;
            m_BattleRecord = null;
            m_PersonalRecordOfMyGuild = null;
            m_BattleList = null;
            m_CurBattle = null;
            m_FightInfo = null;
            
            m_BattleTeamResult = null;
            BattleTeamResult = null;
        }

        /// <summary>
        /// Fills the reward dictionary for one group, keyed by reward class. The dictionary for the
        /// group must already exist, which is why Init adds it before calling this.
        /// </summary>
        protected void InitGroupAward(EGuildBattleGroup eGroup)
        {
            // Guards against a group value with no dictionary. It logs and returns, leaving
            // lookups for that group returning null.
            if ((int)eGroup >= m_AwardMap.Count)
            {
                m_Log.ErrorFormat("InitGroupAward Invalid Group {0} for AwardSize {1}", eGroup, m_AwardMap.Count);
                return;
            }
            int groupIdx = (int)eGroup;
            var groupAwards = m_AwardMap[groupIdx];
            // The reward table numbers groups from 1 while the map is indexed from 0. For example,
            // group value 0 reads table group 1 into m_AwardMap[0].
            var rewards = DataRewardManager.Instance.GetDataListByGroup(groupIdx + 1);
            foreach (var reward in rewards)
            {
                // With a duplicate reward class, the first row read is kept; later rows are logged
                // and dropped.
                if (!groupAwards.ContainsKey(reward.RewardClass))
                {
                    groupAwards[reward.RewardClass] = reward;
                }
                else
                {
                    m_Log.WarnFormat("Duplicate GuildBattle Reward {0} {1}", eGroup, reward.RewardClass);
                }
            }
        }

        /// <summary>
        /// Release runs first, so calling Init again rebuilds the reward maps instead of appending
        /// a second set. Three maps are built for group values 0, 1 and 2, and eight pooled records
        /// are created for the record handler's padding.
        /// </summary>
        public void Init()
        {
            Release();
            // Each dictionary is added before InitGroupAward runs, so its bounds check on
            // m_AwardMap.Count passes for index i.
            for (int i = 0; i < 3; ++i)
            {
                m_AwardMap.Add(new Dictionary<int, DataReward>());
                InitGroupAward((EGuildBattleGroup)i);
            }
            // Eight records match the eight slots the record handler fills. Padding never takes
            // more than eight between cursor resets.
            for (int i = 0; i < 8; ++i)
            {
                m_lBattleRecordPool.Add(new GuildBattleRecord());
            }
        }

        /// <summary>
        /// After this, m_AwardMap is empty, so every reward lookup returns null until Init runs
        /// again.
        /// </summary>
        public void Release()
        {
            Reset();
            m_AwardMap.Clear();
        }

        public static GuildBattleManager Instance
        {
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// The same record objects are reused across replies, so records handed out for an earlier
        /// reply are overwritten when the next reply is padded.
        /// </summary>
        List<GuildBattleRecord> m_lBattleRecordPool = new List<GuildBattleRecord>();
        /// <summary>
        /// Public request flag. Update turns it into one fight-info request once the player is in
        /// the main city, or drops it when there is no battle info or the season has ended.
        /// </summary>
        public bool AutoShowVS = false;
        PtcG2CRes_GuildBattleRecord m_BattleRecord = null;
        /// <summary>
        /// Index of the next free pool entry. It is rewound whenever a record request is sent or a
        /// successful record reply is handled.
        /// </summary>
        int nNextRecordidx = 0;
        public PtcG2CRes_GuildBattleRecord BattleRecord
        {
            get{
                return m_BattleRecord;
            }
        }

        /// <summary>
        /// Also asks for fresh battle info, because the record handler compares the record's season
        /// and the current process against BattleInfo. The handler uses whatever BattleInfo is
        /// cached when the record reply arrives.
        /// </summary>
        public void SendReqForGuildBattleRecord(uint unSeason, client.protocol.EGuildBattleGroup eGroup)
        {
            SendReqForGuildBattleInfo();
            m_Log.DebugFormat("SendReqForGuildBattleRecord {0} {1}", unSeason, eGroup);
            var req = new PtcC2GReq_GuildBattleRecord();
            req.m_dwServerSeason = unSeason;
            req.m_nGroup = eGroup;
            Client.Instance.Network.Send(req);
            nNextRecordidx = 0;
        }
        /// <summary>
        /// Hands out pool entries in order and returns null after the last one. Callers use the
        /// result without a null check, so they must take no more than the pool size between cursor
        /// resets.
        /// </summary>
        GuildBattleRecord GetNextBattleRecordInPool()
        {
            if (nNextRecordidx >= 0 && nNextRecordidx < m_lBattleRecordPool.Count)
            {
                var thisidx = nNextRecordidx;
                nNextRecordidx++;
                return m_lBattleRecordPool[thisidx];
            }
            return null;
        }
        /// <summary>
        /// On success, stores the record and pads its list into an eight-slot bracket. Season 0
        /// gets eight placeholder guilds. In a running season with no rank-1 entry, pending
        /// placeholders are added. Any slots still left up to eight become not-ranked entries
        /// numbered by slot. Any other result only shows an error and keeps the previous record.
        /// </summary>
        public void OnMsgServerGuildBattleRecord(PtcG2CRes_GuildBattleRecord msg)
        {
            m_Log.DebugFormat("OnMsgServerGuildBattleRecord {0} {1}", msg.m_dwServerSeason, msg.m_dwServerSeason);
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        m_BattleRecord = msg;
                        // Rewinds the pool so this reply reuses entries from the first one.
                        nNextRecordidx = 0;
                        if (m_BattleRecord != null)
                        {
                            //如果是第一届 那么直接展示
                            if (m_BattleRecord.m_dwServerSeason == 0)
                            {
                                // Whatever the server sent for season 0 is discarded and replaced
                                // by exactly eight placeholders.
                                m_BattleRecord.m_oVecGuildBattleRecords.Clear();
                                for (int i = 1; i <= 8; ++i)
                                {
                                    GuildBattleRecord record = GetNextBattleRecordInPool();
                                    record.m_dwGuildID = 0;
                                    // The placeholder name is stored as the UTF-8 bytes of a
                                    // localized string.
                                    record.m_strGuildName.replace(System.Text.Encoding.UTF8.GetBytes(LocalString.Instance.Get("GuildBattle_PesuoGuild")));
									// Rank 0 marks an entry as a placeholder rather than a ranked
									// result.
									record.m_dwRank = 0;
                                    record.m_nGroup = m_BattleRecord.m_nGroup;
                                    m_BattleRecord.m_oVecGuildBattleRecords.Add(record);
                                }
                            }
                            else
                            {
                                // Pending placeholders apply only when the record belongs to the
                                // season the cached info describes and that season is still
                                // running.
                                if (BattleInfo != null && m_BattleRecord.m_dwServerSeason == BattleInfo.m_dwServerSeason && !BattleInfo.m_bIsSeasonEnd)
                                {
                                    // A rank-1 entry means the results are settled, so no pending
                                    // placeholders are needed.
                                    bool hasSelected = false;
                                    foreach (var item in m_BattleRecord.m_oVecGuildBattleRecords)
                                    {
                                        if (item.m_dwRank == 1)
                                        {
                                            hasSelected = true;
                                            break;
                                        }
                                    }
                                    if (!hasSelected)
                                    {
                                        // The number of placeholders depends on the process.
                                        // SELECT adds 8. TOPEIGHT adds 8 when m_bIsInBattle is set
                                        // and 4 otherwise. TOPFOUR and any other process add 4.
                                        int needAdd = 4;
                                        if (BattleInfo.m_nProcess == client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_SELECT)
                                        {
                                            needAdd = 8;
                                        }
                                        else if (BattleInfo.m_nProcess == client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPEIGHT)
                                        {
                                            if (!m_BattleRecord.m_bIsInBattle)
                                            {
                                                //如果是海选那么不会增加
                                                needAdd = 4;
                                            }
                                            else
                                            {
                                                needAdd = 8;
                                            }

                                        }
                                        else if (BattleInfo.m_nProcess == client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPFOUR)
                                        {
                                            needAdd = 4;
                                        }
                                        // These placeholders are appended after the server entries
                                        // whatever their count. With two server entries during
                                        // SELECT, the list reaches ten, and the fill loop below
                                        // adds nothing.
                                        for (int i = 0; i < needAdd; ++i )
                                        {
                                            GuildBattleRecord record = GetNextBattleRecordInPool();
                                            record.m_dwGuildID = 0;
                                            record.m_strGuildName.replace(System.Text.Encoding.UTF8.GetBytes(LocalString.Instance.Get("GuildBattle_PesuoGuild")));
                                            record.m_dwRank = 0;
                                            record.m_nGroup = m_BattleRecord.m_nGroup;
                                            m_BattleRecord.m_oVecGuildBattleRecords.Add(record);
                                        }
                                    }
                                }
                                // Fills from the next slot up to eight and gives each entry its
                                // slot number as rank. With five entries, this adds ranks 6, 7 and
                                // 8. The two loops together take at most eight pool entries. The
                                // fill adds 8 minus the current count, and that count already
                                // includes the placeholders added above.
                                for (int i = m_BattleRecord.m_oVecGuildBattleRecords.Count + 1; i <= 8; ++i)
                                {
                                    GuildBattleRecord record = GetNextBattleRecordInPool();
                                    record.m_dwGuildID = 0;
                                    record.m_strGuildName.replace(System.Text.Encoding.UTF8.GetBytes(LocalString.Instance.Get("GuildBattle_NotRankedGuild")));
                                    record.m_dwRank = (uint)i;
                                    record.m_nGroup = m_BattleRecord.m_nGroup;
                                    m_BattleRecord.m_oVecGuildBattleRecords.Add(record);                                      
                                }
                            }
                        }
                        // Outside the main city, the reply is only cached and no view opens.
                        if (UIManager.singleton.IsInMainCity())
                        {
                            DlgGuildBattleAuditionMain.singleton.ShowView();
                        }                      
                        break;
                    }
                default:
                    {
                        // Every non-success result lands here, and m_BattleRecord keeps its
                        // previous value.
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattle_UnkonwError"));
                        break;
                    }
            }
        }
        /// <summary>
        /// Holds just the entries of the player's guild, taken from the last successful personal
        /// rank reply.
        /// </summary>
        PtcG2CRes_GuildBattlePersonalRecord m_PersonalRecordOfMyGuild = null;
        public PtcG2CRes_GuildBattlePersonalRecord PersonalRecordOfMyGuild
        {
            get
            {
                return m_PersonalRecordOfMyGuild;
            }
        }
        PtcG2CRes_GuildBattlePersonalRecord m_PersonalRecord = null;
        public PtcG2CRes_GuildBattlePersonalRecord PersonalRecord
        {
            get
            {
                return m_PersonalRecord;
            }
        }

        /// <summary>
        /// The number of entries requested comes from GameConfig, not from the caller.
        /// </summary>
        public void SendReqForPersonalRank(client.protocol.EGuildBattleGroup eGroup, client.protocol.EGuildBattleProcess eFightType)
        {
            m_Log.DebugFormat("SendReqForPersonalRank {0} {1}", eGroup, eFightType);
            var req = new PtcC2GReq_GuildBattlePersonalRecord();
            req.m_dwNum = (uint)GameConfig.Instance.GuildBattlePersonalRankQueryNum;
            req.m_nGroup = eGroup;
            req.m_nBattleProcess = eFightType;
            Client.Instance.Network.Send(req);
        }

        /// <summary>
        /// On success, stores the full list and builds a separate reply holding only the entries
        /// whose guild ID matches the player's guild. Then it refreshes the points dialog or opens
        /// it. When the player has no guild info, the filtered copy is not rebuilt and keeps its
        /// previous value.
        /// </summary>
        public void OnMsgServerForPersonalRank(PtcG2CRes_GuildBattlePersonalRecord msg)
        {
            m_Log.DebugFormat("OnMsgServerForPersonalRank {0} {1} {2} {3}", msg.m_nResult, msg.m_nGroup, msg.m_nBattleProcess, msg.m_oVecPersonalRecords.Count);
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        m_PersonalRecord = msg;
                        if (RoleGuild.Instance.PlayerGuildInfo != null)
                        {
                           // A new object for each reply keeps entries from earlier replies from
                           // piling up in the filtered list.
                           m_PersonalRecordOfMyGuild = new PtcG2CRes_GuildBattlePersonalRecord();
                           m_PersonalRecordOfMyGuild.m_nBattleProcess = msg.m_nBattleProcess;
                           m_PersonalRecordOfMyGuild.m_nGroup = msg.m_nGroup;
                           m_PersonalRecordOfMyGuild.m_nResult = msg.m_nResult;

                          foreach (var item in m_PersonalRecord.m_oVecPersonalRecords)
                          {
                              if (item.m_dwGuildID == RoleGuild.Instance.PlayerGuildInfo.m_dwGuildID)
                              {
                                  m_PersonalRecordOfMyGuild.m_oVecPersonalRecords.Add(item);
                              }
                          }
                        }
                        
                        if (UIManager.singleton.IsInMainCity())
                        {
                            // A visible dialog is refreshed in place; a hidden one is only made
                            // visible.
                            if (DlgGuildBattlePoint.singleton.IsVisible())
                            {
                                DlgGuildBattlePoint.singleton.Refresh();
                            }
                            else
                            {
                                DlgGuildBattlePoint.singleton.SetVisible(true); ;
                            }
                        }    
                        break;
                    }
                default:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattle_UnkonwError"));
                        break;
                    }
            }
        }

        /// <summary>
        /// Starts as an empty message so BatleList is not null before the first reply, but Reset
        /// sets it to null.
        /// </summary>
        PtcG2CRes_GuildBattleList m_BattleList = new PtcG2CRes_GuildBattleList();
        public PtcG2CRes_GuildBattleList BatleList
        {
            get
            {
                return m_BattleList;
            }
        }

        public void SendReqForRankList()
        {
            m_Log.DebugFormat("SendReqForGuildRankList");
            var req = new PtcC2GReq_GuildBattleList();
            Client.Instance.Network.Send(req);
        }

        /// <summary>
        /// Has no result check: any reply replaces the cached list and updates the rank dialog in
        /// the main city.
        /// </summary>
        public void OnMsgServerGuildBattleRankList(PtcG2CRes_GuildBattleList msg)
        {
            m_Log.DebugFormat("OnMsgServerGuildBattleRankList {0}", msg.m_oVecGuildList.Count);
            m_BattleList = msg;
            if (UIManager.singleton.IsInMainCity())
            {
                // When the dialog was hidden, it is both opened and refreshed, so it shows this
                // reply's data.
                if (!DlgGuildBattleAuditionRank.singleton.IsVisible())
                {
                    DlgGuildBattleAuditionRank.singleton.SetVisible(true);
                    DlgGuildBattleAuditionRank.singleton.Refresh();
                }
                else
                {
                    DlgGuildBattleAuditionRank.singleton.Refresh();
                }
            }
        }

        /// <summary>
        /// Starts as an empty message, becomes null after Reset or after a reply with an unexpected
        /// result.
        /// </summary>
        PtcG2CRes_GuildBattleProcessInfo m_CurBattle = new PtcG2CRes_GuildBattleProcessInfo();
        public PtcG2CRes_GuildBattleProcessInfo BattleProcess
        {
            get
            {
                return m_CurBattle;
            }
        }

        public void SendReqForGuildBattleCurrentFightInfo(client.protocol.EGuildBattleGroup eGroup)
        {
            m_Log.DebugFormat("SendReqForGuildBattle {0}", eGroup );
            var req = new PtcC2GReq_GuildBattleProcessInfo();
            req.m_nGroup = eGroup;
            Client.Instance.Network.Send(req);
        }

        
        /// <summary>
        /// Success and GROUP_EMPTY both store the reply and show the course dialog. Season end only
        /// shows a message and keeps the old data. Any other result clears the cache.
        /// </summary>
        public void OnMsgServerForBattleProcessInfo(PtcG2CRes_GuildBattleProcessInfo msg)
        {
            m_Log.DebugFormat("OnMsgServerForBattleProcessInfo {0} {1} {2} {3}", msg.m_nResult, msg.m_dwBattleStartTime, msg.m_nBattleProcess, msg.m_nGroup, msg.m_oVecBattleTeamInfo.Count);
            switch (msg.m_nResult )
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        m_CurBattle = msg;
                        // Reorders the teams only in the final, and only when at least two teams
                        // are present and the second is marked as the winner group.
                        if (m_CurBattle.m_nBattleProcess == EGuildBattleProcess.EGUILDBATTLEPROCESS_FINAL && m_CurBattle.m_oVecBattleTeamInfo.Count >=2 && m_CurBattle.m_oVecBattleTeamInfo[1].m_bWinnerGroup)
                        {
                            //为了在总决赛界面排列为前者是 勇士组 后面是智谋组 需要在这里处理一下
                            var team0 = m_CurBattle.m_oVecBattleTeamInfo[0];
                            var team1 = m_CurBattle.m_oVecBattleTeamInfo[1];
                            // Clearing and re-adding keeps just the first two teams. Any entries
                            // after index 1 are dropped.
                            m_CurBattle.m_oVecBattleTeamInfo.Clear();
                            m_CurBattle.m_oVecBattleTeamInfo.Add(team1);
                            m_CurBattle.m_oVecBattleTeamInfo.Add(team0);
                        }
                        if (UIManager.singleton.IsInMainCity())
                        {
                            if (DlgGuildBattleCourseMain.singleton.IsVisible())
                            {
                                DlgGuildBattleCourseMain.singleton.Refresh();
                            }
                            else
                            {
                                DlgGuildBattleCourseMain.singleton.SetVisible(true);
                            }
                        }  
                        break;
                    }
                // The cached process info is left unchanged, and no dialog is opened or refreshed.
                case EMsgResult.WM_GUILD_BATTLE_END:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattle_Season_End"));
                        m_Log.Info("Battle End and show ChooseView of This Season Record");
                        break;
                    }
                case EMsgResult.WM_GUILD_BATTLE_GROUP_EMPTY:
                    {
                        // Stored the same way as success, but without the final-stage reordering.
                        m_CurBattle = msg;
                        if (UIManager.singleton.IsInMainCity())
                        {
                            if (DlgGuildBattleCourseMain.singleton.IsVisible())
                            {
                                DlgGuildBattleCourseMain.singleton.Refresh();
                            }
                            else
                            {
                                DlgGuildBattleCourseMain.singleton.SetVisible(true);
                            }
                        } 
                        break;
                    }
                default:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattle_UnkonwError"));
                        // Unlike the other branches, the dialog is refreshed without a main-city
                        // check, and only when it is already visible. It then reads a null
                        // BattleProcess.
                        m_CurBattle = null;
                        if (DlgGuildBattleCourseMain.singleton.IsVisible())
                        {
                            DlgGuildBattleCourseMain.singleton.Refresh();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Starts as an empty message, becomes null on Reset, and is replaced only by a successful
        /// reply.
        /// </summary>
        PtcG2CRes_GuildBattleFightInfo m_FightInfo = new PtcG2CRes_GuildBattleFightInfo();
        public PtcG2CRes_GuildBattleFightInfo MyGuildFightInfo
        {
            get
            {
                return m_FightInfo;
            }
        }
        public void SendReqForMyGuildBattleFightInfo()
        {
            m_Log.Debug("SendReqForMyGuildBattleFightInfo");
            var req = new PtcC2GReq_GuildBattleFightInfo();
            Client.Instance.Network.Send(req);
        }

        /// <summary>
        /// On success, stores the fight info and shows the VS dialog. Each known failure shows its
        /// own message and hides the dialog. NO_GUILD and GUILD_NOT_IN_FIGHT show the same text.
        /// m_FightInfo keeps its previous value on any failure.
        /// </summary>
        public void OnMsgServerFoMyGuildBattleFightInfo(PtcG2CRes_GuildBattleFightInfo msg)
        {
            m_Log.DebugFormat("OnMsgServerFoMyGuildBattleFightInfo {0}", msg.m_nResult);
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        m_FightInfo = msg;
                        if (UIManager.singleton.IsInMainCity())
                        {
                            if (!DlgGuildBattleVs.singleton.IsVisible())
                            {
                                DlgGuildBattleVs.singleton.SetVisible(true);
                            }
                            else
                            {
                                DlgGuildBattleVs.singleton.Refresh();
                            }
                        }  
                        break;
                    }
                case EMsgResult.WM_GUILD_BATTLE_NOT_START:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattle_Battle_Not_Start"));
                        DlgGuildBattleVs.singleton.SetVisible(false);
                        break;
                    }
                case EMsgResult.WM_GUILD_BATTLE_GUILD_NOT_IN_FIGHT:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattle_Battle_Not_Enter"));
                        DlgGuildBattleVs.singleton.SetVisible(false);
                        break;
                    }
                case EMsgResult.WM_GUILD_BATTLE_NO_GUILD:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattle_Battle_Not_Enter"));
                        DlgGuildBattleVs.singleton.SetVisible(false);
                        break;
                    }
                default:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattle_UnkonwError"));
                        DlgGuildBattleVs.singleton.SetVisible(false);
                        break;
                    }
            }
        }

        //=================================
        //活动奖励相关
        //=================================

        protected int GetAwardClassPersonal(client.protocol.EGuildBattleProcess eFightType, int rank)
        {
            // Maps a stage and a personal rank to a reward class. The base comes from the stage
            // and is then offset by rank minus 1. Example: the top four at rank 2 gives 29 + 1 =
            // 30. A stage other than the three listed keeps base 0, so rank 1 gives class 0. A
            // rank outside 1..3 gives -1.
            int retClassIdx = -1;
            int classBasePersonal = 0;
            //八强
            if (eFightType == client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPEIGHT)
            {
                classBasePersonal = (int)AwardIdx.PersonalAwardBegin8;
            }
            if (eFightType == client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_TOPFOUR)
            {
                classBasePersonal = (int)AwardIdx.PersonalAwardBegin4;
            }
            if (eFightType == client.protocol.EGuildBattleProcess.EGUILDBATTLEPROCESS_FINAL)
            {
                classBasePersonal = (int)AwardIdx.PersonalAwardBegin;
            }

            // Only ranks 1 to 3 have personal rewards. Any other rank leaves the class at -1.
            if (rank >= 1 && rank <= 3)
            {
                retClassIdx = classBasePersonal + rank - 1;
            }
            return retClassIdx;

        }
        /// <summary>
        /// Has no range check: rank 1 gives 18 and rank 8 gives 25, while rank 0 gives 17 and rank
        /// 9 gives 26.
        /// </summary>
        protected int GetAwardClassChief(int rank)
        {
            return (int)AwardIdx.ChairmanAwardBegin + rank - 1;
        }
        /// <summary>
        /// Has no range check: rank 1 gives 10 and rank 8 gives 17.
        /// </summary>
        protected int GetAwardClassAll(int rank)
        {
            return (int)AwardIdx.AllAwardBegin + rank - 1;
        }
        /// <summary>
        /// The raw enum value is the map index. This matches Init, which builds maps for values 0
        /// to 2.
        /// </summary>
        protected int GetGroupIdx(client.protocol.EGuildBattleGroup eGroup)
        {
            return (int)eGroup;
            
            
        }

        /// <summary>
        /// Returns null when the group index is outside the maps, when no map is present, or when
        /// the class is not in that group's map. This covers every lookup made before Init or after
        /// Release.
        /// </summary>
        protected DataReward GetReward(int groupid, int awardClassidx)
        {
            if (groupid >=0 && groupid < m_AwardMap.Count && m_AwardMap[groupid] != null && m_AwardMap[groupid].ContainsKey(awardClassidx))
            {
                return m_AwardMap[groupid][awardClassidx];
            }
            return null;
        }

        /// <summary>
        /// 获取个人奖励
        /// </summary>
        /// <param name="eGroup">金银铜哪个组</param>
        /// <param name="eFightType"></param>
        /// <param name="rank">个人排名</param>
        /// <returns></returns>
        public DataReward GetBattleAwardPersonal(client.protocol.EGuildBattleGroup eGroup, client.protocol.EGuildBattleProcess eFightType, int rank)
        {
            // Combines the group index with the stage-and-rank class. A class of -1 for a rank
            // above 3 is looked up like any other key.
            var groupid = GetGroupIdx(eGroup);
            var awardClass = GetAwardClassPersonal(eFightType, rank);
            return GetReward(groupid, awardClass);
        }
        /// <summary>
        /// 获取会长奖励
        /// </summary>
        /// <param name="eGroup"></param>
        /// <param name="rank"></param>
        /// <returns></returns>
        public DataReward GetBattleAwardGuildChief(client.protocol.EGuildBattleGroup eGroup, int rank)
        {
            // Chairman rewards take the class as 18 plus rank minus 1, looked up in the group's
            // map.
            var groupIdx = GetGroupIdx(eGroup);
            var awardClass = GetAwardClassChief(rank);
            return GetReward(groupIdx, awardClass);
        }
        /// <summary>
        /// 获取军团全体奖励
        /// </summary>
        /// <param name="eGroup"></param>
        /// <param name="rank"></param>
        /// <returns></returns>
        public DataReward GetBattleAwardAll(client.protocol.EGuildBattleGroup eGroup, int rank)
        {
            // Guild-wide rewards take the class as 10 plus rank minus 1, looked up in the group's
            // map.
            var groupIdx = GetGroupIdx(eGroup);
            var awardClass = GetAwardClassAll(rank);
            return GetReward(groupIdx, awardClass); 
        }

        /// <summary>
        /// 获取对局类型名字
        /// </summary>
        /// <param name="eFightType"></param>
        /// <returns></returns>
        public string GetBattleFightName(client.protocol.EGuildBattleProcess eFightType)
        {
            // The localization key ends in the numeric enum value, so each process needs its own
            // numbered entry in the string table.
            return LocalString.Instance.Get(string.Format("GuildBattle_FightTypeName_{0}", (int)eFightType));
        }


        /// <summary>
        /// 获取组类型名字
        /// </summary>
        /// <param name="eGroup"></param>
        /// <returns></returns>
        public string GetBattleGroupName(client.protocol.EGuildBattleGroup eGroup)
        {
           // Built the same way as the fight name, using the numeric group value.
           return LocalString.Instance.Get(string.Format("GuildBattle_GroupName_{0}", (int)eGroup));
        }
        //履行分为活动期间和非活动期间
        //活动期间可以进行布阵设置
        //非活动期间可以查看往届的战绩和就战绩

        public bool ShowGuildUI()
        {
            // Picks the entry view from the cached info and returns whether a view was requested.
            // Without info, or in a state other than EMPTY, CHOOSE or FIGHT, it shows a message
            // and returns false.
            if (BattleInfo != null)
            {
                if (BattleInfo.m_nState == client.protocol.EGuildBattleState.EGUILDBATTLESTATE_EMPTY)
                {
                    // In the EMPTY state, season 1 shows the activity notice. Any other season
                    // goes to the past-results view.
                    if (BattleInfo.m_dwServerSeason == 1)
                    {
                        //展现活动简介
                        DlgGuildBattleNotice.singleton.SetVisible(true);
                    }
                    else
                    {                
                        //之前届都展现战绩
                        DlgGuildBattleAuditionMain.singleton.TryShowBattleMainView();
                    }
                }
                else if (BattleInfo.m_nState == client.protocol.EGuildBattleState.EGUILDBATTLESTATE_CHOOSE || BattleInfo.m_nState == client.protocol.EGuildBattleState.EGUILDBATTLESTATE_FIGHT)
                {
                    DlgGuildBattleAuditionMain.singleton.TryShowBattleMainView();
                }
                else
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattle_InvalidState"));
                    m_Log.ErrorFormat("ShowGuildUI InvalidState {0}", BattleInfo.m_nState);
                    return false;
                }
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBattle_NoInfo"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the round result and looks for the first team entry where the player's guild is
        /// either side. A match sets the flag that Update uses to open the result dialog. With no
        /// guild or no match, BattleTeamResult keeps its previous value.
        /// </summary>
        public void OnBattleFightRoundEnd(PtcG2CNtf_GuildBattleTeamResult msg)
        {
            m_Log.DebugFormat("TeamResult {0} {1}", msg.m_nBattleProcess, msg.m_oVecTeamResult.Count);
            m_BattleTeamResult = msg;
            //找出自己军团的对决情况出来
            if (RoleGuild.Instance.PlayerGuildInfo != null)
            {
                var guildid = RoleGuild.Instance.PlayerGuildInfo.m_dwGuildID;
                m_Log.DebugFormat("TeamResult MyGuild {0}", guildid);
                foreach (var item in msg.m_oVecTeamResult)
                {
                    m_Log.DebugFormat("TeamResult {0} {1}", item.m_oGuildBattleTeam.m_dwGuildID1, item.m_oGuildBattleTeam.m_dwGuildID2);
                    if (item.m_oGuildBattleTeam.m_dwGuildID1 == guildid || item.m_oGuildBattleTeam.m_dwGuildID2 == guildid)
                    {
                        m_Log.Debug("TeamResult FindIn");
                        bShowBattleResult = true;
                        BattleTeamResult = item;
                        break;
                    }
                }
            }
            // The VS dialog is hidden and auto-show is cancelled whether or not the player's guild
            // was found.
            DlgGuildBattleVs.singleton.SetVisible(false);
            AutoShowVS = false;
        }
        
        /// <summary>
        /// Handles two deferred actions each time it is called, so dialogs can wait until the
        /// player is in the main city.
        /// </summary>
        public void Update()
        {
            if (bShowBattleResult)
            {
                //如果参赛军团里面有自己 设置一下
                if (UIManager.singleton.IsInMainCity() && !DlgGuildBattleClearing.singleton.IsVisible())
                {
                    DlgGuildBattleClearing.singleton.SetVisible(true);
                    bShowBattleResult = false;
                }
            }
            if (AutoShowVS)
            {
                if (BattleInfo != null)
                {
                    // An ended season cancels the pending request without sending it.
                    if (BattleInfo.m_bIsSeasonEnd)
                    {
                        AutoShowVS = false;
                        return;
                    }
                    // Outside the main city, the flag stays set so a later call sends the request.
                    // Inside it, the request is sent once and the flag is cleared.
                    if (UIManager.singleton.IsInMainCity())
                    {
                        SendReqForMyGuildBattleFightInfo();
                        AutoShowVS = false;
                    }
                }
                else
                {
                    // With no battle info cached, the pending request is dropped instead of sent.
                    AutoShowVS = false;
                }
            }
        }
    }
}
