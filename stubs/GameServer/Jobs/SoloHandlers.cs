// Stand-in of the game server: client-simulated single dungeons (time/survival challenges), the endless tower and the time-space cleft.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using client.protocol;

namespace GameServer.Jobs
{
    public static class SoloHandlers
    {
        public static void Register(World w)
        {
            // 1200 and 1203 (enter and end a single stage) are registered by ImpHandlers, whose challenges are single stages.
            w.Handlers[1206] = JobHandlers.InWorld(OnSingleNextRoom);
            w.Handlers[1205] = JobHandlers.InWorld((c, p, m) => LeaveSingle(c, p, false));
            w.Handlers[1174] = JobHandlers.InWorld((c, p, m) => c.Send(TowerInfo(p)));
            w.Handlers[1209] = JobHandlers.InWorld(OnEnterTower);
            w.Handlers[1211] = JobHandlers.InWorld(OnEndTower);
            w.Handlers[1213] = JobHandlers.InWorld((c, p, m) => LeaveSingle(c, p, true));
            w.Handlers[1180] = JobHandlers.InWorld(OnTowerAddTime);
            w.Handlers[1182] = JobHandlers.InWorld(OnRushTower);
            w.Handlers[1185] = JobHandlers.InWorld(OnTowerBuyDayCount);
            w.Handlers[3134] = JobHandlers.InWorld((c, p, m) => c.Send(CleftInfo(p)));
            w.Handlers[3136] = JobHandlers.InWorld(OnTakeCleftAward);
            w.Handlers[3138] = JobHandlers.InWorld(OnTakeCleftAchieve);
        }

        // A setting of the shipped gameconfig.xml (<element id=".." value=".."/>), 0 when absent.
        public static int Config(string id)
        {
            string file = Program.ConfigFile("gameconfig.xml");
            Match mt = file == null ? Match.Empty : Regex.Match(File.ReadAllText(file), "id=\"" + id + "\"\\s+value=\"(-?\\d+)\"");
            return mt.Success ? int.Parse(mt.Groups[1].Value) : 0;
        }

        // The monsters a room's steps create (csv/map/roomstep.csv), each with its own id.
        public static RoomMonsterList RoomMonsters(int roomId)
        {
            RoomMonsterList list = new RoomMonsterList { m_dwRoomID = (uint)roomId };
            foreach (Dictionary<string, string> step in DungeonHandlers.Table(Path.Combine("map", "roomstep.csv")))
            {
                for (int i = 1; DungeonHandlers.Int(step, "RoomID") == roomId && i <= 10; i++)
                {
                    int csv = DungeonHandlers.Int(step, "Monster" + i + "_ID");
                    if (csv != 0)
                    {
                        list.m_oVecMonsterList.Add(new MonsterInfo { m_dwCsvID = (uint)csv, m_dwCharID = (uint)(roomId * 100 + list.m_oVecMonsterList.Count + 1), m_dwLevel = 1, m_dwMaxHP = 100 });
                    }
                }
            }
            return list;
        }

        // ---- single ectypes: the server deals the rooms and cards, the client runs the fight and reports its end ----
        internal static void OnEnterSingle(Connection c, PlayerState p, Protocol m)
        {
            int id = ((PtcC2GReq_EnterSingleEctype)m).m_wEctypeID;
            PtcG2CRes_EnterSingleEctype res = new PtcG2CRes_EnterSingleEctype { m_wEctypeID = (ushort)id };
            res.m_wResult = (ushort)SingleResult(DungeonHandlers.Enter(c, p, id, true));
            if (res.m_wResult == 0)
            {
                res.m_btFirstPass = (byte)(p.EctypeStars.ContainsKey(id) ? 0 : 1);
                res.m_oVecDrawCards.AddRange(p.RunCards);
                // A listed room without monsters tells the client the run is already passed (it goes straight to the result,
                // while the map still loads); such a room is left out, so that the client plays it by its roomstep rows.
                foreach (int room in p.RunRooms)
                {
                    RoomMonsterList list = RoomMonsters(room);
                    if (list.m_oVecMonsterList.Count > 0)
                    {
                        res.m_oVecRoomMonsterList.Add(list);
                    }
                }
                res.m_oPlayerKeyData = KeyData(p);
                World.Log("single ectype " + id + " entered by " + p.Name);
            }
            c.Send(res);
        }

        // The player's own attributes, which the client takes as its role's in the stage.
        private static PlayerKeyData KeyData(PlayerState p)
        {
            return new PlayerKeyData
            {
                m_dwAttack = p.Attack, m_dwDefense = p.Defense, m_dwHPMax = p.MaxHP, m_dwBreak = p.Break,
                m_dwHitOdds = p.Hit, m_dwDodge = p.Dodge, m_dwCrit = p.Crit, m_dwCritSub = p.CritSub,
            };
        }

        // A single stage's refusal in the codes its entry reply is read with.
        private static EMsgResult SingleResult(EMsgResult result)
        {
            switch (result)
            {
                case EMsgResult.WM_ECTYPE_LOCK: return EMsgResult.WM_LIMIT_UNLOCKED;
                case EMsgResult.WM_ECTYPE_LEVEL_LIMIT: return EMsgResult.WM_LIMIT_MYMIN_LIMITEDLEVEL;
                case EMsgResult.WM_ECTYPE_DAYTIMES_LIMIT: return EMsgResult.WM_LIMIT_MYMIN_ENTERTIMES;
                default: return result;
            }
        }

        private static void OnSingleNextRoom(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_SingleNextRoom req = (PtcC2GReq_SingleNextRoom)m;
            bool ok = p.RunEctype != 0 && p.RunSingle && (req.m_dwNextID == 0 || p.RunRooms.IndexOf((int)req.m_dwNextID) == p.RunRoom + 1);
            if (ok && req.m_dwNextID == 0)
            {
                // No next room: the client reports the end of a normal stage it ran; its reward and the way back to the city.
                OnEndSingle(c, p, new PtcC2GReq_EndSingleEctype { m_wEctypeID = (ushort)p.RunEctype, m_btStar = DungeonHandlers.Star(DungeonHandlers.EctypeRow(p.RunEctype), req.m_dwEctypeTime) });
                return;
            }
            if (ok)
            {
                p.RunRoom++;
            }
            c.Send(new PtcG2CRes_SingleNextRoom { m_wResult = (ushort)(ok ? 0 : 1), m_dwNextID = ok ? req.m_dwNextID : 0 });
        }

        // The run's end as the client reports it: the reward of its star tier (time challenge, survival or the stage's own), back to the city.
        internal static void OnEndSingle(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_EndSingleEctype req = (PtcC2GReq_EndSingleEctype)m;
            Dictionary<string, string> row = DungeonHandlers.EctypeRow(req.m_wEctypeID);
            if (row == null || p.RunEctype != req.m_wEctypeID || !p.RunSingle)
            {
                return;
            }
            int star = Math.Clamp((int)req.m_btStar, 1, 3);
            int type = DungeonHandlers.Int(row, "Type");
            string table = type == 3 ? "timechallengereward.csv" : type == 4 ? "survivalreward.csv" : null;
            Dictionary<string, string> tier = table == null ? null : DungeonHandlers.Table(Path.Combine("map", table)).Find(r => DungeonHandlers.Int(r, "EctypeID") == req.m_wEctypeID);
            uint money = (uint)(tier != null ? DungeonHandlers.Int(tier, "S" + star + "_Money") : DungeonHandlers.Int(row, "ClearMoney_S" + star));
            uint exp = (uint)(tier != null ? DungeonHandlers.Int(tier, "S" + star + "_Exp") : DungeonHandlers.Int(row, "ClearExp_S" + star));
            string items = tier != null ? tier["S" + star + "_Item"] : row["ClearItem_S" + star];
            byte old;
            p.EctypeStars.TryGetValue(req.m_wEctypeID, out old);
            p.EctypeStars[req.m_wEctypeID] = Math.Max(old, (byte)star);
            ushort times;
            p.EctypeDayTimes.TryGetValue(req.m_wEctypeID, out times);
            p.EctypeDayTimes[req.m_wEctypeID] = (ushort)(times + 1);
            if (type == 10)
            {
                p.CleftFinished++;
                p.CleftAwards.Add(DungeonHandlers.Items(row["ClearItem_S1"]));
            }
            DungeonHandlers.Give(c, p, money, exp, 0, DungeonHandlers.Items(items));
            World.Log("single ectype " + req.m_wEctypeID + " ended by " + p.Name + " with " + star + " stars");
            p.RunEctype = 0;
            p.RunRooms.Clear();
            DungeonHandlers.ChangeMap(c, (int)LoginHandlers.CityMapId, LoginHandlers.CitySpawnX, LoginHandlers.CitySpawnY);
            c.Send(new PtcG2CRes_EndSingleEctype { m_wEctypeID = req.m_wEctypeID, m_dwCityID = LoginHandlers.CityMapId, m_fPosX = LoginHandlers.CitySpawnX, m_fPosY = LoginHandlers.CitySpawnY });
        }

        private static void LeaveSingle(Connection c, PlayerState p, bool tower)
        {
            p.RunEctype = 0;
            p.RunRooms.Clear();
            p.TowerRun = 0;
            DungeonHandlers.ChangeMap(c, (int)LoginHandlers.CityMapId, LoginHandlers.CitySpawnX, LoginHandlers.CitySpawnY);
            if (tower)
            {
                c.Send(new PtcG2CRes_LeaveSingleTower { m_dwCityID = LoginHandlers.CityMapId, m_fPosX = LoginHandlers.CitySpawnX, m_fPosY = LoginHandlers.CitySpawnY });
            }
            else
            {
                c.Send(new PtcG2CRes_LeaveSingleEctype { m_dwCityID = LoginHandlers.CityMapId, m_fPosX = LoginHandlers.CitySpawnX, m_fPosY = LoginHandlers.CitySpawnY });
            }
        }

        // ---- endless tower (csv/activity/endlesstower.csv: one row per floor) ----
        private static Dictionary<string, string> Floor(int tower)
        {
            return DungeonHandlers.Table(Path.Combine("activity", "endlesstower.csv")).Find(r => DungeonHandlers.Int(r, "TowerID") == tower);
        }

        public static PtcG2CRes_TowerInfo TowerInfo(PlayerState p)
        {
            return new PtcG2CRes_TowerInfo
            {
                m_dwDayTowerTimes = p.TowerDayTimes, m_dwDayMaxTower = p.TowerDayMax, m_dwWeekMaxTower = p.TowerWeekMax,
                m_dwDayMaxTowerPoint = p.TowerDayPoints, m_dwWeekMaxTowerPoint = p.TowerWeekPoints, m_dwCurrentTower = p.TowerCurrent,
                m_dwCurrentMaxTower = p.TowerRunMax, m_dwDayBuyCount = p.TowerDayBuy, m_dwHistoryBuyCount = p.TowerHistoryBuy,
            };
        }

        // The next floor; a new climb takes one of the day's tries (free ones, then bought ones).
        private static void OnEnterTower(Connection c, PlayerState p, Protocol m)
        {
            uint next = p.TowerCurrent + 1;
            Dictionary<string, string> floor = Floor((int)next);
            PtcG2CRes_EnterSingleTower res = new PtcG2CRes_EnterSingleTower { m_wTowerID = (ushort)next, m_dwHighScore = p.TowerWeekPoints, m_dwTotalScore = p.TowerRunScore };
            if (floor == null)
            {
                res.m_wResult = (ushort)EMsgResult.WM_MSG_RESULT_FAIL;
            }
            else if (p.TowerCurrent == 0 && p.TowerDayTimes >= Config("FreeTowerTime") + p.TowerDayBuy + p.TowerHistoryBuy)
            {
                res.m_wResult = (ushort)EMsgResult.WM_ECTYPE_DAYTIMES_LIMIT;
            }
            else
            {
                if (p.TowerCurrent == 0)
                {
                    p.TowerDayTimes++;
                    p.TowerRunScore = 0;
                }
                p.TowerRun = (int)next;
                res.m_btDayFirst = (byte)(next > p.TowerDayMax ? 1 : 0);
                res.m_btWeekFirst = (byte)(next > p.TowerWeekMax ? 1 : 0);
                res.m_oVecRoomMonsterList.Add(RoomMonsters(DungeonHandlers.Int(floor, "RoomID")));
                res.m_oPlayerKeyData = KeyData(p);
            }
            c.Send(res);
        }

        // The floor in progress ends (the client names none): passed, it becomes the current floor and pays its points and the day's/week's first-clear rewards.
        private static void OnEndTower(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_EndSingleTower req = (PtcC2GReq_EndSingleTower)m;
            Dictionary<string, string> floor = Floor(p.TowerRun);
            uint money = 0, gold = 0;
            if (floor != null && req.m_btPass != 0)
            {
                p.TowerCurrent = (uint)p.TowerRun;
                p.TowerRunMax = Math.Max(p.TowerRunMax, p.TowerCurrent);
                p.TowerRunScore += (uint)DungeonHandlers.Int(floor, "Integral");
                if (p.TowerCurrent > p.TowerDayMax)
                {
                    p.TowerDayMax = p.TowerCurrent;
                    money += (uint)DungeonHandlers.Int(floor, "DayMoney");
                    gold += (uint)DungeonHandlers.Int(floor, "DayGold");
                }
                if (p.TowerCurrent > p.TowerWeekMax)
                {
                    p.TowerWeekMax = p.TowerCurrent;
                    money += (uint)DungeonHandlers.Int(floor, "WeekMoney");
                    gold += (uint)DungeonHandlers.Int(floor, "WeekGold");
                }
                p.TowerDayPoints = Math.Max(p.TowerDayPoints, p.TowerRunScore);
                p.TowerWeekPoints = Math.Max(p.TowerWeekPoints, p.TowerRunScore);
                p.LockGold += gold;
                DungeonHandlers.Give(c, p, money, 0, 0, new List<ClientItemBrief>());
            }
            else
            {
                p.TowerCurrent = 0;
                p.TowerRunScore = 0;
            }
            p.TowerRun = 0;
            PtcG2CRes_TowerInfo info = TowerInfo(p);
            c.Send(new PtcG2CRes_EndSingleTower
            {
                m_dwDayTowerTimes = info.m_dwDayTowerTimes, m_dwDayMaxTower = info.m_dwDayMaxTower, m_dwWeekMaxTower = info.m_dwWeekMaxTower,
                m_dwDayMaxTowerPoint = info.m_dwDayMaxTowerPoint, m_dwWeekMaxTowerPoint = info.m_dwWeekMaxTowerPoint, m_dwCurrentTower = info.m_dwCurrentTower,
                m_dwCurrentMaxTower = info.m_dwCurrentMaxTower, m_dwDayBuyCount = info.m_dwDayBuyCount, m_dwHistoryBuyCount = info.m_dwHistoryBuyCount,
                m_dwMoney = (uint)p.Money, m_dwLockGold = p.LockGold, m_dwGold = p.Gold,
            });
        }

        // Extra time on a floor: type 0 for money, otherwise for gold.
        private static void OnTowerAddTime(Connection c, PlayerState p, Protocol m)
        {
            bool gold = ((PtcC2GReq_TowerAddTime)m).m_btType != 0;
            uint cost = (uint)Config(gold ? "DelayCost2" : "DelayCost1");
            PtcG2CRes_TowerAddTime res = new PtcG2CRes_TowerAddTime();
            if (p.TowerRun == 0)
            {
                res.m_wResult = (ushort)EMsgResult.WM_MSG_RESULT_FAIL;
            }
            else if (gold ? p.Gold < cost : p.Money < cost)
            {
                res.m_wResult = (ushort)(gold ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD : EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY);
            }
            else
            {
                if (gold) p.Gold -= cost; else p.Money -= cost;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        // VIP rush: straight to the week's best floor, for players of the VIP level the setting names.
        private static void OnRushTower(Connection c, PlayerState p, Protocol m)
        {
            byte type = ((PtcC2GReq_RushTower)m).m_btType;
            PtcG2CRes_RushTower res = new PtcG2CRes_RushTower { m_btType = type };
            if (p.VipLevel < Config(type != 0 ? "HigherVip" : "LowerVip"))
            {
                res.m_wResult = (ushort)EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL;
            }
            else if (p.TowerCurrent >= p.TowerWeekMax)
            {
                res.m_wResult = (ushort)EMsgResult.WM_TOWER_RUSH_NO_NEED;
            }
            else
            {
                p.TowerCurrent = Math.Min(p.TowerWeekMax, (uint)Math.Max(1, Config("OneKeyRushMaxTower")));
                p.TowerRunMax = Math.Max(p.TowerRunMax, p.TowerCurrent);
            }
            res.m_dwCurrentTower = p.TowerCurrent;
            c.Send(res);
        }

        // One more try today, for EnterTowerCost gold, at most PayTowerTime a day.
        private static void OnTowerBuyDayCount(Connection c, PlayerState p, Protocol m)
        {
            uint cost = (uint)Config("EnterTowerCost");
            PtcG2CRes_TowerBuyDayCount res = new PtcG2CRes_TowerBuyDayCount();
            if (p.TowerDayBuy >= Config("PayTowerTime"))
            {
                res.m_wResult = (ushort)EMsgResult.WM_TOWER_BUY_LIMIT;
            }
            else if (p.Gold < cost)
            {
                res.m_wResult = (ushort)EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD;
            }
            else
            {
                p.Gold -= cost;
                p.TowerDayBuy++;
                JobHandlers.SendMoney(c, p);
            }
            res.m_dwDayBuyCount = p.TowerDayBuy;
            res.m_dwHistoryBuyCount = p.TowerHistoryBuy;
            c.Send(res);
        }

        // ---- time-space cleft (csv/activity/cleft.csv: its stage; cleftreward.csv: achievements by clears) ----
        public static PtcG2CRes_GetPlayerTimeSpaceInfo CleftInfo(PlayerState p)
        {
            Dictionary<string, string> stage = DungeonHandlers.Table(Path.Combine("activity", "cleft.csv")).Find(r => true);
            PtcG2CRes_GetPlayerTimeSpaceInfo res = new PtcG2CRes_GetPlayerTimeSpaceInfo
            {
                m_wIsOpen = (ushort)(stage != null ? 1 : 0), m_dwEctypeId = stage == null ? 0 : (uint)DungeonHandlers.Int(stage, "EctypeID"),
                m_dwLeftSeconds = 3600, m_dwTotalMonsterCount = 1, m_dwLeftMonsterCount = 1, m_dwEctypeHasFinish = p.CleftFinished,
                m_oTimeSpaceAward = new TimeSpaceAwardInfo { m_dwPlayerTimeSpaceStartTime = p.CleftFinished },
            };
            for (int i = 0; i < p.CleftAwards.Count; i++)
            {
                TimeSpaceAwardDetail d = new TimeSpaceAwardDetail { m_wAwardIndex = (ushort)(i + 1) };
                foreach (ClientItemBrief it in p.CleftAwards[i] ?? new List<ClientItemBrief>())
                {
                    d.m_oVecItemID.Add(it.m_dwItemID);
                    d.m_oVecItemNum.Add(it.m_dwItemNum);
                }
                if (p.CleftAwards[i] != null)
                {
                    res.m_oTimeSpaceAward.m_oVecAllTimeSpaceAward.Add(d);
                }
            }
            foreach (Dictionary<string, string> r in DungeonHandlers.Table(Path.Combine("activity", "cleftreward.csv")))
            {
                int id = DungeonHandlers.Int(r, "Id");
                byte state = (byte)(p.CleftAchievesGot.Contains(id) ? 2 : p.CleftFinished >= DungeonHandlers.Int(r, "Integral") ? 1 : 0);
                res.m_oVecTimeSpaceAchVec.Add(new TimeSpaceAchAward { m_wAwardIndex = (ushort)id, m_btAwardState = state });
            }
            return res;
        }

        // A pending clear award, once.
        private static void OnTakeCleftAward(Connection c, PlayerState p, Protocol m)
        {
            uint index = ((PtcC2GReq_TakeTimeSpaceAward)m).m_dwAwardIndex;
            PtcG2CRes_TakeTimeSpaceAward res = new PtcG2CRes_TakeTimeSpaceAward { m_dwAwardIndex = index };
            if (index == 0 || index > p.CleftAwards.Count || p.CleftAwards[(int)index - 1] == null)
            {
                res.m_dwresult = 1;
            }
            else
            {
                DungeonHandlers.Give(c, p, 0, 0, 0, p.CleftAwards[(int)index - 1]);
                p.CleftAwards[(int)index - 1] = null;
            }
            c.Send(res);
        }

        // An achievement reward: once, when the player has cleared the cleft as often as it asks.
        private static void OnTakeCleftAchieve(Connection c, PlayerState p, Protocol m)
        {
            int index = (int)((PtcC2GReq_TakeTimeSpaceAchieveReward)m).m_dwAchieveIndex;
            Dictionary<string, string> r = DungeonHandlers.Table(Path.Combine("activity", "cleftreward.csv")).Find(x => DungeonHandlers.Int(x, "Id") == index);
            PtcG2CRes_TakeTimeSpaceAchieveReward res = new PtcG2CRes_TakeTimeSpaceAchieveReward { m_dwAwardIndex = (uint)index };
            if (r == null || p.CleftAchievesGot.Contains(index) || p.CleftFinished < DungeonHandlers.Int(r, "Integral"))
            {
                res.m_dwresult = 1;
            }
            else
            {
                p.CleftAchievesGot.Add(index);
                p.Gold += (uint)DungeonHandlers.Int(r, "RewardGold");
                List<ClientItemBrief> items = new List<ClientItemBrief>();
                if (DungeonHandlers.Int(r, "RewardItem") != 0)
                {
                    items.Add(new ClientItemBrief { m_dwItemID = (uint)DungeonHandlers.Int(r, "RewardItem"), m_dwItemNum = (uint)Math.Max(1, DungeonHandlers.Int(r, "ItemNum")) });
                }
                DungeonHandlers.Give(c, p, (uint)DungeonHandlers.Int(r, "RewardMoney"), 0, 0, items);
            }
            c.Send(res);
        }
    }
}
