// Stand-in of the game server: world bosses (called with an item or appearing at their hour), shared fights, damage ranking and rewards.
using System;
using System.Collections.Generic;
using System.IO;
using client.protocol;

namespace GameServer.Jobs
{
    public static class BossHandlers
    {
        public class Fight
        {
            public uint BossId, HP, MaxHP;
            public string Caller = "";
            public long Start;
            public Dictionary<uint, uint> Damage = new Dictionary<uint, uint>();
        }

        public static readonly Dictionary<uint, Fight> Fights = new Dictionary<uint, Fight>();
        public static readonly Dictionary<uint, long> LastCall = new Dictionary<uint, long>();
        public const int CallInterval = 60, ByAppearTime = 0, ByCall = 1;

        public static void Register(World w)
        {
            w.Handlers[3224] = JobHandlers.InWorld(OnStatus);
            w.Handlers[3229] = JobHandlers.InWorld(OnCall);
            w.Handlers[3220] = JobHandlers.InWorld(OnEnter);
            w.Handlers[3022] = JobHandlers.InWorld(OnPlayerInfo);
            w.Handlers[3231] = JobHandlers.InWorld(OnLeave);
            w.Handlers[3234] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_ReconnectWorldBoss { m_dwRoleHP = p.HP, m_bIsEnd = !Fights.ContainsKey(p.InWorldBoss) }));
        }

        private static List<PlayerState> Online(World w)
        {
            List<PlayerState> all = new List<PlayerState>();
            foreach (Connection x in w.Connections)
            {
                if (x.Role != null && x.Role.Online == x) all.Add(x.Role);
            }
            return all;
        }

        public static List<Dictionary<string, string>> Bosses()
        {
            return DungeonHandlers.Table(Path.Combine("activity", "worldboss.csv"));
        }

        private static Dictionary<string, string> Boss(uint id)
        {
            return Bosses().Find(r => DungeonHandlers.Int(r, "BossID") == id);
        }

        private static uint MonsterHp(Dictionary<string, string> boss)
        {
            Dictionary<string, string> mon = DungeonHandlers.Table("monster.csv").Find(r => DungeonHandlers.Int(r, "MonsterID") == DungeonHandlers.Int(boss, "MonsterID"));
            return (uint)Math.Max(1, mon == null ? 1000 : DungeonHandlers.Int(mon, "MaxHP"));
        }

        private static Fight Begin(Dictionary<string, string> boss, string caller, long start)
        {
            uint id = (uint)DungeonHandlers.Int(boss, "BossID");
            Fight f = new Fight { BossId = id, HP = MonsterHp(boss), Caller = caller, Start = start };
            f.MaxHP = f.HP;
            Fights[id] = f;
            return f;
        }

        // A boss that appears by the clock is up from its StartTime (hh:mm, UTC) for OverTime seconds each day.
        private static Fight Live(Dictionary<string, string> boss)
        {
            uint id = (uint)DungeonHandlers.Int(boss, "BossID");
            Fight f;
            long now = World.Now(), over = DungeonHandlers.Int(boss, "OverTime");
            if (Fights.TryGetValue(id, out f) && (over == 0 || now - f.Start < over))
            {
                return f;
            }
            Fights.Remove(id);
            TimeSpan at;
            if (DungeonHandlers.Int(boss, "BossType") != ByAppearTime || !TimeSpan.TryParse(boss["StartTime"], out at))
            {
                return null;
            }
            long start = now - now % 86400 + (long)at.TotalSeconds;
            long done;
            return now >= start && now < start + over && !(LastCall.TryGetValue(id, out done) && done >= start) ? Begin(boss, "", start) : null;
        }

        private static void OnStatus(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_WorldBossStatus res = new PtcG2CRes_WorldBossStatus();
            foreach (Dictionary<string, string> boss in Bosses())
            {
                uint id = (uint)DungeonHandlers.Int(boss, "BossID");
                byte calls, clears;
                long last;
                p.WorldBossCalls.TryGetValue(id, out calls);
                p.WorldBossClears.TryGetValue(id, out clears);
                res.m_oVecboss.Add(new WorldBoss { m_dwBossID = id, m_btCallCount = calls, m_btCompleteCount = clears });
                Fight f = Live(boss);
                ClientBossStatus st = new ClientBossStatus { m_dwBossID = id, m_strMasterName = JobHandlers.Utf8(f == null ? "" : f.Caller) };
                if (f != null)
                {
                    st.m_cStatus = 1;
                    st.m_fLeftHpPercent = (float)f.HP / f.MaxHP;
                    st.m_dwEctypeTimeLeft = (uint)Math.Max(0, DungeonHandlers.Int(boss, "OverTime") - (World.Now() - f.Start));
                }
                else if (LastCall.TryGetValue(id, out last))
                {
                    st.m_dwTimeLeft = (uint)Math.Max(0, CallInterval - (World.Now() - last));
                }
                res.m_oVecstatus.Add(st);
            }
            c.Send(res);
        }

        // Calling: the level, a boss not up already, the day's calls, then the horn item (or the gold) it costs.
        private static void OnCall(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_CallWorldBoss)m).m_dwBossID;
            Dictionary<string, string> boss = Boss(id);
            byte calls;
            long last;
            p.WorldBossCalls.TryGetValue(id, out calls);
            EMsgResult r = 0;
            if (boss == null || DungeonHandlers.Int(boss, "BossType") != ByCall)
                r = EMsgResult.WM_WORLD_BOSS_NO_START;
            else if (p.Level < DungeonHandlers.Int(boss, "LevelLimit"))
                r = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL;
            else if (Live(boss) != null || LastCall.TryGetValue(id, out last) && World.Now() - last < CallInterval)
                r = EMsgResult.WM_WORLD_BOSS_TIME_INTERVAL;
            else if (calls >= DungeonHandlers.Int(boss, "DayTimesLimit"))
                r = EMsgResult.WM_WORLD_BOSS_CALL_DAY_TIME_LIMIT;
            else if (DungeonHandlers.Int(boss, "ItemID") != 0 && !GearHandlers.Take(c, p, (uint)DungeonHandlers.Int(boss, "ItemID"), 1))
                r = EMsgResult.WM_WORLD_BOSS_NO_ITEM;
            else if (DungeonHandlers.Int(boss, "ItemID") == 0 && p.Gold < DungeonHandlers.Int(boss, "CostGold"))
                r = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD;
            if (r != 0)
            {
                c.Send(new PtcG2CRes_WorldBossResult { m_wresult = (ushort)r });
                return;
            }
            if (DungeonHandlers.Int(boss, "ItemID") == 0)
            {
                p.Gold -= (uint)DungeonHandlers.Int(boss, "CostGold");
                JobHandlers.SendMoney(c, p);
            }
            p.WorldBossCalls[id] = (byte)(calls + 1);
            LastCall[id] = World.Now();
            Begin(boss, p.Name, World.Now());
            World.Log("world boss " + id + " called by " + p.Name);
            foreach (PlayerState x in Online(c.World))
            {
                x.Online.Send(new PtcG2CRes_WorldBossStart());
            }
            PtcG2CRes_WorldBossReward call = Reward(boss, EWorldBossReward.EWBR_CALL, 1);
            call.m_strcallerName = JobHandlers.Utf8(p.Name);
            Grant(c, p, call);
        }

        private static void OnEnter(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_WorldBossEnter)m).m_dwBossID;
            Dictionary<string, string> boss = Boss(id);
            Fight f = boss == null ? null : Live(boss);
            if (f == null)
            {
                c.Send(new PtcG2CRes_WorldBossResult { m_wresult = (ushort)EMsgResult.WM_WORLD_BOSS_NO_START });
                return;
            }
            if (p.Level < DungeonHandlers.Int(boss, "LevelLimit"))
            {
                c.Send(new PtcG2CRes_WorldBossResult { m_wresult = (ushort)EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL });
                return;
            }
            p.InWorldBoss = id;
            p.WorldBossStrike = World.Now();
            Dictionary<string, string> row = DungeonHandlers.EctypeRow(DungeonHandlers.Int(boss, "EctypeID"));
            DungeonHandlers.ChangeMap(c, DungeonHandlers.RoomMap(row == null ? 0 : int.Parse(row["RoomList"].Split(';')[0])), 0, 0);
            c.Send(new PtcG2CRes_WorldBossEnterEctype { m_dwectypeID = (uint)DungeonHandlers.Int(boss, "EctypeID"), m_dwstarttime = (uint)Math.Max(0, World.Now() - f.Start) });
        }

        // The stand-in places no boss monster: each poll of a fighter strikes the boss with his attack for every second since his last strike.
        private static void OnPlayerInfo(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CAck_WorldBossPlayerInfo res = new PtcG2CAck_WorldBossPlayerInfo();
            List<PlayerState> fighters = Online(c.World).FindAll(x => x.InWorldBoss != 0 && x.InWorldBoss == p.InWorldBoss);
            fighters.FindAll(x => x != p).ForEach(x => res.m_oVecPlayerInfo.Add(new WorldBossPlayerInfo { m_strName = JobHandlers.Utf8(x.Name), m_dwID = x.RoleId, m_btProf = x.Profession }));
            c.Send(res);
            Fight f;
            if (!Fights.TryGetValue(p.InWorldBoss, out f))
            {
                return;
            }
            long now = World.Now();
            uint hit = Math.Min(f.HP, Math.Max(1u, p.Attack * (uint)Math.Max(1, now - p.WorldBossStrike)));
            p.WorldBossStrike = now;
            uint done;
            f.Damage.TryGetValue(p.RoleId, out done);
            f.Damage[p.RoleId] = done + hit;
            f.HP -= hit;
            List<KeyValuePair<uint, uint>> rank = new List<KeyValuePair<uint, uint>>(f.Damage);
            rank.Sort((a, b) => b.Value.CompareTo(a.Value));
            foreach (PlayerState x in fighters)
            {
                PtcG2CRes_WorldBossDamage ntf = new PtcG2CRes_WorldBossDamage { m_dwbossHP = f.HP };
                rank.ForEach(d => ntf.m_oVecdamage.Add(new ClientBossDamage { m_strName = JobHandlers.Utf8(c.World.FindRole(d.Key)?.Name), m_llDamage = d.Value }));
                ntf.m_wplayerrank = (ushort)(rank.FindIndex(d => d.Key == x.RoleId) + 1);
                f.Damage.TryGetValue(x.RoleId, out ntf.m_dwplayerdamage);
                x.Online.Send(ntf);
            }
            if (f.HP > 0)
            {
                return;
            }
            // The boss falls: each fighter's reward by his place in the damage ranking, the day's clears counted.
            Fights.Remove(f.BossId);
            Dictionary<string, string> boss = Boss(f.BossId);
            string top = c.World.FindRole(rank[0].Key)?.Name;
            for (int i = 0; i < rank.Count; i++)
            {
                PlayerState x = c.World.FindRole(rank[i].Key);
                if (x == null || x.Online == null)
                {
                    continue;
                }
                byte clears;
                x.WorldBossClears.TryGetValue(f.BossId, out clears);
                x.WorldBossClears[f.BossId] = (byte)(clears + 1);
                PtcG2CRes_WorldBossReward rw = clears < DungeonHandlers.Int(boss, "ClearTimesLimit") ? Reward(boss, EWorldBossReward.EWBR_RESULT_SUCCESS, i + 1) : new PtcG2CRes_WorldBossReward();
                rw.m_btrewardType = (byte)EWorldBossReward.EWBR_RESULT_SUCCESS;
                rw.m_wplayerrank = (ushort)(i + 1);
                rw.m_bsucc = true;
                rw.m_strcallerName = JobHandlers.Utf8(f.Caller);
                rw.m_strmaxDamageName = JobHandlers.Utf8(top);
                Grant(x.Online, x, rw);
            }
            foreach (PlayerState x in Online(c.World))
            {
                x.Online.Send(new PtcG2CNtf_WorldBossEnd());
            }
            World.Log("world boss " + f.BossId + " slain; top damage " + top);
        }

        // The reward row of the boss's RewardType for that rank (rank 0 = every other place).
        private static PtcG2CRes_WorldBossReward Reward(Dictionary<string, string> boss, EWorldBossReward type, int rank)
        {
            List<Dictionary<string, string>> rows = DungeonHandlers.Table(Path.Combine("activity", "worldbossreward.csv")).FindAll(r => DungeonHandlers.Int(r, "RewardType") == DungeonHandlers.Int(boss, "RewardType"));
            Dictionary<string, string> row = rows.Find(r => DungeonHandlers.Int(r, "PlayerRank") == rank) ?? rows.Find(r => DungeonHandlers.Int(r, "PlayerRank") == 0);
            PtcG2CRes_WorldBossReward rw = new PtcG2CRes_WorldBossReward { m_btrewardType = (byte)type, m_wplayerrank = (ushort)rank };
            if (row != null)
            {
                rw.m_dwmoney = (uint)DungeonHandlers.Int(row, "RewardMoney");
                rw.m_dwgold = (uint)DungeonHandlers.Int(row, "RewardGold");
                rw.m_dwexp = (uint)DungeonHandlers.Int(row, "RewardExp");
                if (DungeonHandlers.Int(row, "RewardItem") != 0)
                {
                    rw.m_oVecvItemID.Add((uint)DungeonHandlers.Int(row, "RewardItem"));
                    rw.m_oVecvItemNum.Add((uint)DungeonHandlers.Int(row, "ItemNum"));
                }
            }
            return rw;
        }

        private static void Grant(Connection c, PlayerState p, PtcG2CRes_WorldBossReward rw)
        {
            List<ClientItemBrief> items = new List<ClientItemBrief>();
            for (int i = 0; i < rw.m_oVecvItemID.Count; i++)
            {
                items.Add(new ClientItemBrief { m_dwItemID = rw.m_oVecvItemID[i], m_dwItemNum = rw.m_oVecvItemNum[i] });
            }
            DungeonHandlers.Give(c, p, rw.m_dwmoney, rw.m_dwexp, rw.m_dwgold, items);
            c.Send(rw);
        }

        private static void OnLeave(Connection c, PlayerState p, Protocol m)
        {
            p.InWorldBoss = 0;
            DungeonHandlers.ChangeMap(c, (int)LoginHandlers.CityMapId, LoginHandlers.CitySpawnX, LoginHandlers.CitySpawnY);
        }
    }
}
