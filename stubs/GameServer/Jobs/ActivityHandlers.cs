// Stand-in of the game server: the activity list, the festival gates (points and box exchange) and the relic treasure hunt's gate list.
using System;
using System.Collections.Generic;
using System.IO;
using client.protocol;

namespace GameServer.Jobs
{
    public static class ActivityHandlers
    {
        public const uint FestivalBoxLimit = 2;
        public const int RelicDayTimes = 3;

        public static void Register(World w)
        {
            w.Handlers[1150] = JobHandlers.InWorld(OnActivityList);
            w.Handlers[90190] = JobHandlers.InWorld(OnFestivalInfo);
            w.Handlers[90192] = JobHandlers.InWorld(OnExchangeBox);
            w.Handlers[1217] = JobHandlers.InWorld(OnGateList);
        }

        private static List<Dictionary<string, string>> Table(string path)
        {
            return DungeonHandlers.Table(path);
        }

        private static int Int(Dictionary<string, string> row, string key)
        {
            return DungeonHandlers.Int(row, key);
        }

        private static ushort Runs(PlayerState p, int ectypeId)
        {
            ushort times;
            p.EctypeDayTimes.TryGetValue(ectypeId, out times);
            return times;
        }

        // Every listed activity is open; its runs are the runs of its dungeon against that dungeon's daily limit.
        private static void OnActivityList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_ActivityList res = new PtcG2CRes_ActivityList();
            foreach (Dictionary<string, string> r in Table("activitylist.csv"))
            {
                Dictionary<string, string> ectype = DungeonHandlers.EctypeRow(Int(r, "EctypeID"));
                res.m_oVecActivityList.Add(new ClientActivityInfo
                {
                    m_dwCatergory = (uint)Int(r, "Category"),
                    m_dwID = (uint)Int(r, "ID"),
                    m_wUsedCount = Runs(p, Int(r, "EctypeID")),
                    m_wTotalCount = (ushort)(ectype == null ? 0 : Int(ectype, "DayTimesLimit")),
                });
            }
            c.Send(res);
        }

        // Gates whose date has not passed; clears not yet counted add the gate's points.
        private static List<Dictionary<string, string>> FestivalGates(PlayerState p)
        {
            string today = DateTime.UtcNow.ToString("yyyy-MM-dd");
            List<Dictionary<string, string>> gates = Table(Path.Combine("activity", "luagenericactivity.csv"))
                .FindAll(r => string.CompareOrdinal(r["OverDate"], today) >= 0);
            foreach (Dictionary<string, string> r in gates)
            {
                int gate = Int(r, "GateID");
                ushort runs = Runs(p, gate), counted;
                p.FestivalCounted.TryGetValue(gate, out counted);
                if (runs > counted)
                {
                    p.FestivalScore += (uint)((runs - counted) * Int(r, "ClearIntegral"));
                }
                p.FestivalCounted[gate] = runs;
            }
            return gates;
        }

        private static List<BuyLimitInfo> Boxes(PlayerState p)
        {
            List<BuyLimitInfo> list = new List<BuyLimitInfo>();
            foreach (Dictionary<string, string> r in Table(Path.Combine("activity", "luagenericreward.csv")))
            {
                uint id = (uint)Int(r, "RewardItem"), bought;
                p.FestivalBoxes.TryGetValue(id, out bought);
                list.Add(new BuyLimitInfo { m_dwID = id, m_dwBuyCount = bought, m_dwBuyLimit = FestivalBoxLimit });
            }
            return list;
        }

        private static void OnFestivalInfo(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_FestivalActivityInfo res = new PtcG2CRes_FestivalActivityInfo();
            List<Dictionary<string, string>> gates = FestivalGates(p);
            if (gates.Count == 0)
            {
                res.m_nResult = EMsgResult.WM_NO_FESTIVAL_ACTIVITY;
                c.Send(res);
                return;
            }
            foreach (Dictionary<string, string> r in gates)
            {
                int gate = Int(r, "GateID");
                res.m_oVecGateInfo.Add(new FestivalGate { m_dwGateID = (uint)gate, m_dwChallengeCount = Runs(p, gate), m_bIsComplete = p.EctypeStars.ContainsKey(gate) });
            }
            res.m_oVecBuyLimitInfo = Boxes(p);
            res.m_dwCurScore = p.FestivalScore;
            c.Send(res);
        }

        // A box of the reward table costs its points and may be taken a limited number of times.
        private static void OnExchangeBox(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_ExchangeFestivalBox)m).m_dwRewardID, bought;
            PtcG2CRes_ExchangeFestivalBox res = new PtcG2CRes_ExchangeFestivalBox();
            Dictionary<string, string> box = Table(Path.Combine("activity", "luagenericreward.csv")).Find(r => Int(r, "RewardItem") == id);
            bool known = FestivalGates(p).Count > 0 && box != null;
            p.FestivalBoxes.TryGetValue(id, out bought);
            if (!known)
            {
                res.m_nResult = EMsgResult.WM_NO_FESTIVAL_ACTIVITY;
            }
            else if (bought >= FestivalBoxLimit)
            {
                res.m_nResult = EMsgResult.WM_FESTIVALGATE_REWARD_BUYLIMIT;
            }
            else if (p.FestivalScore < Int(box, "NeedIntegral"))
            {
                res.m_nResult = EMsgResult.WM_FESTIVAL_SCORE_NOT_ENOUGH;
            }
            else
            {
                p.FestivalScore -= (uint)Int(box, "NeedIntegral");
                p.FestivalBoxes[id] = bought + 1;
                JobHandlers.SendItems(c, JobHandlers.AddItems(p, id, 1));
            }
            res.m_oVecBuyLimitInfo = Boxes(p);
            res.m_dwCurScore = p.FestivalScore;
            c.Send(res);
        }

        // Tries left today over all relic gates; a gate can be played at its level while tries are left.
        private static void OnGateList(Connection c, PlayerState p, Protocol m)
        {
            List<Dictionary<string, string>> gates = Table(Path.Combine("activity", "devilgate.csv"));
            int used = 0;
            foreach (int ectype in new HashSet<int>(gates.ConvertAll(r => Int(r, "EctypeID"))))
            {
                used += Runs(p, ectype);
            }
            int left = Math.Max(0, RelicDayTimes - used);
            PtcG2CRes_GateList res = new PtcG2CRes_GateList { m_btNum = (byte)left };
            foreach (Dictionary<string, string> r in gates)
            {
                res.m_oVecDevilGate.Add(new DevilGate
                {
                    m_dwGateID = (uint)Int(r, "GateID"),
                    m_dwCompleteCount = Runs(p, Int(r, "EctypeID")),
                    m_dwCanPlay = (uint)(left > 0 && p.Level >= Int(r, "LevelLimit") ? 1 : 0),
                });
            }
            c.Send(res);
        }
    }
}
