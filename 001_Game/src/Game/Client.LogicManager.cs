/*
 * Holds one shared instance that starts, resets, ticks and releases the client's game-logic
 * singletons, and keeps two clocks: a server time in milliseconds since the Unix epoch and a
 * display DateTime. Init seeds Unity's random generator, initialises a set of logic objects and
 * registers message handlers with MsgManager. Release and Reset call the matching method on their
 * own lists of objects. Update ticks each listed object and the network, then moves both clocks
 * forward by the real time passed. The SyncSystemTime setter and SetSystemTime are where server
 * values enter; Update only extrapolates from them.
 */
using System;
using UnityEngine;
using Game.Logic;

namespace Game
{
    internal sealed class LogicManager
    {
        /// <summary>
        /// Created once when the type initialises; with the private constructor, Instance always
        /// returns this same object.
        /// </summary>
        private static readonly LogicManager m_Instance = new LogicManager();

		/// <summary>
		/// UTC date of the last synced server time, written in this class only by the
		/// SyncSystemTime setter; it stays DateTime.MinValue until the first sync.
		/// </summary>
		public DateTime m_SyncServerDateUTC = DateTime.MinValue;
        /// <summary>
        /// Time.realtimeSinceStartup at the last sync; Update measures elapsed real time from this
        /// moment.
        /// </summary>
        public float m_SyncGameStart = 0.0f;
        public int m_SyncTimeZone;

        private LogicManager() { }
        public static LogicManager Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// 服务器时间
        /// </summary>
        private ulong m_SyncSystemTime = 0;

        /// <summary>
        /// 最近一次同步得到的服务器时间
        /// </summary>
        private ulong m_SyncBaseTime = 0;


        /// <summary>
        /// Between a set and the next Update the getter returns the value just set; after that it
        /// returns Update's extrapolated value.
        /// </summary>
        public ulong SyncSystemTime
        {
            get { return m_SyncSystemTime; }
            // Stores the value both as the current time and as the fixed base, converts it from
            // milliseconds since 1970-01-01 UTC into m_SyncServerDateUTC, and records the
            // real-time moment of the sync. For example, 1000 gives 1970-01-01 00:00:01 UTC.
            set
            {
                m_SyncSystemTime = value;
                m_SyncBaseTime = value;

                m_SyncServerDateUTC = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
				m_SyncServerDateUTC = m_SyncServerDateUTC.AddMilliseconds(m_SyncSystemTime);
                // Taken together with the base value so that Update's elapsed time starts at zero
                // at the moment of sync.
                m_SyncGameStart = Time.realtimeSinceStartup;
            }
        }

        /// <summary>
        /// 系统时间，同步服务器时间，倾向于显示使用
        /// </summary>
        private DateTime m_SystemTime = DateTime.MinValue;
        /// <summary>
        /// Only SetSystemTime and Update change it, so before SetSystemTime runs, Update advances
        /// it from DateTime.MinValue.
        /// </summary>
        public DateTime SystemTime{ get{return m_SystemTime;} }


        /// <summary>
        /// 产生随机数的根
        /// </summary>
        public uint m_RandomValue = 0;


        /// <summary>
        /// 上次更新系统时间的时刻
        /// </summary>
        private float m_UpdateSystemTime = 0;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            //产生随机数的根
            UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
            // The seed is DateTime.Now.Ticks cast to int. Range with int arguments excludes its
            // upper bound, so m_RandomValue lies in 0..503455.
            m_RandomValue = (uint)UnityEngine.Random.Range(0, 503456);

            //初始化所有的信息
            RoleEquip.Instance.Init();
            Ectype.Instance.Init();
            SingleEctype.Instance.Init();
            EndlessTower.Instance.InitTower();
            Devil.Instance.Init();
            RoleLottery.Instance.Init();
            RolePetNew.Instance.Init();
            RoleSignIn.Instance.Init();
            RoleTitle.Instance.Init();
            RoleGuild.Instance.Init();
            GuildBattleManager.Instance.Init();

            // The Game.Msg handlers of the logic that nothing else registers.
            SimpleLogics.Instance.RegisterHandlers();
            App.Tiles.PlayerData.Instance().RegisterHandlers();
            App.Tiles.ShipManager.Instance().RegisterHandlers();
            B.VipService.Instance().RegisterHandlers();
            // These two handlers are registered directly here. First-recharge info goes to Reward.
            // A player-info reply's payload is turned into an array, wrapped in
            // Flags.EquipSoulData and passed to DlgSeePlayer.
            MsgManager.Instance.Register(Game.Msg.MsgServerNotifyFirstRechargeInfo.Type, Reward.Instance.OnMsgServerNotifyFirstRechargeInfo);
            MsgManager.Instance.Register(Core.PlayerInfoReply.TypeId, p => Game.UI.DlgSeePlayer.singleton.OnPlayerInfoReply(new Flags.EquipSoulData(p.ToArray())));
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Release()
        {
            // Releases its own list of objects, which is not the same as Init's. Cleft,
            // WorldBossManager and OfflineArena, for example, are released here but not
            // initialised in Init.
            Cleft.Instance.Release();
            GuildBattleManager.Instance.Release();
            Ectype.Instance.Release();
            SingleEctype.Instance.Release();
            EndlessTower.Instance.Release();
            Devil.Instance.Release();
            WorldBossManager.Instance.Release();
            OfflineArena.Instance.Release();
            GuildBossManager.Instance.Release();
            RolePetNew.Instance.Release();
            Echochrome.Instance.Release();
            FestivalActivity.Instance.Release();
            Plunder.Instance.Release();
            RoleOnlineAward.singleton.Release();
        }

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Resets each listed logic object in order. OnlineArena and GuildBattleArena appear
            // twice in the list, so their Reset runs twice per call.
            Game.Logic.Achievement.Instance.Reset();
            Game.Logic.Activity.Instance.Reset();
            Game.Logic.Auction.Instance.Reset();
            Game.Logic.Award.Instance.Reset();
            Game.Logic.Cleft.Instance.Reset();
            Game.Logic.Devil.Instance.Reset();
            Game.Logic.Ectype.Instance.Reset();
            Game.Logic.SingleEctype.Instance.Reset();
            Game.Logic.OnlineArena.Instance.Reset();
            Game.Logic.GuildBattleArena.Instance.Reset();
            Game.Logic.Echochrome.Instance.Reset();
            Game.Logic.EndlessTower.Instance.Reset();
            Game.Logic.Exchange.Instance.Reset();
            Game.Logic.FestivalActivity.Instance.Reset();
            Game.Logic.FightAssistant.Instance.Reset();
            Game.Logic.EctypeFightAssistant.Instance.Reset();
            Game.Logic.NotifyCenter.Instance.Reset();
            Game.Logic.RoleEquip.Instance.Reset();
            Game.Logic.RoleHolyEquip.Instance.Reset();
            Game.Logic.RoleMail.Instance.Reset();
            Game.Logic.RoleCorpseDemon.Instance.Reset();
            Game.Logic.RolePetNew.Instance.Reset();
            RoleSkillLogic.Instance.Reset();
            RoleSkill.Instance.Reset();
            Team.Instnace.Reset();
            Game.Logic.PowerRank.Instance.Reset();
            Game.Logic.Plunder.Instance.Reset();
            Game.Logic.ShopCommodityManager.Instance.Reset();
            Game.Logic.WorldBossManager.Instance.Reset();
            Game.Logic.GuildBossManager.Instance.Reset();
            Game.Logic.OfflineArena.Instance.Reset();
            Game.Logic.OnlineArena.Instance.Reset();
            Game.Logic.GuildBattleArena.Instance.Reset();
            Game.Logic.GuildBattleManager.Instance.Reset();
            Game.Logic.RoleOnlineAward.singleton.Reset();
        }

        /// <summary>
        /// 每帧更新
        /// </summary>
        public void Update()
        {
            // Logic objects tick first in a fixed order. Login, RoleJDCard, Payment and the
            // network follow, and the clock updates come last.
            Game.Logic.Award.Instance.Update();
            Game.Logic.Cleft.Instance.Update();
            RoleSkill.Instance.Update();
            RoleSkillLogic.Instance.Update();
            Team.Instnace.Update();
            Game.Logic.Devil.Instance.Update();

            Game.Logic.RoleBag.Instance.Update();
            Game.Logic.RoleEquip.Instance.Update();
            Game.Logic.RolePetNew.Instance.Update();
            Game.Logic.RoleCorpseDemon.Instance.Update();
            Game.Logic.FightAssistant.Instance.Update();
            Game.Logic.Echochrome.Instance.Update();
            Game.Logic.EctypeFightAssistant.Instance.Update();
            Game.Logic.Exchange.Instance.Update();
            Game.Logic.FestivalActivity.Instance.Update();
            Game.Logic.WorldBossManager.Instance.Update();
            Game.Logic.GuildBossManager.Instance.Update();
            Game.Logic.OfflineArena.Instance.Update();
            Game.Logic.OnlineArena.Instance.Update();
            Game.Logic.GuildBattleArena.Instance.Update();
            Game.Logic.GuildBattleManager.Instance.Update();
            Game.Logic.NotifyCenter.Instance.Update();

            Game.Logic.Ectype.Instance.Update();
            Game.Logic.SingleEctype.Instance.Update();
            Game.Logic.EndlessTower.Instance.Update();
            Game.Logic.RoleLottery.Instance.Update();
            Game.Logic.PhoneAward.Instance.Update();
            Game.Logic.Plunder.Instance.Update();
            
            Game.Logic.Login.Instance.Update();
            Game.Logic.RoleJDCard.Instance.Update();
            Game.Logic.Payment.Instance.Update();
            Client.Instance.Network.Update();

            //更新系统时间
            m_SystemTime = m_SystemTime.AddSeconds(Time.realtimeSinceStartup - m_UpdateSystemTime).ToLocalTime();
            // Saving the current moment means the next call adds only the new gap; stamps of 10.0
            // then 10.5 add 0.5 s to m_SystemTime. The server time is instead recomputed from the
            // fixed base each call as base + (now − m_SyncGameStart) × 1000 ms. So a base of 5000
            // synced at 2.0 s reads 8000 at 5.0 s, and errors do not build up from frame to frame.
            m_UpdateSystemTime = Time.realtimeSinceStartup;

            //服务器时间
            m_SyncSystemTime = m_SyncBaseTime + (ulong)(((double)Time.realtimeSinceStartup - m_SyncGameStart) * 1000.0);
        }

        /// <summary>
        /// Takes whole seconds since 1970-01-01 UTC, converts them to local time, and restarts
        /// Update's measurement from now. For example, 86400 gives 1970-01-02 00:00 UTC, shown in
        /// local time.
        /// </summary>
        public void SetSystemTime(uint time)
        {
            m_SystemTime = (new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddSeconds(time).ToLocalTime();
            m_UpdateSystemTime = Time.realtimeSinceStartup;
        }
    }
}
