/*
 * Keeps the client's view of the endless tower and drives each floor, through one shared instance
 * reached by Instance. Progress comes from the cached TowerInfo reply. Entry either goes online,
 * where the server runs the floor, or through single-tower messages, where GameConfig.LocalTower
 * makes the client run the floor itself through m_Tower and m_cTowerStatics. In local mode, Update
 * counts down m_fCurrentTowerTimeLimit every frame. A floor ends through TowerSuccessLocal,
 * TowerFailedLocal or TowerTimeOutLocal, which set outcome flags and send a result; Update resends
 * that result until OnMsgServerForEnd answers and clears the flags. Extra time and revives are
 * charged locally against RoleBag and capped by counters in m_cTowerStatics, or requested from the
 * server when online. Three reset methods clear different scopes: the whole session, leaving the
 * tower, or moving to the next floor.
 */
namespace Game.Logic
{
    using client.protocol;
    using Game.Common;
    using Game.Data;
    using Game.UI;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Only one instance can exist, because the constructor is private and the static field creates
    /// it when the type loads. All state below is shared by every caller through Instance, so a
    /// reset here affects every dialog that reads it.
    /// </summary>
    internal class EndlessTower
    {
        private static EndlessTower m_Instance = new EndlessTower();
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(EndlessTower));
        public int m_FreeRestoreTimes;
        public int m_VipRestoreTimes;
        /// <summary>
        /// Last tower info received from the server. It is null until the first
        /// OnMsgServerResForTowerInfo, which is why CurentLayer and several handlers test it.
        /// SyncTowerInfoAtEnd, CurentLayer's setter and the end and buy handlers change fields of
        /// this same object in place.
        /// </summary>
        private client.protocol.PtcG2CRes_TowerInfo m_TowerInfo;
        /// <summary>
        /// Set once the revive dialog has been shown, or a local failure has fired, for the current
        /// death, so Update does not repeat it every frame. A local revive in SendRelife and all
        /// three reset methods clear it.
        /// </summary>
        private bool m_bShowReliveDlg;
        /// <summary>
        /// Floor being played, set by PreEnterWorld from the entry reply. OnMsgServerForEnd reports
        /// it as the cleared floor, and Update pushes it to DlgMe.
        /// </summary>
        public int TargetTower = 0;
        public int RelifeNum = 0;
        /// <summary>
        /// Latch that lets NotifyComboStopped act at most once per floor. Every reset method clears
        /// it so the next floor can report again.
        /// </summary>
        private bool bSendCombo = false;
        /// <summary>
        /// Outcome flags for a locally run floor. TowerSuccessLocal does nothing once failure or
        /// timeout is flagged, and TowerTimeOutLocal shows nothing once success or failure is
        /// flagged. OnMsgServerForEnd clears all three when the server answers.
        /// </summary>
        public bool m_bTowerSuccessLocal = false;
        /// <summary>
        /// When true, Update's local countdown is frozen. Every outcome, Reset and
        /// ResetForLeaveTower set it. ResetForNextRoom and a local time purchase clear it.
        /// </summary>
        public bool m_bStopTimer = false;
        public bool m_bTowerFailedLocal = false;
        public bool m_bTowerTimeOutLocal = false;
        /// <summary>
        /// True from a successful local entry in OnMsgServerEnterSingleTower until the tower is
        /// left. It chooses between the local and server paths in the delay, revive, combo, pickup
        /// and outcome methods.
        /// </summary>
        public bool m_bLocalTower = false;
        /// <summary>
        /// Seconds to add when an add-time success arrives. It must be stored before the request
        /// because OnMsgServerAddTime adds this value instead of reading an amount from the reply.
        /// </summary>
        private int m_fDesiredDelayTime = 0;
        public bool ForcePaused;
        /// <summary>
        /// Deferred request: Update opens the ectype-end dialog once the UI is back in the main
        /// city, then clears this flag.
        /// </summary>
        private bool m_bShowFailed;
        /// <summary>
        /// Update retries pushing TargetTower to DlgMe every frame while this is set, and clears it
        /// only when SetTowerLayer reports success.
        /// </summary>
        private bool bSetLayerNum;
        /// <summary>
        /// Time.time of the last end-of-floor send or the last manual reconnect. Update and
        /// TryCheckReconnect compare it with SingleEctypeReconnectPeriod to space out resends and
        /// reconnect attempts.
        /// </summary>
        private float m_fLastMsgTime;
        /// <summary>
        /// Request flag read by the next Update, which shows the leave confirmation, pauses game
        /// logic and clears the flag.
        /// </summary>
        public bool m_bShowLeaveTower;
        /// <summary>
        /// True from a timer expiry until time is bought or the tower is left. OnApplicationPause
        /// keeps logic paused on resume while it is set, and ResetForLeaveTower unpauses when it is
        /// set.
        /// </summary>
        public bool IsTimeOut;
        /// <summary>
        /// Last rush reply, kept for the dialogs. It is replaced by every reply, including failed
        /// ones.
        /// </summary>
        public client.protocol.PtcG2CRes_RushTower RushTowerInfo = new client.protocol.PtcG2CRes_RushTower();
        /// <summary>
        /// Shared throttle for local leave and give-up requests: a leave within 0.1 s, or a give-up
        /// within 0.2 s, of the last stamped send is dropped.
        /// </summary>
        private float m_fLastLeveSendTime;

        /// <summary>
        /// Set when leaving the tower so that Update reopens the tower dialog once the main city UI
        /// is shown. Release clears it again.
        /// </summary>
        public bool ShowDlgInMainCity;

        /// <summary>
        /// Runner for local floors. It receives entry, per-frame updates and pickups while
        /// m_bLocalTower is set, and its picked-up drop list is sent with success, leave and
        /// give-up requests.
        /// </summary>
        private SingleTower m_Tower = new SingleTower();

        /// <summary>
        /// Cached scene object found by name and hidden by Update. The resets set it back to null
        /// so each new floor looks it up and hides it again.
        /// </summary>
        private UnityEngine.GameObject m_ExitObject = null;
        /// <summary>
        /// Remaining seconds for the floor. It is loaded from the floor row in PreEnterWorld,
        /// reduced by Update in local mode, raised by add-time, and set to 0 by every end result.
        /// The resets replace the instance rather than write to it.
        /// </summary>
        private FloatVal m_fCurrentTowerTimeLimit = new FloatVal();

        /// <summary>
        /// Floors per award page. The page helpers below round floors to multiples of this value,
        /// and every multiple is an award floor.
        /// </summary>
        public int PageItem = 5;

        /// <summary>
        /// Reused reply object that turns a local single-tower entry reply into the online
        /// EnterTower shape, so OnMsgServerResForEnterTwoer handles both modes.
        /// </summary>
        private client.protocol.PtcG2CRes_EnterTower entermsg = new client.protocol.PtcG2CRes_EnterTower { };
        /// <summary>
        /// Counters and scores for the current local run. It holds time purchases and revives with
        /// their caps, the combo and hit flags, timing and scores. End, leave and give-up requests
        /// read it, and the UI can reach it through the TowerStatics property.
        /// </summary>
        public TowerStatics m_cTowerStatics = new TowerStatics();

        /// <summary>
        /// Player's own rank per list, with -1 meaning not known or not ranked. Reset restores the
        /// day and week values, and the rank replies overwrite them.
        /// </summary>
        public int MyWeekRank = -1;
        public int MyDayRank = -1;
        public int MyFriendRank = -1;

        /// <summary>
        /// realtimeSinceStartup when the forced pause began. StopForcePaused uses it to extend the
        /// delay dialog by the time spent paused.
        /// </summary>
        public float m_fBeginForcedTime = 0.0f;
        /// <summary>
        /// realtimeSinceStartup when the application was paused. On resume, a gap longer than
        /// OfflineMainCityPeriodToKick asks the player to log in again.
        /// </summary>
        public float m_GamePausedTime = 0.0f;
        private EndlessTower()
        {
        }

        /// <summary>
        /// Last HP seen by OnRoleHpChage. A value of 0 means no reading yet, so the first reading
        /// after a reset is never counted as a hit.
        /// </summary>
        private UIntVal RoleOldHp = new UIntVal();

        /// <summary>
        /// Passes through to m_TowerInfo.m_dwCurrentTower. It reads 0, and silently drops writes,
        /// until tower info has arrived, so the resets' writes of 0 only take effect once info
        /// exists.
        /// </summary>
        public int CurentLayer
        {
            get
            {
                if (this.m_TowerInfo != null)
                {
                    return (int)this.m_TowerInfo.m_dwCurrentTower;
                }
                return 0;
            }
            set
            {
                if (this.m_TowerInfo != null)
                {
                    this.m_TowerInfo.m_dwCurrentTower = (uint)value;
                }
            }
        }

        public bool InTower { get; set; }

        public client.protocol.PtcG2CRes_TowerInfo TowerInfo
        {
            get
            {
                return this.m_TowerInfo;
            }
        }

        /// <summary>
        /// Performs a leave reset, then clears ShowDlgInMainCity, which that reset had just set, so
        /// the tower dialog does not reopen. Finally releases the local floor runner.
        /// </summary>
        public void Release()
        {
            this.ResetForLeaveTower();
            this.ShowDlgInMainCity = false;
            this.m_Tower.Release();
        }

        /// <summary>
        /// Full reset of session state. Unlike ResetForLeaveTower, it also clears the cached
        /// rankings, the player's day and week ranks and the rank dialog. It leaves m_bLocalTower,
        /// the local outcome flags and the paused state as they were.
        /// </summary>
        public void Reset()
        {
            this.m_Tower.Reset();
            this.m_fDesiredDelayTime = 0;

            this.m_fCurrentTowerTimeLimit = new FloatVal();
            this.m_bShowReliveDlg = false;
            this.InTower = false;
            this.CurentLayer = 0;
            this.IsTimeOut = false;
            this.bSendCombo = false;
            this.TargetTower = 0;
            this.MyWeekRank = -1;
            this.MyDayRank = -1;
            this.DayRankList = null;
            this.WeekRankList = null;
            this.FriendRankList = null;
            DlgBase<DlgEndlessTowerRankList, DlgEndlessTowerRankListBehaviour>.singleton.Reset();
            this.ForcePaused = false;
            this.m_fBeginForcedTime = 0;
            this.m_bShowLeaveTower = false;
            this.bSetLayerNum = false;
            this.m_ExitObject = null;
            this.m_bShowFailed = false;
            // The timer stays frozen after this reset until ResetForNextRoom starts a new floor.
            this.m_bStopTimer = true;

            this.RoleOldHp = new UIntVal();
        }

        /// <summary>
        /// Clears all floor state when the player leaves the tower. It resumes game logic, turns
        /// off local mode and its outcome flags, and asks Update to reopen the tower dialog in the
        /// main city. Cached rankings and TowerInfo are kept.
        /// </summary>
        public void ResetForLeaveTower()
        {
            this.m_Tower.Reset();
            this.StopDelayTower();
            if (this.IsTimeOut)
            {
                Client.Instance.GameLogicPaused(false);
            }
            this.m_fDesiredDelayTime = 0;

            this.m_fCurrentTowerTimeLimit = new FloatVal();
            this.m_bShowReliveDlg = false;
            this.InTower = false;
            this.CurentLayer = 0;
            this.IsTimeOut = false;
            this.bSendCombo = false;
            this.TargetTower = 0;
            // Read by Update, which shows the tower dialog once IsInMainCity is true and then
            // clears this flag.
            this.ShowDlgInMainCity = true;
            this.ForcePaused = false;
            this.m_fBeginForcedTime = 0;
            this.m_bShowLeaveTower = false;
            this.bSetLayerNum = false;
            this.m_ExitObject = null;
            this.m_bLocalTower = false;
            this.m_bTowerTimeOutLocal = false;
            this.m_bTowerFailedLocal = false;
            this.m_bTowerSuccessLocal = false;
            this.m_bStopTimer = true;

            this.RoleOldHp = new UIntVal();
        }

        /// <summary>
        /// Per-floor reset, called first by PreEnterWorld. It keeps InTower, TargetTower,
        /// m_bLocalTower and the rankings, and zeroes RelifeNum. Unlike the other two resets it
        /// starts the timer by clearing m_bStopTimer.
        /// </summary>
        public void ResetForNextRoom()
        {
            this.m_Tower.Reset();
            this.m_fDesiredDelayTime = 0;

            this.m_fCurrentTowerTimeLimit = new FloatVal();
            this.m_bShowReliveDlg = false;
            this.IsTimeOut = false;
            this.bSendCombo = false;
            this.RelifeNum = 0;
            this.m_bShowLeaveTower = false;
            this.bSetLayerNum = false;
            this.m_ExitObject = null;
            this.m_bTowerTimeOutLocal = false;
            this.m_bTowerFailedLocal = false;
            this.m_bTowerSuccessLocal = false;
            this.m_bStopTimer = false;

            this.RoleOldHp = new UIntVal();
        }

        public static EndlessTower Instance
        {
            get
            {
                return m_Instance;
            }
        }

        public void SendReqForTowerInfo()
        {
            m_Log.DebugFormat("[Tower] SendReqForTowerInfo", new object[0]);
            client.protocol.PtcC2GReq_TowerInfo msg = new client.protocol.PtcC2GReq_TowerInfo();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Replaces the cached info object as a whole, so earlier in-place edits are overwritten by
        /// the server's values. The tower dialog recalculates which layer it shows before
        /// refreshing, but only while it is visible.
        /// </summary>
        public void OnMsgServerResForTowerInfo(client.protocol.PtcG2CRes_TowerInfo msg)
        {
            m_Log.DebugFormat("[Tower]TowerInfo: layer:{0}", msg.m_dwDayMaxTower);
            this.m_TowerInfo = msg;
            if (DlgBase<DlgEndlessTower, DlgEndlessTowerBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgEndlessTower, DlgEndlessTowerBehaviour>.singleton.CalcShowlayer();
                DlgBase<DlgEndlessTower, DlgEndlessTowerBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Chooses one of three routes from the config. With LocalTower 0, the online request lets
        /// the server pick the floor. With LocalTower 1, a single-tower request is sent and later
        /// answered through OnMsgServerEnterSingleTower. With LocalTowerTest also 1, that reply is
        /// built here and handled at once, and nothing is sent.
        /// </summary>
        public void SendReqForEnterTower()
        {
            if (GameConfig.Instance.LocalTower == 1)
            {
                // Builds a successful reply (m_wResult 0) for tower ID 1 with one room of ten
                // monsters that differ only in m_dwCharID. It then passes the reply directly to
                // the same handler a server reply would reach.
                if (GameConfig.Instance.LocalTowerTest == 1)
                {
                    PtcG2CRes_EnterSingleTower resEnterTower = new PtcG2CRes_EnterSingleTower();
                    resEnterTower.m_btDayFirst = 1;
                    resEnterTower.m_btWeekFirst = 1;
                    resEnterTower.m_dwTotalScore = 0;
                    resEnterTower.m_dwHighScore = 1;
                    resEnterTower.m_wResult = 0;
                    resEnterTower.m_wTowerID = 1;

                    RoomMonsterList roomList = new RoomMonsterList();
                    roomList.m_dwRoomID = 3000;
                    List<MonsterInfo> Monsters = new List<MonsterInfo>();

                    MonsterInfo monster = new MonsterInfo();
                    monster.m_dwCharID = 100001;
                    monster.m_dwCsvID = 40000;
                    monster.m_dwLevel = 3;
                    monster.m_dwMaxHP = 1000;
                    Monsters.Add(monster);


                    monster = new MonsterInfo();
                    monster.m_dwCharID = 100002;
                    monster.m_dwCsvID = 40000;
                    monster.m_dwLevel = 3;
                    monster.m_dwMaxHP = 1000;
                    Monsters.Add(monster);

                    monster = new MonsterInfo();
                    monster.m_dwCharID = 100003;
                    monster.m_dwCsvID = 40000;
                    monster.m_dwLevel = 3;
                    monster.m_dwMaxHP = 1000;
                    Monsters.Add(monster);

                    monster = new MonsterInfo();
                    monster.m_dwCharID = 100004;
                    monster.m_dwCsvID = 40000;
                    monster.m_dwLevel = 3;
                    monster.m_dwMaxHP = 1000;
                    Monsters.Add(monster);


                    monster = new MonsterInfo();
                    monster.m_dwCharID = 100005;
                    monster.m_dwCsvID = 40000;
                    monster.m_dwLevel = 3;
                    monster.m_dwMaxHP = 1000;
                    Monsters.Add(monster);


                    monster = new MonsterInfo();
                    monster.m_dwCharID = 100006;
                    monster.m_dwCsvID = 40000;
                    monster.m_dwLevel = 3;
                    monster.m_dwMaxHP = 1000;
                    Monsters.Add(monster);


                    monster = new MonsterInfo();
                    monster.m_dwCharID = 100007;
                    monster.m_dwCsvID = 40000;
                    monster.m_dwLevel = 3;
                    monster.m_dwMaxHP = 1000;
                    Monsters.Add(monster);

                    monster = new MonsterInfo();
                    monster.m_dwCharID = 100008;
                    monster.m_dwCsvID = 40000;
                    monster.m_dwLevel =3;
                    monster.m_dwMaxHP = 1000;
                    Monsters.Add(monster);

                    monster = new MonsterInfo();
                    monster.m_dwCharID = 100009;
                    monster.m_dwCsvID = 40000;
                    monster.m_dwLevel = 3;
                    monster.m_dwMaxHP = 1000;
                    Monsters.Add(monster);

                    monster = new MonsterInfo();
                    monster.m_dwCharID = 100010;
                    monster.m_dwCsvID = 40000;
                    monster.m_dwLevel = 3;
                    monster.m_dwMaxHP = 1000;
                    Monsters.Add(monster);

                    roomList.m_oVecMonsterList = Monsters;

                    resEnterTower.m_oVecRoomMonsterList.Add(roomList);
                    OnMsgServerEnterSingleTower(resEnterTower);
                }
                else
                {
                    PtcC2GReq_EnterSingleTower reqEnterTower = new PtcC2GReq_EnterSingleTower();
                    Client.Instance.Network.Send(reqEnterTower);

                    m_Log.DebugFormat("[Tower]Local ReqEnterTower: layer: next", new object[0]);
                }
            }
            else
            {
                m_Log.DebugFormat("[Tower]ReqEnterTower: layer: next", new object[0]);
                PtcC2GReq_EnterTower msg = new PtcC2GReq_EnterTower { };   //Server could determine the layer
                Client.Instance.Network.Send(msg);
            }
        }
        /// <summary>
        /// Prepares the client for a floor after a successful entry reply, for both online and
        /// local entries. It resets per-floor state, marks the player as in the tower, hides the
        /// tower dialogs and loads the floor's time limit.
        /// </summary>
        public void PreEnterWorld(int nTowerlayer)
        {
            // Must run first, because ResetForNextRoom clears the flags and timer that the lines
            // below then set.
            this.ResetForNextRoom();

            this.TargetTower = nTowerlayer;
            // Update keeps calling DlgMe.SetTowerLayer with TargetTower until it succeeds.
            this.bSetLayerNum = true;

            this.InTower = true;

            this.m_bShowReliveDlg = false;

            DlgBase<DlgEndlessTower, DlgEndlessTowerBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgEndlessTowerAward, DlgEndlessTowerAwardBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.SetVisible(false);


            // Only online mode adds the player to Ectype and switches the UI to the ectype state
            // here.
            if (GameConfig.Instance.LocalTower == 0)
            {
                Game.Logic.Ectype.Instance.AddPlayer(Game.PlayerRole.Instance);
                Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);
                Game.PlayerRole.Instance.ShowHp = false;
                Game.PlayerRole.Instance.ShowHeadInfo = true;
            }

            // When the table has no row for this floor, the time limit is left as the reset made
            // it.
            DataEndlesstower data = DataEndlesstowerManager.Instance.GetDataByTowerID(nTowerlayer);

            if (data != null)
            {
                this.m_fCurrentTowerTimeLimit.val = data.FailTime;
            }

            // LocalTowerTest replaces the table value with a fixed 60 seconds.
            if (GameConfig.Instance.LocalTowerTest == 1)
            {
                this.m_fCurrentTowerTimeLimit.val = 60.0f;
            }
        }
        /// <summary>
        /// Handles the entry reply for both modes; local replies arrive already converted by
        /// OnMsgServerEnterSingleTower. Success enters the floor. Each failure code listed only
        /// shows a message, and any other code is ignored.
        /// </summary>
        public void OnMsgServerResForEnterTwoer(client.protocol.PtcG2CRes_EnterTower msg)
        {
            m_Log.DebugFormat("[Tower]Recevie EnterTower:{0}", msg.m_wResult);
            switch (((EMsgResult)msg.m_wResult))
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        m_Log.DebugFormat("[Tower]Recevie EnterTower Layer:{0}", msg.m_dwCurrentTower);

                        DlgBase<DlgEndlessTowerAward, DlgEndlessTowerAwardBehaviour>.singleton.SetVisible(false);
                        PreEnterWorld((int)msg.m_dwCurrentTower);
                    }
                    break;
                case EMsgResult.WM_ECTYPE_LOCK:
                    {
                        // Explains why the next floor (current + 1) is locked. A required ectype
                        // in PointsLimit takes precedence over a fight-power minimum. If the row
                        // is missing, the ectype is missing, or both limits are 0, the generic
                        // locked message is shown instead. Example: with current floor 9, the row
                        // for floor 10 is checked.
                        int nEcLayer = (int)this.TowerInfo.m_dwCurrentTower + 1;
                        DataEndlesstower dataEndless = DataEndlesstowerManager.Instance.GetDataByTowerID(nEcLayer);
                        bool bShown = false;
                        if (dataEndless != null)
                        {
                            if (dataEndless.PointsLimit != 0)
                            {
                                DataEctype dataEctype = DataEctypeManager.Instance.GetDataByEctypeID(dataEndless.PointsLimit);
                                if (dataEctype != null)
                                {
                                    bShown = true;
                                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("EndlessTower_EctypeLimit"), dataEctype.Name, Define.GetEctypeModeStr(dataEctype.Mode)));
                                }
                            }
                            else if (dataEndless.LeastPower != 0)
                            {
                                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("EndlessTower_FightPowerLimit"), dataEndless.LeastPower));
                                bShown = true;
                            }

                        }
                        if (!bShown)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_LevelLocked"));
                        }
                    }
                    break;
                case EMsgResult.WM_ECTYPE_POWER_LIMIT:
                    {
                        // Same next-floor lookup as the lock case, but only the fight-power
                        // minimum is reported. The generic power message is shown when LeastPower
                        // is 0 or the row is missing.
                        int nEcLayer = (int)this.TowerInfo.m_dwCurrentTower + 1;
                        DataEndlesstower dataEndless = DataEndlesstowerManager.Instance.GetDataByTowerID(nEcLayer);
                        bool bShown = false;
                        if (dataEndless != null)
                        {
                            if (dataEndless.LeastPower != 0)
                            {
                                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("EndlessTower_FightPowerLimit"), dataEndless.LeastPower));
                                bShown = true;
                            }

                        }
                        if (!bShown)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_PowerLimit"));
                        }
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_FAIL:
                    {
                        // Separates having reached the last floor (current at or above
                        // MaxTowerLayer) from other failures, which get a general message.
                        if (this.TowerInfo != null && this.TowerInfo.m_dwCurrentTower >= MaxTowerLayer)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Finished"));
                        }
                        else
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_EnterTower_Failed"));
                        }
                        break;
                    }
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD:
                    {
                    ShopCommodityManager.Instance.ShowNoEnoughUnlockGold();
                    }
                    break;
                case EMsgResult.WM_ECTYPE_DAYTIMES_LIMIT:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_DAYTIMES_LIMIT"));
                    }
                    break;
                case EMsgResult.WM_TOWER_RUSH_LIMIT:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Rush_Limit"));
                    }
                    break;
            }
        }

        /// <summary>
        /// Entry reply for a local floor. It first runs the online handler, which on success calls
        /// PreEnterWorld and so ResetForNextRoom and m_Tower.Reset. Only afterwards are
        /// m_cTowerStatics seeded and m_Tower.EnterTower called, so that reset does not undo what
        /// is set up here.
        /// </summary>
        public void OnMsgServerEnterSingleTower(client.protocol.PtcG2CRes_EnterSingleTower msg)
        {
            m_Log.DebugFormat("[Tower] Local OnMsgServerEnterSingleTower {0}", msg.m_wResult);

            entermsg.m_wResult = msg.m_wResult;
            entermsg.m_dwCurrentTower = msg.m_wTowerID;
            OnMsgServerResForEnterTwoer(entermsg);

            if (msg.m_wResult == 0)
            {
                DataEndlesstower data = DataEndlesstowerManager.Instance.GetDataByTowerID(msg.m_wTowerID);
                // A missing row leaves the floor entered by PreEnterWorld but m_bLocalTower false,
                // so the local timer, counters and runner stay inactive.
                if (data == null)
                {
                    return;
                }

                m_cTowerStatics.m_btFirstDayAward = msg.m_btDayFirst;
                m_cTowerStatics.m_btFirstWeekAward = msg.m_btWeekFirst;
                m_cTowerStatics.m_nHighScore = (int)msg.m_dwHighScore;
                m_cTowerStatics.m_nRelifeCost = data.ReliveCost;
                m_cTowerStatics.nCurrentLayer = msg.m_wTowerID;

                // Revives are capped by the row's LifeCount and time purchases by its ReliveCount.
                // SendRelife, SendDelayLow, SendDelayHigh and the Check methods compare against
                // these caps.
                m_cTowerStatics.nMaxRelifeCot.val = data.LifeCount;
                m_cTowerStatics.nMaxDelayCot.val = data.ReliveCount;
                m_cTowerStatics.Begin();
                m_cTowerStatics.m_nTimeOutTime = data.FailTime;
                // From here on, Update counts down and ticks m_Tower for this floor.
                m_bLocalTower = true;
                m_Tower.EnterTower(msg);
            }
        }

        public TowerStatics TowerStatics
        {
            get
            {
                return m_cTowerStatics;
            }
        }

        /// <summary>
        /// Reports a lost local floor with the counts of money and gold time purchases and of
        /// revives, each cast to ushort. Nothing is sent when LocalTowerTest is 1.
        /// </summary>
        public void SendFailed()
        {
            if (GameConfig.Instance.LocalTowerTest == 0)
            {
                m_Log.DebugFormat("[Tower]Local SendFailed", new object[0]);
                PtcC2GReq_EndSingleTower resEndTower = new PtcC2GReq_EndSingleTower();
                resEndTower.m_btPass = 0;

                resEndTower.m_dwMoneyAddTimeCount = (ushort)m_cTowerStatics.nLowDelayCot.val;
                resEndTower.m_dwGoldAddTimeCount = (ushort)m_cTowerStatics.nHighDelayCot.val;
                resEndTower.m_dwReviveCount = (ushort)m_cTowerStatics.nRelifeCot.val;
                Client.Instance.Network.Send(resEndTower);

                // Stamps the send time so that Update resends the failure after
                // SingleEctypeReconnectPeriod if no OnMsgServerForEnd reply has cleared the
                // failure flag.
                m_fLastMsgTime = UnityEngine.Time.time;
            }
        }

        /// <summary>
        /// Success report. Besides the counters sent on failure, it carries the combo and no-hurt
        /// flags, total time and the drops picked up by m_Tower.
        /// </summary>
        public void SendSuccess()
        {
            if (GameConfig.Instance.LocalTowerTest == 0)
            {
                m_Log.DebugFormat("[Tower]Local SendSuccess", new object[0]);
                PtcC2GReq_EndSingleTower resEndTower = new PtcC2GReq_EndSingleTower();
                resEndTower.m_btPass = 1;
                resEndTower.m_dwMoneyAddTimeCount = (ushort)(m_cTowerStatics.nLowDelayCot.val);
                resEndTower.m_dwGoldAddTimeCount = (ushort)(m_cTowerStatics.nHighDelayCot.val);
                // m_bComboCon is 1 while the combo was never broken, because NotifyComboStopped
                // sets it to 0. m_bBeAttacked is 1 once a hit was taken, so the no-hurt flag is
                // its inverse.
                resEndTower.m_btComboFlag = (byte)(m_cTowerStatics.m_bComboCon.val == 1 ? 1 : 0);
                resEndTower.m_btNoHurt = (byte)(m_cTowerStatics.m_bBeAttacked.val == 1 ? 0 : 1);
                resEndTower.m_dwReviveCount = (ushort)(m_cTowerStatics.nRelifeCot.val);

                // Whole seconds, truncated by the uint cast. Example: a begin time of 12.0 and an
                // end time of 95.7 give 83.
                resEndTower.m_dwTotalTime = (uint)(m_cTowerStatics.m_fEndTime.val - m_cTowerStatics.m_fBeginTime.val);

                resEndTower.m_oVecMonsterDropList.AddRange(this.m_Tower.m_PickupedDropListMonsterID);
                Client.Instance.Network.Send(resEndTower);

                // Same resend stamp as in SendFailed, used by Update's success branch.
                m_fLastMsgTime = UnityEngine.Time.time;
            }
        }

        /// <summary>
        /// Copies the server's progress and buy counts after a local floor into the cached
        /// TowerInfo. Skipped when no info has been received.
        /// </summary>
        protected void SyncTowerInfoAtEnd(PtcG2CRes_EndSingleTower msg)
        {
            if (this.TowerInfo != null)
            {
                this.TowerInfo.m_dwDayMaxTower = msg.m_dwDayMaxTower;
                this.TowerInfo.m_dwDayTowerTimes = msg.m_dwDayTowerTimes;
                this.TowerInfo.m_dwWeekMaxTower = msg.m_dwWeekMaxTower;
                this.TowerInfo.m_dwDayMaxTowerPoint = msg.m_dwDayMaxTowerPoint;
                this.TowerInfo.m_dwWeekMaxTowerPoint = msg.m_dwWeekMaxTowerPoint;
                this.TowerInfo.m_dwCurrentTower = msg.m_dwCurrentTower;
                this.TowerInfo.m_dwCurrentMaxTower = msg.m_dwCurrentMaxTower;
                this.TowerInfo.m_dwDayBuyCount = msg.m_dwDayBuyCount;
                this.TowerInfo.m_dwHistoryBuyCount = msg.m_dwHistoryBuyCount;
            }
        }

        /// <summary>
        /// Server acknowledgement of a local floor result. It turns the local outcome into a
        /// PtcG2CNtf_TowerEnd built from local statistics and routes it through
        /// OnMsgServerResForEndTower, so local and online endings share the same dialogs. Clearing
        /// the outcome flags at the end stops Update's resend loop.
        /// </summary>
        public void OnMsgServerForEnd(client.protocol.PtcG2CRes_EndSingleTower msg)
        {
            m_Log.DebugFormat("[Tower]Local OnMsgServerForEnd for Success:{0} Failed:{1} TimeOut:{2}", m_bTowerSuccessLocal, m_bTowerFailedLocal, m_bTowerTimeOutLocal);

            SyncTowerInfoAtEnd(msg);

            PtcG2CNtf_TowerEnd towerEnd = new PtcG2CNtf_TowerEnd();

            // The scores were computed by CalcScore in TowerSuccessLocal before the result was
            // sent. From the server reply, only progress and wallet values are used here.
            if (m_bTowerSuccessLocal)
            {
                towerEnd.m_dwCurrentTower = (uint)TargetTower;
                towerEnd.m_wResult = 0;
                towerEnd.m_dwComboScore = (uint)m_cTowerStatics.m_nComboScore;
                towerEnd.m_dwLevelScore = (uint)m_cTowerStatics.m_nLevelScore;
                towerEnd.m_dwTimeScore = (uint)m_cTowerStatics.m_nTimeScore;
                towerEnd.m_dwVIPScore = (uint)m_cTowerStatics.m_nVipScore;
                towerEnd.m_dwNoHurtScore = (uint)m_cTowerStatics.m_nNoBeAttackScore;
                // A new record is judged against the high score received on entry. Example: a
                // total of 1200 against a high score of 1100 sets the flag; a total equal to the
                // high score does not.
                if (m_cTowerStatics.m_nTotalScore > m_cTowerStatics.m_nHighScore)
                {
                    towerEnd.m_btNewRecord = 1;
                }
                towerEnd.m_dwHistoryMaxScore = (uint)m_cTowerStatics.m_nHighScore;
                towerEnd.m_btDayFirst = m_cTowerStatics.m_btFirstDayAward;
                towerEnd.m_btWeekFirst = m_cTowerStatics.m_btFirstWeekAward;
                OnMsgServerResForEndTower(towerEnd);

                // Statistics are cleared only after the award dialog has received its values.
                m_cTowerStatics.Clear();
            }

            // The FAIL branch of the shared handler sets InTower to false. It is set back to true
            // afterwards so Update keeps running for this floor until a leave path resets it.
            if (m_bTowerFailedLocal)
            {

                towerEnd.m_wResult = (int)EMsgResult.WM_MSG_RESULT_FAIL;

                OnMsgServerResForEndTower(towerEnd);
                this.InTower = true;
            }
            // Wallet values always come from the reply, replacing the amounts that local time
            // purchases and revives deducted.
            RoleBag.Instance.LockedGold = msg.m_dwLockGold;
            RoleBag.Instance.Gold = msg.m_dwGold;
            RoleBag.Instance.Money = msg.m_dwMoney;

            m_bTowerSuccessLocal = false;
            m_bTowerTimeOutLocal = false;
            m_bTowerFailedLocal = false;
        }

        /// <summary>
        /// Sends a failure down the local path. Returns false in online mode so the caller handles
        /// the failure itself.
        /// </summary>
        public bool TryLocalFailed()
        {
            if (m_bLocalTower)
            {
                TowerFailedLocal();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stops the timer and the floor runner, flags the failure and reports it. It does not
        /// check for an earlier outcome, so every call sends another failure report.
        /// </summary>
        public void TowerFailedLocal()
        {
            if (!m_bLocalTower)
            {
                return;
            }

            m_bStopTimer = true;
            m_bTowerFailedLocal = true;
            if (m_Tower != null)
            {
                m_Tower.Stop();
            }
            SendFailed();
        }
        /// <summary>
        /// Handles a local timer expiry while extra time can still be bought. It flags the timeout
        /// and freezes the timer, then shows the add-time dialog through the TIMEOUT branch of the
        /// shared handler, unless the floor has already ended. No server message is sent; a local
        /// time purchase clears the timeout flag.
        /// </summary>
        public void TowerTimeOutLocal()
        {
            if (!m_bLocalTower)
            {
                return;
            }

            m_bTowerTimeOutLocal = true;
            m_bStopTimer = true;

            if (m_bTowerSuccessLocal || m_bTowerFailedLocal)
            {
                return;
            }

            PtcG2CNtf_TowerEnd towerEnd = new PtcG2CNtf_TowerEnd();

            towerEnd.m_wResult = (int)EMsgResult.WM_TOWER_TIMEOUT;

            OnMsgServerResForEndTower(towerEnd);
            // The TIMEOUT branch does not change InTower. Setting it here keeps Update active
            // while the dialog waits.
            this.InTower = true;
        }

        /// <summary>
        /// Ignored after a failure or timeout. It ends the statistics and computes scores before
        /// setting the flag and sending, because OnMsgServerForEnd reads those scores. With
        /// LocalTowerTest 1, an empty reply is handled immediately and SendSuccess then sends
        /// nothing.
        /// </summary>
        public void TowerSuccessLocal()
        {
            if (!m_bLocalTower)
            {
                return;
            }

            if (m_bTowerTimeOutLocal || m_bTowerFailedLocal)
            {
                return;
            }

            m_bStopTimer = true;
            m_cTowerStatics.End();
            m_cTowerStatics.CalcScore();
            m_bTowerSuccessLocal = true;

            if (GameConfig.Instance.LocalTowerTest == 1)
            {
                PtcG2CRes_EndSingleTower RetEndTower = new PtcG2CRes_EndSingleTower();
                this.OnMsgServerForEnd(RetEndTower);
            }

            SendSuccess();
        }

        /// <summary>
        /// Entry point for a finished floor, returning false outside the tower. Both outcome
        /// methods return at once in online mode, so there the call only reports InTower.
        /// </summary>
        public bool OnTowerEnd(bool bSuccess)
        {
            if (!InTower)
            {
                return false;
            }

            if (bSuccess)
            {
                TowerSuccessLocal();
            }
            else
            {
                TowerFailedLocal();
            }

            return true;
        }

        /// <summary>
        /// Expiry only has an effect on a local floor; TowerTimeOutLocal returns at once otherwise.
        /// </summary>
        public void OnTowerExpire()
        {
            TowerTimeOutLocal();
        }

        /// <summary>
        /// Shared end-of-floor handler for online notifications and for messages built locally.
        /// Result 0 records the floor and shows awards, and TIMEOUT opens the add-time dialog. FAIL
        /// and CHARACTERDEAD clear the layer and leave the tower, and only FAIL shows the failure
        /// panel. BUY_LIMIT shows only a message.
        /// </summary>
        public void OnMsgServerResForEndTower(client.protocol.PtcG2CNtf_TowerEnd msg)
        {
            m_Log.DebugFormat("[Tower]Recevie TowerEnd:{0}", msg.m_wResult);
            if (msg.m_wResult == 0)
            {
                m_Log.DebugFormat("[Tower]Recevie NTowerEnd:{0}", msg.m_dwCurrentTower);

                this.CurentLayer = (int)msg.m_dwCurrentTower;
                // Keeps the day's best floor from going down. Example: clearing floor 12 with a
                // day best of 10 raises it to 12, while clearing floor 8 leaves it at 10.
                if (this.CurentLayer > this.m_TowerInfo.m_dwDayMaxTower)
                {
                    this.m_TowerInfo.m_dwDayMaxTower = (uint)this.CurentLayer;
                }

                // The last floor in the table gets its own completion dialog instead of the
                // per-floor award.
                if (this.CurentLayer == this.MaxTowerLayer)
                {
                    DlgBase<DlgEndlessTowerAwardFin, DlgEndlessTowerAwardFinBehaviour>.singleton.ShowSuccess(msg);
                }
                else
                {
                    DlgBase<DlgEndlessTowerAward, DlgEndlessTowerAwardBehaviour>.singleton.ShowAward(msg);
                }
                this.m_fCurrentTowerTimeLimit.val = 0.0f;
            }
            else if (msg.m_wResult == (int)EMsgResult.WM_TOWER_TIMEOUT)
            {
                this.m_fCurrentTowerTimeLimit.val = 0.0f;
                // IsTimeOut tells OnMsgServerAddTime to unpause when time is bought, and tells
                // OnApplicationPause to keep logic paused on resume.
                this.IsTimeOut = true;
                DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.ShowDelay();
            }
            else if (msg.m_wResult == (int)EMsgResult.WM_MSG_RESULT_FAIL)
            {
                this.CurentLayer = 0;
                this.m_fCurrentTowerTimeLimit.val = 0.0f;
                if (DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.Close();
                }
                // Unpauses game logic, which the leave confirmation or an application pause may
                // have paused, before the failure panel appears.
                StopDelayTower();
                DlgBase<DlgEndlessTowerAward, DlgEndlessTowerAwardBehaviour>.singleton.ShowFailed();
                this.m_bShowFailed = true;
                this.InTower = false;
            }
            else if (msg.m_wResult == (int)EMsgResult.WM_TOWER_CHARACTERDEAD)
            {
                this.CurentLayer = 0;
                this.m_fCurrentTowerTimeLimit.val = 0.0f;
                if (DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.IsVisible())
                {
                    DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.Close();
                }
                this.StopDelayTower();
                this.InTower = false;
                this.m_bShowFailed = true;
            }
            else if (msg.m_wResult == (int)EMsgResult.WM_TOWER_BUY_LIMIT)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Rush_Limit"));
            }
            // Online results re-request TowerInfo from the server. Local results skip the request;
            // for them OnMsgServerForEnd copies progress from its reply.
            if (!m_bLocalTower)
            {
                this.SendReqForTowerInfo();
            }
        }

        /// <summary>
        /// Always returns true while connected. Disconnected in local mode, it starts a manual
        /// reconnect at most once per SingleEctypeReconnectPeriod and returns false only on the
        /// call that starts it. Example: with a period of 5 and the last attempt at t=20, a call at
        /// t=25 returns true, and one at t=26 reconnects and returns false.
        /// </summary>
        public bool TryCheckReconnect()
        {
            m_Log.DebugFormat("[Tower]TryCheckReconnect", new object[0]);

            if (Client.Instance.Network.IsConnected())
            {
                return true;
            }

            if (GameConfig.Instance.LocalTower == 1)
            {
                if (UnityEngine.Time.time > m_fLastMsgTime + GameConfig.Instance.SingleEctypeReconnectPeriod)
                {
                    Client.Instance.Network.ManuallyReconnect();
                    // Stamping the reconnect time also delays Update's next resend, because both
                    // share m_fLastMsgTime.
                    m_fLastMsgTime = UnityEngine.Time.time;

                    // The message shown depends on whether a floor result is still waiting to be
                    // synced.
                    if (m_bTowerFailedLocal || m_bTowerSuccessLocal)
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Finished_Syncing"));
                    }
                    else
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("Tower_FinalInfo_Syncing"));
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Buys extra time with money (type 0). Online, the server decides and answers through
        /// OnMsgServerAddTime. Locally, the shared cap and the price are checked and charged here,
        /// and a success reply is built and handled directly.
        /// </summary>
        public void SendDelayLow()
        {
            // Set before both paths, because OnMsgServerAddTime adds this value on success.
            m_fDesiredDelayTime = GameConfig.Instance.DelayTime1;

            if (!m_bLocalTower)
            {
                PtcC2GReq_TowerAddTime msg = new PtcC2GReq_TowerAddTime();
                msg.m_btType = 0;
                Client.Instance.Network.Send(msg);
            }
            else
            {
                // Money and gold purchases share one cap. Example: with a cap of 3, after 2 money
                // and 1 gold purchases, further purchases are refused.
                if (m_cTowerStatics.nLowDelayCot.val + m_cTowerStatics.nHighDelayCot.val >= m_cTowerStatics.nMaxDelayCot.val)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_DelayCount_Not_Enough"));
                    return;
                }

                // Money must be strictly greater than the cost: with a cost of 100, exactly 100
                // money is refused.
                if (RoleBag.Instance.Money > (ulong)GameConfig.Instance.DelayCost1)
                {
                    m_cTowerStatics.nLowDelayCot.val = m_cTowerStatics.nLowDelayCot.val + 1;
                    RoleBag.Instance.Money -= (uint)GameConfig.Instance.DelayCost1;

                    PtcG2CRes_TowerAddTime resTowerAddTime = new PtcG2CRes_TowerAddTime();
                    resTowerAddTime.m_wResult = (int)EMsgResult.WM_MSG_RESULT_SUCCESS;

                    // Clearing the timeout and stop flags restarts Update's countdown, which then
                    // runs on the added seconds.
                    m_bTowerTimeOutLocal = false;
                    m_bStopTimer = false;

                    OnMsgServerAddTime(resTowerAddTime);
                }
                else
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Money_Not_Enough"));
                }

            }
        }

        /// <summary>
        /// True while fewer time purchases than nMaxDelayCot have been made, counting both kinds.
        /// Update uses it to choose between offering extra time and failing the floor outright.
        /// </summary>
        public bool CheckDelayCount()
        {
            if (m_cTowerStatics.nLowDelayCot.val + m_cTowerStatics.nHighDelayCot.val >= m_cTowerStatics.nMaxDelayCot.val)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the same checks as SendDelayLow's local path so the UI can offer the option: cap
        /// not reached and money strictly above DelayCost1.
        /// </summary>
        public bool CheckCanLowDelay()
        {
            if (m_cTowerStatics.nLowDelayCot.val + m_cTowerStatics.nHighDelayCot.val >= m_cTowerStatics.nMaxDelayCot.val)
            {
                return false;
            }

            if (RoleBag.Instance.Money > (ulong)GameConfig.Instance.DelayCost1)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Starts the camera shake set on effect TowerNewScoreEffId, at the player's position. An
        /// entry that is missing, or has no CameraShake, is logged as an error.
        /// </summary>
        public void PlayNewScoreEffect()
        {
            m_Log.DebugFormat("[TowerAward]TryPlayEffectId:{0}", GameConfig.Instance.TowerNewScoreEffId);
            EffectData effData = EffectManager.Instance.GetEffectData(GameConfig.Instance.TowerNewScoreEffId);
            if (effData != null && effData.CameraShake != null)
            {
                CameraShakeManager.Instance.StartNewShake(effData.CameraShake, Game.PlayerRole.Instance.Pos);
            }
            else
            {
                m_Log.ErrorFormat("[TowerAward]Not Found PlayEffectId:{0}", GameConfig.Instance.TowerNewScoreEffId);
            }
        }
        /// <summary>
        /// True when the shared cap is not reached and LockedGold is greater than DelayCost2.
        /// </summary>
        public bool CheckCanHighDelay()
        {
            if (m_cTowerStatics.nLowDelayCot.val + m_cTowerStatics.nHighDelayCot.val >= m_cTowerStatics.nMaxDelayCot.val)
            {
                return false;
            }

            if (RoleBag.Instance.LockedGold > GameConfig.Instance.DelayCost2)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Buys extra time with locked gold (type 1). Online, it records the desired time and sends
        /// the request. Locally, it checks the shared cap, deducts DelayCost2 when LockedGold is at
        /// least that amount, and applies the success at once.
        /// </summary>
        public void SendDelayHigh()
        {
            if (!m_bLocalTower)
            {
                m_fDesiredDelayTime = GameConfig.Instance.DelayTime2;

                PtcC2GReq_TowerAddTime msg = new PtcC2GReq_TowerAddTime();
                msg.m_btType = 1;
                Client.Instance.Network.Send(msg);
            }
            else
            {
                if (m_cTowerStatics.nLowDelayCot.val + m_cTowerStatics.nHighDelayCot.val >= m_cTowerStatics.nMaxDelayCot.val)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_DelayCount_Not_Enough"));
                    return;
                }

                int nRequestCost = GameConfig.Instance.DelayCost2;
                bool bCanAfford = false;
                // Example: with a cost of 20 and 20 locked gold, the purchase succeeds and leaves
                // 0.
                if (RoleBag.Instance.LockedGold >= nRequestCost)
                {
                    RoleBag.Instance.LockedGold -= (uint)nRequestCost;
                    bCanAfford = true;
                }

                if (bCanAfford)
                {
                    m_fDesiredDelayTime = GameConfig.Instance.DelayTime2;
                    m_cTowerStatics.nHighDelayCot.val = m_cTowerStatics.nHighDelayCot.val + 1;

                    PtcG2CRes_TowerAddTime resTowerAddTime = new PtcG2CRes_TowerAddTime();
                    resTowerAddTime.m_wResult = (int)EMsgResult.WM_MSG_RESULT_SUCCESS;

                    m_bTowerTimeOutLocal = false;
                    m_bStopTimer = false;

                    OnMsgServerAddTime(resTowerAddTime);
                }
                else
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Gold_Not_Enough"));
                    return;
                }
            }
        }
        /// <summary>
        /// Applies an add-time success from either path. It adds m_fDesiredDelayTime to the
        /// remaining time, unpauses if the floor had timed out, and hides the delay dialog. A
        /// non-zero result changes nothing. Example: 0 s left after a timeout plus a DelayTime2 of
        /// 30 gives 30 s.
        /// </summary>
        public void OnMsgServerAddTime(PtcG2CRes_TowerAddTime msg)
        {
            m_Log.DebugFormat("[Tower]Receive TowerAddTime:{0}", msg.m_wResult);
            if (msg.m_wResult == 0)
            {
                m_Log.DebugFormat("[Tower]Receive TowerAddTime:{0}", m_fDesiredDelayTime);
                m_fCurrentTowerTimeLimit.val += m_fDesiredDelayTime;

                // Only the timed-out case unpauses here; buying time early leaves the paused state
                // as it was.
                if (this.IsTimeOut)
                {
                    this.StopDelayTower();
                }
                this.IsTimeOut = false;

                DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.SetVisible(false);
            }
        }

        /// <summary>
        /// Requests rush type 1; on success, OnMsgServerResForVipUse sends the entry request
        /// directly. Nothing is sent on the call that starts a reconnect.
        /// </summary>
        public void SendHigherVipUse()
        {
            if (!TryCheckReconnect())
            {
                return;
            }
            m_Log.DebugFormat("[Tower] TargetTower", new object[0]);

            PtcC2GReq_RushTower msgHigh = new PtcC2GReq_RushTower();
            msgHigh.m_btType = 1;
            Client.Instance.Network.Send(msgHigh);
        }

        /// <summary>
        /// Requests rush type 0; on success, the reply opens the random transfer dialog instead of
        /// entering.
        /// </summary>
        public void SendLowerVipUse()
        {
            if (!TryCheckReconnect())
            {
                return;
            }
            m_Log.DebugFormat("[Tower]SendLowerVipUse", new object[0]);

            PtcC2GReq_RushTower msgHigh = new PtcC2GReq_RushTower();
            msgHigh.m_btType = 0;
            Client.Instance.Network.Send(msgHigh);
        }

        /// <summary>
        /// Stores the reply and acts on its result. Success with type 0 opens the random transfer
        /// dialog, and success with type 1 sends the entry request. Each listed failure code shows
        /// its own message. TowerInfo is requested again after every reply, whatever the result.
        /// </summary>
        public void OnMsgServerResForVipUse(client.protocol.PtcG2CRes_RushTower msg)
        {
            this.RushTowerInfo = msg;
            m_Log.DebugFormat("[Tower] RushTower Res {0} type {1}", msg.m_wResult, msg.m_btType);
            if (msg.m_wResult == 0)
            {
                m_Log.DebugFormat("[Tower] RushTower: TargetTower{0}", msg.m_dwCurrentTower);
                if (msg.m_btType == 0)
                {
                    DlgBase<DlgEndlessTowerRandomTransfer, DlgEndlessTowerRandomTransferBehaviour>.singleton.ShowRandTransfer();
                }

                if (msg.m_btType == 1)
                {
                    SendReqForEnterTower();
                }
            }
            else if (msg.m_wResult == 8)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_VipLeel_Not_Enough"));
            }
            else if (msg.m_wResult == (int)EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Money_Not_Enough"));
            }
            else if (msg.m_wResult == (int)EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Gold_Not_Enough"));
            }
            else if (msg.m_wResult == (int)EMsgResult.WM_TOWER_LAYER_NOTMATCH)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_OneKeyRush_Need"));
            }
            else if (msg.m_wResult == (int)EMsgResult.WM_TOWER_RUSH_MIN_TOWER)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Gold_Min_Tower"));
            }
            this.SendReqForTowerInfo();
        }

        /// <summary>
        /// Highest floor, taken as the TowerID of the last row in the data list, so it depends on
        /// the list's order. Returns 0 for an empty table.
        /// </summary>
        public int MaxTowerLayer
        {
            get
            {
                List<DataEndlesstower> dataList = DataEndlesstowerManager.Instance.DataList;
                if (dataList.Count > 0)
                {
                    return dataList[dataList.Count - 1].TowerID;
                }
                return 0;
            }
        }

        /// <summary>
        /// Reports only the first combo break of a floor, and does nothing outside the tower.
        /// Online, it sends a notification. Locally, it sets m_bComboCon to 0, which clears the
        /// combo flag in SendSuccess.
        /// </summary>
        public void NotifyComboStopped()
        {
            if (this.InTower && !bSendCombo)
            {
                if (!m_bLocalTower)
                {
                    SendComboStopped();
                }
                else
                {
                    m_cTowerStatics.m_bComboCon.val = 0;
                }
                // Set whether or not SendComboStopped actually sent, so later breaks on this floor
                // are ignored until a reset.
                bSendCombo = true;
            }
        }



        public void SendComboStopped()
        {
            if (!TryCheckReconnect())
            {
                return;
            }
            m_Log.DebugFormat("[Tower]SendComboStopped", new object[0]);
            client.protocol.PtcC2GNtf_StopCombo msg = new client.protocol.PtcC2GNtf_StopCombo { };
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Online, it only requests a revive. Locally, it checks the revive cap and that locked
        /// gold covers ReliveCost, deducts the cost, and revives the player at full HP by passing a
        /// built relive message to CharacterManager.
        /// </summary>
        public void SendRelife()
        {
            m_Log.DebugFormat("[Tower]SendRelife", new object[0]);
            if (!m_bLocalTower)
            {
                PtcC2GReq_Relive msg = new client.protocol.PtcC2GReq_Relive();

                Client.Instance.Network.Send(msg);
            }
            else
            {
                int nRequestCost = m_cTowerStatics.m_nRelifeCost;
                bool bCanRequestCost = false;
                int nRelifeCot = m_cTowerStatics.nRelifeCot.val;
                // Example: with a cap of 2 and 2 revives already used, the request is refused and
                // nothing is charged.
                if (nRelifeCot >= m_cTowerStatics.nMaxRelifeCot.val)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Not_Enough_RelifeCount"));
                    return;
                }

                if (RoleBag.Instance.LockedGold < nRequestCost)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Not_Enough_Gold"));
                    return;
                }

                if (RoleBag.Instance.LockedGold >= nRequestCost)
                {
                    RoleBag.Instance.LockedGold -= (uint)nRequestCost;
                    bCanRequestCost = true;
                }

                if (bCanRequestCost)
                {
                    PtcG2CRes_Relive Relive = new PtcG2CRes_Relive();
                    Relive.m_dwID = PlayerRole.Instance.Id;
                    Relive.m_dwHP = PlayerRole.Instance.HpMax;
                    CharacterManager.Instance.OnMsgServerCharacterRelive(Relive);

                    OnCharacterRelive();

                    // The count is increased after the revive so the next cap check includes it.
                    // Clearing m_bShowReliveDlg lets a later death show the dialog again.
                    m_cTowerStatics.nRelifeCot.val = m_cTowerStatics.nRelifeCot.val + 1;
                    m_bShowReliveDlg = false;
                }
                else
                {
                    TowerFailedLocal();
                }
            }
        }

        /// <summary>
        /// Chooses the leave path from the LocalTower config, not from whether the current floor
        /// runs locally.
        /// </summary>
        public void SendNtfForLeaveTower()
        {
            m_Log.DebugFormat("[Tower]SendNtfForLeaveTower", new object[0]);

            if (GameConfig.Instance.LocalTower == 0)
            {
                SendNtfForLeaveTowerOnLine();
            }
            else
            {
                SendNtfForLeaveTowerSingle();
            }
        }
        /// <summary>
        /// Online leave does not wait for a reply. The notification is sent, state is reset,
        /// TowerInfo is requested again and the player is sent to the main city at once.
        /// </summary>
        public void SendNtfForLeaveTowerOnLine()
        {
            client.protocol.PtcC2GNtf_LeaveTower msg = new client.protocol.PtcC2GNtf_LeaveTower { };
            msg.m_btGiveUp = 0;
            Client.Instance.Network.Send(msg);
            this.ResetForLeaveTower();
            this.SendReqForTowerInfo();
            Ectype.Instance.PlayerRoleLeaveEctypeToMainCity();
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
        }
        /// <summary>
        /// Local leave waits for the server. The request carries the drops and counters, and the
        /// reset and move to the city happen in OnMsgServerLeaveSingleTower.
        /// </summary>
        public void SendNtfForLeaveTowerSingle()
        {
            if (!TryCheckReconnect())
            {
                return;
            }

            // With LocalTowerTest 1, a reply with a fixed city and position is handled at once and
            // nothing is sent.
            if (GameConfig.Instance.LocalTowerTest == 1)
            {
                PtcG2CRes_LeaveSingleTower resSingle = new PtcG2CRes_LeaveSingleTower();
                resSingle.m_dwCityID = 7000;
                resSingle.m_fPosX = 15.0f;
                resSingle.m_fPosY = 10.5f;
                OnMsgServerLeaveSingleTower(resSingle);
                return;
            }

            // Drops a request within 0.1 s of the last stamped leave or give-up send; both share
            // m_fLastLeveSendTime.
            if (UnityEngine.Time.time - m_fLastLeveSendTime > 0.1f)
            {
                m_fLastLeveSendTime = UnityEngine.Time.time;
                PtcC2GReq_LeaveSingleTower msg = new PtcC2GReq_LeaveSingleTower();
                msg.m_oVecMonsterDropList.AddRange(this.m_Tower.m_PickupedDropListMonsterID);
                // m_dwDeadCount is filled from the revive count.
                msg.m_dwDeadCount = (uint)m_cTowerStatics.nRelifeCot.val;
                msg.m_dwMoneyAddTimeCount = (uint)m_cTowerStatics.nLowDelayCot.val;
                msg.m_dwGoldAddTimeCount = (uint)m_cTowerStatics.nHighDelayCot.val;

                Client.Instance.Network.Send(msg);
            }
        }



        /// <summary>
        /// Runs the leave reset, which also resets m_Tower, before passing the reply to
        /// m_Tower.OnMsgSingleEctypeEnd.
        /// </summary>
        public void OnMsgServerLeaveSingleTower(client.protocol.PtcG2CRes_LeaveSingleTower msg)
        {
            m_Log.DebugFormat("[Tower]OnMsgServerLeaveSingleTower: MapId:{0} MapX:{1} MapY:{2}", msg.m_dwCityID, msg.m_fPosX, msg.m_fPosY);
            ResetForLeaveTower();
            m_bLocalTower = false;
            m_Tower.OnMsgSingleEctypeEnd(msg);
        }

        /// <summary>
        /// Chooses the give-up path from the LocalTower config, in the same way as
        /// SendNtfForLeaveTower.
        /// </summary>
        public void SendNtfForGiveUp()
        {
            m_Log.DebugFormat("[Tower]SendNtfForLeaveTower", new object[0]);

            if (GameConfig.Instance.LocalTower == 0)
            {
                SendNtfForGiveUpOnLine();
            }
            else
            {
                SendNtfForGiveUpSingle();
            }
        }
        /// <summary>
        /// Like the online leave, but with m_btGiveUp 1 and an explicit unpause. It also defers the
        /// ectype-end dialog through m_bShowFailed until the main city is shown.
        /// </summary>
        public void SendNtfForGiveUpOnLine()
        {
            m_Log.DebugFormat("[Tower]SendNtfForGiveUpOnLine", new object[0]);
            client.protocol.PtcC2GNtf_LeaveTower msg = new client.protocol.PtcC2GNtf_LeaveTower { };
            msg.m_btGiveUp = 1;
            Client.Instance.Network.Send(msg);
            Client.Instance.GameLogicPaused(false);
            this.ResetForLeaveTower();
            this.SendReqForTowerInfo();
            m_bShowFailed = true;
            Ectype.Instance.PlayerRoleLeaveEctypeToMainCity();
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
        }
        /// <summary>
        /// Refused while a local result is still waiting to sync. Otherwise it sends the same
        /// request as the local leave, throttled to 0.2 s, and then defers the ectype-end dialog.
        /// </summary>
        public void SendNtfForGiveUpSingle()
        {
            m_Log.DebugFormat("[Tower] Try 1 SendNtfForGiveUpOnLine", new object[0]);
            if (m_bTowerSuccessLocal || m_bTowerFailedLocal)
            {
                if (m_bLocalTower)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("Tower_Finished_Syncing"));
                    return;
                }
            }
            m_Log.DebugFormat("[Tower] Try 2 SendNtfForGiveUpOnLine", new object[0]);
            if (GameConfig.Instance.LocalTowerTest == 1)
            {
                PtcG2CRes_LeaveSingleTower resSingle = new PtcG2CRes_LeaveSingleTower();
                resSingle.m_dwCityID = 7000;
                resSingle.m_fPosX = 15.0f;
                resSingle.m_fPosY = 10.5f;
                OnMsgServerLeaveSingleTower(resSingle);
                return;
            }

            if (UnityEngine.Time.time - m_fLastLeveSendTime > 0.2f)
            {
                // The throttle stamp is taken before TryCheckReconnect, so a call that only starts
                // a reconnect still uses up the 0.2 s window.
                m_fLastLeveSendTime = UnityEngine.Time.time;

                m_Log.DebugFormat("[Tower] Try 3 SendNtfForGiveUpOnLine", new object[0]);
                if (!TryCheckReconnect())
                {
                    return;
                }
                m_Log.DebugFormat("[Tower]SendNtfForGiveUpOnLine", new object[0]);
                PtcC2GReq_LeaveSingleTower msg = new PtcC2GReq_LeaveSingleTower();
                msg.m_oVecMonsterDropList.AddRange(this.m_Tower.m_PickupedDropListMonsterID);
                msg.m_dwDeadCount = (uint)m_cTowerStatics.nRelifeCot.val;
                msg.m_dwMoneyAddTimeCount = (uint)m_cTowerStatics.nLowDelayCot.val;
                msg.m_dwGoldAddTimeCount = (uint)m_cTowerStatics.nHighDelayCot.val;
                Client.Instance.Network.Send(msg);
                m_bShowFailed = true;
            }
        }

        public void WhenLeaveTower()
        {
            DlgBase<DlgEndlessTowerAward, DlgEndlessTowerAwardBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgEndlessTowerRandomTransfer, DlgEndlessTowerRandomTransferBehaviour>.singleton.SetVisible(false);
        }

        /// <summary>
        /// Formats the remaining whole seconds as mm:ss, adding an hours field only from one hour
        /// up. Example: 3725.8 s truncates to 3725, which is 1 h 2 min 5 s and gives 01:02:05; 95 s
        /// gives 01:35.
        /// </summary>
        public string GetTargetTowerLeftTime()
        {
            int respond = (int)m_fCurrentTowerTimeLimit.val;

            int showHour = respond / 3600;
            int showMin = (respond % 3600) / 60;
            int showSec = respond % 60;
            if (showHour != 0)
            {
                return string.Format("{0:00}:{1:00}:{2:00}", showHour, showMin, showSec);
            }
            return string.Format("{0:00}:{1:00}", showMin, showSec);
        }

        /// <summary>
        /// Callback of the leave confirmation that Update shows after StartDelayTower. Confirming
        /// gives up, and either answer unpauses game logic.
        /// </summary>
        public void LeaveTowerHandler(bool bRet)
        {
            if (bRet)
            {
                SendNtfForGiveUp();
            }

            StopDelayTower();
        }

        /// <summary>
        /// Checks the revive cap only. Update uses it to fail a local floor at death when no
        /// revives remain.
        /// </summary>
        public bool CheckCanRelifeCount()
        {
            int nRelifeCot = m_cTowerStatics.nRelifeCot.val;
            if (nRelifeCot >= m_cTowerStatics.nMaxRelifeCot.val)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Checks the revive cap and that locked gold is at least ReliveCost, the same checks
        /// SendRelife's local path makes.
        /// </summary>
        public bool CheckCanRelife()
        {
            int nRelifeCot = m_cTowerStatics.nRelifeCot.val;
            if (nRelifeCot >= m_cTowerStatics.nMaxRelifeCot.val)
            {
                return false;
            }

            int nRequestCost = m_cTowerStatics.m_nRelifeCost;

            if (RoleBag.Instance.LockedGold >= nRequestCost)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called every frame. The deferred dialogs run even outside the tower, and everything else
        /// requires InTower. In local mode it also runs the countdown, resends results the server
        /// has not acknowledged, and ticks m_Tower.
        /// </summary>
        public void Update()
        {
            if(this.ShowDlgInMainCity && Singleton<UIManager>.singleton.IsInMainCity())
            {
              DlgBase<DlgEndlessTower, DlgEndlessTowerBehaviour>.singleton.ShowTowerInfo();
              this.ShowDlgInMainCity = false;
            }

            if (this.m_bShowFailed && Singleton<UIManager>.singleton.IsInMainCity())
            {
                DlgBase<DlgEctypeEnd, DlgEctypeEndBehaviour>.singleton.SetVisible(true);
                this.m_bShowFailed = false;
            }

            if (!InTower)
            {
                return;
            }

            // Once found and hidden, the object stays cached until a reset sets it to null. Until
            // then the lookup by name repeats every frame.
            if (this.m_ExitObject == null)
            {
                this.m_ExitObject = UnityEngine.GameObject.Find("chuansongdian");
                if (this.m_ExitObject != null)
                {
                    this.m_ExitObject.SetActive(false);
                }
            }

            if (this.bSetLayerNum)
            {
                if (DlgBase<DlgMe, DlgMeBehaviour>.singleton.SetTowerLayer(TargetTower))
                {
                    this.bSetLayerNum = false;
                }
            }

            // Shows the confirmation and pauses game logic; LeaveTowerHandler unpauses on either
            // answer.
            if (m_bShowLeaveTower)
            {
                DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.ShowInfo(LocalString.Instance.Get("EndlessTower_Leave_Tower"), LeaveTowerHandler);
                StartDelayTower();
                m_bShowLeaveTower = false;
            }

            // Handled once per death. On a local floor with no revives left the floor fails at
            // once; otherwise the revive dialog opens.
            if (PlayerRole.Instance.IsDead() && !this.m_bShowReliveDlg)
            {
                if (m_bLocalTower && !CheckCanRelifeCount())
                {
                    TowerFailedLocal();
                }
                else
                {
                    DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.ShowRevive();
                }
                this.m_bShowReliveDlg = true;
            }

            if (m_bLocalTower)
            {
                // The countdown stops after any outcome, when frozen by m_bStopTimer, and while
                // the map loading dialog is visible, so loading time is not charged.
                if (!m_bTowerFailedLocal && !m_bTowerSuccessLocal && !m_bStopTimer && !DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.GetVisible)
                {
                    m_fCurrentTowerTimeLimit.val -= UnityEngine.Time.deltaTime;
                    if (m_fCurrentTowerTimeLimit.val < 0.0f)
                    {
                        m_fCurrentTowerTimeLimit.val = 0.0f;
                        // When time runs out, the floor fails if no time purchases remain or the
                        // player is dead, and the delay dialog is stopped for a dead player.
                        // Otherwise the floor times out and extra time is offered. Example: with a
                        // cap of 2 and 2 used, the floor fails.
                        if (!CheckDelayCount() || PlayerRole.Instance.IsDead())
                        {
                            IsTimeOut = true;
                            TowerFailedLocal();
                            if (PlayerRole.Instance.IsDead())
                            {
                                DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.StopShow();
                            }
                        }
                        else
                        {
                            TowerTimeOutLocal();
                        }
                    }
                }

                // Resend loop for unacknowledged results, skipped while the timeout flag is set.
                // TryCheckReconnect may start a reconnect first. A result is sent again once
                // SingleEctypeReconnectPeriod has passed since the last send or reconnect.
                if (m_bTowerSuccessLocal || m_bTowerFailedLocal)
                {
                    if (!m_bTowerTimeOutLocal && TryCheckReconnect())
                    {
                        if (m_bTowerSuccessLocal && UnityEngine.Time.time - m_fLastMsgTime > GameConfig.Instance.SingleEctypeReconnectPeriod)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_FinalInfo_Syncing"));
                            SendSuccess();
                        }

                        if (m_bTowerFailedLocal && UnityEngine.Time.time - m_fLastMsgTime > GameConfig.Instance.SingleEctypeReconnectPeriod)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_FinalInfo_Syncing"));
                            SendFailed();
                        }
                    }
                }

                if (m_Tower != null)
                {
                    m_Tower.Update();
                }
            }
        }


        /// <summary>
        /// Rounds up to the next multiple of PageItem, treating 0 as before the first. With
        /// PageItem 5: 0 gives 5, 1 gives 5, 5 gives 5 and 6 gives 10.
        /// </summary>
        public int GetNextAwardTowerIdx(int TowerLayer)
        {
            if (TowerLayer == 0)
            {
                return this.PageItem;
            }

            return (TowerLayer + this.PageItem - 1) / PageItem * PageItem;
        }
        /// <summary>
        /// First floor after rounding down to a multiple of PageItem. With 5: 0 gives 1, 4 gives 1,
        /// 5 gives 6 and 9 gives 6.
        /// </summary>
        public int GetLeftShowLayer(int TowerLayer)
        {
            return TowerLayer / this.PageItem * this.PageItem + 1;
        }

        /// <summary>
        /// Zero-based page of a floor. With 5, floors 1 to 5 give 0 and floor 6 gives 1; floor 0
        /// gives -1/5, which integer division truncates to 0.
        /// </summary>
        public int GetDefaultShowPage(int TowerLayer)
        {
            return (TowerLayer - 1) / PageItem;
        }

        /// <summary>
        /// Every multiple of PageItem is an award floor; 0 also passes this test.
        /// </summary>
        public bool IsAwardLayer(int TowerLayer)
        {
            return TowerLayer % this.PageItem == 0;
        }

        /// <summary>
        /// Latest rank page per list type, stored by OnMsgServerResRankList and cleared by Reset.
        /// </summary>
        public client.protocol.PtcG2CRes_RankList DayRankList { get;private set; }
        public client.protocol.PtcG2CRes_RankList WeekRankList { get; private set; }
        public client.protocol.PtcG2CRes_RankList FriendRankList { get; private set; }

        /// <summary>
        /// The page index and item count are cast to byte, so values above 255 wrap; 256 becomes 0.
        /// </summary>
        public void SendReqForDayRank(int nPagdIdx, int nItemNum)
        {
            m_Log.DebugFormat("[Tower]SendReqForDayRank page {0} num {1}", nPagdIdx, nItemNum);

            client.protocol.PtcC2GReq_RankList msg = new client.protocol.PtcC2GReq_RankList();
            msg.m_nListType = client.protocol.ERankListType.ERANKLISTTYPE_TOWERDAY;
            msg.m_btPage = (byte)nPagdIdx;
            msg.m_btItemCount = (byte)nItemNum;
            Client.Instance.Network.Send(msg);
        }
        public void SendReqForWeekRank(int nPagdIdx, int nItemNum)
        {
            m_Log.DebugFormat("[Tower]SendReqForWeekRank page {0} num {1}", nPagdIdx, nItemNum);

            client.protocol.PtcC2GReq_RankList msg = new client.protocol.PtcC2GReq_RankList();
            msg.m_nListType = client.protocol.ERankListType.ERANKLISTTYPE_TOWERWEEK;
            msg.m_btPage = (byte)nPagdIdx;
            msg.m_btItemCount = (byte)nItemNum;
            Client.Instance.Network.Send(msg);
        }


        public void SendReqForFriendWeek(int nPagdIdx, int nItemNum)
        {
            m_Log.DebugFormat("[Tower]SendReqForFriendWeek page {0} num {1}", nPagdIdx, nItemNum);

            client.protocol.PtcC2GReq_RankList msg = new client.protocol.PtcC2GReq_RankList();
            msg.m_nListType = client.protocol.ERankListType.ERANKLISTTYPE_TOWERFRIENDWEEK;
            msg.m_btPage = (byte)nPagdIdx;
            msg.m_btItemCount = (byte)nItemNum;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Stores the page by list type. In a friend list whose last entry is the player's own,
        /// that entry is removed and its m_dwPlayerFightPower field becomes MyFriendRank. A missing
        /// entry or a value of 0 gives -1. The rank dialog refreshes only if visible.
        /// </summary>
        public void OnMsgServerResRankList(client.protocol.PtcG2CRes_RankList msg)
        {
            m_Log.DebugFormat("[Tower]OnMsgServerResRankList type {0}", msg.m_nListType);

            if (msg.m_nListType == client.protocol.ERankListType.ERANKLISTTYPE_TOWERDAY)
            {
                this.DayRankList = msg;
            } 
            else if (msg.m_nListType == ERankListType.ERANKLISTTYPE_TOWERFRIENDWEEK)
            {
                this.FriendRankList = msg;
                if (FriendRankList != null && FriendRankList.m_oVecRList.Count > 0 && FriendRankList.m_oVecRList[FriendRankList.m_oVecRList.Count - 1].m_dwPlayerID == PlayerRole.Instance.Id)
                {
                    this.MyFriendRank = (int)FriendRankList.m_oVecRList[FriendRankList.m_oVecRList.Count - 1].m_dwPlayerFightPower;
                    FriendRankList.m_oVecRList.RemoveAt(FriendRankList.m_oVecRList.Count - 1);
                }
                else
                {
                    this.MyFriendRank = -1;
                }
                if (this.MyFriendRank == 0)
                {
                    this.MyFriendRank = -1;
                }
            }
            else if (msg.m_nListType == client.protocol.ERankListType.ERANKLISTTYPE_TOWERWEEK)
            {
                this.WeekRankList = msg;
            }

            if (DlgBase<DlgEndlessTowerRankList, DlgEndlessTowerRankListBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgEndlessTowerRankList, DlgEndlessTowerRankListBehaviour>.singleton.Refresh();
            }
        }


        /// <summary>
        /// The reply sets MyDayRank in OnMsgServerResForPlayerRank.
        /// </summary>
        public void SendReqForMyDayRank()
        {
            client.protocol.PtcC2GReq_GetPlayerRank msg = new client.protocol.PtcC2GReq_GetPlayerRank();
            msg.m_nListType = client.protocol.ERankListType.ERANKLISTTYPE_TOWERDAY;
            msg.m_dwPlayerID = PlayerRole.Instance.Id;
            Client.Instance.Network.Send(msg);
        }


        public void SendReqForMyWeekRank()
        {
            client.protocol.PtcC2GReq_GetPlayerRank msg = new client.protocol.PtcC2GReq_GetPlayerRank();
            msg.m_nListType = client.protocol.ERankListType.ERANKLISTTYPE_TOWERWEEK;
            msg.m_dwPlayerID = PlayerRole.Instance.Id;
            Client.Instance.Network.Send(msg);
        }


        /// <summary>
        /// Sends two separate requests. Each reply updates only its own field, so the order in
        /// which they arrive does not matter.
        /// </summary>
        public void SendReqForMyRank()
        {
            m_Log.DebugFormat("[Tower]SendReqForMyRank", new object[0]);
            SendReqForMyDayRank();
            SendReqForMyWeekRank();
        }

        public void SendReqForCanceRelife()
        {
        }

        public void OnMsgServerResForPlayerRank(client.protocol.PtcG2CRes_GetPlayerRank msg)
        {
            m_Log.DebugFormat("[Tower]OnMsgServerResForPlayerRank type {0} rank {1}", msg.m_nListType, msg.m_nRank);

            if (msg.m_nListType == client.protocol.ERankListType.ERANKLISTTYPE_TOWERDAY)
            {
                this.MyDayRank = msg.m_nRank;
            }

            if (msg.m_nListType == client.protocol.ERankListType.ERANKLISTTYPE_TOWERWEEK)
            {
                this.MyWeekRank = msg.m_nRank;
            }

            if (DlgBase<DlgEndlessTowerRankList, DlgEndlessTowerRankListBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgEndlessTowerRankList, DlgEndlessTowerRankListBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Pauses game logic through Client.GameLogicPaused. Update calls it for the leave
        /// confirmation, and LeaveTowerHandler undoes it.
        /// </summary>
        public void StartDelayTower()
        {
            Client.Instance.GameLogicPaused(true);
        }

        public void StopDelayTower()
        {
            Client.Instance.GameLogicPaused(false);
        }

        /// <summary>
        /// A second start only logs a warning and moves m_fBeginForcedTime to the later time.
        /// </summary>
        public void StartForcePaused()
        {
            MyDebuger.Log("[-------------------]ForcePaused");
            m_Log.WarnFormat("[EndlessTower]StartForcePaused", new object[0]);


            if (ForcePaused)
            {
                m_Log.WarnFormat("[EndlessTower]Already StartForcePaused", new object[0]);
            }
            ForcePaused = true;
            m_fBeginForcedTime = UnityEngine.Time.realtimeSinceStartup;
        }

        /// <summary>
        /// While the delay dialog is visible, the time since the start of the forced pause is
        /// passed to IncDelayQueryTime. Example: a 12.5 s pause passes 12.5. A stop without a start
        /// only logs a warning.
        /// </summary>
        public void StopForcePaused()
        {
            MyDebuger.Log("[-------------------]UnForcePaused");
            m_Log.WarnFormat("[EndlessTower]StopForcePaused", new object[0]);
            if (!ForcePaused)
            {
                m_Log.WarnFormat("[EndlessTower]Already StopForcePaused", new object[0]);
            }
            ForcePaused = false;

            if (DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.IsVisible())
            {
                float deltaTime = UnityEngine.Time.realtimeSinceStartup - m_fBeginForcedTime;
                m_Log.WarnFormat("[EndlessTower]UnForecePuased: incTime :deltaTime{0}: {1} - {2}", deltaTime, UnityEngine.Time.realtimeSinceStartup, m_fBeginForcedTime);
                DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.IncDelayQueryTime(deltaTime);
                m_Log.WarnFormat("[EndlessTower]IncAllTime", new object[0]);
            }
            m_fBeginForcedTime = 0;
        }

        private void ReLoginHandle(Game.UI.Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            Login.Instance.ChangeAccount();
        }

        /// <summary>
        /// Returns false outside the tower so the caller can apply its own handling. On pause, it
        /// records the time and pauses game logic. On resume, it unpauses unless IsTimeOut is set,
        /// ends the forced pause, and shows a re-login box if the absence exceeded
        /// OfflineMainCityPeriodToKick.
        /// </summary>
        public bool OnApplicationPause(bool pause, bool offline)
        {
            if (!EndlessTower.Instance.InTower)
            {
                return false;
            }

            if (pause)
            {
                StartForcePaused();
                m_GamePausedTime = UnityEngine.Time.realtimeSinceStartup;
                Client.Instance.GameLogicPaused(true);
            }
            else
            {
                if (!EndlessTower.Instance.IsTimeOut)
                {
                    Client.Instance.GameLogicPaused(false);
                }

                StopForcePaused();
                if (UnityEngine.Time.realtimeSinceStartup - m_GamePausedTime > GameConfig.Instance.OfflineMainCityPeriodToKick)
                {
                    Game.UI.DlgBase<Game.UI.Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                     string.Empty, LocalString.Instance.Get("NetWork_ReLogin"), Game.UI.Dlg_MessageBox.MessageBoxType.OK,
                        LocalString.Instance.Get("NetWork_ReLogin_Yes"),
                        string.Empty,
                        string.Empty, -1f,
                        ReLoginHandle, Game.UI.Dlg_MessageBox.MessageBoxReturn.OK, null);
                }
            }
            return true;
        }

        public void OnCharacterRelive()
        {
            DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.SetVisible(false);
        }

        /// <summary>
        /// The reply is handled by OnMsgServerResForBuyDayCount.
        /// </summary>
        public void SendBuyDayCount()
        {
            PtcC2GReq_TowerBuyDayCount msg = new PtcC2GReq_TowerBuyDayCount();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On success, stores the new daily buy count, opens the one-key rush dialog and refreshes
        /// a visible tower dialog. A success without cached TowerInfo is only logged. Other failure
        /// codes show messages, and codes not listed are ignored.
        /// </summary>
        public void OnMsgServerResForBuyDayCount(client.protocol.PtcG2CRes_TowerBuyDayCount msg)
        {

            switch ((EMsgResult)msg.m_wResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        if (this.TowerInfo != null)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Day_Buy_Success"));
                            TowerInfo.m_dwDayBuyCount = msg.m_dwDayBuyCount;
                            DlgBase<DlgEndlessTowerOneKeyRush, DlgEndlessTowerOneKeyRushBehaviour>.singleton.SetVisible(true);
                            if (DlgBase<DlgEndlessTower, DlgEndlessTowerBehaviour>.singleton.IsVisible())
                            {
                                DlgBase<DlgEndlessTower, DlgEndlessTowerBehaviour>.singleton.Refresh();
                            }
                        }
                        else
                        {
                            m_Log.ErrorFormat("[EndlessTower]Recevie buy res but does not have tower info", new object[0]);
                        }
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_FAIL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Day_Buy_Faild"));
                    }
                    break;
                case EMsgResult.WM_TOWER_BUY_LIMIT:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Day_Buy_Limit"));
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD:
                    {
                        ShopCommodityManager.Instance.ShowNoEnoughUnlockGold();
                    }
                    break;
            }
        }



        public void InitTower()
        {
            m_Tower.Init();
        }


        /// <summary>
        /// Returns true whenever a local floor is active, even when the pickup is ignored because
        /// the floor has ended. The result only says whether local mode handled the event.
        /// </summary>
        public bool TryPickMoney(uint nDroppedMonsterId)
        {
            if (!InTower || !m_bLocalTower)
            {
                return false;
            }

            if (!m_bTowerSuccessLocal && !m_bTowerFailedLocal && !m_bTowerTimeOutLocal)
            {
                if (m_Tower != null)
                {
                    m_Tower.PickMoney(nDroppedMonsterId);
                }
            }
            return true;
        }

        public bool TryPickExp(uint nDroppedMonsterId)
        {
            if (!InTower || !m_bLocalTower)
            {
                return false;
            }

            if (!m_bTowerSuccessLocal && !m_bTowerFailedLocal && !m_bTowerTimeOutLocal)
            {
                if (m_Tower != null)
                {
                    m_Tower.PickExp(nDroppedMonsterId);
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike the pickups, this forwards to m_Tower even after a local outcome has been
        /// flagged.
        /// </summary>
        public bool TryRestoreHpWithItem()
        {
            if (!InTower || !m_bLocalTower)
            {
                return false;
            }

            if (m_Tower != null)
            {
                m_Tower.RestoreHpWithItem();
            }

            return true;
        }

        /// <summary>
        /// Marks the local run as hit, which clears the no-hurt flag in SendSuccess. Returns false
        /// outside a local floor.
        /// </summary>
        public bool RoleHpDecreased()
        {
            if (!InTower || !m_bLocalTower)
            {
                return false;
            }

            if (m_cTowerStatics != null)
            {
                m_cTowerStatics.m_bBeAttacked.val = 1;
            }
            return true;
        }

        /// <summary>
        /// Counts only a drop from a known earlier value. Example: 500 then 430 flags a hit, 430
        /// then 500 does not, and the first reading after a reset only sets the baseline. Every
        /// value becomes the new baseline.
        /// </summary>
        public void OnRoleHpChage(UInt32 newHp)
        {
            if (this.RoleOldHp.val != 0 && this.RoleOldHp.val > newHp)
            {
                this.RoleHpDecreased();
            }
            this.RoleOldHp.val = newHp;
        }
    }
}
