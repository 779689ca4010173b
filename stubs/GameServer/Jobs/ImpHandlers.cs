// Stand-in of the game server: imps (corpse-demon companions): activation, fight/rest, challenge lists and their refresh,
// bought challenges, the challenge stages and their imp experience, levelling.
using System.Collections.Generic;
using System.IO;
using client.protocol;

namespace GameServer.Jobs
{
    public static class ImpHandlers
    {
        private static uint s_NextOnlyId = 700000;

        public static void Register(World w)
        {
            w.Handlers[2087] = JobHandlers.InWorld(OnActive);
            w.Handlers[2089] = JobHandlers.InWorld(OnUseImp);
            w.Handlers[2091] = JobHandlers.InWorld(OnBuyChallenge);
            w.Handlers[2095] = JobHandlers.InWorld(OnChangeChallenge);
            w.Handlers[2097] = JobHandlers.InWorld(OnChallengeList);
            w.Handlers[2140] = JobHandlers.InWorld(OnLevelUp);
            // A challenge is a single stage: its enter and end requests pass here before SoloHandlers' own.
            w.Handlers[1200] = JobHandlers.InWorld(EnterStage);
            w.Handlers[1203] = JobHandlers.InWorld(EndStage);
        }

        private static Dictionary<string, string> ChallengeRow(System.Predicate<Dictionary<string, string>> match)
        {
            return DungeonHandlers.Table(Path.Combine("devil", "randectypebasic.csv")).Find(match);
        }

        // A challenge's stage takes one of the day's challenges (a bought one gives one back); a passed one or none left is refused.
        private static void EnterStage(Connection c, PlayerState p, Protocol m)
        {
            int id = ((PtcC2GReq_EnterSingleEctype)m).m_wEctypeID;
            Dictionary<string, string> row = id == 0 ? null : ChallengeRow(r => DungeonHandlers.Int(r, "EctypeID") == id);
            if (row == null)
            {
                SoloHandlers.OnEnterSingle(c, p, m);
                return;
            }
            uint ch = (uint)DungeonHandlers.Int(row, "ChallengeID");
            if (!p.Imps.ContainsKey(p.ImpLevelling) || p.ImpPassed.Contains(ch) || p.ImpChallengeUsed >= PlayerState.ImpChallengeFull)
            {
                c.Send(new PtcG2CRes_EnterSingleEctype { m_wEctypeID = (ushort)id, m_wResult = (ushort)EMsgResult.WM_ECTYPE_DAYTIMES_LIMIT });
                return;
            }
            SoloHandlers.OnEnterSingle(c, p, m);
            if (p.RunEctype == id && p.RunSingle)
            {
                p.ImpChallengeUsed++;
                p.ImpRun = ch;
            }
        }

        // A challenge's stage ends as the client reports it (3 stars won, 0 lost): a win passes the challenge and gives the
        // imp of the challenge panel the row's experience.
        private static void EndStage(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_EndSingleEctype req = (PtcC2GReq_EndSingleEctype)m;
            PlayerState.Imp imp;
            if (p.ImpRun != 0 && p.RunEctype == req.m_wEctypeID && req.m_btStar > 0 && p.Imps.TryGetValue(p.ImpLevelling, out imp))
            {
                p.ImpPassed.Add(p.ImpRun);
                imp.Exp += (uint)DungeonHandlers.Int(ChallengeRow(r => (uint)DungeonHandlers.Int(r, "ChallengeID") == p.ImpRun), "ImpExp");
                c.Send(new PtcG2CNtf_ImpExpUpdate { m_btID = p.ImpLevelling, m_dwNewExp = imp.Exp });
                World.Log("imp challenge " + p.ImpRun + " passed by " + p.Name);
            }
            p.ImpRun = 0;
            SoloHandlers.OnEndSingle(c, p, m);
        }

        private static Dictionary<string, string> ImpRow(int id, int level)
        {
            return DungeonHandlers.Table(Path.Combine("devil", "imp.csv")).Find(r => DungeonHandlers.Int(r, "ID") == id && DungeonHandlers.Int(r, "Lv") == level);
        }

        private static void OnActive(Connection c, PlayerState p, Protocol m)
        {
            byte id = ((PtcC2GReq_ImpActive)m).m_btID;
            PtcG2CRes_ImpActive res = new PtcG2CRes_ImpActive { m_btID = id };
            if (ImpRow(id, 1) == null || p.Imps.ContainsKey(id))
                res.m_nResult = EMsgResult.WM_MSG_RESULT_FAIL;
            else
            {
                PlayerState.Imp imp = new PlayerState.Imp { OnlyId = ++s_NextOnlyId };
                p.Imps[id] = imp;
                res.m_dwOnlyID = imp.OnlyId;
                World.Log("imp " + id + " activated by " + p.Name);
            }
            c.Send(res);
        }

        // One imp fights at a time: an activated imp is sent to fight (in place of the one fighting), the fighting one to rest.
        private static void OnUseImp(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_UseImp req = (PtcC2GReq_UseImp)m;
            PtcG2CRes_UseImp res = new PtcG2CRes_UseImp { m_btID = req.m_btID, m_btTeag = req.m_btTeag };
            if (!p.Imps.ContainsKey(req.m_btID) || (req.m_btTeag == 0 && p.ImpFighting != req.m_btID))
                res.m_nResult = EMsgResult.WM_MSG_RESULT_FAIL;
            else
                p.ImpFighting = req.m_btTeag == 1 ? req.m_btID : (byte)0;
            c.Send(res);
        }

        private static void OnChallengeList(Connection c, PlayerState p, Protocol m)
        {
            byte id = ((PtcC2GReq_ChallengeList)m).m_btID;
            PtcG2CRes_ChallengeList res = new PtcG2CRes_ChallengeList { m_btID = id, m_wBuyNum = p.ImpChallengeBuys, m_wChallengeNum = p.ImpChallengeUsed };
            if (!p.Imps.ContainsKey(id))
                res.m_nResult = EMsgResult.WM_MSG_RESULT_FAIL;
            else
            {
                p.ImpLevelling = id;
                res.m_oVecChallengeS.AddRange(Challenges(p));
            }
            c.Send(res);
        }

        private static List<DevilEctypeInfo> Challenges(PlayerState p)
        {
            List<DevilEctypeInfo> list = new List<DevilEctypeInfo>();
            foreach (Dictionary<string, string> r in DungeonHandlers.Table(Path.Combine("devil", "randectypebasic.csv")))
            {
                uint ch = (uint)DungeonHandlers.Int(r, "ChallengeID");
                list.Add(new DevilEctypeInfo { m_dwChallengeID = ch, m_btIsPass = (byte)(p.ImpPassed.Contains(ch) ? 1 : 0) });
            }
            return list;
        }

        // A new set of challenges, none passed yet, for the price of the next refresh row (past the last row, the last row's).
        private static void OnChangeChallenge(Connection c, PlayerState p, Protocol m)
        {
            byte id = ((PtcC2GReq_ChangeChallenge)m).m_btID;
            List<Dictionary<string, string>> costs = DungeonHandlers.Table(Path.Combine("devil", "impfightrefreshcost.csv"));
            Dictionary<string, string> cost = costs.Find(r => DungeonHandlers.Int(r, "Times") == p.ImpChallengeChanges + 1) ?? costs[costs.Count - 1];
            PtcG2CRes_ChangeChallenge res = new PtcG2CRes_ChangeChallenge { m_btID = id };
            if (!p.Imps.ContainsKey(id))
                res.m_nResult = EMsgResult.WM_MSG_RESULT_FAIL;
            else if (p.Money < (ulong)DungeonHandlers.Int(cost, "CostMoney"))
                res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY;
            else if (p.Gold < DungeonHandlers.Int(cost, "CostGold"))
                res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD;
            else
            {
                p.Money -= (ulong)DungeonHandlers.Int(cost, "CostMoney");
                p.Gold -= (uint)DungeonHandlers.Int(cost, "CostGold");
                p.ImpChallengeChanges++;
                p.ImpPassed.Clear();
                res.m_oVecChallengeS.AddRange(Challenges(p));
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        // Each bought challenge takes back one used today, for the gold of its cost row.
        private static void OnBuyChallenge(Connection c, PlayerState p, Protocol m)
        {
            Dictionary<string, string> cost = DungeonHandlers.Table(Path.Combine("devil", "impfightrefreshcost.csv")).Find(r => DungeonHandlers.Int(r, "Times") == p.ImpChallengeBuys + 1);
            PtcG2CRes_BuyChallengeNum res = new PtcG2CRes_BuyChallengeNum();
            if (cost == null)
                res.m_nResult = EMsgResult.WM_MSG_RESULT_FAIL;
            else if (p.Money < (ulong)DungeonHandlers.Int(cost, "CostMoney"))
                res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY;
            else if (p.Gold < DungeonHandlers.Int(cost, "CostGold"))
                res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD;
            else
            {
                p.Money -= (ulong)DungeonHandlers.Int(cost, "CostMoney");
                p.Gold -= (uint)DungeonHandlers.Int(cost, "CostGold");
                p.ImpChallengeBuys++;
                if (p.ImpChallengeUsed > 0) p.ImpChallengeUsed--;
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        // An imp levels once its experience reaches the next level's Exp; the experience is spent.
        private static void OnLevelUp(Connection c, PlayerState p, Protocol m)
        {
            byte id = ((PtcC2GReq_ImpLevelUp)m).m_btID;
            PlayerState.Imp imp;
            PtcG2CRes_ImpLevelUp res = new PtcG2CRes_ImpLevelUp { m_btID = id };
            Dictionary<string, string> next = p.Imps.TryGetValue(id, out imp) ? ImpRow(id, imp.Level + 1) : null;
            if (next == null || imp.Exp < DungeonHandlers.Int(next, "Exp"))
                res.m_wResult = (ushort)EMsgResult.WM_MSG_RESULT_FAIL;
            else
            {
                imp.Level++;
                imp.Exp = 0;
            }
            res.m_dwLevel = imp == null ? 0u : imp.Level;
            c.Send(res);
        }
    }
}
