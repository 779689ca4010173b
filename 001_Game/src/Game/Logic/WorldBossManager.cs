using System;
using System.Collections.Generic;
using System.Text;
using Game.Common;
using Game.UI;
using Game.Data;
using Game.Logic.SubEvent;
using client.protocol;
using UnityEngine;

namespace Game.Logic
{
    sealed class WorldBossManager
    {
        /// <summary>
        /// Created eagerly and exposed through Instance; the private constructor keeps other code
        /// from making a second copy.
        /// </summary>
        private static readonly WorldBossManager m_Instance = new WorldBossManager();
        /// <summary>
        /// Call-boss reward kept until the DPS rank dialog is visible; it is handed over either in
        /// OnMsgServerResBossReward or later in SetUIState, and then set back to null.
        /// </summary>
        private PtcG2CRes_WorldBossReward m_CallBossReward = null;
        /// <summary>
        /// Scene exit object, looked up by name in Update and deactivated once found; it is reset
        /// to null on entry and leave so the next scene is searched again.
        /// </summary>
        UnityEngine.GameObject m_ExitObject = null;
        /// <summary>
        /// Time.time of the last heartbeat; Update sends another one once more than 3 seconds have
        /// passed.
        /// </summary>
        private float m_WorldBossHeartBeatTime = 0f;
        /// <summary>
        /// Default revive countdown; it is static and is replaced with the ectype's ReviveCountdown
        /// on each entry.
        /// </summary>
        public static float m_ReliveTime = 15f;
        /// <summary>
        /// Throttle for the reconnect check in Update, which needs Time.time to be more than 4
        /// seconds past this value; entry sets it 10 seconds ahead, so the first check comes at
        /// least 14 seconds after entering.
        /// </summary>
        private float m_LastSendReconnectTime = 0f;

        public System.Collections.Generic.List<PlayerMonster> m_PlayerMonsterList = new List<PlayerMonster>();

        /// <summary>
        /// Raised and consumed in the same Update pass; it triggers a reconnect request when the
        /// award dialog is not showing.
        /// </summary>
        public bool m_bNeedReconnect = false;
        public int m_BossMaxHp = 0;
        /// <summary>
        /// One-shot request to open the revive dialog; Update acts on it only while the player is
        /// dead, then clears it.
        /// </summary>
        public bool m_bShowReliveDlg = false;

        public bool m_bInWorldBoss = false;
        /// <summary>
        /// Deadline on the realtimeSinceStartup clock, used by GetWorldBossRemainTime.
        /// </summary>
        public float m_WorldBossEndTime = 0f;
        /// <summary>
        /// Seconds left before the boss appears; Update counts it down and clamps it at zero.
        /// </summary>
        public float m_LeftWaitBossTime = 0f;
        /// <summary>
        /// Time.time at which the server's fight started, worked out on entry as now minus the
        /// elapsed seconds the server reports.
        /// </summary>
        private float m_WorldBossStartTime = 0f;

        /// <summary>
        /// Entry moment and invincibility length, both in realtime seconds; IsBossInvincible and
        /// BossLeftInvincibleTime measure from these.
        /// </summary>
        private float m_fEnterWorldBossTime = 0f;
        private float m_fLeftInvincibleTime = 0f;

        public bool ShowWorldBossTime = false;
        public DataEctype m_DataEctype = null;
        public int m_BossID = 0;

        public int m_MaxPlayerMonsterCount = 0;

        /// <summary>
        /// Id of the running power-up effect; -1 means none is playing.
        /// </summary>
        private int m_PowerUpEffectId = -1;
        /// <summary>
        /// Seconds until the next player-info request; Update counts it down to zero.
        /// </summary>
        public float m_PlayerRefreshTime = 0f;

        /// <summary>
        /// Chooses how the status reply is used: true (set by SendMsgReqBossStatus) opens the boss
        /// dialog, and false (set by CheckBossStatus) only updates it.
        /// </summary>
        public bool m_bEnterWorldBoss = false;
        public bool m_bBossStart = false;
        /// <summary>
        /// Set when a result reward arrives; Update opens the award dialog once map loading is
        /// hidden.
        /// </summary>
        public bool m_bCanShowAward = false;
        /// <summary>
        /// Zero means no leave is pending. Otherwise it holds the Time.time at which the server
        /// reported the fight ended, and Update sends leave 2 seconds after that time. Update then
        /// restamps it rather than zeroing it, so the leave repeats about every 2 seconds until
        /// Reset sets it back to zero or m_bInWorldBoss is cleared.
        /// </summary>
        public float m_fReconnectLeaveTime = 0f;
        /// <summary>
        /// This class only ever clears it (on enter, call, ClearAllUI and Reset); while it is
        /// false, the reconnect check and InWaitBossState treat the boss as not yet present, and
        /// its value is reported in reconnect requests.
        /// </summary>
        public bool HasBoss = false;

        private WorldBossManager()
        {
        }

        public static WorldBossManager Instance
        {
            get
            {
                return m_Instance;
            }
        }


        /// <summary>
        /// The setter refreshes the joystick dialog on every assignment, even when the value does
        /// not change.
        /// </summary>
        public bool BossStart
        {
            get { return m_bBossStart; }
            set
            {
                m_bBossStart = value;
                DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.SetWorldBossState();
            }
        }

        /// <summary>
        /// Ignored unless the DlgJoyStick3 dialog is visible; otherwise it marks the boss as
        /// started and asks for a fresh status.
        /// </summary>
        public void OnMsgServerWorldBossStart(PtcG2CRes_WorldBossStart msg)
        {
            if (!DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.IsVisible())
            {
                return;
            }
            BossStart = true;
            // 界面更新 boss状态
            CheckBossStatus();
        }

        /// <summary>
        /// Does not clear BossStart directly; the status reply requested here recomputes it from
        /// the server's list.
        /// </summary>
        public void OnMsgServerWorldBossEnd(PtcG2CNtf_WorldBossEnd msg)
        {
            if (!DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.IsVisible())
            {
                return;
            }
            // 界面更新 boss状态
            CheckBossStatus();
        }

        /// <summary>
        /// Passive refresh: clearing m_bEnterWorldBoss makes the reply update the boss dialog
        /// rather than open it.
        /// </summary>
        public void CheckBossStatus()
        {
            m_bEnterWorldBoss = false;
            var msg = new PtcC2GReq_WorldBossStatus();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Acts only when TrySystemOpenWithTip returns true for the boss system; the reconnect
        /// check is run before the status request is sent.
        /// </summary>
        public void SendMsgReqBossStatus()
        {
            if (SystemOpening.Instance.TrySystemOpenWithTip((int)ESys.ESYS_BOSS))
            {
                ////发送重连协议
                Function.CheckIfNeedReconnect();


                m_bEnterWorldBoss = true;
                var msg = new PtcC2GReq_WorldBossStatus();
                Client.Instance.Network.Send(msg);
            }
        }

        /// <summary>
        /// Picks show or update according to how the request was made. BossStart becomes true if
        /// any entry has a status above 0, and false when none does or the list is empty.
        /// </summary>
        public void OnMsgServerResBossStatus(PtcG2CRes_WorldBossStatus msg)
        {
            //客户端显示
            if (m_bEnterWorldBoss)
            {
                DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>.singleton.ShowBossStatus(msg);
            }
            else
            {
                DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>.singleton.UpdateBossStatus(msg);
            }
            bool bBossStart = false;
            foreach (var item in msg.m_oVecstatus)
            {
                if (item.m_cStatus > 0)
                {
                    bBossStart = true;
                    break;
                }
            }
            BossStart = bBossStart;
        }

        /// <summary>
        /// HasBoss is cleared before entering, so the reconnect logic treats the boss as absent
        /// until something sets it again.
        /// </summary>
        public void SendMsgReqBossEnter(int bossID)
        {
            HasBoss = false;
            var msg = new PtcC2GReq_WorldBossEnter();
            msg.m_dwBossID = (uint)bossID;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Same request shape as entering, with HasBoss cleared in the same way.
        /// </summary>
        public void SendMsgReqCallBoss(int bossID)
        {
            HasBoss = false;
            var msg = new PtcC2GReq_CallWorldBoss();
            msg.m_dwBossID = (uint)bossID;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerResBossDamage(PtcG2CRes_WorldBossDamage msg)
        {
            DlgBase<DlgWorldBossDpsRank, DlgWorldBossDpsRankBehaviour>.singleton.UpdateCurrentInfo(msg);
        }

        /// <summary>
        /// Sorts rewards by type; unknown types are ignored.
        /// </summary>
        public void OnMsgServerResBossReward(PtcG2CRes_WorldBossReward msg)
        {
            switch (msg.m_btrewardType)
            {
                case (byte)(EWorldBossReward.EWBR_CALL)://召唤Boss奖励
                    {
                        // Shown at once if the DPS rank dialog is already visible; otherwise it
                        // stays parked for SetUIState.
                        m_CallBossReward = msg;
                        if (DlgBase<DlgWorldBossDpsRank, DlgWorldBossDpsRankBehaviour>.singleton.IsVisible())
                        {
                            DlgBase<DlgWorldBossCall, DlgWorldBossCallBehaviour>.singleton.ShowReward(m_CallBossReward);
                            m_CallBossReward = null;
                        }
                    }
                    break;
                // Both win and loss end the fight locally and store the basic reward; the award
                // dialog itself is opened later by Update.
                case (byte)(EWorldBossReward.EWBR_RESULT_SUCCESS)://战胜
                case (byte)(EWorldBossReward.EWBR_RESULT_FAIL)://战败
                    {
                        WorldBossEnd();
                        DlgWorldBossAward.singleton.m_BasicReward = msg;
                        m_bCanShowAward = true;
                    }
                    break;
                case (byte)(EWorldBossReward.EWBR_LAST_HIT):
                    {
                        // Only stored, for the award dialog to use beside the basic reward.
                        DlgWorldBossAward.singleton.m_LastHitReward = msg;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Local teardown: stops the power-up effect, removes all characters and delayed monsters,
        /// and cancels the boss warning. It leaves m_bInWorldBoss set.
        /// </summary>
        public void WorldBossEnd()
        {
            StopPowerUpEffect();
            CharacterManager.Instance.RemoveAll();
            CharacterManager.Instance.ClearDelayMonster();
            DlgBase<DlgJoyStick2, DlgJoyStick2Behaviour>.singleton.m_bNeedPlayBossWarning = false;
        }

        /// <summary>
        /// Entry into the boss ectype: it switches the UI to ectype mode, resets the per-fight
        /// lists and limits, and derives all timers from the server's elapsed start time.
        /// </summary>
        public void OnMsgServerResWorldBossEnterEctype(PtcG2CRes_WorldBossEnterEctype msg)
        {
            MyDebuger.Log("OnMsgServerResWorldBossEnterEctype");
            Ectype.Instance.m_bSingleEctype = false;
            DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>.singleton.SetVisible(false);
            m_bInWorldBoss = true;
            var ectypedata = DataEctypeManager.Instance.GetDataByEctypeID((int)msg.m_dwectypeID);
            m_DataEctype = ectypedata;
            m_ReliveTime = ectypedata.ReviveCountdown;
            Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);

            DlgJoyStick2.singleton.HideItemSprite();
            
            Ectype.Instance.AddPlayer(PlayerRole.Instance);
            m_ExitObject = null;
            m_PlayerMonsterList.Clear();

            m_MaxPlayerMonsterCount = 0;
            // Looks up by m_BossID, which this class never assigns.
            DataWorldboss dataWorldBoss = DataWorldbossManager.Instance.GetDataByBossID(m_BossID);

            if (dataWorldBoss != null)
            {
                m_MaxPlayerMonsterCount = dataWorldBoss.AILimit;
            }

            // The first player-info request goes out 4 seconds after entry.
            m_PlayerRefreshTime = 4f;
            ShowWorldBossTime = true;
            // Example: FailTime 600 and start time 120 give a deadline 480 realtime seconds from
            // now.
            m_WorldBossEndTime = ectypedata.FailTime - (int)msg.m_dwstarttime + UnityEngine.Time.realtimeSinceStartup;
            m_WorldBossStartTime = Time.time - msg.m_dwstarttime;
            int bossStartTime = 0;
            if (DlgWorldBoss.singleton.m_SelectedDataWorldboss != null)
            {
                bossStartTime = DlgWorldBoss.singleton.m_SelectedDataWorldboss.CountdownTime;
            }
            // Example: CountdownTime 30 and start time 10 leave 20 seconds of waiting; a negative
            // result is clamped to 0 by the next Update.
            m_LeftWaitBossTime = bossStartTime - (int)msg.m_dwstarttime;
            m_LastSendReconnectTime = Time.time + 10f;

            m_fEnterWorldBossTime = UnityEngine.Time.realtimeSinceStartup;
            m_fLeftInvincibleTime = msg.m_dwLeftInvincibleTime;
            MyDebuger.Log("LeftInvincibleTime:" + m_fLeftInvincibleTime);
        }

        /// <summary>
        /// True only inside a world boss, for a monster at full HP, while the realtime since entry
        /// is below the window; for example, entry at 100 with a window of 5 covers times up to
        /// 105.
        /// </summary>
        public bool IsBossInvincible(Character ch)
        {
            return m_bInWorldBoss == true && ch.Hp == ch.HpMax && ch.IsMonster() && UnityEngine.Time.realtimeSinceStartup - m_fEnterWorldBossTime < m_fLeftInvincibleTime;
        }

        /// <summary>
        /// Goes below zero once the window has passed; callers get a raw difference with no clamp.
        /// </summary>
        public float BossLeftInvincibleTime()
        {
            return m_fLeftInvincibleTime - (UnityEngine.Time.realtimeSinceStartup - m_fEnterWorldBossTime);
        }

        /// <summary>
        /// Inside a fight, shows the DPS rank and flushes any parked call reward; the reward is
        /// cleared even when none was waiting.
        /// </summary>
        public void SetUIState()
        {
            if (Instance.m_bInWorldBoss == true)
            {
                DlgWorldBossDpsRank.singleton.SetVisible(true);
                if (m_CallBossReward != null)
                {
                    DlgBase<DlgWorldBossCall, DlgWorldBossCallBehaviour>.singleton.ShowReward(m_CallBossReward);
                }
                m_CallBossReward = null;
            }
        }
        //PtcG2CRes_WorldBossResult
        public void OnMsgServerBossResult(PtcG2CRes_WorldBossResult msg)
        {
            switch (msg.m_wresult)
            {
                case (ushort)(ErrorCodeClientSide.WORLDBOSS_ERORR_ACTIVITY_NOT_START):
                    DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.
                        ShowInfo(LocalString.Instance.Get("WorldBoss_Error_Activity_NotStart"));
                    break;
                case (ushort)(ErrorCodeClientSide.WORLDBOSS_ERORR_NO_CALLBOSS_TIME):
                    DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.
                        ShowInfo(LocalString.Instance.Get("WorldBoss_Error_No_CallBoss_Time"));
                    break;
                case (ushort)(ErrorCodeClientSide.WORLDBOSS_ERORR_NO_EFFECTBOSS_TIME):
                    DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.
                        ShowInfo(LocalString.Instance.Get("WorldBoss_Error_No_Challenge_Time"));
                    break;
                case (ushort)(ErrorCodeClientSide.WORLDBOSS_ERORR_NO_CALLBOSS_ITEM):
                    {
                        NoCallBossItem();
                    }
                    break;
                case (ushort)(ErrorCodeClientSide.CEC_ERROR_ACTOR_LEVNOENOUGH):
                    {
                        // The level message reads LevelLimit from the currently selected boss.
                        DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.
                            ShowInfo(string.Format(LocalString.Instance.Get("WorldBoss_Error_NoEnough_Level"), DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>.singleton.m_SelectedDataWorldboss.LevelLimit));
                    }
                    break;
                case (ushort)(ErrorCodeClientSide.CEC_ERROR_NOENOUGH_GOLD):
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Gold"));
                    }
                    break;
                case (ushort)(ErrorCodeClientSide.WORLDBOSS_ERORR_CALLBOSS_INCD):
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("WorldBoss_Error_CallBoss_InCD"));
                    }
                    break;
                default:
                    // Unlisted codes show a generic error and log the raw code.
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    MyDebuger.Log("Error OnMsgServerBossResult:" + msg.m_wresult);
                    break;
            }
        }

        /// <summary>
        /// Builds the missing-item message from the selected boss's item and monster names. It adds
        /// a buy button only when the shop sells that item, and shows nothing if the monster or
        /// item data is missing.
        /// </summary>
        public void NoCallBossItem()
        {
            if (DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>.singleton.m_SelectedDataWorldboss == null)
                return;
            var data = DataMonsterManager.Instance.GetDataByMonsterID
                    (DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>.singleton.m_SelectedDataWorldboss.MonsterID);
            var item = ItemManager.Instance.GetItem
                            (DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>.singleton.m_SelectedDataWorldboss.ItemID);
            if (data != null && item != null)
            {
                string info = string.Format(LocalString.Instance.Get("WorldBoss_Error_No_CallBoss_Item"), item.Base.ItemName, data.MonsterName);
                
                CommodityInfo comdtyInfo = ShopCommodityManager.Instance.GetCommodityInfoByItemID
                    ((uint)DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>.singleton.m_SelectedDataWorldboss.ItemID);
                if (comdtyInfo != null)
                {
                    DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.ShowInfo
                        (info,
                        BuyCallBossHandler, LocalString.Instance.Get("WorldBoss_Button_BuyCallItem"));
                }
                else
                {
                    DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.ShowInfo(info);
                }
            }
        }

        /// <summary>
        /// Opens the shop purchase dialog only when the commodity exists and GetMaxBuyCount reports
        /// at least one buyable.
        /// </summary>
        public void BuyCallBossHandler()
        {
            if (DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>.singleton.m_SelectedDataWorldboss == null) return;
            CommodityInfo comdtyInfo = ShopCommodityManager.Instance.GetCommodityInfoByItemID((uint)DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>.singleton.m_SelectedDataWorldboss.ItemID);
            if (comdtyInfo != null)
            {
                int canBuyNum = ShopCommodityManager.Instance.GetMaxBuyCount(comdtyInfo, true);
                if (canBuyNum > 0)
                {
                    DlgBase<DlgShopBuy, DlgShopBuyBehaviour>.singleton.ShowDlg(comdtyInfo);
                }
            }
        }

        public void SendMsgReqLeaveWorldBoss()
        {
            PtcC2GReq_LeaveWorldBoss msg = new PtcC2GReq_LeaveWorldBoss();
            Client.Instance.Network.Send(msg);
            m_ExitObject = null;
            m_PlayerMonsterList.Clear();
            FightAssistant.Instance.Stop();
            Ectype.Instance.PlayerRoleLeaveEctypeToMainCity();
            Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
        }

        /// <summary>
        /// Sent only while in a fight, with the player's alive state and the HasBoss flag.
        /// </summary>
        public void SendMsgReqReconnectWorldBoss()
        {
            if (!m_bInWorldBoss)
            {
                return;
            }
            PtcC2GReq_ReconnectWorldBoss msg = new PtcC2GReq_ReconnectWorldBoss();
            msg.m_bisAlive = !(PlayerRole.Instance.IsDead());
            msg.m_bHasBoss = HasBoss;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Reconciles local HP with the server: the server value is taken when it is lower or the
        /// player is dead locally. For example, local 800 and server 500 gives 500, while local 300
        /// and server 500 stays 300. Dead and relive events are then pushed to match.
        /// </summary>
        public void OnMsgServerReqReconnectWorldBoss(PtcG2CRes_ReconnectWorldBoss msg)
        {
            if (m_bInWorldBoss == true)
            {
                if (PlayerRole.Instance.Hp > msg.m_dwRoleHP || PlayerRole.Instance.IsDead())
                {
                    PlayerRole.Instance.Hp = msg.m_dwRoleHP;
                }

                if (PlayerRole.Instance.Hp == 0)
                {
                    if (!PlayerRole.Instance.IsDead())
                    {
                        PlayerRole.Instance.PushEvent(new DeadEvent());
                    }
                } 
                else
                {
                    if (PlayerRole.Instance.IsDead())
                    {
                        // The server HP is written after the relive event is pushed.
                        PlayerRole.Instance.PushEvent(new ReliveEvent());
                        PlayerRole.Instance.Hp = msg.m_dwRoleHP;
                    }
                }
                // If the fight has already ended, it tears down and stamps m_fReconnectLeaveTime
                // so Update sends leave about 2 seconds later.
                if (msg.m_bIsEnd == true)
                {
                    WorldBossEnd();
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("WorldBoss_Reconnect_AlreadyEnd"));
                    m_fReconnectLeaveTime = Time.time;
                }
            }
        }

        /// <summary>
        /// Leaves fight mode: stops the countdown display, clears m_bInWorldBoss and HasBoss, and
        /// hides the award and DPS dialogs.
        /// </summary>
        public void ClearAllUI()
        {
            ShowWorldBossTime = false;
            m_bInWorldBoss = false;
            HasBoss = false;
            DlgWorldBossAward.singleton.SetVisible(false);
            DlgWorldBossDpsRank.singleton.SetVisible(false);
        }

        public void SendMsgReqPlayerInfo()
        {
            PtcC2GReq_WorldBossPlayerInfo msg = new PtcC2GReq_WorldBossPlayerInfo();
            Client.Instance.Network.Send(msg);
        }
        //PtcG2CAck_WorldBossPlayerInfo
        public void OnMsgServerResPlayerInfo(client.protocol.PtcG2CAck_WorldBossPlayerInfo msg)
        {
            for (int i = 0; i < msg.m_oVecPlayerInfo.Count; i++)
            {
                var playerInfo = msg.m_oVecPlayerInfo[i];
                bool bExist = false;
                foreach (var ff in m_PlayerMonsterList)
                {
                    if (ff.Id == playerInfo.m_dwID)
                    {
                        bExist = true;
                        break;
                    }
                }
                if (!bExist && m_PlayerMonsterList.Count < m_MaxPlayerMonsterCount)
                {
                    var newMonster = CreatePlayerMonster(playerInfo);
                    if (newMonster != null)
                    {
                        m_PlayerMonsterList.Add(newMonster);
                        Ectype.Instance.AddPlayer(newMonster);
                    }
                }
            }
        }

        public PlayerMonster CreatePlayerMonster(WorldBossPlayerInfo info)
        {
            var monster = CharacterManager.Instance.AddCharacter(info.m_dwID, 32); //召唤一个npc
            monster.Hp = 1000;
            monster.HpMax = 1000;
            monster.Level = 1;

            float cox = UnityEngine.Random.RandomRange(SceneManager.Instance.CurrSceneMinX, SceneManager.Instance.CurrSceneMaxX);
            float coz = UnityEngine.Random.RandomRange(SceneManager.Instance.CurrSceneMinZ, SceneManager.Instance.CurrSceneMaxZ);
            monster.VerifyPos(cox, coz); //坐标认证

            string name = string.Empty;
            Define.GetStringFromOctets(info.m_strName, ref name);
            monster.Name = name;
            monster.Profession = info.m_btProf;

            PlayerMonster ch = monster as PlayerMonster;
            if (ch != null)
            {
                ch.VipLv = info.m_btVIPLevel;
                // The title is applied only when one is set and found in the title data.
                if (info.m_btTitle != (byte)ETitle.ETitle_None)
                {
                    DataTitle dataTitle = DataTitleManager.Instance.GetDataByID(info.m_btTitle);
                    if (dataTitle != null)
                    {
                        ch.RealTitleIcon = dataTitle.TitlePic;
                        ch.RealTitleName = dataTitle.TitleName;
                    }
                }

                DataBoost dataBoost = DataBoostManager.Instance.GetDataByBoostLv(info.m_btMinBoostLevel);
                if (dataBoost != null)
                {
                    ch.AllBoostEffectID = dataBoost.BoostEffect;
                }

                ch.ResistTime = Singleton<Local>.singleton.ResistTime;
                // Both resist rates are fixed at 1.0 before RefreshProperty recomputes the stats.
                ch.ResistHurtRate = 1.0f;
                ch.ResistBackFlyRate = 1.0f;
                ch.RefreshProperty();

                // Range(0, 10) on ints yields 0 to 9, so 5 of the 10 values face right.
                ch.m_bfaceRight = UnityEngine.Random.Range(0, 10) < 5;
                ch.RefreshDevil(false);

                DataDress dataDress = DataDressManager.Instance.GetDataByDressID(info.m_wDressID);
                // A dress id of 0 or an unknown dress falls back to the default armour avatar.
                if (info.m_wDressID != 0 && dataDress != null)
                {
                    ch.ChangeDressAvatar(dataDress.ModelID);
                    ch.RefreshDress(true);
                }
                else
                {
                    ch.RefreshDress(false);
                    ch.ChangeArmourAvatar((int)client.protocol.ARMOURTYPE.ARMOUR_YIFU);
                }
            }

            return ch;
        }

        /// <summary>
        /// Asks for confirmation; LeaveWorldBossHandler sends leave only on a true answer.
        /// </summary>
        public void ShowLeaveWorldBoss()
        {
            DlgWorldBossConfirmBox.singleton.
                ShowInfo(LocalString.Instance.Get("WorldBoss_Leave_Inform"), LeaveWorldBossHandler);
        }

        public void Update()
        {
            if (!m_bInWorldBoss)
            {
                StopPowerUpEffect();
                return;
            }
            // Heartbeats pause during map loading.
            if (Time.time - m_WorldBossHeartBeatTime > 3f && !DlgMapLoading.singleton.GetVisible)
            {
                PtcC2GReq_HeartBeatForCheck msg = new PtcC2GReq_HeartBeatForCheck();
                Client.Instance.Network.Send(msg);
                m_WorldBossHeartBeatTime = Time.time;
            }
            if (m_ExitObject == null)
            {
                m_ExitObject = UnityEngine.GameObject.Find("chuansongdian");
                if (m_ExitObject != null)
                {
                    m_ExitObject.SetActive(false);
                }
            }
            //增加boss复活功能
            if (PlayerRole.Instance.IsDead() && m_bShowReliveDlg)
            {
                DlgWorldBossRevive.singleton.SetVisible(true);
                m_bShowReliveDlg = false;
            }
            //刷新玩家假人
            m_PlayerRefreshTime -= Time.deltaTime;
            // The timer is clamped so the equality test below can fire; after a request it
            // restarts at 5 seconds, and no requests go out while at the cap or while the award
            // dialog is showing.
            if (m_PlayerRefreshTime <= 0)
            {
                m_PlayerRefreshTime = 0f;
            }
            if (m_PlayerRefreshTime == 0f && m_PlayerMonsterList.Count < m_MaxPlayerMonsterCount &&
                           !DlgWorldBossAward.singleton.IsVisible())
            {
                m_PlayerRefreshTime = 5f;
                SendMsgReqPlayerInfo();
            }
            if (m_bCanShowAward && !DlgMapLoading.singleton.GetVisible)
            {
                DlgWorldBossAward.singleton.SetVisible(true);
                m_bCanShowAward = false;
            }
            if (m_fReconnectLeaveTime != 0f && Time.time - m_fReconnectLeaveTime > 2f)
            {
                SendMsgReqLeaveWorldBoss();
                m_fReconnectLeaveTime = Time.time;
            }
            //重连判定
            if (Time.time - m_WorldBossStartTime > (DlgWorldBoss.singleton.m_SelectedDataWorldboss != null ? DlgWorldBoss.singleton.m_SelectedDataWorldboss.CountdownTime : 0) + 10f
                 && !HasBoss && !DlgMapLoading.singleton.GetVisible && Time.time - m_LastSendReconnectTime > 4f)
            {
                m_LastSendReconnectTime = Time.time;
                m_bNeedReconnect = true;
            }
            // The reconnect runs only while the award dialog is hidden, but the flag is cleared
            // either way, so a skipped attempt waits for the next check.
            if (m_bNeedReconnect)
            {
                if (!DlgWorldBossAward.singleton.IsVisible())
                {
                    if (!Client.Instance.Network.IsConnected())
                    {
                        DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                        Client.Instance.Network.ManuallyReconnect();
                    }
                    SendMsgReqReconnectWorldBoss();
                }
                m_bNeedReconnect = false;
            }
            // The power-up effect is kept only while the player is in devil form.
            if (!PlayerRole.Instance.m_BeDevil)
            {
                StopPowerUpEffect();
            }
            //boss等待
            if (m_LeftWaitBossTime != 0f)
            {
                m_LeftWaitBossTime -= Time.deltaTime;
            }
            if (m_LeftWaitBossTime < 0f)
            {
                m_LeftWaitBossTime = 0f;
            }
        }

        /// <summary>
        /// After a relive in a fight with devil form unlocked, it fills magic to 1000, switches to
        /// devil form if needed and tells the server, then plays the power-up effect.
        /// </summary>
        public void NotifyRoleRelive()
        {
            MyDebuger.Log("NotifyRoleRelive");
            if (Instance.m_bInWorldBoss && PlayerRole.Instance.DevilUnLock)
            {
                PlayerRole.Instance.MagicValue = 1000f;
                if (!PlayerRole.Instance.m_BeDevil)
                {
                    PlayerRole.Instance.ChangeToDevil();
                    PlayerRole.Instance.SendMsgDevilChange(true);
                }

                PlayPowerUpEffect();
            }


        }

        /// <summary>
        /// Stopping first keeps a single tracked effect id, so a replay does not orphan the earlier
        /// one.
        /// </summary>
        public void PlayPowerUpEffect()
        {
            StopPowerUpEffect();
            m_PowerUpEffectId = EffectManager.Instance.PlayEffect(19063, PlayerRole.Instance.Id, 0);
        }

        public void StopPowerUpEffect()
        {
            if (m_PowerUpEffectId != -1)
            {
                EffectManager.Instance.StopEffect(m_PowerUpEffectId);
                m_PowerUpEffectId = -1;
            }
        }

        /// <summary>
        /// Records the revive cost for the revive dialog, zeroes HP, raises the dead event and
        /// stops the effect.
        /// </summary>
        public void OnMsgServerNtfPlayerDeadInWorldBoss(PtcG2CNtf_PlayerDeadInWorldBoss msg)
        {
            if (m_bInWorldBoss)
            {
                MyDebuger.Log(string.Format("Relive Cost:{0}", msg.m_dwReliveCost));
                DlgWorldBossRevive.singleton.m_iReliveCost = (int)msg.m_dwReliveCost;
                PlayerRole.Instance.Hp = 0;
                PlayerRole.Instance.PushEvent(new DeadEvent());
                StopPowerUpEffect();
            }
        }

        /// <summary>
        /// Waiting means the countdown is still running and no boss is known.
        /// </summary>
        public bool InWaitBossState()
        {
            return m_LeftWaitBossTime > 0f && !HasBoss;
        }

        /// <summary>
        /// Returns an empty string while waiting; otherwise the time left, clamped at 0. For
        /// example, 3725 seconds gives 01:02:05 and 125 gives 02:05.
        /// </summary>
        public string GetWorldBossRemainTime()
        {
            if (InWaitBossState())
            {
                return string.Empty;
            }
            int time = (int)(m_WorldBossEndTime - Time.realtimeSinceStartup);
            if (time < 0) time = 0;
            int hour = time / 3600;
            int minute = (time % 3600) / 60;
            int seconds = (time % 60);
            string remainTime;
            if (hour != 0)
            {
                remainTime = string.Format("{0:00}:{1:00}:{2:00}", hour, minute, seconds);
            }
            else
            {
                remainTime = string.Format("{0:00}:{1:00}", minute, seconds);
            }
            return string.Format(LocalString.Instance.Get("WorldBoss_Ectype_RemainTime"), remainTime);
        }

        public void LeaveWorldBossHandler(bool bRet)
        {
            if (bRet == true)
            {
                SendMsgReqLeaveWorldBoss();
            }
        }

        /// <summary>
        /// Height grows by 20 per award on top of 70; for example, 3 awards give 130.
        /// </summary>
        public static float GetAwardSpriteYScale(int awardnum)
        {
            return (awardnum * 20f + 70f);
        }

        public void SetAutoFight(bool bAuto)
        {
            if (bAuto == true)
            {
                FightAssistant.Instance.StartManual();
            }
            else
            {
                FightAssistant.Instance.StopManual();
            }
        }

        public void Reset()
        {
            m_bInWorldBoss = false;
            m_bShowReliveDlg = false;
            m_bCanShowAward = false;
            FightAssistant.Instance.Stop();
            m_PlayerMonsterList.Clear();
            m_ExitObject = null;
            m_DataEctype = null;
            m_CallBossReward = null;
            m_fReconnectLeaveTime = 0f;
            m_LastSendReconnectTime = 0f;
            HasBoss = false;
            m_bNeedReconnect = false;
            DlgWorldBossAward.singleton.m_BasicReward = null;
            DlgWorldBossAward.singleton.m_LastHitReward = null;
            StopPowerUpEffect();
        }

        public void Release()
        {
            Reset();
        }
    }
}
