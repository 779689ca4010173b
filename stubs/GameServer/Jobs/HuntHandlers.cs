// Stand-in of the game server: pet hunting (pet boss challenges, sweeps, bought attempts) and the pages opened inside systems.
using System.Collections.Generic;
using System.IO;
using client.protocol;

namespace GameServer.Jobs
{
    public static class HuntHandlers
    {
        public const uint RaidMoney = 100;

        public static void Register(World w)
        {
            // After the login area's enter-world reply: the pages opened inside the systems (pet hunting, imps), the hunts left.
            Handler enter = w.Handlers[1010];
            w.Handlers[1010] = (w2, c, m) =>
            {
                enter(w2, c, m);
                if (c.InWorld && c.Role != null)
                {
                    c.Send(Pages(c.Role));
                    // The hunts left today, an attribute of the role (what the notice center counts).
                    JobHandlers.SendAttr(c, ERoleAttribute.ERA_RIDE_COUNT, c.Role.PetHuntLeft);
                }
            };
            w.Handlers[90124] = JobHandlers.InWorld((c, p, m) => c.Send(HuntInfo(p)));
            w.Handlers[90126] = JobHandlers.InWorld(OnHunt);
            w.Handlers[90128] = JobHandlers.InWorld(OnHuntResult);
            w.Handlers[90130] = JobHandlers.InWorld(OnRaid);
            w.Handlers[90132] = JobHandlers.InWorld(OnBuy);
        }

        // Each page of pageopen.csv opens at its level (sent again as the level rises).
        public static PtcG2CNtf_PageOpenList Pages(PlayerState p)
        {
            PtcG2CNtf_PageOpenList res = new PtcG2CNtf_PageOpenList();
            foreach (Dictionary<string, string> row in DungeonHandlers.Table("pageopen.csv"))
            {
                res.m_oVecPageOpenList.Add(new PageOpenInfo { m_btPageID = (byte)DungeonHandlers.Int(row, "PageId"), m_bIsOpen = p.Level >= DungeonHandlers.Int(row, "OpenLevel") });
            }
            return res;
        }

        private static List<Dictionary<string, string>> Bosses()
        {
            List<Dictionary<string, string>> rows = DungeonHandlers.Table(Path.Combine("pet", "pethunting.csv"));
            rows.Sort((a, b) => DungeonHandlers.Int(a, "Index").CompareTo(DungeonHandlers.Int(b, "Index")));
            return rows;
        }

        // A boss may be fought once the one before it is beaten, and swept once beaten itself.
        private static bool CanFight(PlayerState p, int index)
        {
            List<Dictionary<string, string>> rows = Bosses();
            int at = rows.FindIndex(r => DungeonHandlers.Int(r, "Index") == index);
            return at == 0 || at > 0 && p.PetHuntBeaten.Contains(DungeonHandlers.Int(rows[at - 1], "Index"));
        }

        private static PtcG2CRes_NewPetHuntInfo HuntInfo(PlayerState p)
        {
            PtcG2CRes_NewPetHuntInfo res = new PtcG2CRes_NewPetHuntInfo { m_btLeftCount = p.PetHuntLeft, m_btFullCount = PlayerState.PetHuntFull, m_btBuyCount = p.PetHuntBuys, m_dwRaidGold = RaidMoney };
            foreach (Dictionary<string, string> r in Bosses())
            {
                int i = DungeonHandlers.Int(r, "Index");
                res.m_oVecPetBossList.Add(new NewPetBossInfo { m_btBossIndex = (byte)i, m_bCanFight = CanFight(p, i), m_bCanSweep = p.PetHuntBeaten.Contains(i) });
            }
            return res;
        }

        private static EMsgResult Check(PlayerState p, int index)
        {
            if (Bosses().Find(r => DungeonHandlers.Int(r, "Index") == index) == null || !CanFight(p, index))
                return EMsgResult.WM_MSG_RESULT_FAIL;
            return p.PetHuntLeft == 0 ? EMsgResult.WM_ECTYPE_DAYTIMES_LIMIT : EMsgResult.WM_MSG_RESULT_SUCCESS;
        }

        private static List<ClientItemBrief> Drops(int index)
        {
            List<ClientItemBrief> items = new List<ClientItemBrief>();
            Dictionary<string, string> row = Bosses().Find(r => DungeonHandlers.Int(r, "Index") == index);
            foreach (string id in row["DropItem"].Split(';'))
            {
                if (id != "") items.Add(new ClientItemBrief { m_dwItemID = uint.Parse(id), m_dwItemNum = 1 });
            }
            return items;
        }

        private static void OnHunt(Connection c, PlayerState p, Protocol m)
        {
            c.Send(new PtcG2CRes_NewPetHunt { m_nResult = Check(p, ((PtcC2GReq_NewPetHunt)m).m_btBossIndex) });
        }

        // The fight's end as the client reports it: a win costs an attempt, marks the boss beaten and pays its drops.
        private static void OnHuntResult(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_NewPetHuntResult req = (PtcC2GReq_NewPetHuntResult)m;
            PtcG2CRes_NewPetHuntResult res = new PtcG2CRes_NewPetHuntResult();
            if (req.m_bIsWin && Check(p, req.m_btBossIndex) == 0)
            {
                p.PetHuntLeft--;
                p.PetHuntBeaten.Add(req.m_btBossIndex);
                res.m_oVecRewardList.AddRange(Drops(req.m_btBossIndex));
                DungeonHandlers.Give(c, p, 0, 0, 0, res.m_oVecRewardList);
                World.Log("pet hunt boss " + req.m_btBossIndex + " beaten by " + p.Name);
            }
            c.Send(res);
        }

        private static void OnRaid(Connection c, PlayerState p, Protocol m)
        {
            int index = ((PtcC2GReq_NewPetRaidHunt)m).m_btBossIndex;
            PtcG2CNtf_NewPetRaidHuntResult res = new PtcG2CNtf_NewPetRaidHuntResult { m_nResult = Check(p, index) };
            if (res.m_nResult == 0 && !p.PetHuntBeaten.Contains(index))
                res.m_nResult = EMsgResult.WM_MSG_RESULT_FAIL;
            else if (res.m_nResult == 0 && p.LockGold < RaidMoney)
                res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD;
            if (res.m_nResult == 0)
            {
                p.PetHuntLeft--;
                p.LockGold -= RaidMoney;
                res.m_wEctypeID = (ushort)DungeonHandlers.Int(Bosses().Find(r => DungeonHandlers.Int(r, "Index") == index), "EctypeId");
                res.m_oVecRewardList.AddRange(Drops(index));
                DungeonHandlers.Give(c, p, 0, 0, 0, res.m_oVecRewardList);
            }
            res.m_btLeftHuntingTimes = p.PetHuntLeft;
            c.Send(res);
        }

        // The next attempt costs the gold of its price row; past the last row no more are sold.
        private static void OnBuy(Connection c, PlayerState p, Protocol m)
        {
            Dictionary<string, string> price = DungeonHandlers.Table(Path.Combine("pet", "pethuntingprice.csv")).Find(r => DungeonHandlers.Int(r, "ExtraTimes") == p.PetHuntBuys + 1);
            PtcG2CRes_NewPetBuyHuntingTimes res = new PtcG2CRes_NewPetBuyHuntingTimes();
            if (price == null)
                res.m_nResult = EMsgResult.WM_MSG_RESULT_FAIL;
            else if (p.Gold < DungeonHandlers.Int(price, "NeedGold"))
                res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD;
            else
            {
                p.Gold -= (uint)DungeonHandlers.Int(price, "NeedGold");
                p.PetHuntBuys++;
                p.PetHuntLeft++;
                JobHandlers.SendMoney(c, p);
            }
            res.m_btLeftHuntingTimes = p.PetHuntLeft;
            res.m_btBuyCount = p.PetHuntBuys;
            c.Send(res);
        }
    }
}
