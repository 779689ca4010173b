/*
 * Runs the client side of the guild boss dungeon as a singleton: it sends requests through
 * Client.Instance.Network, reacts to the server's replies and notices, and does timed work in
 * Update. A successful enter reply sets m_bInGuildBoss and seeds the timers for the end time, the
 * summon wait, the boss invincibility window, the missing-boss check and the AI player refresh.
 * Update reads these every frame but returns early once m_bInGuildBoss is false. While inside, it
 * sends heartbeats, adds player-like AI characters built from server data up to a cap, shows the
 * final award, and sends reconnect and leave requests when its timers call for them. Reset and
 * ResetInMainCity return the shared flags to idle values.
 */
using System;
using System.Collections.Generic;
using client.protocol;
using Game.Common;
using Game.UI;
using UnityEngine;


namespace Game.Logic
{
    sealed class GuildBossManager
    {
        static readonly GuildBossManager m_Instance = new GuildBossManager();

        // 是否在公会BOSS副本中
        public bool m_bInGuildBoss = false;
        /// <summary>
        /// Cleared before call and enter requests and by the reset methods; while false and no
        /// summon countdown runs, Update's periodic check asks the server to resync.
        /// </summary>
        public bool HasBoss = false;
        /// <summary>
        /// Time.time mark for the missing-boss check: set 8 seconds ahead on entry, and Update acts
        /// once Time.time is 4 seconds past it, so the first check comes 12 seconds after entry and
        /// later ones every 4 seconds.
        /// </summary>
        float m_fCheckHasBossTime = 0.0f;

        /// <summary>
        /// Zero means no pending leave; a non-zero Time.time value makes Update send a leave
        /// request 2 seconds later.
        /// </summary>
        float m_fReconnectLeaveTime = 0.0f;

        GuildBossManager() {

        }

        public static GuildBossManager Instance
        {
            get { return GuildBossManager.m_Instance; }
        }


        /// <summary>
        /// Found by name in Update and hidden; cleared on entry so the new scene's object is looked
        /// up again.
        /// </summary>
        private GameObject m_ExitObject = null;//传送点

        /// <summary>
        /// Consumed by Update: when the player is dead and this is true, the revive dialog opens
        /// once and the flag is cleared.
        /// </summary>
        public bool m_bShowReliveDlg = false;//死亡标志

        public bool m_bNeedReconnect = false;

        public int m_BossID = 0; // 当前副本的BOSSID

        public DataEctype m_DataEctype = null; // 当前副本数据

        /// <summary>
        /// Measured in Time.realtimeSinceStartup seconds, unlike the Time.time based timers, so it
        /// keeps counting when game time is scaled.
        /// </summary>
        public float m_GuildBossEndTime = 0; // 结束时间
        public bool ShowGuildBossTime = false; // 是否允许显示副本时间

        /// <summary>
        /// Counts down by Time.deltaTime in Update and is clamped to 0, so a negative start value
        /// becomes 0 on the next frame.
        /// </summary>
        public float m_LeftWaitBossTime = 0;// 剩余等待时间

        /// <summary>
        /// Together with m_fLeftInvincibleTime this gives the boss's remaining invincibility: the
        /// window ends m_fLeftInvincibleTime real seconds after this mark.
        /// </summary>
        float m_fEnterGuildBossTime = 0.0f;
        float m_fLeftInvincibleTime = 0.0f;

        /// <summary>
        /// Holds the Time.time of the last heartbeat; the reset methods leave it unchanged.
        /// </summary>
        float m_GuildBossHeartBeatTime = 0;

        /// <summary>
        /// Cap on AI player characters, taken from the guild boss table's AILimit on entry; it is 0
        /// when no row is found, which stops Update from requesting any.
        /// </summary>
        public int m_MaxPlayerMonsterCount = 0;

        public List<PlayerMonster> m_PlayerMonsterList = new List<PlayerMonster>();

        /// <summary>
        /// Seconds until the next AI player request; set to 4 on entry and to 5 after each request.
        /// </summary>
        public float m_PlayerRefreshTime = 0;

        // 打开公会BOSS的时候，是为了进入
        // 如果不为TRUE，只是单纯得到信息
        bool m_bOpenGuildBoss = true;

        /// <summary>
        /// Set by the start notice and consumed by the next Update once the loading screen is
        /// hidden, whether or not the message could be shown.
        /// </summary>
        bool CanShowBossStart = false;
        #region 消息
        // 打开公会
        public void OpenGuildBoss()
        {
            // SendMsgReqGuildBossInfo clears m_bOpenGuildBoss, so setting it after the call is
            // what makes the reply open the dialog; swapping these two lines would only refresh
            // it.
            SendMsgReqGuildBossInfo();
            m_bOpenGuildBoss = true;
        }

        // 请求公会BOSS
        public void SendMsgReqGuildBossInfo()
        {
            // Asks for the player's guild info alongside the boss info, and marks the coming reply
            // as a refresh unless OpenGuildBoss sets the flag back afterwards.
            RoleGuild.Instance.SendReqForPlayerGuildInfo();

            PtcC2GReq_GuildBossInfo msg = new PtcC2GReq_GuildBossInfo();
            Client.Instance.Network.Send(msg);

            m_bOpenGuildBoss = false;
        }

        // 通知公会BOSS
        public void OnMsgServerResGuildBossInfo(PtcG2CRes_GuildBossInfo msg)
        {
            // The flag is not cleared here, so every reply opens the dialog until the next
            // SendMsgReqGuildBossInfo call marks replies as refreshes again.
            if (m_bOpenGuildBoss)
            {
                DlgBase<DlgGuildBoss, DlgGuildBossBehaviour>.singleton.ShowDlg(msg.m_wState);
            }
            else
            {
                DlgBase<DlgGuildBoss, DlgGuildBossBehaviour>.singleton.NotifyShowInfo(msg.m_wState);
            }
        }

        /// <summary>
        /// 请求召唤BOSS
        /// </summary>
        /// <param name="bossID"></param>
        public void SendMsgReqCallGuildBoss(int bossID)
        {
            HasBoss = false;

            PtcC2GReq_CallGuildBoss msg = new PtcC2GReq_CallGuildBoss();
            msg.m_dwBossID = (uint)bossID;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// 召唤BOSS返回
        /// </summary>
        /// <param name="msg"></param>
        public void OnMsgServerResCallGuildBoss(PtcG2CRes_CallGuildBoss msg)
        {
            // Only the two listed errors produce a message; success and any other result are
            // ignored here.
            switch (msg.m_wResult)
            {
                // 自己不是公会会长
                case (int)EErrorType.EERRORTYPE_NOT_GUILD_LEADER:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBoss_Call_NotGuildLeader"));
                    break;
                case (int)EErrorType.EERRORTYPE_ALREADY_CALL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBoss_Call_AlreadyCalled"));
                    break;    
            }
        }

        /// <summary>
        /// 进入公会BOSS副本
        /// </summary>
        public void SendMsgReqEnterGuildBoss()
        {
            MyDebuger.Log("请求进入BOSS");

            HasBoss = false; 

            PtcC2GReq_EnterGuildBoss msg = new PtcC2GReq_EnterGuildBoss();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// 进入公会BOSS副本，返回
        /// </summary>
        /// <param name="msg"></param>
        public void OnMsgServerResEnterGuildBoss(PtcG2CRes_EnterGuildBoss msg)
        {
            MyDebuger.Log("进入BOSS结果");

            if (msg.m_wResult == (int)EErrorType.EERRORTYPE_SUCCESS)
            {
                // Cleared so Update searches the new scene for its exit object and hides it.
                m_ExitObject = null;

                Ectype.Instance.m_bSingleEctype = false;
              
                // 通知可以开始副本了
                m_bInGuildBoss = true;

                m_DataEctype = DataEctypeManager.Instance.GetDataByEctypeID((int)msg.m_dwEctypeID);

                Ectype.Instance.AddPlayer(PlayerRole.Instance);

                Game.Common.Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);
                //隐藏按键精灵,除了自动战斗和技能按钮
                DlgBase<DlgJoyStick2, DlgJoyStick2Behaviour>.singleton.HideItemSprite();

                // 玩家爬塔混子需求
                m_PlayerMonsterList.Clear();

                m_MaxPlayerMonsterCount = 0;
                //此处加载公会BOSS表,以便能获取BOSS表中的AI副本人数上限
                DataGuildbossinfo dataBoss = DataGuildbossinfoManager.Instance.GetDataByBossID(m_BossID);
                if (dataBoss != null)
                {
                    m_MaxPlayerMonsterCount = dataBoss.AILimit;
                }

                // The first AI request follows about 4 seconds after entry; Update then waits 5
                // seconds between requests.
                m_PlayerRefreshTime = 4f;
                ShowGuildBossTime = true;

                // m_dwStartTime is subtracted as seconds already elapsed, e.g. FailTime 600, start
                // 120 and real time 1000 give an end mark of 1480, that is 480 seconds left.
                m_GuildBossEndTime = m_DataEctype.FailTime - (int)msg.m_dwStartTime + Time.realtimeSinceStartup;

                int waitTime = 0;
                if (dataBoss != null)
                {
                    waitTime = dataBoss.SummonDelayTime;
                }

                // E.g. SummonDelayTime 30 and start 10 leave 20 seconds of waiting; with no table
                // row the delay is 0, so the value is zero or negative.
                m_LeftWaitBossTime = waitTime - (int)msg.m_dwStartTime; // 召唤时间是按照副本开始开始算起的
                m_fCheckHasBossTime = Time.time + 8.0f;//8秒没有召唤BOSS就去请求重新连接

                m_fEnterGuildBossTime = Time.realtimeSinceStartup;
                // The server's remaining invincibility is stored as given; IsBossInvincible
                // measures elapsed real time since m_fEnterGuildBossTime against it.
                m_fLeftInvincibleTime = msg.m_dwLeftInvincibleTime;
            }
            else if (msg.m_wResult == (int)EErrorType.EERRORTYPE_ALREADY_ATTEND)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBoss_Enter_AlreadyAttend"));
            }
            else if (msg.m_wResult == (int)EErrorType.EERRORTYPE_NO_THIS_BOSS)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBoss_Enter_BossNotExist"));
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
            }
        }

        /// <summary>
        /// 请求爬塔混子玩家重要数值
        /// </summary>
        public void SendMsgReqPlayerInfo()
        {
            PtcC2GReq_GuildBossPlayerInfo msg = new PtcC2GReq_GuildBossPlayerInfo();
            Client.Instance.Network.Send(msg);

            MyDebuger.Log("请求其他玩家信息");
        }

        public void OnMsgServerResPlayerInfo(PtcG2CRes_GuildBossPlayerInfo msg)
        {
            MyDebuger.Log("返回其他玩家信息");

            // An entry is skipped if its ID is already listed, and new ones are built only while
            // the list is under the cap, e.g. cap 3 with 2 present and 3 new entries adds only the
            // first that builds.
            for (int i = 0; i < msg.m_oVecPlayerInfo.Count; ++i)
            {
                WorldBossPlayerInfo info = msg.m_oVecPlayerInfo[i];

                bool bIsIn = false;

                //先判断list中有没有相同的player，有相同的就跳过
                foreach (PlayerMonster m in m_PlayerMonsterList)
                {
                    if (m.Id == info.m_dwID)
                    {
                        bIsIn = true;
                        break;
                    }
                }

                if (bIsIn)
                {
                    continue;
                }

                //如果人数还够，就生成state为32的AI玩家并且加入List
                if (m_PlayerMonsterList.Count < m_MaxPlayerMonsterCount)
                {
                    PlayerMonster pm = CreatePlayerMonster(info);

                    // A null result, returned when the created character is not a PlayerMonster,
                    // is added neither to the list nor to the dungeon.
                    if (pm != null)
                    {
                        m_PlayerMonsterList.Add(pm);
                        Ectype.Instance.AddPlayer(pm);
                    }
                }
            }
        }

        public void OnMsgServerNtfGuildBossStart(PtcG2CNtf_GuildBossStart msg)
        {
            // m_bOpenGuildBoss is false after this call, so the info reply only refreshes the
            // dialog; the start message itself is shown later by Update.
            SendMsgReqGuildBossInfo();
            CanShowBossStart = true;
        }

        public void OnMsgServerNtfGuildBossDamage(PtcG2CNtf_GuildBossDamage msg)
        {
            DlgBase<DlgWorldBossDpsRank, DlgWorldBossDpsRankBehaviour>.singleton.UpdateCurrentInfo(msg);
        }

        public PtcG2CNtf_GuildBossReward m_GuildBossReward = null;

        public bool m_bCanShowAward = false;

        public void OnMsgServerNtfGuildBossReward(PtcG2CNtf_GuildBossReward msg)
        {
            MyDebuger.Log("服务器通知最终奖励信息");

            // The reward is stored and shown by Update after any loading screen closes, and only
            // while m_bInGuildBoss is still true, since Update returns before that step otherwise.
            m_bCanShowAward = true;
            m_GuildBossReward = msg;

            GuildBossEnd();
        }

        /// <summary>
        /// 请求离开公会BOSS
        /// </summary>
        public void SendMsgReqLeaveGuildBoss()
        {
            PtcC2GReq_LeaveGuildBoss msg = new PtcC2GReq_LeaveGuildBoss();
            Client.Instance.Network.Send(msg);

            // The client moves to the main city right after sending, without waiting for a reply;
            // this method does not clear m_bInGuildBoss.
            Ectype.Instance.PlayerRoleLeaveEctypeToMainCity();
            Game.Common.Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
        }

        public void SendMsgReqReconnectGuildBoss()
        {
            // Outside the dungeon nothing is sent; the request reports HasBoss and whether the
            // local player is alive.
            if (!m_bInGuildBoss)
            {
                return;
            }
            PtcC2GReq_ReconnectGuildBoss msg = new PtcC2GReq_ReconnectGuildBoss();
            msg.m_bHasBoss = HasBoss;
            msg.m_bisAlive = !PlayerRole.Instance.IsDead();//true代表自己活着

            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerResReconnectGuildBoss(PtcG2CRes_ReconnectGuildBoss msg)
        {
            if (!m_bInGuildBoss)// 因为是异步的收到消息，可能在副本外收到
            {
                return;
            }

            // 以服务器返回为准，服务器保存的玩家状态和血量
            // 有掉血的情况，客户端先更新了血量
            // 需要以服务器为准需要重置
            if (PlayerRole.Instance.Hp > msg.m_dwRoleHP || PlayerRole.Instance.IsDead())
            {
                // E.g. client HP 800 and server 650 sets 650; client 500 and server 650 keeps 500
                // unless the player is dead.
                PlayerRole.Instance.Hp = msg.m_dwRoleHP;
            }

            // After syncing, zero HP on a living player pushes a death event, and positive HP on a
            // dead player pushes a relive event and applies the server HP.
            if (PlayerRole.Instance.Hp == 0)
            {
                if (!PlayerRole.Instance.IsDead())
                {
                    PlayerRole.Instance.PushEvent(new Game.DeadEvent());
                }
            }
            else
            {
                if (PlayerRole.Instance.IsDead())
                {
                    PlayerRole.Instance.PushEvent(new Game.ReliveEvent());
                    PlayerRole.Instance.Hp = msg.m_dwRoleHP;
                }
            }

            if (msg.m_bIsEnd)
            {
                // On an ended dungeon the characters are cleared and m_fReconnectLeaveTime is
                // stamped, so Update sends a leave request 2 seconds later and restamps it,
                // repeating every 2 seconds until a reset clears it or m_bInGuildBoss goes false.
                GuildBossEnd();

                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("GuildBoss_Reconnect_AlreadyEnd"));
                m_fReconnectLeaveTime = Time.time;
            }
        }
        #endregion

        public void SetUIState()
        {
            // Only shows the DPS panel; outside the dungeon it leaves the panel as it is.
            if (Instance.m_bInGuildBoss)
            {
                DlgBase<DlgWorldBossDpsRank, DlgWorldBossDpsRankBehaviour>.singleton.SetVisible(true);
            }
        }

        /// <summary>
        /// A monster counts as invincible only at full HP and inside the window, e.g. a 10 second
        /// window entered at real time 100 is active at 105 but not at 110; any damage ends it for
        /// that monster.
        /// </summary>
        public bool IsBossInvincible(Character ch)
        {
            // 在副本中，剩余时间，BOSS的头上始终有标识
            if (m_bInGuildBoss && ch.IsMonster() && ch.Hp == ch.HpMax && (Time.realtimeSinceStartup - m_fEnterGuildBossTime < m_fLeftInvincibleTime))
            {
                return true;
            }

            return false;
        }

        public float BossLeftInvincibleTime()
        {
            // Returns 5 in that example at 105 and goes negative once the window has passed, with
            // no clamping.
            return m_fLeftInvincibleTime - (Time.realtimeSinceStartup - m_fEnterGuildBossTime);
        }

        public void ClearAllUI()
        {
            // Clears the flags and hides the award and DPS panels, but unlike Reset keeps the
            // timers, stored reward and AI list.
            ShowGuildBossTime = false;
            m_bInGuildBoss = false;
            HasBoss = false;

            DlgBase<DlgGuildBossAward, DlgGuildBossAwardBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgWorldBossDpsRank, DlgWorldBossDpsRankBehaviour>.singleton.SetVisible(false);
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

        public void GuildBossEnd()
        {
            // Removes every character and pending monster without touching m_bInGuildBoss, so
            // Update keeps running its dungeon steps afterwards.
            CharacterManager.Instance.RemoveAll();
            CharacterManager.Instance.ClearDelayMonster();

            DlgBase<DlgJoyStick2, DlgJoyStick2Behaviour>.singleton.m_bNeedPlayBossWarning = false;        
        }

        public void Reset()
        {
            m_bInGuildBoss = false;
            HasBoss = false;
            m_ExitObject = null;
            m_bCanShowAward = false;
            m_GuildBossReward = null;
            ShowGuildBossTime = false;
            m_fReconnectLeaveTime = 0.0f;
            m_fCheckHasBossTime = 0.0f;
            m_bNeedReconnect = false;

            m_PlayerMonsterList.Clear();

            FightAssistant.Instance.Stop();

            // CanShowBossStart is cleared only here; ResetInMainCity keeps it, so a pending start
            // notice can still appear in the main city.
            CanShowBossStart = false;
        }

        public void Release()
        {
            Reset();
        }

        public void ResetInMainCity()
        {
            m_bInGuildBoss = false;
            HasBoss = false;
            m_ExitObject = null;
            m_bCanShowAward = false;
            m_GuildBossReward = null;
            ShowGuildBossTime = false;
            m_fReconnectLeaveTime = 0.0f;
            m_fCheckHasBossTime = 0.0f;
            m_bNeedReconnect = false;

            m_PlayerMonsterList.Clear();

            FightAssistant.Instance.Stop();
        }

        public string GetGuildBossRemainTime()
        {
            // Seconds left against the real-time end mark, floored at 0: 3725 gives 01:02:05, 125
            // gives 02:05 with the hour dropped, and a past end gives 00:00.
            int ls = (int)(m_GuildBossEndTime - Time.realtimeSinceStartup);
            if (ls < 0) ls = 0;
            int h = ls / 3600;
            int m = (ls % 3600) / 60;
            int s = ls % 60;

            string szTime = "";
            if (h != 0)
            {
                szTime = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
            }
            else
            {
                szTime = string.Format("{0:00}:{1:00}", m, s);
            }
            return string.Format(LocalString.Instance.Get("WorldBoss_Ectype_RemainTime"), szTime);
        }

        /// <summary>
        /// 请求离开副本
        /// </summary>
        public void ShowLeaveGuildBoss()
        {
            // The confirm box calls LeaveGuildBossHandler with the player's choice.
            DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton.ShowInfo(LocalString.Instance.Get("GuildBoss_Leave_Inform"), LeaveGuildBossHandler);
        }

        public void Update()
        {
            // The start notice waits until the loading screen is hidden, is shown only in the
            // dungeon, main or story UI states, and is cleared either way.
            if (CanShowBossStart && !DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.GetVisible)
            {
                if (Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Ectype
                    || Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Main
                    || Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Story)
                {
                    DlgBase<DlgSweepMessageBox, DlgSweepMessageBoxBehaviour>.singleton.ShowAwardMessage(LocalString.Instance.Get("GuildBoss_Open"), GameConfig.Instance.GuildBossInformInterval);
                }

                CanShowBossStart = false;
            }

            // Everything below runs only inside the guild boss dungeon.
            if (!Instance.m_bInGuildBoss)
            {
                return;
            }

            // Heartbeats go out at most every 3 seconds of game time and pause while the loading
            // screen is visible.
            if (Time.time - m_GuildBossHeartBeatTime > 3.0f && !DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.GetVisible)
            {
                PtcC2GReq_HeartBeatForCheck msg = new PtcC2GReq_HeartBeatForCheck();
                Client.Instance.Network.Send(msg);
                m_GuildBossHeartBeatTime = Time.time;
            }

            //一些处理
            if (m_ExitObject == null)
            {
                // GameObject.Find returns only active objects; once found and hidden, the stored
                // reference keeps it from being searched again.
                m_ExitObject = GameObject.Find("chuansongdian");
                if (m_ExitObject != null)
                {
                    m_ExitObject.SetActive(false);
                }
            }

            // 如果角色死亡
            if (PlayerRole.Instance.IsDead() && m_bShowReliveDlg)
            {
                DlgBase<DlgWorldBossRevive, DlgWorldBossReviveBehaviour>.singleton.SetVisible(true);
                m_bShowReliveDlg = false;
            }

            //公会BOSS本地AI玩家刷新：
            m_PlayerRefreshTime -= Time.deltaTime;
            // The timer is clamped to exactly 0 so the equality check below can fire; a request
            // goes out only under the cap and while the award dialog is hidden, and the timer then
            // restarts at 5 seconds.
            if (m_PlayerRefreshTime <= 0)
            {
                m_PlayerRefreshTime = 0;
            }
            if (m_PlayerRefreshTime == 0 && m_PlayerMonsterList.Count < m_MaxPlayerMonsterCount && !DlgBase<DlgGuildBossAward, DlgGuildBossAwardBehaviour>.singleton.IsVisible())
            {
                m_PlayerRefreshTime = 5;
                //发消息请求数据
                SendMsgReqPlayerInfo();
            }
            // Shown once per stored reward; the flag is cleared but m_GuildBossReward is kept
            // until a reset.
            if (m_bCanShowAward && !DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.GetVisible)
            {
                DlgBase<DlgGuildBossAward, DlgGuildBossAwardBehaviour>.singleton.ShowResult(m_GuildBossReward);
                m_bCanShowAward = false;
            }

            // 8秒钟没有开始，处理这种情况
            if (Time.time - m_fCheckHasBossTime >= 4.0f && !HasBoss && !InWaitBossState())
            {
                // This branch runs only when neither a boss nor a summon countdown is present; if
                // the loading screen is up, no reconnect is flagged but the timer still restarts.
                if (!DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.GetVisible)
                {
                    m_bNeedReconnect = true;
                }
                m_fCheckHasBossTime = Time.time;
            }

            if (m_bNeedReconnect)
            {//处理掉线后的数据信息,即掉线后向服务器发送重连消息
                // The flag is cleared even when the award dialog blocks the request, so that
                // round's reconnect is dropped; when the connection is down, a manual reconnect
                // starts and the reconnect request is sent right after.
                if (!DlgBase<DlgGuildBossAward, DlgGuildBossAwardBehaviour>.singleton.IsVisible())
                {
                    if (!Client.Instance.Network.IsConnected())
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                        Client.Instance.Network.ManuallyReconnect();                   
                    }
                    SendMsgReqReconnectGuildBoss();
                }
                m_bNeedReconnect = false;
            }

            if (m_fReconnectLeaveTime != 0.0f && Time.time - m_fReconnectLeaveTime >= 2.0f)
            {
                SendMsgReqLeaveGuildBoss();
                m_fReconnectLeaveTime = Time.time;
            }

            //等待的时间刷新
            if (m_LeftWaitBossTime != 0)
            {
                m_LeftWaitBossTime -= Time.deltaTime;
            }

            if (m_LeftWaitBossTime < 0)
            {
                m_LeftWaitBossTime = 0;
            }
        }

        public bool InWaitBossState()
        {
            // True only during a summon countdown with no boss yet, which holds off the
            // missing-boss check in Update.
            return m_LeftWaitBossTime > 0 && !HasBoss;
        }
        public PlayerMonster CreatePlayerMonster(WorldBossPlayerInfo info)
        {
            // The character is created under the server's player ID with fixed stats of 1000 HP
            // and level 1, then given a random point inside the current scene bounds through
            // VerifyPos.
            Character ch = CharacterManager.Instance.AddCharacter(info.m_dwID, (int)AvatarType.AT_PLAYERMONSTER);

            ch.Hp = 1000;
            ch.HpMax = 1000;
            ch.Level = 1;
            float x = UnityEngine.Random.RandomRange(SceneManager.Instance.CurrSceneMinX, SceneManager.Instance.CurrSceneMaxX);
            float z = UnityEngine.Random.RandomRange(SceneManager.Instance.CurrSceneMinZ, SceneManager.Instance.CurrSceneMaxZ);
            ch.VerifyPos(x, z);

            string strName = string.Empty;
            // The name arrives as octets and is converted into a string before use.
            Data.Define.GetStringFromOctets(info.m_strName, ref strName);
            ch.Name = strName;
            ch.Profession = info.m_btProf;

            // Only a PlayerMonster gets the title, boost, resist, facing and outfit setup;
            // otherwise null is returned.
            PlayerMonster pm = ch as PlayerMonster;
            if (pm != null)
            {
                pm.VipLv = info.m_btVIPLevel;

                // Title 0 means none; an unknown title or boost level leaves those fields unset.
                if (info.m_btTitle != 0)
                {
                    DataTitle dataTitle = DataTitleManager.Instance.GetDataByID(info.m_btTitle);
                    if (dataTitle != null)
                    {
                        pm.RealTitleIcon = dataTitle.TitlePic;
                        pm.RealTitleName = dataTitle.TitleName;
                    }
                }

                DataBoost db = DataBoostManager.Instance.GetDataByBoostLv(info.m_btMinBoostLevel);
                if (db != null)
                {
                    pm.AllBoostEffectID = db.BoostEffect;
                }

                pm.ResistTime = Game.Common.Singleton<Game.Data.Local>.singleton.ResistTime;
                pm.ResistHurtRate = 1f;
                pm.ResistBackFlyRate = 1f;
                pm.RefreshProperty();
                // Integer Random.Range excludes 10, so 5 of the 10 possible values give an even
                // chance of facing right.
                pm.m_bfaceRight = (UnityEngine.Random.Range(0, 10) < 5 ? true : false);
                pm.RefreshDevil(false);

                // The outfit is used only when its ID is non-zero and found in the table;
                // otherwise the default armour avatar is applied.
                DataDress dataDress = DataDressManager.Instance.GetDataByDressID(info.m_wDressID);
                if (info.m_wDressID != 0 && dataDress != null)
                {
                    pm.ChangeDressAvatar(dataDress.ModelID);
                    pm.RefreshDress(true);
                }
                else
                {
                    pm.RefreshDress(false);
                    pm.ChangeArmourAvatar(10001);
                }
            }

            return pm;
        }

        // 离开公会BOSS
        public void LeaveGuildBossHandler(bool bRet)
        {
            // Declining the confirm box does nothing.
            if (bRet)
            {
                SendMsgReqLeaveGuildBoss();
            }
        }
    }
}
