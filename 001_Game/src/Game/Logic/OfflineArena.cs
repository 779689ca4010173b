/*
 * Runs the client side of an arena duel against a stored copy of another player's fighter or a
 * generated NPC, through one shared singleton. OpenArena asks the server for the player's own
 * arena info and an opponent list, and each reply fills fields here and refreshes the arena
 * dialogs. The enter-arena reply loads the arena map and receives the outcome flag. It scales the
 * opponent's stats toward that outcome, creates the mirror character and starts the stage machine.
 * From then on Update moves through the ArenaMode stages each frame, using the shared m_LeftTime
 * countdown. It sends the fight result until the server's reply moves the arena to LeaveStage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.Data;
using Game.UI;
using Game.Common;
using System.Text;
using client.protocol;

namespace Game.Logic
{
    sealed class OfflineArena
    {
        /// <summary>
        /// Stages are handled by Update in the order InitStage, PrepareStage, ActionStage,
        /// ShowResultStage, ForceResultStage, then LeaveStage once the server answers the fight
        /// result; None means no stage runs.
        /// </summary>
        public enum ArenaMode
        {
            None,
            InitStage,
            PrepareStage,
            ActionStage,
            ShowResultStage,
            ForceResultStage, 
            LeaveStage,
        }

        /// <summary>
        /// Time.time of the last accepted OpenArena call, used to drop repeat calls within half a
        /// second.
        /// </summary>
        private float m_fOpenArenaTime;
        public const float m_DullTime = 0.2f;
        /// <summary>
        /// Eager singleton; the private constructor keeps Instance as the only object.
        /// </summary>
        static readonly OfflineArena m_Instance = new OfflineArena();
        /// <summary>
        /// Deferred open request: Update calls OpenArena once the arena dialog is hidden and the UI
        /// is in the main city, then clears this flag.
        /// </summary>
        public bool m_bShowArena = false;
        /// <summary>
        /// False until the first self-info reply has been handled, so the notification check there
        /// runs only on that first reply; Reset clears it again.
        /// </summary>
        public bool m_bInfoInitialed = false;

        public const int MaxRankListCount = 10;

        private OfflineArena() { }
        public static OfflineArena Instance { get { return m_Instance; } }

        public ArenaMode m_CurrArenaMode = ArenaMode.None;

        public  bool m_bArenaWin;

        /// <summary>
        /// Set by CreatePlayerMirror; the stage handlers, positioning and result code dereference
        /// it while in the arena.
        /// </summary>
        public PlayerMirror m_PlayerMirror = null; 
        public bool m_bInOfflineArena = false;
        /// <summary>
        /// Scene object found by name in Update and hidden while in the arena; nulled on enter and
        /// leave so the lookup repeats in the next map.
        /// </summary>
        private GameObject m_ExitObject = null;
        public FightProperty m_FightProperty = null;
        /// <summary>
        /// The chosen opponent. This class only reads it, for the mirror's id and name, NPC stat
        /// ratio and result message, so it must be set before the enter reply arrives.
        /// </summary>
        public ClientMatchInfo m_MatchInfo = null;
        /// <summary>
        /// Opponent list shown by the arena dialog; the match reply pads it to at least five
        /// entries.
        /// </summary>
        public List<ClientMatchInfo> m_MatchInfoList = new List<ClientMatchInfo>();
        
        /// <summary>
        /// Seconds left in the current stage. Update lowers it after running the stage handler and
        /// clamps it at 0, so stage handlers test for exactly 0.0f.
        /// </summary>
        public float m_LeftTime = 0.0f;

        /// <summary>
        /// Cached first row of the arena battle table, loaded on demand by ArenaConfig.
        /// </summary>
        private DataArenabattleconfig m_ArenaConfig = null;

        /// <summary>
        /// Own arena rank from the self-info reply; GetRankString shows 0 as not entered.
        /// </summary>
        public UInt16 m_iMyRank;
        public UInt32 m_iMyPkPoint;
        public UInt32 m_iMyScore;
        /// <summary>
        /// Written through CountLeft so that every change also refreshes the arena dialog.
        /// </summary>
        private UInt16 m_wCountLeft;
        public UInt32 m_wChargeCountLeft;
        public int m_leftChallengeTime;     // 剩余挑战时间 剩余挑战cd
        /// <summary>
        /// Time.time when the last self-info reply was stored, recorded together with
        /// m_leftChallengeTime.
        /// </summary>
        public float m_lastRecvTime;
        public Byte m_bDoubleType;

        /// <summary>
        /// Entry point for opening the arena. It gives up when the system is not unlocked (showing
        /// a tip) or when called again within 0.5 s, e.g. calls at 10.0 s and 10.3 s send only
        /// once. It then sends two independent requests whose replies arrive through
        /// OnMsgServerResSelfInfo and OnMsgServerResArenaMatch.
        /// </summary>
        public void OpenArena()
        {
            if (!SystemOpening.Instance.TrySystemOpenWithTip((int)SystemOpening.SystemName.Arena))
            {
                return;
            }

            if (Time.time - m_fOpenArenaTime < 0.5f)
            {
                return;
            }
            m_fOpenArenaTime = Time.time;

            Function.CheckIfNeedReconnect();
            SendMsgReqSelfInfo();
            RefreshMatchList();
        }

        public void RefreshMatchList()
        {
            SendMsgReqArenaMatch();
        }

        public void SendMsgReqArenaMatch()
        {
            PtcC2GReq_ArenaMatch msg = new PtcC2GReq_ArenaMatch();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Rebuilds m_MatchInfoList from the server list and tops it up with generated NPCs until
        /// it has five entries. For example, three players from the server get two NPCs added. A
        /// longer list is kept whole. Then it sorts the list and shows the arena dialog, or
        /// refreshes it if the dialog is already open.
        /// </summary>
        public void OnMsgServerResArenaMatch(PtcG2CRes_ArenaMatch msg)
        {
            DlgBase<DlgRealArenaMain, DlgRealArenaMainBehaviour>.singleton.SetVisible(false);
            m_MatchInfoList.Clear();
            foreach (var data in msg.m_oVecClientMatchInfo)
            {
                m_MatchInfoList.Add(data);
            }

            while (m_MatchInfoList.Count < 5)
            {
                m_MatchInfoList.Add(GenerateNpcMatchInfo());
            }

            // Real players come first, ordered by ascending rank number, followed by NPCs ordered
            // by descending fight power.
            m_MatchInfoList.Sort(SortMatchInfoByFightPower);

            if (!DlgBase<DlgArena, DlgArenaBehaviour>.singleton.IsVisible())
                DlgBase<DlgArena, DlgArenaBehaviour>.singleton.SetVisible(true);
            else
                DlgBase<DlgArena, DlgArenaBehaviour>.singleton.RefreshMatchList();
        }
        /// <summary>
        /// Returns an index into m_MatchInfoList through up to four passes. Pass one wants a real
        /// player not stronger than me and ranked at or above my rank number, preferring the
        /// smallest rank. Example: my rank 50 and power 1000, entries A (rank 40, power 900) and C
        /// (rank 60, power 800) give A. Without A, pass two takes C, the smallest rank at or below
        /// mine that is not stronger. Passes three and four are described below, and index 4 is the
        /// last fallback.
        /// </summary>
        public int GetRecommendChallengeTarget()
        {
            int target = -1;

            // Starting at my own rank lets pass one accept only rank numbers up to mine; the <=
            // test means a later entry with an equal rank replaces an earlier one.
            UInt32 maxRankOfAtkAgainst = m_iMyRank;

            for (int i = 0; i < m_MatchInfoList.Count; i++)
            {
                ClientMatchInfo info = m_MatchInfoList[i];

                if (!info.m_bisNPC && info.m_dwFightPower <= PlayerRole.Instance.FightPower)
                {
                    if (info.m_wRank <= maxRankOfAtkAgainst)
                    {
                        target = i;
                        maxRankOfAtkAgainst = info.m_wRank;
                    }
                }
            }

            if (target >= 0)
                return target;

            // Larger than any UInt16 rank, so the first qualifying entry in pass two is always
            // taken.
            maxRankOfAtkAgainst = 1000000;
            for (int i = 0; i < m_MatchInfoList.Count; i++)
            {
                ClientMatchInfo info = m_MatchInfoList[i];

                if (!info.m_bisNPC && info.m_wRank >= m_iMyRank && info.m_dwFightPower <= PlayerRole.Instance.FightPower)
                {
                    if (info.m_wRank < maxRankOfAtkAgainst)
                    {
                        maxRankOfAtkAgainst = info.m_wRank;
                        target = i;
                    }
                }
            }

            if (target >= 0)
                return target;

            // Pass three picks the NPC with the lowest fight power; it does not return, so pass
            // four can still replace its choice.
            UInt32 minFightPower = UInt32.MaxValue;
            for (int i = 0; i < m_MatchInfoList.Count; i++)
            {
                ClientMatchInfo info = m_MatchInfoList[i];
                if (info.m_bisNPC)
                {
                    if (info.m_dwFightPower < minFightPower)
                    {
                        minFightPower = info.m_dwFightPower;
                        target = i;
                    }
                }
            }

            // Pass four looks for a real player ranked at or above me who is at least as strong,
            // taking the largest rank number (the nearest one above me). A hit here replaces the
            // NPC chosen in pass three.
            maxRankOfAtkAgainst = 0;
            for (int i = 0; i < m_MatchInfoList.Count; i++)
            {
                ClientMatchInfo info = m_MatchInfoList[i];

                if (!info.m_bisNPC && info.m_wRank <= m_iMyRank && info.m_dwFightPower >= PlayerRole.Instance.FightPower)
                {
                    if (info.m_wRank > maxRankOfAtkAgainst)
                    {
                        maxRankOfAtkAgainst = info.m_wRank;
                        target = i;
                    }
                }
            }
            if (target >= 0)
                return target;

            // Reached only when no pass matched; index 4 exists because the match reply pads the
            // list to five entries.
            if (target < 0)
                target = 4;
            return target;
        }

        /// <summary>
        /// Comparator for List.Sort: a real player sorts before an NPC, two real players compare by
        /// rank number ascending, and two NPCs compare by fight power descending.
        /// </summary>
        public int SortMatchInfoByFightPower(ClientMatchInfo info1, ClientMatchInfo info2)
        {
            if (!info1.m_bisNPC && !info2.m_bisNPC)
            {
                if (info1.m_wRank < info2.m_wRank)
                    return -1;
                else if (info1.m_wRank > info2.m_wRank)
                    return 1;
                else
                    return 0;
            }
            else if (info1.m_bisNPC && !info2.m_bisNPC)
                return 1;
            else if (!info1.m_bisNPC && info2.m_bisNPC)
                return -1;
            else
            {
                if (info1.m_dwFightPower < info2.m_dwFightPower)
                    return 1;
                else if (info1.m_dwFightPower > info2.m_dwFightPower)
                    return -1;
                else
                    return 0;
            }
        }

        public void SendMsgReqEnterArena(bool bIsNpc, uint playerID)
        {
            PtcC2GReq_EnterArena msg = new PtcC2GReq_EnterArena();
            msg.m_bIsNpc = bIsNpc;
            msg.m_dwSelectRoleID = playerID;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On result 0 this loads the arena map first, because ChangeMap reads ArenaConfig. It
        /// stores the outcome flag before ChangeFightProperty, which reads it. It creates the
        /// mirror before positioning, which dereferences m_PlayerMirror. Any other result only
        /// shows a message for the matching error code and leaves the arena state untouched.
        /// </summary>
        public void OnMsgServerResEnterArena(PtcG2CRes_EnterArena msg)
        {
            if (msg.m_wResult == 0)
            {
                Ectype.Instance.m_bSingleEctype = false;
                Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Ectype);
                ChangeMap();
                // The fight outcome arrives with the enter reply; it steers the stat scaling below
                // and which fighter UpdateActionMode kills.
                m_bArenaWin = msg.m_bIsWin;
                if (msg.m_bIsNpc)
                    GenerateNpcPlayerMirrorProperty(ref msg.m_oFightProperty);
                m_FightProperty = msg.m_oFightProperty;
                ChangeFightProperty(ref m_FightProperty);                
                CreatePlayerMirror(m_FightProperty);

                m_bInOfflineArena = true;
                m_ExitObject = null;
                if (DlgBase<DlgArena, DlgArenaBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgArena, DlgArenaBehaviour>.singleton.SetVisible(false);
                }

                if (DlgBase<DlgArenaRanking, DlgArenaRankingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgArenaRanking, DlgArenaRankingBehaviour>.singleton.SetVisible(false);
                }

                Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);

                // Places both fighters at the configured spots facing each other; UpdateInitStage
                // repeats this on the first arena frame.
                DataArenabattleconfig arenaConfig = OfflineArena.Instance.ArenaConfig;
                if (arenaConfig != null)
                {
                    PlayerRole.Instance.VerifyPos(arenaConfig.MePosX, arenaConfig.MePosY);
                    m_PlayerMirror.VerifyPos(arenaConfig.OtherPosX, arenaConfig.OtherPosY);
                    PlayerRole.Instance.SetFaceDirection(arenaConfig.OtherPosX, arenaConfig.MePosX);
                    m_PlayerMirror.SetFaceDirection(arenaConfig.MePosX, arenaConfig.OtherPosX);
                }

                // Goes through the CountLeft setter so the dialog shows the new remaining count.
                CountLeft = msg.m_wCountLeft;
                // InitStage runs on the next Update no matter what m_LeftTime holds, and it sets
                // its own 2 s prepare time.
                m_CurrArenaMode = ArenaMode.InitStage;
                m_LeftTime = 2.0f;
            }
            else if (msg.m_wResult == (UInt16)EnumGameConfig.ERRORCODE_NO_ARENA_CNT)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OfflineArena_Error_No_Challenge_Count"));
            }
            else if (msg.m_wResult == (UInt16)EnumGameConfig.ERRORCODE_ARENA_CD)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OfflineArena_Error_InCD"));
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
            }
        }

        /// <summary>
        /// Sends the leave request and returns to the main city right away, without waiting for any
        /// reply.
        /// </summary>
        public void SendMsgReqLeaveArena()
        {
            PtcC2GReq_LeaveArena msg = new PtcC2GReq_LeaveArena();
            Client.Instance.Network.Send(msg);
            m_ExitObject = null;
            Ectype.Instance.PlayerRoleLeaveEctypeToMainCity();
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
        }

        /// <summary>
        /// Stops the stage machine and hides the four duel dialogs; m_PlayerMirror and the match
        /// data are left as they are.
        /// </summary>
        public void ClearAllUI()
        {
            m_CurrArenaMode = ArenaMode.None;
            m_bInOfflineArena = false;

            DlgBase<DlgArenaMe, DlgArenaMeBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgArenaCountdown, DlgArenaCountdownBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgArenaResult, DlgArenaResultBehaviour>.singleton.SetVisible(false);
           
        }

        public void SendMsgReqSelfInfo()
        {
            PtcC2GReq_SelfArenaInfo msg = new PtcC2GReq_SelfArenaInfo();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Stores the self-info fields, with the fight interval kept as the remaining challenge
        /// cooldown, and refreshes the arena dialog. Only on the first reply since the last Reset
        /// does it ask the notification center to recheck, and only when challenges remain and the
        /// cooldown is 0.
        /// </summary>
        public void OnMsgServerResSelfInfo(PtcG2CRes_SelfArenaInfo msg)
        {
            m_iMyRank = msg.m_wRank;
            m_iMyPkPoint = msg.m_dwPkPoint;
            m_iMyScore = msg.m_dwScore;
            CountLeft = msg.m_wCountLeft;
            m_wChargeCountLeft = msg.m_wChargeCountLeft;
            m_leftChallengeTime = (int)msg.m_dwFightInterval;
            m_bDoubleType = msg.m_btDoubleType;
            m_lastRecvTime = Time.time;

            DlgBase<DlgArena, DlgArenaBehaviour>.singleton.RefreshMyInfo();

            if (!m_bInfoInitialed)
            {
                if (m_wCountLeft > 0 && m_leftChallengeTime == 0)
                {
                    NotifyCenter.Instance.CheckNotifyItems();
                }
            }

            m_bInfoInitialed = true;
        }

        public void SendMsgReqAddArenaCount()
        {
            PtcC2GReq_AddArenaCount msg = new PtcC2GReq_AddArenaCount();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Handles the buy-challenge reply: on success it updates both counters (the remaining
        /// count goes through CountLeft), on the no-gold code it opens the shop's not-enough-gold
        /// prompt, and every other code only shows a matching message.
        /// </summary>
        public void OnMsgServerResAddArenaCount(PtcG2CRes_AddArenaCount msg)
        {
            switch (msg.m_wResult)
            {
                case (UInt16)EnumGameConfig.ERRORCODE_OK:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OfflineArena_Buy_ChallengeCount_Success"));
                    CountLeft = msg.m_wCountLeft;
                    m_wChargeCountLeft = msg.m_wChargeCountLeft;
                    break;
                case (ushort)EnumGameConfig.ERRORCODE_ADD_ARENA_NO_GOLD:
                    {
                        ShopCommodityManager.Instance.ShowNoEnoughUnlockGold();
                    }
                    break;
                case (UInt16)EnumGameConfig.ERRORCODE_NO_ARENA_ADD_CNT:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OfflineArena_Error_No_Charge_Count"));
                    break;
                case (UInt16)EnumGameConfig.ERRORCODE_ARENA_COUNT_FULL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OfflineArena_Buy_ChallengeCount_Full"));
                    break;
                default:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    break;
            }
        }

        public void SendMsgReqArenaFightResult(bool bWin, bool bNpc, uint playerID)
        {
            PtcC2GReq_ArenaFightResult msg = new PtcC2GReq_ArenaFightResult();
            msg.m_bIsWin = bWin;
            msg.m_bIsNPC = bNpc;
            msg.m_dwFightRoleID = playerID;

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Stops the fight assistant and the mirror's state machine and shows the result dialog.
        /// Switching to LeaveStage, whose handler does nothing, is what ends the resend loop in
        /// UpdateForceResultMode.
        /// </summary>
        public void OnMsgServerResArenaFightResult(PtcG2CRes_ArenaFightResult msg)
        {
            m_CurrArenaMode = ArenaMode.None;

            FightAssistant.Instance.Stop();

            m_PlayerMirror.ReleaseFSM();
            DlgBase<DlgArenaResult, DlgArenaResultBehaviour>.singleton.ShowResult(msg);
            m_CurrArenaMode = ArenaMode.LeaveStage;
        }

        public void SendMsgReqArenaFightRecord()
        {
            PtcC2GReq_ArenaFightRecord msg = new PtcC2GReq_ArenaFightRecord();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Orders records newest first: a larger m_dwFightTime sorts earlier.
        /// </summary>
        public int SortFightRecordByTime(FightRecord data1, FightRecord data2)
        {
            if (data1.m_dwFightTime > data2.m_dwFightTime)
                return -1;
            if (data1.m_dwFightTime < data2.m_dwFightTime)
                return 1;
            return 0;
        }

        /// <summary>
        /// Sorts the server's list in place before handing it to the log dialog.
        /// </summary>
        public void OnMsgServerResFightRecord(PtcG2CRes_ArenaFightRecord msg)
        {
            msg.m_oVecFightRecord.Sort(SortFightRecordByTime);
            DlgBase<DlgArenaLog, DlgArenaLogBehaviour>.singleton.ShowLog(msg.m_oVecFightRecord);
        }

        public void SendMsgReqArenaAwardState()
        {
            PtcC2GReq_ArenaAwardState msg = new PtcC2GReq_ArenaAwardState();
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerResArenaAwardState(PtcG2CRes_ArenaAwardState msg)
        {
            DlgBase<DlgArenaAward, DlgArenaAwardBehaviour>.singleton.ShowInfo(msg.m_oVecArenaAwardState);
        }

        /// <summary>
        /// Page and count are cast to byte; values above 255 wrap, e.g. 300 is sent as 44.
        /// </summary>
        public void SendMsgReqArenaRankList(int pageIndex, int itemCount)
        {
            PtcC2GReq_ArenaRankList msg = new PtcC2GReq_ArenaRankList();
            msg.m_btCount = (byte)itemCount;
            msg.m_btPage = (byte)pageIndex;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerResArenaRankList(PtcG2CRes_ArenaRankList msg)
        {            
            DlgBase<DlgArenaRanking, DlgArenaRankingBehaviour>.singleton.RefreshRankList(msg);
            
        }

        /// <summary>
        /// Finds the grade for a score by walking the grade table from the end to the last row
        /// whose ArenaScore is at most the score, which expects rows in rising score order. With
        /// thresholds 50/100/300 for grades 1/2/3, a score of 150 gives grade 2, leftScore 50 and
        /// deltaScore 200. A score of 400 hits the top row and returns 0/0. A score of 30 matches
        /// no row and gives grade 0, leftScore 30 and deltaScore 50.
        /// </summary>
        public static void GetRankInfoByGrade(int score, ref int rank, ref int leftScore, ref int deltaScore)
        {
            int count = DataArenagradeManager.Instance.DataList.Count;
            for (int i = count - 1; i >= 0; --i)
            {
                DataArenagrade data = DataArenagradeManager.Instance.DataList[i];
                if (data.ArenaScore <= score)
                {
                    rank = data.ArenaGrade;
                    if (i + 1 < count)
                    {
                        leftScore = score - data.ArenaScore;
                        deltaScore = DataArenagradeManager.Instance.DataList[i + 1].ArenaScore - data.ArenaScore;
                    }
                    else
                    {
                        leftScore = 0;
                        deltaScore = 0;
                    }

                    return;
                }
            }

            rank = 0;
            leftScore = score;
            deltaScore = DataArenagradeManager.Instance.DataList[0].ArenaScore;
        }

        /// <summary>
        /// Turns the output of GetRankInfoByGrade into a progress label and a fill ratio. A
        /// deltaScore of 0 marks the top grade and shows MAX full. Otherwise 50 and 200 give
        /// "50/200" and a ratio of 0.25.
        /// </summary>
        public static void GetScoreInfo(int leftScore, int deltaScore, ref string info, ref float ratio)
        {
            if (deltaScore == 0)
            {
                info = "MAX";
                ratio = 1;
            }
            else
            {
                info = string.Format("{0}/{1}", leftScore, deltaScore);
                ratio = leftScore / (float)deltaScore;
            }
        }

        /// <summary>
        /// Rank 0 means the player has not entered the ranking; any other rank goes into the
        /// localized rank format.
        /// </summary>
        public static string GetRankString(UInt16 rank)
        {
            if (rank == 0)
            {
                return LocalString.Instance.Get("OfflineArena_Rank_UnEnter");
            }

            return string.Format(LocalString.Instance.Get("OfflineArena_Rank"), rank);
        }

        /// <summary>
        /// Builds a map-change notification locally from the arena config and passes it to the same
        /// handler used for server map changes, so entering the arena goes through the normal
        /// map-loading path.
        /// </summary>
        public void ChangeMap()
        {
            PtcG2CNtf_ChangeMap msg = new PtcG2CNtf_ChangeMap();
            msg.m_dwID = (uint)ArenaConfig.MapID;
            DataWorldmapManager.Instance.GetDataByMapId(ArenaConfig.MapID);
            msg.m_fPosX = ArenaConfig.MePosX;
            msg.m_fPosY = ArenaConfig.MePosY;

            MsgHandler.Instance.OnMsgServerChangeMap(msg);
        }

        /// <summary>
        /// Adds a mirror character under the opponent's role id and name, gives it the property's
        /// level and full HP, and sets up the rest only when the created character really is a
        /// PlayerMirror. Otherwise m_PlayerMirror keeps its earlier value.
        /// </summary>
        public void CreatePlayerMirror(FightProperty property)
        {
            Character player = CharacterManager.Instance.AddCharacter(m_MatchInfo.m_dwRoleID, Character.PLAYERMIRROR);
            // The name bytes are decoded as UTF-8, matching how GenerateNpcMatchInfo encodes NPC
            // names.
            player.Name = Encoding.UTF8.GetString(m_MatchInfo.m_strRoleName.getBytes());
            player.Hp = property.m_dwHP;
            player.HpMax = property.m_dwHP;
            player.Level = property.m_btLevel;

            PlayerMirror player1 = player as PlayerMirror;

            if (player1 != null)
            {
                m_PlayerMirror = player1;
                player1.Profession = property.m_btProfession;
                player1.VipLv = property.m_btVIPLevel;
                player1.ResistTime = Singleton<Local>.singleton.ResistTime;
                player1.ResistHurtRate = 1.0f;
                player1.ResistBackFlyRate = 1.0f;

                player1.RefreshProperty();
                // Range with integer bounds 0 and 10 yields 0 to 9, so the mirror faces right in
                // half of the cases.
                player1.m_bfaceRight = UnityEngine.Random.Range(0, MaxRankListCount) < 5;

                player1.m_BeDevil = false;
                player1.RefreshDevil(false);

                DataDress data = DataDressManager.Instance.GetDataByDressID(property.m_wDressID);
                // A dress avatar is used only for a non-zero dress id that exists in the dress
                // table; otherwise the default armour avatar is applied.
                if (property.m_wDressID != 0 &&  data != null)
                {
                    player1.ChangeDressAvatar(data.ModelID);
                    player1.RefreshDress(true);
                }
                else
                {
                    player1.RefreshDress(false);
                    player1.ChangeArmourAvatar(10001);
                }

                player1.SetFightProperty(property);

                // An effect object is attached whenever both imp fields are non-zero, but its type
                // and parameter are filled only if both table lookups succeed.
                if (property.m_btImpCsvID != 0 && property.m_btImpLevel != 0)
                {
                    player1.CorpseDemonEffect = new CorpseDemonEffectInfo();
                    int iImpUID = RoleCorpseDemon.Instance.GetCorpseDemonCsvId(property.m_btImpCsvID, property.m_btImpLevel);
                    DataImp data2 = DataImpManager.Instance.GetDataByUID(iImpUID);
                    if (data2 != null)
                    {
                        DataImpeffect data3 = DataImpeffectManager.Instance.GetDataByImpEffectID(data2.ImpEffectID);
                        if (data3 != null)
                        {
                            player1.CorpseDemonEffect.EffectType = data3.EffectType;
                            player1.CorpseDemonEffect.EffectParameter = data3.ParameterX;
                        }
                    }
                }             
            }
        }


        /// <summary>
        /// Scales the opponent toward the known outcome. When the player will win, the opponent
        /// gets 85% HP, attack capped at 90% of the player's when higher, 90% defence and break,
        /// dodge and hit at 80% of the player's, and 80% crit. When the player will lose, the
        /// factors become 115%, 110% and 120%. Example: 10000 HP becomes 8500 or 11500. The uint
        /// casts truncate, e.g. 1.15 × 333 gives 382.
        /// </summary>
        public void ChangeFightProperty(ref FightProperty property)
        {
            if (m_bArenaWin)
            {
                property.m_dwHP = (uint)(0.85f * property.m_dwHP);
                if (property.m_dwAttack > PlayerRole.Instance.Attack)
                    property.m_dwAttack = (uint)(0.90f * PlayerRole.Instance.Attack);
                property.m_dwDef =  (uint)(0.90f * property.m_dwDef);
                property.m_dwBreak =  (uint)(0.90f * property.m_dwBreak);
                property.m_dwDodge = (uint)(0.80f * PlayerRole.Instance.Dodge);
                property.m_dwHitOdds = (uint)(0.80f * PlayerRole.Instance.Hit);
                property.m_dwCrit = (uint)(0.80f * property.m_dwCrit); 
            

                // For each of the player's skill groups, the first matching opponent group with a
                // higher level is lowered to the player's level.
                for (int i = 0; i < RoleSkill.Instance.m_GroupDataArray.Length; ++i)
                {
                    client.protocol.GroupData data = RoleSkill.Instance.m_GroupDataArray[i];

                    foreach (client.protocol.GroupData grpData in property.m_oVecGroupData)
                    {
                        if (grpData.m_btGroupID == data.m_btGroupID)
                        {
                            if (grpData.m_btlevel > data.m_btlevel)
                            {
                                grpData.m_btlevel = data.m_btlevel;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
              
                property.m_dwHP = (uint)(1.15f * property.m_dwHP);
                if (property.m_dwAttack < PlayerRole.Instance.Attack)
                    property.m_dwAttack = (uint)(1.10f * PlayerRole.Instance.Attack);
                
                property.m_dwDef = (uint)(1.10f * property.m_dwDef);
                property.m_dwBreak = (uint)(1.10f * property.m_dwBreak);
                property.m_dwDodge = (uint)(1.20f * PlayerRole.Instance.Dodge);
                property.m_dwHitOdds = (uint)(1.2f * PlayerRole.Instance.Hit);
                property.m_dwCrit = (uint)(1.2f * property.m_dwCrit);

                // Mirror of the clamp above: matching opponent groups below the player's level are
                // raised to it.
                for(int i = 0; i < RoleSkill.Instance.m_GroupDataArray.Length; ++i)
                {
                    client.protocol.GroupData data = RoleSkill.Instance.m_GroupDataArray[i];

                    foreach (client.protocol.GroupData grpData in property.m_oVecGroupData)
                    {
                        if (grpData.m_btGroupID == data.m_btGroupID)
                        {
                            if (grpData.m_btlevel < data.m_btlevel)
                            {
                                grpData.m_btlevel = data.m_btlevel;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Multiplies a value by a random factor between the configured minimum and maximum
        /// percentages. With 80 and 120, a value of 1000 gives roughly 800 to 1200, truncated to
        /// uint.
        /// </summary>
        public uint GetNpcRandomAttr(int value)
        {
            float min = ArenaConfig.NPCAttrRandomMin / 100.0f;
            float max = ArenaConfig.NPCAttrRandomMax / 100.0f;


            return (uint)(UnityEngine.Random.RandomRange(min, max) * value);

        }

        /// <summary>
        /// Builds NPC stats from the local player's stats, scaled by the NPC's fight power divided
        /// by the player's. For example, 1600 against 2000 gives 0.8, so 5000 max HP becomes 4000.
        /// A player fight capacity of 0 keeps the ratio at 1. Skill groups are copied from the
        /// player's groups with a non-zero level, and client skill data is emptied.
        /// </summary>
        public void GenerateNpcPlayerMirrorProperty(ref FightProperty property)
        {
            property.m_btProfession = m_MatchInfo.m_btProfession;
            property.m_btLevel = (byte)PlayerRole.Instance.Level;
            UInt32 dwAttr = PlayerRole.Instance.GetAttr((int)EnumProperty.fight_capacity);
            float ratio = 1.0f;

            if (dwAttr != 0)
                ratio = m_MatchInfo.m_dwFightPower / (float)dwAttr; 

            property.m_dwHP =  (uint)(PlayerRole.Instance.MaxHP * ratio); 
            property.m_dwAttack = (uint)(PlayerRole.Instance.Attack * ratio); 
            property.m_dwDef = (uint)(PlayerRole.Instance.Defense * ratio); 
            property.m_dwBreak = (uint)(PlayerRole.Instance.Destroy * ratio);    		
			property.m_dwHitOdds = (uint)(PlayerRole.Instance.Hit * ratio);	
			property.m_dwDodge = (uint)(PlayerRole.Instance.Dodge * ratio);	
			property.m_dwCrit = (uint)(PlayerRole.Instance.CriticalOdds * ratio);	
			property.m_dwCritSub = (uint)(PlayerRole.Instance.CriticalOddsSub * ratio);

            property.m_oVecGroupData.Clear();

            foreach (client.protocol.GroupData data in RoleSkill.Instance.m_GroupDataArray)
            {
                if (data.m_btlevel == 0)
                    continue;

                client.protocol.GroupData  grpData = new GroupData();
                grpData.m_btGroupID = data.m_btGroupID;
                grpData.m_btlevel = data.m_btlevel;
                property.m_oVecGroupData.Add(grpData);
            }

            property.m_oVecClientSkillData.Clear();
        }

        public void CreateNPCPlayerMirror()
        {
            FightProperty property = new FightProperty();
            GenerateNpcPlayerMirrorProperty(ref property);
            CreatePlayerMirror(property);
        }

        /// <summary>
        /// Makes a filler opponent with a newly allocated id, a random profession and a random name
        /// for it, and a fight power randomized around the player's. Marking it as an NPC makes
        /// sorting and target selection treat it apart from real players.
        /// </summary>
        public ClientMatchInfo GenerateNpcMatchInfo()
        {
            ClientMatchInfo msgData = new ClientMatchInfo();
            msgData.m_dwRoleID = CharacterManager.Instance.AllocId();
            msgData.m_btProfession = (byte)NpcPlayer.GetRandomProfession();
            string str = DlgBase<DlgPlayerCreate, DlgPlayerCreateBehaviour>.singleton.GetRandomName(msgData.m_btProfession);
            msgData.m_strRoleName.replace(Encoding.UTF8.GetBytes(str));
            msgData.m_dwFightPower =  GetNpcRandomAttr((int)PlayerRole.Instance.GetAttr((int)EnumProperty.fight_capacity)); 

            msgData.m_bisNPC = true;

            return msgData;
        }

        /// <summary>
        /// Only inside the arena: hides the movement sticks and the normal player panel and shows
        /// the duel panels for the mirror and the player.
        /// </summary>
        public void SetUIState()
        {
            if (m_bInOfflineArena)
            {
                DlgBase<DlgJoyStick1, DlgJoyStick1Behaviour>.singleton.SetVisible(false);
                DlgBase<DlgJoyStick2, DlgJoyStick2Behaviour>.singleton.SetVisible(false);
                DlgBase<DlgMe, DlgMeBehaviour>.singleton.SetVisible(false);

                DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>.singleton.ShowInfo(m_PlayerMirror);
                DlgBase<DlgArenaMe, DlgArenaMeBehaviour>.singleton.ShowInfo(PlayerRole.Instance);
            }
        }
        /// <summary>
        /// Per-frame driver. It first handles a deferred open request, then does nothing outside
        /// the arena or while the map is loading. Once past those checks it hides the exit object,
        /// runs the current stage handler and then counts m_LeftTime down.
        /// </summary>
        public void Update()
        {
            if (m_bShowArena)
            {
                if (!DlgBase<DlgArena, DlgArenaBehaviour>.singleton.IsVisible()
                    && Singleton<UIManager>.singleton.IsInMainCity())
                {
                    OpenArena();
                    m_bShowArena = false;
                }
            }

            if (!m_bInOfflineArena)
                return;
            
            // Returning here also skips the countdown, so stage timers pause while the map loads.
            if (DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.GetVisible)
            {
                return;
            }

            // The name lookup repeats every frame until the object is found, and is then skipped
            // until m_ExitObject is nulled again.
            if (m_ExitObject == null)
            {
                m_ExitObject = GameObject.Find("chuansongdian");
                if (m_ExitObject != null)
                    m_ExitObject.SetActive(false);
            }

            switch (m_CurrArenaMode)
            {
                case ArenaMode.InitStage:
                    UpdateInitStage();
                    break;

                case ArenaMode.PrepareStage:
                    UpdatePrepareMode();
                    break;

                case ArenaMode.ActionStage:
                    UpdateActionMode();
                    break;

                case ArenaMode.ShowResultStage:
                    UpdateShowResultMode();
                    break;

                case ArenaMode.ForceResultStage:
                    UpdateForceResultMode();
                    break;

                case ArenaMode.LeaveStage:
                    UpdateLeaveMode();
                    break;

                default:
                    break;
            }


            // Because the countdown runs after the stage handler, a time a handler sets is already
            // reduced by this frame's delta.
            m_LeftTime -= Time.deltaTime;
            if (m_LeftTime <= 0.0f)
            {
                m_LeftTime = 0.0f;
            }
        }

        /// <summary>
        /// True during the last 20 seconds of the fight stage.
        /// </summary>
        public bool InLastActionStage()
        {
            return m_CurrArenaMode == ArenaMode.ActionStage && m_LeftTime <=20.0f;
        }
        /// <summary>
        /// One-frame setup: shows the countdown, repositions and turns both fighters, refills both
        /// HP bars, sets both magic values to the configured default and starts a 2 s prepare
        /// stage.
        /// </summary>
        public void UpdateInitStage()
        {
            DlgBase<DlgArenaCountdown, DlgArenaCountdownBehaviour>.singleton.SetVisible(true);

            PlayerRole.Instance.VerifyPos(ArenaConfig.MePosX, ArenaConfig.MePosY);
            m_PlayerMirror.VerifyPos(ArenaConfig.OtherPosX, ArenaConfig.OtherPosY);
            PlayerRole.Instance.SetFaceDirection(ArenaConfig.OtherPosX, ArenaConfig.MePosX);
            m_PlayerMirror.SetFaceDirection(ArenaConfig.MePosX, ArenaConfig.OtherPosX);

            m_CurrArenaMode = ArenaMode.PrepareStage;
            m_LeftTime = 2.0f;

            PlayerRole.Instance.ResetHpValue(PlayerRole.Instance.HpMax);        
            m_PlayerMirror.Hp = m_PlayerMirror.HpMax;

            PlayerRole.Instance.MagicValue = ArenaConfig.DefaultMagic;
            m_PlayerMirror.MagicValue = ArenaConfig.DefaultMagic;
        }

        public void UpdatePrepareMode()
        {
            if (m_LeftTime == 0.0f)
            {
                ChangeToActionMode();
            }
        }

        /// <summary>
        /// Pushes a dead event to the player at 0 HP only when the outcome is a loss, and to the
        /// mirror at 0 HP only when it is a win. The stage ends when time runs out or either
        /// fighter reports dead.
        /// </summary>
        public void UpdateActionMode()
        {
            if (PlayerRole.Instance.Hp == 0 && !m_bArenaWin)
            {
                DeadEvent msg = new DeadEvent();
                PlayerRole.Instance.PushEvent(msg);
            }

            if (m_PlayerMirror.Hp == 0 && m_bArenaWin)
            {
                DeadEvent msg = new DeadEvent();
                m_PlayerMirror.PushEvent(msg);
            }

            if (m_LeftTime == 0.0f || PlayerRole.Instance.IsDead() || m_PlayerMirror.IsDead())
            {
                ChangeToShowResultMode();
            }
        }

        /// <summary>
        /// Starts the mirror's state machine and the fight assistant, then gives the fight stage
        /// the configured duration.
        /// </summary>
        public void ChangeToActionMode()
        {
            m_PlayerMirror.InitializeFSM();
            FightAssistant.Instance.Start();
            m_LeftTime = ArenaConfig.Time;
            m_CurrArenaMode = ArenaMode.ActionStage;
        }

        public bool IsInActionStage()
        {
            return m_CurrArenaMode == ArenaMode.ActionStage;
        }

        /// <summary>
        /// A fight that ended by death with time still left gets a 2 s pause before the result is
        /// sent. If the timer ran out it stays 0, so the result goes out on the next frame.
        /// </summary>
        public void ChangeToShowResultMode()
        {
            m_CurrArenaMode = ArenaMode.ShowResultStage;
            FightAssistant.Instance.Stop();
            DlgBase<DlgArenaCountdown, DlgArenaCountdownBehaviour>.singleton.SetVisible(false);
            if(m_LeftTime !=0)
                m_LeftTime = 2.0f;         
        }

        /// <summary>
        /// Sends the result once, plays the win or loss voice and moves to ForceResultStage with 4
        /// s before a resend. On a loss it also lets the dungeon fail notice be shown.
        /// </summary>
        public void UpdateShowResultMode()
        {
            if (m_LeftTime == 0.0f)
            {
               
                m_LeftTime = 4.0f;
                if (!m_bArenaWin)
                    Ectype.Instance.CanShowEctypeFailNoticeDlg = true;
                SendMsgReqArenaFightResult(m_bArenaWin, m_MatchInfo.m_bisNPC, m_MatchInfo.m_dwRoleID);
                m_CurrArenaMode = ArenaMode.ForceResultStage;
                if (m_bArenaWin)
                {
                    EffectManager.Instance.PlayFightSucceedVoiceEffect();
                }
                else
                {
                    EffectManager.Instance.PlayFightFailedVoiceEffect();
                }
            }            
        }

        /// <summary>
        /// Every 4 s until the server replies, this shows a reconnect message, reconnects if the
        /// network is down and sends the fight result again.
        /// </summary>
        public void UpdateForceResultMode()
        {
            if (m_LeftTime == 0.0f)
            {
                m_LeftTime = 4.0f;
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                if (!Client.Instance.Network.IsConnected())
                {
                    Client.Instance.Network.ManuallyReconnect();
                }

                SendMsgReqArenaFightResult(m_bArenaWin, m_MatchInfo.m_bisNPC, m_MatchInfo.m_dwRoleID);
            }            
        }

        /// <summary>
        /// LeaveStage waits here; leaving happens through SendMsgReqLeaveArena.
        /// </summary>
        public void UpdateLeaveMode()
        {

        }

        /// <summary>
        /// Full reset that also clears the first-info and deferred-open flags; Release does exactly
        /// this.
        /// </summary>
        public void Reset()
        {
            m_ExitObject = null;
            m_bInOfflineArena = false;
            m_CurrArenaMode = ArenaMode.None;
            m_bInfoInitialed = false;
            m_bShowArena = false;
        }

        public void Release()
        {
            Reset();
        }

        /// <summary>
        /// Lighter reset for returning to the main city: it keeps m_bInfoInitialed and
        /// m_bShowArena.
        /// </summary>
        public void ResetInMainCity()
        {
            m_ExitObject = null;
            m_bInOfflineArena = false;
            m_CurrArenaMode = ArenaMode.None;
        }

        /// <summary>
        /// Loads the first battle-config row on first use. While the table is empty it returns null
        /// and looks again on each access.
        /// </summary>
        public DataArenabattleconfig ArenaConfig
        {
            get
            {
                if (m_ArenaConfig == null)
                {
                    m_ArenaConfig = DataArenabattleconfigManager.Instance.DataList.Count > 0 ? DataArenabattleconfigManager.Instance.DataList[0] : null;
                }

                return m_ArenaConfig;
            }
        }

        /// <summary>
        /// Every assignment also refreshes the arena dialog, so counter updates should go through
        /// this property rather than m_wCountLeft.
        /// </summary>
        public UInt16 CountLeft
        {
            get { return m_wCountLeft; }
            set
            {
                m_wCountLeft = value;

                DlgBase<DlgArena, DlgArenaBehaviour>.singleton.RefreshMyInfo(); 
            }
        }
    }
}
