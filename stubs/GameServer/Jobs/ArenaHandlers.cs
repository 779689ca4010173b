// Stand-in of the game server: offline arena (ranks, mirrors, challenge), online arena, echochrome and plunder info.
using System.Collections.Generic;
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
                m_dwWinCount = p.OnlineWins, m_dwLoseCount = p.OnlineLosses, m_btMatchCountLeft = p.OnlineMatchLeft, m_btBuyCountLeft = 0,
            }));
            w.Handlers[90070] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcXG2CRes_CanEnterOnlineArena { m_bCanEnter = p.OnlineMatchLeft > 0 }));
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
