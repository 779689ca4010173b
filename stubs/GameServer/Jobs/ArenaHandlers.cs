// Stand-in of the game server: offline arena (ranks, mirrors, challenges, results, records, grades, buys), online arena
// (matches paired between players or against the client's NPC, the duel relayed, results and rewards), echochrome and plunder info.
using System;
using System.Collections.Generic;
using System.IO;
using client.protocol;

namespace GameServer.Jobs
{
    public static class ArenaHandlers
    {
        public static void Register(World w)
        {
            w.Handlers[9011] = JobHandlers.InWorld((c, p, m) => SendSelfInfo(c, p));
            w.Handlers[9017] = JobHandlers.InWorld(OnMatch);
            w.Handlers[9019] = JobHandlers.InWorld(OnEnterArena);
            w.Handlers[9027] = JobHandlers.InWorld(OnRankList);
            w.Handlers[9013] = JobHandlers.InWorld(OnFightResult);
            w.Handlers[9015] = JobHandlers.InWorld((c, p, m) =>
            {
                p.ArenaInFight = false;
                c.Send(new PtcG2CRes_LeaveArena());
                DungeonHandlers.ChangeMap(c, (int)LoginHandlers.CityMapId, LoginHandlers.CitySpawnX, LoginHandlers.CitySpawnY);
            });
            w.Handlers[9021] = JobHandlers.InWorld(OnBuyArenaCount);
            w.Handlers[9023] = JobHandlers.InWorld((c, p, m) =>
            {
                PtcG2CRes_ArenaFightRecord res = new PtcG2CRes_ArenaFightRecord();
                res.m_oVecFightRecord.AddRange(p.ArenaRecords);
                c.Send(res);
            });
            w.Handlers[9025] = JobHandlers.InWorld((c, p, m) =>
            {
                PtcG2CRes_ArenaAwardState res = new PtcG2CRes_ArenaAwardState();
                foreach (Dictionary<string, string> r in GradeRewards())
                {
                    int grade = DungeonHandlers.Int(r, "Grade");
                    res.m_oVecArenaAwardState.Add(new ArenaAwardState { m_dwGradeID = (uint)grade, m_bIsGet = Grade(p.ArenaScore) >= grade });
                }
                c.Send(res);
            });
            w.Handlers[90063] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_OnlineArenaInfo
            {
                m_dwWinCount = p.OnlineWins, m_dwLoseCount = p.OnlineLosses, m_btMatchCountLeft = p.OnlineMatchLeft, m_btBuyCountLeft = p.OnlineBuyLeft,
            }));
            w.Handlers[90070] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcXG2CRes_CanEnterOnlineArena { m_bCanEnter = p.OnlineMatchLeft > 0 }));
            w.Handlers[90045] = JobHandlers.InWorld(OnOnlineMatch);
            w.Handlers[90068] = JobHandlers.InWorld(OnOnlineNpcResult);
            w.Handlers[90048] = JobHandlers.InWorld(OnBuyOnlineCount);
            w.Handlers[90066] = JobHandlers.InWorld((c, p, m) => c.Send(OnlineRewardInfo(p)));
            w.Handlers[90050] = JobHandlers.InWorld(OnOnlineReconnect);
            w.Handlers[90056] = JobHandlers.InWorld(OnSyncPosDamage);
            w.Handlers[90052] = JobHandlers.InWorld((c, p, m) =>
            {
                p.InOnlineMatch = false;
                DungeonHandlers.ChangeMap(c, (int)LoginHandlers.CityMapId, LoginHandlers.CitySpawnX, LoginHandlers.CitySpawnY);
                c.Send(new PtcG2CRes_EndOnlineArena());
            });
            w.Handlers[90170] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_EchoChromeInfo
            {
                m_dwCurEchoChromeID = p.EchoChromeId, m_dwLeftCount = p.EchoChromeLeft, m_bIsMonster = p.EchoChromeId % 2 == 1,
            }));
            w.Handlers[1237] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_PlunderInfo
            {
                m_dwActionPoint = p.PlunderActionPoint, m_dwMaxActionPoint = 10, m_dwLeftExploreNum = 3, m_dwExploreNeedPoint = 1,
                m_dwFightNeedPoint = 2, m_dwSearchNeedMoney = 1000,
            }));
        }

        // Arena ranks follow the order the roles entered the arena (role id order): the first role is rank 1.
        private static List<PlayerState> Ranked(World w)
        {
            List<PlayerState> all = new List<PlayerState>();
            foreach (Account a in w.Accounts.Values)
            {
                all.AddRange(a.Roles.FindAll(r => !r.Deleted && r.Level >= PlayerState.SystemOpenLevel[9]));
            }
            all.Sort((x, y) => x.ArenaRank != y.ArenaRank ? (x.ArenaRank == 0 ? 1 : y.ArenaRank == 0 ? -1 : x.ArenaRank.CompareTo(y.ArenaRank)) : x.RoleId.CompareTo(y.RoleId));
            for (int i = 0; i < all.Count; i++)
            {
                all[i].ArenaRank = (ushort)(i + 1);
            }
            return all;
        }

        private static void SendSelfInfo(Connection c, PlayerState p)
        {
            Ranked(c.World);
            c.Send(new PtcG2CRes_SelfArenaInfo
            {
                m_wRank = p.ArenaRank, m_dwScore = p.ArenaScore, m_wCountLeft = p.ArenaCountLeft, m_wChargeCountLeft = p.ArenaBuyLeft,
                m_dwPkPoint = p.PkPoint, m_dwFightInterval = CooldownLeft(p),
            });
        }

        private static void OnMatch(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_ArenaMatch res = new PtcG2CRes_ArenaMatch();
            foreach (PlayerState r in Ranked(c.World))
            {
                if (r != p && res.m_oVecClientMatchInfo.Count < 5)
                {
                    res.m_oVecClientMatchInfo.Add(new ClientMatchInfo
                    {
                        m_dwRoleID = r.RoleId, m_strRoleName = JobHandlers.Utf8(r.Name), m_btProfession = r.Profession, m_wRank = r.ArenaRank, m_dwFightPower = r.FightPower,
                    });
                }
            }
            c.Send(res);
        }

        public const ushort ArenaDayCount = 5;
        public const uint ArenaCooldown = 10, ArenaWinScore = 10, ArenaLoseScore = 3, ArenaWinPK = 10, ArenaLosePK = 2;

        // Seconds before the next challenge may start.
        private static uint CooldownLeft(PlayerState p)
        {
            long left = p.ArenaLastFight + ArenaCooldown - World.Now();
            return left > 0 ? (uint)left : 0;
        }

        // A challenge takes one of the day's counts, outside the cooldown; a mirror of higher fight power wins, an NPC
        // always loses. The reply carries the mirror's fighting stats (the client makes an NPC's itself).
        private static void OnEnterArena(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_EnterArena req = (PtcC2GReq_EnterArena)m;
            PlayerState target = req.m_bIsNpc ? null : c.World.FindRole(req.m_dwSelectRoleID);
            PtcG2CRes_EnterArena res = new PtcG2CRes_EnterArena { m_bIsNpc = req.m_bIsNpc };
            if (p.ArenaCountLeft == 0)
            {
                res.m_wResult = (ushort)EnumGameConfig.ERRORCODE_NO_ARENA_CNT;
            }
            else if (CooldownLeft(p) > 0)
            {
                res.m_wResult = (ushort)EnumGameConfig.ERRORCODE_ARENA_CD;
            }
            else if (!req.m_bIsNpc && (target == null || target == p))
            {
                res.m_wResult = ushort.MaxValue; // no such rival: no code of its own, the client's unknown error
            }
            else
            {
                p.ArenaCountLeft--;
                p.ArenaInFight = true;
                p.ArenaRival = target == null ? 0 : target.RoleId;
                p.ArenaWin = res.m_bIsWin = target == null || p.FightPower >= target.FightPower;
                if (target != null)
                {
                    res.m_oFightProperty = new FightProperty
                    {
                        m_wRank = target.ArenaRank, m_btProfession = target.Profession, m_btLevel = (byte)target.Level, m_dwFightPower = target.FightPower,
                        m_dwHP = target.MaxHP, m_dwAttack = target.Attack, m_dwDef = target.Defense, m_dwBreak = target.Break, m_dwHitOdds = target.Hit,
                        m_dwDodge = target.Dodge, m_dwCrit = target.Crit, m_dwCritSub = target.CritSub,
                    };
                }
            }
            res.m_wCountLeft = p.ArenaCountLeft;
            c.Send(res);
        }

        // The end of the fight entered (once; the client resends it until answered): the outcome decided at entry
        // moves the score and PK points, a win over a higher rank takes that rank, both sides keep a record, and a
        // grade reached gives its reward row's items.
        private static void OnFightResult(Connection c, PlayerState p, Protocol m)
        {
            if (!p.ArenaInFight)
            {
                return;
            }
            p.ArenaInFight = false;
            p.ArenaLastFight = World.Now();
            PlayerState target = p.ArenaRival == 0 ? null : c.World.FindRole(p.ArenaRival);
            int gradeBefore = Grade(p.ArenaScore);
            PtcG2CRes_ArenaFightResult res = new PtcG2CRes_ArenaFightResult { m_bIsWin = p.ArenaWin };
            res.m_nSelfScore = (int)(p.ArenaWin ? ArenaWinScore : ArenaLoseScore);
            p.ArenaScore += (uint)res.m_nSelfScore;
            res.m_dwPkPoint = p.ArenaWin ? ArenaWinPK : ArenaLosePK;
            p.PkPoint += res.m_dwPkPoint;
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_PK_POINT, p.PkPoint);
            if (target != null)
            {
                res.m_nOtherScore = p.ArenaWin ? -(int)Math.Min(ArenaLoseScore, target.ArenaScore) : 0;
                target.ArenaScore = (uint)(target.ArenaScore + res.m_nOtherScore);
                if (p.ArenaWin && target.ArenaRank < p.ArenaRank)
                {
                    ushort rank = target.ArenaRank;
                    target.ArenaRank = p.ArenaRank;
                    p.ArenaRank = rank;
                }
                target.ArenaRecords.Insert(0, new FightRecord { m_strOtherName = JobHandlers.Utf8(p.Name), m_bIsWin = !p.ArenaWin, m_nVScore = res.m_nOtherScore, m_dwFightTime = (uint)World.Now() });
            }
            p.ArenaRecords.Insert(0, new FightRecord
            {
                m_strOtherName = JobHandlers.Utf8(target != null ? target.Name : "NPC"), m_bIsWin = p.ArenaWin, m_nVScore = res.m_nSelfScore, m_dwFightTime = (uint)World.Now(), m_bIsAttack = true,
            });
            List<CItemData> items = new List<CItemData>();
            foreach (Dictionary<string, string> r in GradeRewards())
            {
                int grade = DungeonHandlers.Int(r, "Grade");
                if (grade > gradeBefore && grade <= Grade(p.ArenaScore))
                {
                    string[] ids = r["ItemID"].Split(';'), nums = r["ItemNum"].Split(';');
                    for (int i = 0; i < ids.Length && i < nums.Length; i++)
                        items.AddRange(JobHandlers.AddItems(p, uint.Parse(ids[i]), uint.Parse(nums[i])));
                }
            }
            JobHandlers.SendItems(c, items);
            c.Send(res);
        }

        // The grade of a score: the highest row of arena/arenagrade.csv whose ArenaScore it reaches (0 below the first).
        public static int Grade(uint score)
        {
            int grade = 0;
            foreach (Dictionary<string, string> r in DungeonHandlers.Table(Path.Combine("arena", "arenagrade.csv")))
            {
                if (score >= DungeonHandlers.Int(r, "ArenaScore"))
                    grade = Math.Max(grade, DungeonHandlers.Int(r, "ArenaGrade"));
            }
            return grade;
        }

        private static List<Dictionary<string, string>> GradeRewards()
        {
            return DungeonHandlers.Table(Path.Combine("arena", "arenagradereward.csv"));
        }

        // A bought match of either arena costs its table's PayValue in gold (not bound gold); it is refused while the
        // day's matches are full, past the day's buys, or without the gold. 0: bought (the gold taken), 1: full,
        // 2: no buys left, 3: no gold.
        private static int Buy(Connection c, PlayerState p, string table, int left, int dayTimes, int buysLeft)
        {
            uint price = (uint)DungeonHandlers.Int(DungeonHandlers.Table(table)[0], "PayValue");
            int r = left >= dayTimes ? 1 : buysLeft == 0 ? 2 : p.Gold < price ? 3 : 0;
            if (r == 0)
            {
                p.Gold -= price;
                JobHandlers.SendMoney(c, p);
            }
            return r;
        }

        private static void OnBuyArenaCount(Connection c, PlayerState p, Protocol m)
        {
            int r = Buy(c, p, Path.Combine("arena", "arenabattleconfig.csv"), p.ArenaCountLeft, ArenaDayCount, p.ArenaBuyLeft);
            if (r == 0)
            {
                p.ArenaBuyLeft--;
                p.ArenaCountLeft++;
            }
            EnumGameConfig[] codes = { EnumGameConfig.ERRORCODE_OK, EnumGameConfig.ERRORCODE_ARENA_COUNT_FULL, EnumGameConfig.ERRORCODE_NO_ARENA_ADD_CNT, EnumGameConfig.ERRORCODE_ADD_ARENA_NO_GOLD };
            c.Send(new PtcG2CRes_AddArenaCount { m_wResult = (ushort)codes[r], m_wCountLeft = p.ArenaCountLeft, m_wChargeCountLeft = p.ArenaBuyLeft });
        }

        private static void OnBuyOnlineCount(Connection c, PlayerState p, Protocol m)
        {
            string table = Path.Combine("realtimearena", "realtimearenaconfig.csv");
            int r = Buy(c, p, table, p.OnlineMatchLeft, DungeonHandlers.Int(DungeonHandlers.Table(table)[0], "DayTimes"), p.OnlineBuyLeft);
            if (r == 0)
            {
                p.OnlineBuyLeft--;
                p.OnlineMatchLeft++;
            }
            EMsgResult[] codes = { EMsgResult.WM_MSG_RESULT_SUCCESS, EMsgResult.WM_ARENA_COUNT_FULL, EMsgResult.WM_ARENA_NO_CHARGE_COUNT, EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD };
            c.Send(new PtcG2CRes_BuyOnlineArenaCount { m_wResult = (ushort)codes[r], m_wCountLeft = p.OnlineMatchLeft });
        }

        private static Dictionary<string, string> OnlineConfig()
        {
            return DungeonHandlers.Table(Path.Combine("realtimearena", "realtimearenaconfig.csv"))[0];
        }

        private static OnlineArenaFighterPro Fighter(PlayerState p, byte num)
        {
            OnlineArenaFighterPro f = new OnlineArenaFighterPro();
            f.m_oOnlineArenaFighter = new OnlineArenaFighter
            {
                m_strName = JobHandlers.Utf8(p.Name), m_btProfession = p.Profession, m_btLevel = (byte)p.Level, m_dwFightPower = p.FightPower, m_dwHP = p.MaxHP, m_dwAttack = p.Attack, m_dwDef = p.Defense,
                m_dwBreak = p.Break, m_dwHitOdds = p.Hit, m_dwDodge = p.Dodge, m_dwCrit = p.Crit, m_dwCritSub = p.CritSub, m_dwRoleID = p.RoleId, m_btPlayerNum = num, m_dwServerID = 1,
            };
            return f;
        }

        // A normal match pairs the player with a role already waiting for one (player 1, the player 2); without one
        // the player waits: the client counts the table's MatchTime and then asks to reconnect, which a match still
        // unpaired answers with 1 (not found): the client fights its NPC. A bet match finds no rival on the stand-in's cross server.
        private static void OnOnlineMatch(Connection c, PlayerState p, Protocol m)
        {
            bool bet = ((PtcC2GReq_OnlineArenaMatch)m).m_nType == EOnlineArenaType.EONLINEARENATYPE_BET;
            ushort result = (ushort)(p.OnlineMatchLeft == 0 ? 364 : bet && p.Money < OnlineBet ? 365 : 1);
            PlayerState rival = null;
            foreach (Account a in c.World.Accounts.Values)
            {
                rival = rival ?? a.Roles.Find(r => r != p && r.OnlineWaitSince > 0 && r.Duel == null && r.Online != null && r.Online.InWorld);
            }
            if (result == 1 && !bet && rival != null)
            {
                Dictionary<string, string> cfg = OnlineConfig();
                string[] p1 = cfg["Pos_1p"].Split(';'), p2 = cfg["Pos_2p"].Split(';');
                OnlineDuel duel = new OnlineDuel { EndTime = World.Now() + (long)double.Parse(cfg["BattleTime"], System.Globalization.CultureInfo.InvariantCulture) + OnlinePrepare };
                duel.Fighters[0] = rival;
                duel.Fighters[1] = p;
                for (int i = 0; i < 2; i++)
                {
                    string[] pos = i == 0 ? p1 : p2;
                    duel.PosX[i] = float.Parse(pos[0], System.Globalization.CultureInfo.InvariantCulture);
                    duel.PosY[i] = float.Parse(pos[1], System.Globalization.CultureInfo.InvariantCulture);
                    duel.HP[i] = duel.Fighters[i].MaxHP;
                    duel.Fighters[i].Duel = duel;
                    duel.Fighters[i].OnlineWaitSince = 0;
                }
                PtcXG2CRes_OnlineArenaMatch both = new PtcXG2CRes_OnlineArenaMatch { m_wResult = 0 };
                both.m_oVecFighter.Add(Fighter(rival, 1));
                both.m_oVecFighter.Add(Fighter(p, 2));
                rival.Online.Send(both);
                c.Send(both);
                return;
            }
            if (result == 1 && !bet)
            {
                p.OnlineWaitSince = World.Now();
                return;
            }
            if (result == 1)
            {
                SendNoRival(c, p, true);
                return;
            }
            c.Send(new PtcXG2CRes_OnlineArenaMatch { m_wResult = result });
        }

        private static void SendNoRival(Connection c, PlayerState p, bool bet)
        {
            p.InOnlineMatch = !bet;
            PtcXG2CRes_OnlineArenaMatch res = new PtcXG2CRes_OnlineArenaMatch { m_wResult = 1 };
            res.m_oVecFighter.Add(Fighter(p, 1));
            c.Send(res);
        }

        // Seconds of a duel before the fight starts (the client's count-down), added to the table's BattleTime.
        public const long OnlinePrepare = 5;

        // Each side reports its position and the damage its own hits dealt to the rival (the rival's report of the
        // same hits is not counted twice); both sides get the HPs, the rival's position and the time left. A side at
        // 0 HP, or the time run out (the side with less HP left loses, a tie the player 2), ends the duel.
        private static void OnSyncPosDamage(Connection c, PlayerState p, Protocol m)
        {
            OnlineDuel d = p.Duel;
            if (d == null || d.Over)
            {
                return;
            }
            PtcC2XGReq_SyncPosDamage req = (PtcC2XGReq_SyncPosDamage)m;
            int me = d.Side(p), other = 1 - me;
            d.PosX[me] = req.m_fPosX;
            d.PosY[me] = req.m_fPosY;
            d.HP[other] = (uint)Math.Max(0L, d.HP[other] - Math.Max(0, req.m_nTargetDamage));
            long left = Math.Max(0L, d.EndTime - World.Now());
            for (int i = 0; i < 2; i++)
            {
                if (d.Fighters[i].Online != null)
                {
                    d.Fighters[i].Online.Send(new PtcXG2CNtf_SyncPosHP
                    {
                        m_dwHP = d.HP[i], m_dwTargetHP = d.HP[1 - i], m_fTargetPosX = d.PosX[1 - i], m_fTargetPosY = d.PosY[1 - i], m_dwLeftTime = (uint)left,
                    });
                }
            }
            if (d.HP[0] > 0 && d.HP[1] > 0 && left > 0)
            {
                return;
            }
            d.Over = true;
            int loser = d.HP[0] == 0 ? 0 : d.HP[1] == 0 ? 1 : d.HP[0] > d.HP[1] ? 1 : 0;
            for (int i = 0; i < 2; i++)
            {
                if (d.Fighters[i].Online != null)
                    d.Fighters[i].Online.Send(new PtcXG2CNtf_ArenaFighterDead { m_dwRoleID = d.Fighters[loser].RoleId });
            }
            for (int i = 0; i < 2; i++)
            {
                PlayerState f = d.Fighters[i];
                EndOnlineMatch(f, i != loser);
                f.Duel = null;
            }
        }

        // A match ended: takes one of the day's matches, records the win or loss and grants its PK points; a win
        // reaching a reward tier gives its items.
        private static void EndOnlineMatch(PlayerState p, bool win)
        {
            Connection c = p.Online;
            p.InOnlineMatch = false;
            if (p.OnlineMatchLeft > 0) p.OnlineMatchLeft--;
            if (win) p.OnlineWins++; else p.OnlineLosses++;
            p.PkPoint += win ? OnlineWinPK : OnlineLosePK;
            if (c == null)
            {
                return;
            }
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_PK_POINT, p.PkPoint);
            c.Send(new PtcG2CNtf_OnlineArenaResult
            {
                m_wResult = (ushort)(win ? 366 : 367), m_dwWinCount = p.OnlineWins, m_dwLoseCount = p.OnlineLosses, m_dwPKValue = win ? OnlineWinPK : OnlineLosePK,
            });
            List<Dictionary<string, string>> rewards = OnlineRewards();
            int tier = win ? Array.IndexOf(OnlineRewardWins, p.OnlineWins) : -1;
            if (tier >= 0 && tier < rewards.Count)
            {
                List<CItemData> items = new List<CItemData>();
                for (int i = 1; i <= 4; i++)
                {
                    if (DungeonHandlers.Int(rewards[tier], "ItemID" + i) != 0)
                        items.AddRange(JobHandlers.AddItems(p, (uint)DungeonHandlers.Int(rewards[tier], "ItemID" + i), (uint)DungeonHandlers.Int(rewards[tier], "ItemNum" + i)));
                }
                JobHandlers.SendItems(c, items);
                c.Send(new PtcG2CNtf_OnlineArenaReward());
            }
        }

        // In a duel: 0 with both fighters, positions, HPs and the time left; still waiting for a rival: the match's
        // answer 1 (none found); else 1 (no match to return to).
        private static void OnOnlineReconnect(Connection c, PlayerState p, Protocol m)
        {
            OnlineDuel d = p.Duel;
            if (d == null && p.OnlineWaitSince > 0)
            {
                p.OnlineWaitSince = 0;
                SendNoRival(c, p, false);
                return;
            }
            if (d == null || d.Over)
            {
                c.Send(new PtcXG2CRes_ReconnectOnlineArena { m_wResult = 1 });
                return;
            }
            int me = d.Side(p);
            PtcXG2CRes_ReconnectOnlineArena res = new PtcXG2CRes_ReconnectOnlineArena
            {
                m_wResult = 0, m_fSelfPosX = d.PosX[me], m_fSelfPosY = d.PosY[me], m_dwSelfHP = d.HP[me], m_fOtherPosX = d.PosX[1 - me], m_fOtherPosY = d.PosY[1 - me],
                m_dwOtherHP = d.HP[1 - me], m_dwLeftTime = (uint)Math.Max(0L, d.EndTime - World.Now()),
            };
            res.m_oVecFighter.Add(Fighter(d.Fighters[0], 1));
            res.m_oVecFighter.Add(Fighter(d.Fighters[1], 2));
            c.Send(res);
        }

        public const ulong OnlineBet = 5000;
        public const uint OnlineWinPK = 20, OnlineLosePK = 5;

        // The end of an NPC fight (once per match; the client resends it until answered) ends the match.
        private static void OnOnlineNpcResult(Connection c, PlayerState p, Protocol m)
        {
            if (!p.InOnlineMatch || p.OnlineMatchLeft == 0)
            {
                return;
            }
            EndOnlineMatch(p, ((PtcC2GReq_OnlineArenaNPC)m).m_bIsWin);
        }

        // The reward tiers are the rows of realtimearena/realtimearenareward.csv, in order; a tier is reached (and its
        // items given) at this many wins.
        public static readonly uint[] OnlineRewardWins = { 1, 3, 5, 10, 20 };

        private static List<Dictionary<string, string>> OnlineRewards()
        {
            return DungeonHandlers.Table(Path.Combine("realtimearena", "realtimearenareward.csv"));
        }

        // One byte per tier: 1 once the player's wins have reached it (its items were given then).
        private static PtcG2CRes_OnlineArenaRewardInfo OnlineRewardInfo(PlayerState p)
        {
            PtcG2CRes_OnlineArenaRewardInfo res = new PtcG2CRes_OnlineArenaRewardInfo();
            int tiers = OnlineRewards().Count;
            for (int i = 0; i < tiers; i++)
            {
                res.m_oVecRewardList.Add((byte)(i < OnlineRewardWins.Length && p.OnlineWins >= OnlineRewardWins[i] ? 1 : 0));
            }
            return res;
        }

        private static void OnRankList(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_ArenaRankList req = (PtcC2GReq_ArenaRankList)m;
            PtcG2CRes_ArenaRankList res = new PtcG2CRes_ArenaRankList { m_btPage = req.m_btPage, m_btCount = req.m_btCount };
            List<PlayerState> all = Ranked(c.World);
            for (int i = req.m_btPage * req.m_btCount; i < all.Count && i < (req.m_btPage + 1) * req.m_btCount; i++)
            {
                PlayerState r = all[i];
                res.m_oVecRList.Add(new ArenaRankNode
                {
                    m_dwRoleID = r.RoleId, m_strRoleName = JobHandlers.Utf8(r.Name), m_btProfession = r.Profession, m_wRank = r.ArenaRank, m_dwFightPower = r.FightPower, m_dwScore = r.ArenaScore,
                });
            }
            c.Send(res);
        }
    }
}
