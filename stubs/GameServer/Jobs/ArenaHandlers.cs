// Stand-in of the game server: offline arena (ranks, mirrors, challenge), online arena, echochrome and plunder info.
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
            w.Handlers[90063] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_OnlineArenaInfo
            {
                m_dwWinCount = p.OnlineWins, m_dwLoseCount = p.OnlineLosses, m_btMatchCountLeft = p.OnlineMatchLeft, m_btBuyCountLeft = p.OnlineBuyLeft,
            }));
            w.Handlers[90070] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcXG2CRes_CanEnterOnlineArena { m_bCanEnter = p.OnlineMatchLeft > 0 }));
            w.Handlers[90045] = JobHandlers.InWorld(OnOnlineMatch);
            w.Handlers[90068] = JobHandlers.InWorld(OnOnlineNpcResult);
            w.Handlers[90048] = JobHandlers.InWorld(OnBuyOnlineCount);
            w.Handlers[90066] = JobHandlers.InWorld((c, p, m) => c.Send(OnlineRewardInfo(p)));
            // The stand-in's cross server holds no match between players (without a rival a normal match fights the
            // client's NPC, which ends with OnlineArenaNPC), so a reconnect finds none: 1, not in a match.
            w.Handlers[90050] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcXG2CRes_ReconnectOnlineArena { m_wResult = 1 }));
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
            c.Send(new PtcG2CRes_SelfArenaInfo { m_wRank = p.ArenaRank, m_dwScore = p.ArenaScore, m_wCountLeft = p.ArenaCountLeft });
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

        // A challenge takes one of the day's counts; a mirror of higher fight power wins, an NPC always loses.
        private static void OnEnterArena(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_EnterArena req = (PtcC2GReq_EnterArena)m;
            PlayerState target = req.m_bIsNpc ? null : c.World.FindRole(req.m_dwSelectRoleID);
            PtcG2CRes_EnterArena res = new PtcG2CRes_EnterArena { m_bIsNpc = req.m_bIsNpc };
            if (p.ArenaCountLeft == 0 || (!req.m_bIsNpc && (target == null || target == p)))
            {
                res.m_wResult = 1;
            }
            else
            {
                p.ArenaCountLeft--;
                res.m_bIsWin = target == null || p.FightPower >= target.FightPower;
                if (res.m_bIsWin)
                {
                    p.ArenaScore += 10;
                    if (target != null && target.ArenaRank < p.ArenaRank)
                    {
                        ushort rank = target.ArenaRank;
                        target.ArenaRank = p.ArenaRank;
                        p.ArenaRank = rank;
                    }
                }
            }
            res.m_wCountLeft = p.ArenaCountLeft;
            c.Send(res);
        }

        // No rival waits on the stand-in's cross server, so a match answers 1 (not found): a normal match fights the client's NPC.
        private static void OnOnlineMatch(Connection c, PlayerState p, Protocol m)
        {
            bool bet = ((PtcC2GReq_OnlineArenaMatch)m).m_nType == EOnlineArenaType.EONLINEARENATYPE_BET;
            PtcXG2CRes_OnlineArenaMatch res = new PtcXG2CRes_OnlineArenaMatch { m_wResult = (ushort)(p.OnlineMatchLeft == 0 ? 364 : bet && p.Money < OnlineBet ? 365 : 1) };
            if (res.m_wResult == 1)
            {
                p.InOnlineMatch = !bet;
                OnlineArenaFighterPro f = new OnlineArenaFighterPro();
                f.m_oOnlineArenaFighter = new OnlineArenaFighter
                {
                    m_strName = JobHandlers.Utf8(p.Name), m_btProfession = p.Profession, m_btLevel = (byte)p.Level, m_dwFightPower = p.FightPower, m_dwHP = p.MaxHP, m_dwAttack = p.Attack, m_dwDef = p.Defense,
                    m_dwBreak = p.Break, m_dwHitOdds = p.Hit, m_dwDodge = p.Dodge, m_dwCrit = p.Crit, m_dwCritSub = p.CritSub, m_dwRoleID = p.RoleId, m_btPlayerNum = 1, m_dwServerID = 1,
                };
                res.m_oVecFighter.Add(f);
            }
            c.Send(res);
        }

        public const ulong OnlineBet = 5000;
        public const uint OnlineWinPK = 20, OnlineLosePK = 5;

        // The end of an NPC fight (once per match; the client resends it until answered) takes one of the day's
        // matches, records the win or loss and grants its PK points; a win reaching a reward tier gives its items.
        private static void OnOnlineNpcResult(Connection c, PlayerState p, Protocol m)
        {
            if (!p.InOnlineMatch || p.OnlineMatchLeft == 0)
            {
                return;
            }
            bool win = ((PtcC2GReq_OnlineArenaNPC)m).m_bIsWin;
            p.InOnlineMatch = false;
            p.OnlineMatchLeft--;
            if (win) p.OnlineWins++; else p.OnlineLosses++;
            p.PkPoint += win ? OnlineWinPK : OnlineLosePK;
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

        // A bought match costs the table's PayValue in gold (not bound gold); it is refused while the day's matches are
        // full, past the day's buys, or without the gold.
        private static void OnBuyOnlineCount(Connection c, PlayerState p, Protocol m)
        {
            Dictionary<string, string> cfg = DungeonHandlers.Table(Path.Combine("realtimearena", "realtimearenaconfig.csv"))[0];
            uint price = (uint)DungeonHandlers.Int(cfg, "PayValue");
            EMsgResult r = p.OnlineMatchLeft >= DungeonHandlers.Int(cfg, "DayTimes") ? EMsgResult.WM_ARENA_COUNT_FULL
                : p.OnlineBuyLeft == 0 ? EMsgResult.WM_ARENA_NO_CHARGE_COUNT
                : p.Gold < price ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD : EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                p.Gold -= price;
                p.OnlineBuyLeft--;
                p.OnlineMatchLeft++;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(new PtcG2CRes_BuyOnlineArenaCount { m_wResult = (ushort)r, m_wCountLeft = p.OnlineMatchLeft });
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
