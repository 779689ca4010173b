/*
 * Runs the client side of a duel mode where the player fights either a mirror opponent or a
 * monster chosen from reward data. The mirror is built from another player's fight properties, or
 * from the player's own stats for an NPC match. Server request and response pairs open the mode
 * (info), pick an opponent (match), and report results and rewards, while map changes and spawning
 * happen locally. FightPlayerMirror or FightMonster sets the shared flags, stage and timer, and
 * then Update, which subtracts Time.deltaTime on each call, advances PrepareStage, ActionStage and
 * ShowResultStage until NotifyFightResult ends the fight. m_bInEchochrome, m_bFightMonster,
 * m_FightStage and m_fLeftTime are the state these methods share.
 */
using UnityEngine;
using Game.UI;
using Game.Data;
using Game.Common;
using System;
using System.Text;
using System.Collections.Generic;
using client.protocol;

namespace Game.Logic
{
    sealed class Echochrome
    {
        /// <summary>
        /// Created eagerly by the static initializer; with the private constructor this is the only
        /// instance.
        /// </summary>
        private static readonly Echochrome m_Instance = new Echochrome();

        public static Echochrome Instance
        {
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// Last info response from the server, replaced each time OnMsgServerResEchochromeInfo
        /// runs; neither reset method clears it.
        /// </summary>
        public PtcG2CRes_EchoChromeInfo m_EchoChromeInfo;
        /// <summary>
        /// Parallel to m_ItemCountList: index i pairs an item ID with its count, and a won monster
        /// fight replaces both lists together.
        /// </summary>
        public List<UInt32> m_ItemIDList = new List<UInt32>();
        public List<UInt32> m_ItemCountList = new List<UInt32>();
        /// <summary>
        /// Seconds left in the current stage. Update counts it down and clamps it to exactly 0, so
        /// the stage checks can safely compare it to 0.0f.
        /// </summary>
        public float m_fLeftTime;

        /// <summary>
        /// Gates all fight logic in Update; cleared only by the reset methods and ClearAllUI.
        /// </summary>
        public bool m_bInEchochrome;
        /// <summary>
        /// Selects a monster fight (true) or a mirror fight (false) for Update and
        /// NotifyFightResult.
        /// </summary>
        public bool m_bFightMonster;
        public Monster m_Monster;
        /// <summary>
        /// Monster snapshot built by FightMonster and consumed once by Update, which spawns it and
        /// then sets this back to null.
        /// </summary>
        private SnapShotMonsterData m_MonsterData;
        public PlayerMirror m_PlayerMirror;
        private FightStage m_FightStage;
        /// <summary>
        /// Set by a match response or by FightMonster; every config lookup for the running fight
        /// uses it.
        /// </summary>
        public int m_iCurrentEchochromeID;
        /// <summary>
        /// Time.time of the last accepted OpenEchochrome, used for its one-second throttle; neither
        /// reset method clears it.
        /// </summary>
        private float m_fClickOpenTime;
        /// <summary>
        /// True after FightMonster; cleared by match and reward requests and by Reset.
        /// </summary>
        public bool m_bPrevBoss;
        /// <summary>
        /// Set by NotifyFightResult; true only after a lost mirror fight.
        /// </summary>
        public bool m_bPrevFailed;

        private Echochrome()
        {
        }

        public int MaxEchochromeCount
        {
            get { return DataEchochromeManager.Instance.DataList.Count; }
        }

        /// <summary>
        /// Full reset. Unlike ResetInMainCity it also empties the reward lists, clears both m_bPrev
        /// flags and clears the dialog's opened flag.
        /// </summary>
        public void Reset()
        {
            m_fLeftTime = 0.0f;
            m_bInEchochrome = false;
            m_bFightMonster = false;
            m_Monster = null;
            m_MonsterData = null;
            m_PlayerMirror = null;
            m_FightStage = FightStage.None;
            m_iCurrentEchochromeID = 0;
            m_ItemIDList.Clear();
            m_ItemCountList.Clear();

            // Clearing this keeps Update from reopening the dialog on a later frame.
            DlgEchochrome.singleton.m_bEchochromeOpened = false;
            m_bPrevBoss = false;
            m_bPrevFailed = false;
        }

        /// <summary>
        /// Lighter reset that ends any fight but keeps the reward lists, m_bPrevBoss, m_bPrevFailed
        /// and the dialog's opened flag.
        /// </summary>
        public void ResetInMainCity()
        {
            m_fLeftTime = 0.0f;
            m_bInEchochrome = false;
            m_bFightMonster = false;
            m_Monster = null;
            m_PlayerMirror = null;
            m_MonsterData = null;
            m_FightStage = FightStage.None;
            m_iCurrentEchochromeID = 0;
        }

        public void Release()
        {
            Reset();
        }

        public void Update()
        {
            // Reopens the dialog once after returning to the main city. The flag is cleared before
            // OpenEchochrome, so a refusal (team or throttle) does not retry on later frames.
            if (UIManager.singleton.IsInMainCity() && !DlgEchochrome.singleton.IsVisible()
                && DlgEchochrome.singleton.m_bEchochromeOpened)
            {
                DlgEchochrome.singleton.m_bEchochromeOpened = false;
                OpenEchochrome();
            }

            // While the map-loading dialog is visible, every stage check and the timer are frozen
            // for that frame.
            if (DlgMapLoading.singleton.GetVisible)
            {
                return;
            }

            if (m_bInEchochrome)
            {
                // Mirror fights show the countdown whenever neither it nor the result dialog is
                // visible, which keeps it hidden once results are up.
                if (!m_bFightMonster
                    && !DlgArenaCountdown.singleton.IsVisible()
                    && !DlgEchochromeResult.singleton.IsVisible())
                {
                    DlgArenaCountdown.singleton.SetVisible(true);
                }

                if (!m_bFightMonster && null != m_PlayerMirror && !DlgArenaTarget.singleton.IsVisible())
                {
                    DlgArenaTarget.singleton.ShowInfo(m_PlayerMirror);
                }

                // The monster is spawned here rather than in FightMonster, after the map change
                // has run. It is wrapped in a list because OnMonsterEnterSight takes one, and it
                // is nulled so the spawn happens only once.
                if (m_bFightMonster && null != m_MonsterData)
                {
                    List<SnapShotMonsterData> monsterList = new List<SnapShotMonsterData>();
                    monsterList.Add(m_MonsterData);
                    CharacterManager.Instance.OnMonsterEnterSight(monsterList);
                    m_MonsterData = null;
                }

                // Finds the spawned monster by reusing RoleSkillLogic's MonsterList as scratch,
                // cleared first, and takes the first entry. If none exists yet, this retries on
                // the next frame.
                if (m_bFightMonster && null == m_Monster)
                {
                    RoleSkillLogic.Instance.MonsterList.Clear();
                    CharacterManager.Instance.GetAllMonster(ref RoleSkillLogic.Instance.MonsterList);
                    if (RoleSkillLogic.Instance.MonsterList.Count > 0)
                    {
                        m_Monster = RoleSkillLogic.Instance.MonsterList[0];
                    }
                }

                // PrepareStage is entered only from FightPlayerMirror with 3 seconds. The
                // joysticks stay hidden until the timer reaches 0. Then the fight length and
                // default magic load from config, the mirror's FSM starts, and the stage becomes
                // ActionStage. For example, a config Time of 60 gives 60 seconds of action.
                if (m_FightStage == FightStage.PrepareStage)
                {
                    if (m_fLeftTime == 0.0f)
                    {
                        DataEchochrome data = DataEchochromeManager.Instance.GetDataByEchochromeId(m_iCurrentEchochromeID);
                        if (null != data)
                        {
                            m_fLeftTime = data.Time;
                            if (null != m_PlayerMirror)
                            {
                                m_PlayerMirror.InitializeFSM();
                                m_PlayerMirror.MagicValue = data.DefaultMagic;
                            }
                            PlayerRole.Instance.MagicValue = data.DefaultMagic;
                        }
                        m_FightStage = FightStage.ActionStage;

                        DlgJoyStick1.singleton.SetVisible(true);
                        DlgJoyStick2.singleton.SetVisible(true);
                    }
                    else
                    {
                        if (DlgJoyStick1.singleton.IsVisible())
                        {
                            DlgJoyStick1.singleton.SetVisible(false);
                        }
                        if (DlgJoyStick2.singleton.IsVisible())
                        {
                            DlgJoyStick2.singleton.SetVisible(false);
                        }
                    }
                }
                else if (m_FightStage == FightStage.ActionStage)
                {
                    // The three death checks are not chained with else, so several deaths in one
                    // frame each call ChangeToShowResultStage; that only rewrites the same stage
                    // and timer values.
                    if (PlayerRole.Instance.Hp == 0)
                    {
                        PlayerRole.Instance.PushEvent(new DeadEvent());
                        ChangeToShowResultStage();
                    }

                    if (m_Monster != null && m_Monster.Hp == 0)
                    {
                        m_Monster.PushEvent(new DeadEvent());
                        ChangeToShowResultStage();
                    }

                    if (m_PlayerMirror != null && m_PlayerMirror.Hp == 0)
                    {
                        m_PlayerMirror.PushEvent(new DeadEvent());
                        ChangeToShowResultStage();
                    }

                    // Running out of time during the action is always a loss, whatever the HP
                    // values are. A death in this frame has already reset the timer to 2, so it
                    // does not reach this check.
                    if (m_fLeftTime == 0.0f)
                    {
                        NotifyFightResult(false);
                    }
                }
                else if (m_FightStage == FightStage.ShowResultStage)
                {
                    if (m_fLeftTime == 0.0f)
                    {
                        if (PlayerRole.Instance.IsDead())
                        {
                            NotifyFightResult(false);
                        }
                        else
                        {
                            NotifyFightResult(true);
                        }
                    }
                }

                // Runs after the stage checks, so a timer value just set by a stage change is
                // already reduced in the same frame. The clamp makes 0 exact.
                m_fLeftTime -= Time.deltaTime;
                if (m_fLeftTime < 0.0f)
                {
                    m_fLeftTime = 0.0f;
                }
            }
        }

        /// <summary>
        /// Starts the 2-second delay that Update waits out before calling NotifyFightResult. It
        /// stops the mirror's FSM and any running FightAssistant so no one keeps acting.
        /// </summary>
        public void ChangeToShowResultStage()
        {
            m_FightStage = FightStage.ShowResultStage;
            m_fLeftTime = 2;

            DlgArenaCountdown.singleton.SetVisible(false);
            if (null != m_PlayerMirror)
            {
                m_PlayerMirror.ReleaseFSM();
            }
            if (FightAssistant.Instance.m_bStart)
            {
                FightAssistant.Instance.Stop();
            }
        }

        /// <summary>
        /// Two IDs share a page, and 0 is treated as 1: 0→1, 1→1, 2→1, 3→2, 4→2.
        /// </summary>
        public int GetPageInfo(int echochromeID)
        {
            // every page has two ids, eg. id[1, 2] is page[1]
            if (echochromeID == 0)
            {
                echochromeID = 1;
            }
            return (echochromeID + 1) / 2;
        }

        /// <summary>
        /// Follows the echochrome row's RewardId to the reward row; returns null when the
        /// echochrome row is missing.
        /// </summary>
        public DataEchochromereward GetEchochromeAward(int echochromeID)
        {
            DataEchochrome data = DataEchochromeManager.Instance.GetDataByEchochromeId(echochromeID);
            if (null != data)
            {
                return DataEchochromerewardManager.Instance.GetDataByRewardId(data.RewardId);
            }
            return null;
        }

        /// <summary>
        /// BoxQuality 1 to 4 selects a sprite name with suffix B when opened and A when not. Any
        /// other quality or missing reward data gives an empty string.
        /// </summary>
        public string GetEchochromeSprite(int echochromeID, bool bOpened)
        {
            DataEchochromereward data = GetEchochromeAward(echochromeID);
            if (null != data)
            {
                if (bOpened)
                {
                    switch (data.BoxQuality)
                    {
                        case 1:
                            return "Box01B";
                        case 2:
                            return "Box02B";
                        case 3:
                            return "Box03B";
                        case 4:
                            return "Box04B";
                        default:
                            break;
                    }
                }
                else
                {
                    switch (data.BoxQuality)
                    {
                        case 1:
                            return "Box01A";
                        case 2:
                            return "Box02A";
                        case 3:
                            return "Box03A";
                        case 4:
                            return "Box04A";
                        default:
                            break;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Refuses with a message while in a team, then throttles to one request per second. The
        /// team check comes first, so a refused click does not update the timestamp. Returns true
        /// only when the info request was sent.
        /// </summary>
        public bool OpenEchochrome()
        {
            if (Team.Instnace.InTeam)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Echochrome_InTeam_CantEnter"));
                return false;
            }

            if (Time.time - m_fClickOpenTime < 1)
            {
                return false;
            }
            m_fClickOpenTime = Time.time;

            Function.CheckIfNeedReconnect();

            SendMsgReqEchochromeInfo();

            return true;
        }

        public void SendMsgReqEchochromeInfo()
        {
            PtcC2GReq_EchoChromeInfo msg = new PtcC2GReq_EchoChromeInfo();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Stores the response before making the dialog visible.
        /// </summary>
        public void OnMsgServerResEchochromeInfo(PtcG2CRes_EchoChromeInfo msg)
        {
            m_EchoChromeInfo = msg;
            DlgEchochrome.singleton.SetVisible(true);
        }

        /// <summary>
        /// Clears m_bPrevBoss before asking the server to match an opponent for the given ID.
        /// </summary>
        public void SendMsgReqEchochromeMatch(int echochromeID)
        {
            m_bPrevBoss = false;

            PtcC2GReq_EchoChromeMatch msg = new PtcC2GReq_EchoChromeMatch();
            msg.m_dwCurEchoChromeID = (uint)echochromeID;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Both success cases store the ID first; GenerateNpcPlayerMirrorProperty depends on this,
        /// because it looks up config by m_iCurrentEchochromeID. Error cases show a message and
        /// return without resetting the click timer or showing the VS screen.
        /// </summary>
        public void OnMsgServerResEchochromeMatch(PtcG2CRes_EchoChromeMatch msg)
        {
            MyDebuger.Log("OnMsgServerResEchochromeMatch:" + msg.m_nResult);

            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    m_iCurrentEchochromeID = (int)msg.m_dwCurEchoChromeID;
                    break;
                case EMsgResult.WM_ECHOCHROME_MATCH_NPC:
                    m_iCurrentEchochromeID = (int)msg.m_dwCurEchoChromeID;
                    // For an NPC match, the opponent's properties are filled in locally, in place
                    // inside the response, from the player's stats and the reported fight power.
                    GenerateNpcPlayerMirrorProperty(ref msg.m_oEchoChromeProperty, (int)msg.m_dwLastDayFightPower);
                    break;
                case EMsgResult.WM_ECHOCHROME_NO_COUNT_LEFT:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Echochrome_Error_NoChallengeCount"));
                    return;
                default:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    return;
            }

            // Resets the dialog's match-click timer, then shows the VS screen with the (possibly
            // generated) opponent.
            DlgEchochrome.singleton.m_fClickMatchTime = 0.0f;
            DlgEchochrome.singleton.ShowEchochromeVs(msg.m_oEchoChromeProperty);
        }

        /// <summary>
        /// Does nothing if the current ID has no config row. Otherwise it starts a 3-second
        /// PrepareStage, sets the UI group before the map change and the UI state after it, then
        /// creates the mirror and places it at OtherPosX/OtherPosY.
        /// </summary>
        public void FightPlayerMirror(EchoChromeProperty property)
        {
            DataEchochrome echochrome = DataEchochromeManager.Instance.GetDataByEchochromeId(m_iCurrentEchochromeID);
            if (null != echochrome)
            {
                m_bFightMonster = false;
                m_bInEchochrome = true;
                m_fLeftTime = 3;
                m_FightStage = FightStage.PrepareStage;

                Ectype.Instance.m_bSingleEctype = false;
                
                UIManager.singleton.SetUIGroup(UIManager.UIState.Ectype);
                ChangeMap(echochrome);
                UIManager.singleton.SetUIState(UIManager.UIState.Ectype);

                CreatePlayerMirror(property);
                if (null != m_PlayerMirror)
                {
                    m_PlayerMirror.VerifyPos(echochrome.OtherPosX, echochrome.OtherPosY);
                }
            }
        }

        public void CancelFightPlayerMirror()
        {
            DlgEchochrome.singleton.CancelFight();
        }

        /// <summary>
        /// Reports a mirror-fight outcome; the response handler only surfaces errors.
        /// </summary>
        public void SendMsgReqEchochromeFightResult(int echochromeID, bool bWin)
        {
            MyDebuger.Log("SendMsgReqEchochromeFightResult");
            
            PtcC2GReq_EchoChromeFightResult msg = new PtcC2GReq_EchoChromeFightResult();
            msg.m_dwCurEchoChromeID = (uint)echochromeID;
            msg.m_bIsWin = bWin;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerResEchochromeFightResult(PtcG2CRes_EchoChromeFightResult msg)
        {
            MyDebuger.Log("OnMsgServerResEchochromeFightResult");

            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    break;
                default:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    break;
            }
        }

        public void SendMsgReqEchochromeFightMonsterResult(int echochromeID, bool bWin)
        {
            MyDebuger.Log("SendMsgReqEchochromeFightMonsterResult");

            PtcC2GReq_EchoChromeFightMonsterResult msg = new PtcC2GReq_EchoChromeFightMonsterResult();
            msg.m_dwCurEchoChromeID = (uint)echochromeID;
            msg.m_bIsWin = bWin;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Only a successful response for a win replaces the reward lists; a loss leaves them
        /// unchanged.
        /// </summary>
        public void OnMsgServerResEchochromeFightMonsterResult(PtcG2CRes_EchoChromeFightMonsterResult msg)
        {
            MyDebuger.Log("OnMsgServerResEchochromeFightMonsterResult:" + msg.m_nResult);

            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    if (msg.m_bIsWin)
                    {
                        m_ItemIDList = msg.m_oVecItemID;
                        m_ItemCountList = msg.m_oVecItemNum;
                        break;
                    }
                    break;
                default:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    break;
            }
        }

        /// <summary>
        /// Clears m_bPrevBoss before requesting the reward for the given ID.
        /// </summary>
        public void SendMsgReqEchochromeReward(int echochromeID)
        {
            m_bPrevBoss = false;

            MyDebuger.Log("SendMsgReqEchochromeReward");

            PtcC2GReq_EchoChromeReward msg = new PtcC2GReq_EchoChromeReward();
            msg.m_dwCurEchoChromeID = (uint)echochromeID;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On success it resets the dialog's reward-click timer and shows the returned items.
        /// </summary>
        public void OnMsgServerResEchochromeReward(PtcG2CRes_EchoChromeReward msg)
        {
            MyDebuger.Log("OnMsgServerResEchochromeReward");

            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    DlgEchochrome.singleton.m_fClickRewardTime = 0.0f;
                    DlgEchochrome.singleton.ShowReward(msg.m_oVecItemID, msg.m_oVecItemNum, true);
                    break;
                default:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    break;
            }
        }

        public void SendMsgNtfEchochromeChangeMap()
        {
            MyDebuger.Log("SendMsgNtfEchochromeChangeMap");

            PtcC2GNtf_EchoChromeChangeMap msg = new PtcC2GNtf_EchoChromeChangeMap();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// m_bPrevBoss and the ID are set even when config lookups fail. A valid fight skips
        /// PrepareStage and starts in ActionStage with the full config Time, while the monster
        /// itself only gets a snapshot here that Update spawns.
        /// </summary>
        public void FightMonster(int echochromeID)
        {
            m_bPrevBoss = true;
            m_iCurrentEchochromeID = echochromeID;
            Ectype.Instance.m_bSingleEctype = false;
            DataEchochromereward echochromeAward = GetEchochromeAward(echochromeID);
            DataEchochrome echochrome = DataEchochromeManager.Instance.GetDataByEchochromeId(echochromeID);
            if (null != echochromeAward && null != echochrome)
            {
                m_bInEchochrome = true;
                m_bFightMonster = true;
                m_fLeftTime = echochrome.Time;
                m_FightStage = FightStage.ActionStage;

                UIManager.singleton.SetUIGroup(UIManager.UIState.Ectype);
                ChangeMap(echochrome);
                UIManager.singleton.SetUIState(UIManager.UIState.Ectype);

                Ectype.Instance.AddPlayer(PlayerRole.Instance);

                int monsterCsvId = 0;
                int defaultMonsterCsvId = 0;
                // Walks MonsterId and MonsterLevel in parallel up to the shorter list. The first
                // nonzero ID whose level cap is at least the player's level wins; otherwise it
                // falls back to the last nonzero ID. For example, IDs [10,20,30] with caps
                // [20,40,60] give 30 at level 45, and also at level 70 through the fallback.
                for (int i = 0; i < echochromeAward.MonsterId.Count && i < echochromeAward.MonsterLevel.Count; ++i)
                {
					if (echochromeAward.MonsterId[i] != 0 && PlayerRole.Instance.Level <= echochromeAward.MonsterLevel[i])
                    {
						monsterCsvId = echochromeAward.MonsterId[i];
                        break;
                    }
                    else if (echochromeAward.MonsterId[i] != 0)
                    {
                        defaultMonsterCsvId = echochromeAward.MonsterId[i];
                    }
                }
                if (monsterCsvId == 0)
                {
                    monsterCsvId = defaultMonsterCsvId;
                }
                DataMonster monsterData = DataMonsterManager.Instance.GetDataByMonsterID(monsterCsvId);
                if (null != monsterData)
                {
                    // The snapshot gets a freshly allocated ID, the opponent spawn point, full HP
                    // from the monster row, and a random seed from 0 to 1000.
                    m_MonsterData = new SnapShotMonsterData();
                    m_MonsterData.m_dwID = CharacterManager.Instance.AllocId();
                    m_MonsterData.m_dwCsvID = (uint)monsterCsvId;
                    m_MonsterData.m_fPosX = echochrome.OtherPosX;
                    m_MonsterData.m_fPosY = echochrome.OtherPosY;
                    m_MonsterData.m_dwHP = (uint)monsterData.MaxHP;
                    m_MonsterData.m_dwHPMax = (uint)monsterData.MaxHP;
                    m_MonsterData.m_wLevel = (ushort)monsterData.MonsterLv;
					m_MonsterData.m_dwRandomSeed = (uint)(UnityEngine.Random.value * 1000);
                }
            }
        }

        /// <summary>
        /// Looks up the row and does nothing if it is missing. Both overloads build a change-map
        /// packet locally and hand it to the same handler a server packet would reach, so no round
        /// trip is needed.
        /// </summary>
        public void ChangeMap(int echochromeID)
        {
            DataEchochrome data = DataEchochromeManager.Instance.GetDataByEchochromeId(echochromeID);
            if (null != data)
            {
                PtcG2CNtf_ChangeMap pkg = new PtcG2CNtf_ChangeMap();
                pkg.m_dwID = (uint)data.WorldmapID;
                pkg.m_fPosX = data.MePosX;
                pkg.m_fPosY = data.MePosY;
                MsgHandler.Instance.OnMsgServerChangeMap(pkg);        
            }
        }

        /// <summary>
        /// Unlike the ID overload, this one assumes a non-null row.
        /// </summary>
        public void ChangeMap(DataEchochrome dataEchochrome)
        {
            PtcG2CNtf_ChangeMap pkg = new PtcG2CNtf_ChangeMap();
            pkg.m_dwID = (uint)dataEchochrome.WorldmapID;
            pkg.m_fPosX = dataEchochrome.MePosX;
            pkg.m_fPosY = dataEchochrome.MePosY;
            MsgHandler.Instance.OnMsgServerChangeMap(pkg);
        }

        /// <summary>
        /// Name, HP and level are set on any character returned. m_PlayerMirror and everything
        /// after it are set only if that character is a PlayerMirror; otherwise m_PlayerMirror
        /// keeps its previous value. HpMax equals the sent HP, so the mirror starts at full health.
        /// </summary>
        public void CreatePlayerMirror(EchoChromeProperty property)
        {
            Character character = CharacterManager.Instance.AddCharacter(property.m_dwRoleID, 64);
            // The name bytes are decoded as UTF-8, matching how GenerateNpcPlayerMirrorProperty
            // encodes generated names.
            character.Name = Encoding.UTF8.GetString(property.m_strRoleName.getBytes());
            character.Hp = property.m_oFightProperty.m_dwHP;
            character.HpMax = property.m_oFightProperty.m_dwHP;
            character.Level = property.m_oFightProperty.m_btLevel;
            PlayerMirror player = character as PlayerMirror;
            if (null != player)
            {
                m_PlayerMirror = player;
                player.Profession = property.m_oFightProperty.m_btProfession;
                player.VipLv = property.m_oFightProperty.m_btVIPLevel;
                player.ResistTime = Data.Local.singleton.ResistTime;
                player.ResistHurtRate = 1.0f;
                player.ResistBackFlyRate = 1.0f;
                player.RefreshProperty();
                player.m_bfaceRight = false;
                player.m_BeDevil = false;
                player.RefreshDevil(false);
                DataDress dress = DataDressManager.Instance.GetDataByDressID(property.m_oFightProperty.m_wDressID);
                // A nonzero dress ID with a config row uses the dress model; any other case turns
                // dress display off and uses a fixed armour avatar.
                if (0 != property.m_oFightProperty.m_wDressID && null != dress)
                {
                    player.ChangeDressAvatar(dress.ModelID);
                    player.RefreshDress(true);
                }
                else
                {
                    player.RefreshDress(false);
                    player.ChangeArmourAvatar(10001);
                }
                player.SetFightProperty(property.m_oFightProperty);

                // The effect object is created whenever both imp values are nonzero, even if a
                // later lookup fails and leaves its fields at their defaults.
                if (0 != property.m_oFightProperty.m_btImpCsvID && 0 != property.m_oFightProperty.m_btImpLevel)
                {
                    player.CorpseDemonEffect = new CorpseDemonEffectInfo();
                    int csvID = RoleCorpseDemon.Instance.GetCorpseDemonCsvId(property.m_oFightProperty.m_btImpCsvID, property.m_oFightProperty.m_btImpLevel);
                    DataImp dataImp = DataImpManager.Instance.GetDataByUID(csvID);
                    if (null != dataImp)
                    {
                        DataImpeffect dataImpEffect = DataImpeffectManager.Instance.GetDataByImpEffectID(dataImp.ImpEffectID);
                        if (null != dataImpEffect)
                        {
                            player.CorpseDemonEffect.EffectType = dataImpEffect.EffectType;
                            player.CorpseDemonEffect.EffectParameter = dataImpEffect.ParameterX;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds an NPC opponent from the player's own stats. It takes a random profession and a
        /// matching random name, uses the player's level, and scales every stat by one factor.
        /// Skill groups are copied only when their level is nonzero, and client skill data is
        /// emptied.
        /// </summary>
        public void GenerateNpcPlayerMirrorProperty(ref EchoChromeProperty property, int fightPower)
        {
            byte profession = (byte)NpcPlayer.GetRandomProfession();
            property.m_dwRoleID = CharacterManager.Instance.AllocId();
            string name = DlgPlayerCreate.singleton.GetRandomName(profession);
            property.m_strRoleName.replace(Encoding.UTF8.GetBytes(name));

            DataEchochrome echochrome = DataEchochromeManager.Instance.GetDataByEchochromeId(m_iCurrentEchochromeID);
            DataEchochromeai data = DataEchochromeaiManager.Instance.GetDataByAiId(echochrome.AiId);

            // The factor is a random value in [1+min/100, 1+max/100] multiplied by fightPower over
            // the player's FightPower. For example, min -10, max 10, fightPower 9000, player
            // 10000, and a roll of 1.0 give 0.9, so 5000 max HP becomes 4500 after truncation to
            // UInt32.
            float factor = UnityEngine.Random.RandomRange(1.0f + data.PowerRandomMin / 100.0f, 1.0f + data.PowerRandomMax / 100.0f);
            factor *= fightPower / (float)PlayerRole.Instance.FightPower;
            
            property.m_oFightProperty.m_btProfession = profession;
            property.m_oFightProperty.m_btLevel = (byte)PlayerRole.Instance.Level;
            property.m_oFightProperty.m_dwFightPower = (UInt32)(PlayerRole.Instance.FightPower * factor);
            property.m_oFightProperty.m_dwHP = (UInt32)(PlayerRole.Instance.MaxHP * factor);
            property.m_oFightProperty.m_dwAttack = (UInt32)(PlayerRole.Instance.Attack * factor);
            property.m_oFightProperty.m_dwDef = (UInt32)(PlayerRole.Instance.Defense * factor);
            property.m_oFightProperty.m_dwBreak = (UInt32)(PlayerRole.Instance.Destroy * factor);
            property.m_oFightProperty.m_dwHitOdds = (UInt32)(PlayerRole.Instance.Hit * factor);
            property.m_oFightProperty.m_dwDodge = (UInt32)(PlayerRole.Instance.Dodge * factor);
            property.m_oFightProperty.m_dwCrit = (UInt32)(PlayerRole.Instance.CriticalOdds * factor);
            property.m_oFightProperty.m_dwCritSub = (UInt32)(PlayerRole.Instance.CriticalOddsSub * factor);
            property.m_oFightProperty.m_oVecGroupData.Clear();
            foreach (GroupData skillGroup in RoleSkill.Instance.m_GroupDataArray)
            {
                if (0 != skillGroup.m_btlevel)
                {
                    GroupData groupData = new GroupData();
                    groupData.m_btGroupID = skillGroup.m_btGroupID;
                    groupData.m_btlevel = skillGroup.m_btlevel;
                    property.m_oFightProperty.m_oVecGroupData.Add(groupData);
                }
            }
            property.m_oFightProperty.m_oVecClientSkillData.Clear();
        }

        /// <summary>
        /// Ends the fight: hides the countdown, shows the result, and sets the stage to None so
        /// Update stops evaluating stages. It stops the mirror and assistant, removes all
        /// characters, and plays the win or loss voice. m_bInEchochrome stays true until
        /// ClearAllUI.
        /// </summary>
        public void NotifyFightResult(bool bSuccess)
        {
            // Monster fights always give false; mirror fights give the inverse of bSuccess.
            m_bPrevFailed = !m_bFightMonster ? !bSuccess : false;

            DlgArenaCountdown.singleton.SetVisible(false);
            DlgEchochromeResult.singleton.ShowResult(bSuccess);
            m_FightStage = FightStage.None;
            if (null != m_PlayerMirror)
            {
                m_PlayerMirror.ReleaseFSM();
            }
            if (FightAssistant.Instance.m_bStart)
            {
                FightAssistant.Instance.Stop();
            }
            CharacterManager.Instance.RemoveAll();

            if (bSuccess)
            {
                EffectManager.Instance.PlayFightSucceedVoiceEffect();
            }
            else
            {
                EffectManager.Instance.PlayFightFailedVoiceEffect();
            }
        }

        public bool IsInPrepareStage()
        {
            return m_FightStage == FightStage.PrepareStage;
        }

        public bool IsInActionStage()
        {
            return m_FightStage == FightStage.ActionStage;
        }

        /// <summary>
        /// Shown only during the action stage of monster fights. Ceiling rounding makes 61.2
        /// seconds read as 62, formatted as "01:02" into the localized text.
        /// </summary>
        public string GetChallengeLeftTime()
        {
            if (IsInActionStage() && m_bFightMonster)
            {
                int leftTime = (int)Math.Ceiling(m_fLeftTime);
                string time = string.Format("{0:00}:{1:00}", leftTime / 60, leftTime % 60);
                return string.Format(LocalString.Instance.Get("Echochrome_ChallengeLeftTime"), time);
            }
            return string.Empty;
        }

        /// <summary>
        /// While in the mode, hides the scene object named "chuansongdian"; GameObject.Find only
        /// returns active objects, so an already hidden one is skipped.
        /// </summary>
        public void SetUIState()
        {
            if (m_bInEchochrome)
            {
                GameObject chuansongdian = GameObject.Find("chuansongdian");
                if (null != chuansongdian)
                {
                    chuansongdian.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Leaves the mode and hides the three fight dialogs, only if the mode is active.
        /// </summary>
        public void ClearAllUI()
        {
            if (m_bInEchochrome)
            {
                m_bInEchochrome = false;
                DlgArenaCountdown.singleton.SetVisible(false);
                DlgEchochromeResult.singleton.SetVisible(false);
                DlgArenaTarget.singleton.SetVisible(false);
            }
        }

        /// <summary>
        /// None disables every stage branch in Update. Mirror fights run Prepare, Action, then
        /// ShowResult, while monster fights start at Action.
        /// </summary>
        enum FightStage
        {
            None,
            PrepareStage,
            ActionStage,
            ShowResultStage,
        }
    }
}
