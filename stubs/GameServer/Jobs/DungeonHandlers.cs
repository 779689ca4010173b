// Stand-in of the game server: story dungeons (ectypes), their rooms, result, reward cards, chapter awards and sweeps.
using System;
using System.Collections.Generic;
using System.IO;
using client.protocol;

namespace GameServer.Jobs
{
    public static class DungeonHandlers
    {
        public const int CardCount = 10;
        public const int CoinItem = 101;
        public const int DiamondItem = 102;
        private static readonly Random s_Rand = new Random();

        public static void Register(World w)
        {
            w.Handlers[1022] = JobHandlers.InWorld(OnEnterEctypeWorld);
            w.Handlers[1024] = JobHandlers.InWorld((c, p, m) => Enter(c, p, ((PtcC2GReq_EnterEctype)m).m_wEctypeID, false));
            w.Handlers[1029] = JobHandlers.InWorld(OnNextRoom);
            w.Handlers[1027] = JobHandlers.InWorld((c, p, m) => Leave(c, p, new PtcG2CRes_LeaveEctype()));
            w.Handlers[1160] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_MaxCharterID { m_btMaxChapterID = (byte)MaxChapter(p) }));
            w.Handlers[1032] = JobHandlers.InWorld(OnDrawCard);
            w.Handlers[1037] = JobHandlers.InWorld(OnGetChapterAward);
            w.Handlers[1080] = JobHandlers.InWorld(OnRaid);
            w.Handlers[1284] = JobHandlers.InWorld(OnLevelGuide);
            w.Handlers[2058] = JobHandlers.InWorld(OnMonsterUseSkill);
        }

        // ---- tables (the shipped csv files, read by their Field:type headers) ----
        public static List<Dictionary<string, string>> Table(string path)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            string file = Program.ConfigFile(Path.Combine("csv", path));
            string[] lines = file == null ? new string[0] : File.ReadAllLines(file);
            string[] head = lines.Length > 0 ? lines[0].Split(',') : new string[0];
            for (int i = 1; i < lines.Length; i++)
            {
                string[] f = lines[i].Split(',');
                Dictionary<string, string> row = new Dictionary<string, string>();
                for (int k = 0; k < head.Length; k++)
                {
                    row[head[k].Split(':')[0]] = k < f.Length ? f[k] : "";
                }
                rows.Add(row);
            }
            return rows;
        }

        public static int Int(Dictionary<string, string> row, string key)
        {
            string v;
            int n;
            return row.TryGetValue(key, out v) && int.TryParse(v, out n) ? n : 0;
        }

        public static Dictionary<string, string> EctypeRow(int id)
        {
            return Table(Path.Combine("map", "ectype.csv")).Find(r => Int(r, "EctypeID") == id);
        }

        // The first stage of each chapter and mode is open; a later one once the one before it has a star.
        public static bool Unlocked(PlayerState p, Dictionary<string, string> row)
        {
            int level = Int(row, "SelectUIID");
            if (level <= 1)
            {
                return Int(row, "Chapter") <= MaxChapter(p);
            }
            Dictionary<string, string> prev = Table(Path.Combine("map", "ectype.csv")).Find(r => Int(r, "Chapter") == Int(row, "Chapter")
                && Int(r, "Mode") == Int(row, "Mode") && Int(r, "SelectUIID") == level - 1);
            return prev == null || p.EctypeStars.ContainsKey(Int(prev, "EctypeID"));
        }

        // The highest chapter open: the first, and each one after a chapter whose every stage is cleared.
        public static int MaxChapter(PlayerState p)
        {
            int max = 1;
            List<Dictionary<string, string>> all = Table(Path.Combine("map", "ectype.csv"));
            while (all.Exists(r => Int(r, "Chapter") == max) && all.TrueForAll(r => Int(r, "Chapter") != max || Int(r, "Mode") != 1 || p.EctypeStars.ContainsKey(Int(r, "EctypeID")))
                && all.Exists(r => Int(r, "Chapter") == max + 1))
            {
                max++;
            }
            return max;
        }

        public static List<ClientItemBrief> Items(string text)
        {
            List<ClientItemBrief> items = new List<ClientItemBrief>();
            foreach (string pair in (text ?? "").Split(';'))
            {
                string[] f = pair.Split('=');
                if (f.Length == 2)
                {
                    items.Add(new ClientItemBrief { m_dwItemID = uint.Parse(f[0]), m_dwItemNum = uint.Parse(f[1]) });
                }
            }
            return items;
        }

        public static void Give(Connection c, PlayerState p, uint money, uint exp, uint lockGold, List<ClientItemBrief> items, uint gold = 0)
        {
            p.Money += money;
            p.LockGold += lockGold;
            p.Gold += gold;
            List<CItemData> changed = new List<CItemData>();
            foreach (ClientItemBrief it in items)
            {
                changed.AddRange(GearHandlers.Give(p, it.m_dwItemID, it.m_dwItemNum));
            }
            JobHandlers.SendItems(c, changed);
            p.NewItems.AddRange(changed);
            if (p.RunEctype == 0)
            {
                JobHandlers.SendNewItems(c, p);
            }
            JobHandlers.SendMoney(c, p);
            Levels.AddExp(c, p, exp);
        }

        // A stage's reward with the VIP share of its add type (vip.csv Type<n>_<kind>Add, in percent of the base).
        public static uint VipAdd(PlayerState p, Dictionary<string, string> row, string kind, string column)
        {
            Dictionary<string, string> vip = Table("vip.csv").Find(r => Int(r, "Level") == p.VipLevel);
            string pct;
            float add = 0;
            bool found = vip != null && vip.TryGetValue("Type" + Int(row, "VIPAddType") + "_" + kind + "Add", out pct) && float.TryParse(pct, out add) && add > 0;
            return (uint)(Int(row, column) * (found ? add : 100f) / 100f);
        }

        // ---- world and entry ----
        private static void OnEnterEctypeWorld(Connection c, PlayerState p, Protocol m)
        {
            int chapter = ((PtcC2GReq_EnterEctypeWorld)m).m_wChapterID;
            chapter = chapter == 0 ? MaxChapter(p) : chapter;
            PtcG2CRes_EnterEctypeWorld res = new PtcG2CRes_EnterEctypeWorld { m_wChapterID = (ushort)chapter };
            foreach (Dictionary<string, string> r in Table(Path.Combine("map", "ectype.csv")))
            {
                if (Int(r, "Chapter") != chapter || Int(r, "SelectUIID") == 0)
                {
                    continue;
                }
                int id = Int(r, "EctypeID");
                byte star;
                ushort times;
                p.EctypeStars.TryGetValue(id, out star);
                p.EctypeDayTimes.TryGetValue(id, out times);
                res.m_oVecChapterInfo.Add(new ClientEctypeChapter { m_btLevel = (byte)Int(r, "SelectUIID"), m_btMode = (byte)Int(r, "Mode"), m_btStar = star, m_btUnLock = (byte)(Unlocked(p, r) ? 1 : 0), m_wDayTimes = times });
            }
            res.m_btAwardGot = (byte)(p.ChapterAwardsGot.Contains(chapter * 10 + 1) ? 1 : 0);
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_ACTION_POINT, p.ActionPoint);
            c.Send(res);
        }

        // Checks the stage the way the entry rules read it; 0 when the player may enter.
        public static EMsgResult CanEnter(PlayerState p, Dictionary<string, string> row)
        {
            ushort times;
            if (row == null || !Unlocked(p, row))
            {
                return EMsgResult.WM_ECTYPE_LOCK;
            }
            if (p.Level < Int(row, "LevelMin"))
            {
                return EMsgResult.WM_ECTYPE_LEVEL_LIMIT;
            }
            if (Int(row, "DayTimesLimit") > 0 && p.EctypeDayTimes.TryGetValue(Int(row, "EctypeID"), out times) && times >= Int(row, "DayTimesLimit"))
            {
                return EMsgResult.WM_ECTYPE_DAYTIMES_LIMIT;
            }
            if (p.ActionPoint < Int(row, "CostFatigue"))
            {
                return EMsgResult.WM_ECTYPE_NO_AP;
            }
            // An entry paid in coins (the money item of the item table).
            if (Int(row, "CostItemID") == CoinItem && p.Money < (ulong)Int(row, "CostItemNum"))
            {
                return EMsgResult.WM_ECTYPE_GOLD_LIMIT;
            }
            // One paid in diamonds (the player's gold).
            if (Int(row, "CostItemID") == DiamondItem && p.Gold < (uint)Int(row, "CostItemNum"))
            {
                return EMsgResult.WM_ECTYPE_MONEY_LIMIT;
            }
            return 0;
        }

        public static int RoomMap(int roomId)
        {
            Dictionary<string, string> room = Table(Path.Combine("map", "room.csv")).Find(r => Int(r, "RoomID") == roomId);
            return room == null ? 0 : Int(room, "MapID");
        }

        public static void ChangeMap(Connection c, int mapId, float x, float y)
        {
            c.Send(new PtcG2CNtf_ChangeMap { m_wTemplateID = (ushort)mapId, m_dwID = (uint)mapId, m_fPosX = x, m_fPosY = y, m_dwRandomSeed = (uint)s_Rand.Next() });
            c.CitySightDue = mapId == (int)LoginHandlers.CityMapId;
        }

        // Starts a run: spends the action points, keeps the rooms and deals ten face-down cards from the stage's rewards.
        public static EMsgResult Enter(Connection c, PlayerState p, int id, bool single)
        {
            Dictionary<string, string> row = EctypeRow(id);
            EMsgResult result = CanEnter(p, row);
            if (result != 0)
            {
                if (!single)
                {
                    c.Send(new PtcG2CRes_EnterEctype { m_wResult = (ushort)result, m_wEctypeID = (ushort)id, m_dwPlayerID = p.RoleId });
                }
                return result;
            }
            p.ActionPoint -= (uint)Int(row, "CostFatigue");
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_ACTION_POINT, p.ActionPoint);
            if (Int(row, "CostItemID") == CoinItem)
            {
                p.Money -= (ulong)Int(row, "CostItemNum");
                JobHandlers.SendMoney(c, p);
            }
            else if (Int(row, "CostItemID") == DiamondItem)
            {
                p.Gold -= (uint)Int(row, "CostItemNum");
                JobHandlers.SendMoney(c, p);
            }
            p.RunEctype = id;
            p.RunSingle = single;
            p.RunStart = World.Now();
            p.RunRooms = new List<int>(Array.ConvertAll(row["RoomList"].Split(';', StringSplitOptions.RemoveEmptyEntries), int.Parse));
            p.RunRoom = 0;
            p.RunCards.Clear();
            List<ClientItemBrief> items = Items(row["ClearItem_S1"]);
            for (int i = 0; i < CardCount; i++)
            {
                AwardCardInfo card = new AwardCardInfo();
                if (i % 3 == 0 && items.Count > 0)
                {
                    card.m_dwItemID = items[i % items.Count].m_dwItemID;
                    card.m_dwItemNum = items[i % items.Count].m_dwItemNum;
                }
                else if (i % 3 == 1)
                {
                    card.m_dwMoney = (uint)(Int(row, "ClearMoney_S1") * (i + 1) / 4 + 10);
                }
                else
                {
                    card.m_dwExp = (uint)(Int(row, "ClearExp_S1") * (i + 1) / 4 + 10);
                }
                p.RunCards.Add(card);
            }
            p.RunCardsLeft = 0;
            if (!single)
            {
                ChangeMap(c, RoomMap(p.RunRooms[0]), 0, 0);
                PtcG2CRes_EnterEctype res = new PtcG2CRes_EnterEctype { m_wResult = 0, m_wEctypeID = (ushort)id, m_dwPlayerID = p.RoleId, m_btPassed = (byte)(p.EctypeStars.ContainsKey(id) ? 1 : 0) };
                res.m_oVecDrawCards.AddRange(p.RunCards);
                c.Send(res);
                PlaceMonsters(c, p);
            }
            return 0;
        }

        private static void OnNextRoom(Connection c, PlayerState p, Protocol m)
        {
            if (p.RunEctype == 0 || p.RunSingle)
            {
                c.Send(new PtcG2CRes_NextRoom { m_btResult = 1 });
                return;
            }
            if (p.RunRoom + 1 < p.RunRooms.Count)
            {
                p.RunRoom++;
                int map = RoomMap(p.RunRooms[p.RunRoom]);
                if (map != RoomMap(p.RunRooms[p.RunRoom - 1]))
                {
                    ChangeMap(c, map, 0, 0);
                }
                c.Send(new PtcG2CRes_NextRoom { m_btResult = 0, m_dwNextID = (uint)p.RunRooms[p.RunRoom] });
                PlaceMonsters(c, p);
                return;
            }
            c.Send(Finish(c, p));
        }

        // The last room is passed: stars from the time used, the stage's rewards of that star, one card to draw.
        public static PtcG2CNtf_EctypeEnd Finish(Connection c, PlayerState p)
        {
            Dictionary<string, string> row = EctypeRow(p.RunEctype);
            uint used = (uint)Math.Max(0, World.Now() - p.RunStart);
            byte star = Star(row, used);
            byte old;
            bool first = !p.EctypeStars.TryGetValue(p.RunEctype, out old);
            PtcG2CNtf_EctypeEnd end = new PtcG2CNtf_EctypeEnd { m_btResult = 0, m_btStartNum = star, m_dwTime = used, m_bFirstPass = first, m_bFirstThreeStarPass = star == 3 && old < 3 };
            end.m_oVecItem.AddRange(Items(row["ClearItem_S" + star]));
            p.EctypeStars[p.RunEctype] = Math.Max(old, star);
            ushort times;
            p.EctypeDayTimes.TryGetValue(p.RunEctype, out times);
            p.EctypeDayTimes[p.RunEctype] = (ushort)(times + 1);
            Give(c, p, VipAdd(p, row, "Money", "ClearMoney_S" + star), VipAdd(p, row, "Exp", "ClearExp_S" + star), 0, end.m_oVecItem, VipAdd(p, row, "Gold", "ClearGold_S" + star));
            p.RunCardsLeft = 1;
            World.Log("ectype " + p.RunEctype + " cleared by " + p.Name + " with " + star + " stars");
            return end;
        }

        // The stars of a clear in `used` seconds, by the stage's star times.
        public static byte Star(Dictionary<string, string> row, uint used)
        {
            int s3 = Int(row, "Star3_Time"), s2 = (int)float.Parse(row["Star2_Time"] == "" ? "0" : row["Star2_Time"]);
            return (byte)(s3 == 0 || used <= s3 ? 3 : s2 == 0 || used <= s2 ? 2 : 1);
        }

        // ---- combat: the monsters of the run's room (its csv/map/roomstep.csv rows, their stats from csv/monster.csv) ----
        // The room is cleared once they are all killed; a room without monsters is cleared as it is entered.
        private static void PlaceMonsters(Connection c, PlayerState p)
        {
            int room = p.RunRooms[p.RunRoom];
            p.RunMonsters.Clear();
            PtcG2CNtf_EnterSight sight = new PtcG2CNtf_EnterSight();
            List<Dictionary<string, string>> monsters = Table("monster.csv");
            foreach (Dictionary<string, string> step in Table(Path.Combine("map", "roomstep.csv")).FindAll(r => Int(r, "RoomID") == room))
            {
                for (int i = 1; i <= 10; i++)
                {
                    Dictionary<string, string> row = monsters.Find(r => Int(r, "MonsterID") == Int(step, "Monster" + i + "_ID"));
                    if (row == null)
                    {
                        continue;
                    }
                    string[] pos = step["Monster" + i + "_Pos"].Split(';');
                    uint id = (uint)(room * 100 + sight.m_oVecMonsterInfo.Count + 1);
                    PlayerState.Foe foe = new PlayerState.Foe { HP = (uint)Int(row, "MaxHP"), Attack = (uint)Int(row, "Attack"), Defense = (uint)Int(row, "Defense") };
                    p.RunMonsters[id] = foe;
                    sight.m_oVecMonsterInfo.Add(new SnapShotMonsterData { m_dwID = id, m_dwCsvID = (uint)Int(row, "MonsterID"), m_fPosX = float.Parse(pos[0]), m_fPosY = float.Parse(pos[pos.Length - 1]),
                        m_dwHP = foe.HP, m_dwHPMax = foe.HP, m_wLevel = (ushort)Int(row, "MonsterLv"), m_dwRandomSeed = (uint)s_Rand.Next() });
                }
            }
            c.Send(sight.m_oVecMonsterInfo.Count > 0 ? sight : new PtcG2CNtf_RoomEnd { m_btResult = 0 });
        }

        // A hit on a monster of the room: the attack against its defence, at least 1; true when it is killed.
        public static bool HitMonster(PlayerState p, uint id, uint attack, PtcG2CRes_SkillDamage res)
        {
            PlayerState.Foe foe = p.RunMonsters[id];
            uint hurt = Math.Min(foe.HP, Math.Max(1u, attack > foe.Defense ? attack - foe.Defense : 1u));
            foe.HP -= hurt;
            res.m_oVecDamage.Add(new ClientDamage { m_dwAttackID = p.RoleId, m_dwtargetID = id, m_nTargetHurt = (int)hurt });
            return foe.HP == 0 && p.RunMonsters.Remove(id);
        }

        // A monster's skill reported by the client that runs it: its attack against the role's defence; the role may die.
        private static void OnMonsterUseSkill(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_MonsterUseSkill req = (PtcC2GReq_MonsterUseSkill)m;
            PlayerState.Foe foe;
            if (p.Dead || !p.RunMonsters.TryGetValue(req.m_dwMonsterID, out foe) || !req.m_oVectargetID.Contains(p.RoleId))
            {
                return;
            }
            uint hurt = Math.Min(p.HP, Math.Max(1u, foe.Attack > p.Defense ? foe.Attack - p.Defense : 1u));
            p.HP -= hurt;
            PtcG2CRes_SkillDamage res = new PtcG2CRes_SkillDamage();
            res.m_oVecDamage.Add(new ClientDamage { m_dwAttackID = req.m_dwMonsterID, m_dwtargetID = p.RoleId, m_nTargetHurt = (int)hurt });
            c.Send(res);
            if (p.HP == 0)
            {
                p.Dead = true;
                c.Send(new PtcG2CRes_Dead { m_dwID = p.RoleId });
            }
        }

        public static void Leave(Connection c, PlayerState p, Protocol reply)
        {
            p.RunMonsters.Clear();
            p.RunEctype = 0;
            p.RunRoom = -1;
            p.RunRooms.Clear();
            p.RunCardsLeft = 0;
            ChangeMap(c, (int)LoginHandlers.CityMapId, LoginHandlers.CitySpawnX, LoginHandlers.CitySpawnY);
            c.Send(reply);
            JobHandlers.SendNewItems(c, p);
        }

        // One draw after a cleared run: a card not drawn yet, at random, and its reward.
        private static void OnDrawCard(Connection c, PlayerState p, Protocol m)
        {
            uint index = ((PtcC2GReq_DrawCard)m).m_dwCardID;
            PtcG2CRes_DrawCard res = new PtcG2CRes_DrawCard();
            if (index >= CardCount || p.RunCards.Count == 0)
            {
                res.m_btResult = (byte)EMsgResult.WM_ECTYPE_CARD_INVALID;
            }
            else if (p.RunCardsLeft == 0)
            {
                res.m_btResult = (byte)EMsgResult.WM_ECTYPE_CARD_USED;
            }
            else
            {
                p.RunCardsLeft--;
                int pick = s_Rand.Next(p.RunCards.Count);
                AwardCardInfo card = p.RunCards[pick];
                p.RunCards.RemoveAt(pick);
                res.m_oAward = new ClientDrawCard { m_dwCardID = index, m_dwGold = card.m_dwGold, m_dwMoney = card.m_dwMoney, m_dwExp = card.m_dwExp, m_dwItemID = card.m_dwItemID, m_dwItemNum = card.m_dwItemNum };
                List<ClientItemBrief> items = new List<ClientItemBrief>();
                if (card.m_dwItemID != 0)
                {
                    items.Add(new ClientItemBrief { m_dwItemID = card.m_dwItemID, m_dwItemNum = card.m_dwItemNum });
                }
                Give(c, p, card.m_dwMoney, card.m_dwExp, card.m_dwGold, items);
            }
            c.Send(res);
            // The run's draws are over: the draw ends and the player is taken back to the city.
            if (res.m_btResult == 0 && p.RunCardsLeft == 0)
            {
                c.Send(new PtcG2CNtf_EndDrawCard { m_dwRoleID = p.RoleId });
                Leave(c, p, new PtcG2CRes_LeaveEctype());
            }
        }

        // The next steps offered after a refusal: a three-star stage to sweep, the activities open to the player's level
        // and the main quest in hand (0 where there is none).
        private static void OnLevelGuide(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_LevelGuide res = new PtcG2CRes_LevelGuide();
            foreach (Dictionary<string, string> r in Table(Path.Combine("map", "ectype.csv")))
            {
                byte star;
                if (Int(r, "Chapter") > 0 && p.EctypeStars.TryGetValue(Int(r, "EctypeID"), out star) && star >= 3 && CanEnter(p, r) == 0)
                {
                    res.m_dwEctypeID = (uint)Int(r, "EctypeID");
                }
            }
            foreach (Dictionary<string, string> a in Table("activitylist.csv"))
            {
                Dictionary<string, string> stage = EctypeRow(Int(a, "EctypeID"));
                res.m_dwActivityFlag += (uint)(stage != null && p.Level >= Int(stage, "LevelMin") ? 1 : 0);
            }
            res.m_dwTaskFlag = QuestHandlers.Quests.ContainsKey(p.MainTaskId) ? p.MainTaskId : 0u;
            c.Send(res);
        }

        // The chapter's star chest: all stars of the chapter's stages of that mode against the table's need, once.
        private static void OnGetChapterAward(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GetChapterAward req = (PtcC2GReq_GetChapterAward)m;
            int key = req.m_wChapterID * 10 + Math.Max((byte)1, req.m_btMode);
            Dictionary<string, string> award = Table(Path.Combine("map", "chapterreward.csv")).Find(r => Int(r, "Chapter") == req.m_wChapterID);
            int stars = 0;
            foreach (Dictionary<string, string> r in Table(Path.Combine("map", "ectype.csv")))
            {
                byte s;
                if (Int(r, "Chapter") == req.m_wChapterID && p.EctypeStars.TryGetValue(Int(r, "EctypeID"), out s))
                {
                    stars += s;
                }
            }
            PtcG2CRes_GetChapterAward res = new PtcG2CRes_GetChapterAward();
            if (p.ChapterAwardsGot.Contains(key))
            {
                res.m_btResult = (byte)EMsgResult.WM_CHAPTER_AWARD_GOT;
            }
            else if (award == null || stars < Int(award, "StarNum"))
            {
                res.m_btResult = (byte)EMsgResult.WM_CHAPTER_AWARD_NOSTAR;
            }
            else
            {
                p.ChapterAwardsGot.Add(key);
                List<ClientItemBrief> items = new List<ClientItemBrief>();
                for (int i = 1; i <= 4; i++)
                {
                    if (Int(award, "ItemID" + i) != 0)
                    {
                        items.Add(new ClientItemBrief { m_dwItemID = (uint)Int(award, "ItemID" + i), m_dwItemNum = (uint)Int(award, "ItemNum" + i) });
                    }
                }
                Give(c, p, 0, 0, 0, items);
            }
            c.Send(res);
        }

        // Sweep: a three-star stage cleared again count times at once, each run paying its action points.
        private static void OnRaid(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_RaidEctype req = (PtcC2GReq_RaidEctype)m;
            Dictionary<string, string> row = EctypeRow((int)req.m_dwEctypeID);
            PtcG2CRes_RaidEctype res = new PtcG2CRes_RaidEctype { m_dwEctypeID = req.m_dwEctypeID };
            byte star;
            EMsgResult result = CanEnter(p, row);
            uint cost = row == null ? 0 : (uint)Int(row, "CostFatigue");
            if (result == 0 && (!p.EctypeStars.TryGetValue((int)req.m_dwEctypeID, out star) || star < 3))
            {
                result = EMsgResult.WM_ECTYPE_RAID_NO_STAR;
            }
            else if (result == 0 && p.ActionPoint < cost * Math.Max(1u, req.m_dwCount))
            {
                result = EMsgResult.WM_ECTYPE_NO_AP;
            }
            res.m_wResult = (ushort)result;
            for (uint i = 0; result == 0 && i < Math.Max(1u, req.m_dwCount); i++)
            {
                p.ActionPoint -= cost;
                RaidAwardInfo run = new RaidAwardInfo { m_dwMoney = VipAdd(p, row, "Money", "ClearMoney_S3"), m_dwExp = VipAdd(p, row, "Exp", "ClearExp_S3") };
                run.m_oVecItem.AddRange(Items(row["ClearItem_S3"]));
                Give(c, p, run.m_dwMoney, run.m_dwExp, 0, run.m_oVecItem);
                res.m_oVecAwardList.Add(run);
            }
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_ACTION_POINT, p.ActionPoint);
            c.Send(res);
        }
    }
}
