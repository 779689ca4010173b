// Stand-in of the game server: lottery draws, prize wheel, gold prayer, golden hand and token exchange.
using System;
using System.Collections.Generic;
using client.protocol;

namespace GameServer.Jobs
{
    public static class ShopHandlers
    {
        // Draw costs by ELotteryType: money for the money draws, gold for the paid ones; draws per type.
        private static readonly uint[] LotteryCost = { 0, 10000, 90000, 100, 900 };
        private static readonly uint[] LotteryDraws = { 1, 1, 10, 1, 10 };
        // The paid single draw is free once a day (its countdown m_dwPayFreeCD).
        private static readonly TimeSpan PayFreeCD = TimeSpan.FromDays(1);
        private static readonly Random s_Rand = new Random();

        public static void Register(World w)
        {
            w.Handlers[90043] = JobHandlers.InWorld((c, p, m) => c.Send(LotteryInfo(p)));
            w.Handlers[90041] = JobHandlers.InWorld(OnLottery);
            w.Handlers[6047] = JobHandlers.InWorld(OnRouletteList);
            w.Handlers[3151] = JobHandlers.InWorld(OnRoulette);
            w.Handlers[1292] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_PrayGoldInfo { m_dwCurrentCount = p.PrayCount, m_dwTotalCount = PrayTotal(), m_dwNextNeedGold = PrayNeed(p) }));
            w.Handlers[1290] = JobHandlers.InWorld(OnPrayGold);
            w.Handlers[6361] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_HitGoldInfo { m_btCostNum = p.HitGoldCount }));
            w.Handlers[6359] = JobHandlers.InWorld(OnHitGold);
            w.Handlers[6336] = JobHandlers.InWorld(OnExchange);
        }

        private static PtcG2CRes_LotteryInfo LotteryInfo(PlayerState p)
        {
            uint cd = (uint)Math.Max(0, Math.Ceiling((p.PayFreeAt - DateTime.Now).TotalSeconds));
            return new PtcG2CRes_LotteryInfo { m_btFreeCountLeft = p.FreeLotteryLeft, m_btPayCountLeft = 10, m_btSinglePayCount = 1, m_dwPayFreeCD = cd };
        }

        // The draw pool of cardlibrary.csv (IsShow, IsCharge, RewardId: the item drawn): the paid draws' rows or the others.
        private static List<uint> Pool(bool paid)
        {
            List<uint> pool = new List<uint>();
            foreach (Dictionary<string, string> r in DungeonHandlers.Table("cardlibrary.csv"))
            {
                if ((DungeonHandlers.Int(r, "IsCharge") != 0) == paid) pool.Add((uint)DungeonHandlers.Int(r, "RewardId"));
            }
            return pool;
        }

        // The gold prayers and golden-hand uses of a day, one row each in goldhand.csv (Count, the use's number; PrayGold
        // and PrayMoney, its prayer's cost and gold; HitGoldCost and HitGoldMoney, its golden hand's cost and money).
        private static Dictionary<string, string> GoldHand(uint count, string column)
        {
            return DungeonHandlers.Table("goldhand.csv").Find(r => DungeonHandlers.Int(r, "Count") == count && DungeonHandlers.Int(r, column) > 0);
        }

        public static uint PrayTotal()
        {
            return (uint)DungeonHandlers.Table("goldhand.csv").FindAll(r => DungeonHandlers.Int(r, "PrayGold") > 0).Count;
        }

        private static uint PrayNeed(PlayerState p)
        {
            Dictionary<string, string> row = GoldHand(p.PrayCount + 1, "PrayGold");
            return row == null ? 0 : (uint)DungeonHandlers.Int(row, "PrayGold");
        }

        private static void OnLottery(Connection c, PlayerState p, Protocol m)
        {
            ELotteryType type = ((PtcC2GReq_Lottery)m).m_nType;
            PtcG2CRes_Lottery res = new PtcG2CRes_Lottery { m_nType = type };
            int t = (int)type;
            bool gold = type == ELotteryType.ELOTTERYTYPE_PAYONE || type == ELotteryType.ELOTTERYTYPE_PAYTEN;
            bool payFree = type == ELotteryType.ELOTTERYTYPE_PAYONE && DateTime.Now >= p.PayFreeAt;
            List<uint> pool = Pool(gold);
            if (t < 0 || t >= LotteryCost.Length || pool.Count == 0)
            {
                res.m_wResult = (ushort)EMsgResult.WM_MSG_RESULT_FAIL;
            }
            else if (type == ELotteryType.ELOTTERYTYPE_FREE && p.FreeLotteryLeft == 0)
            {
                res.m_wResult = (ushort)EMsgResult.WM_FREELOTTERY_CD;
            }
            else if (!payFree && (gold ? p.Gold < LotteryCost[t] : p.Money < LotteryCost[t]))
            {
                res.m_wResult = (ushort)(gold ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD : EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY);
            }
            else if (p.FreeSlots() < LotteryDraws[t])
            {
                res.m_wResult = (ushort)EMsgResult.WM_MSG_RESULT_BAG_IS_FULL;
            }
            else
            {
                if (type == ELotteryType.ELOTTERYTYPE_FREE) p.FreeLotteryLeft--;
                else if (payFree) p.PayFreeAt = DateTime.Now + PayFreeCD;
                else if (gold) p.Gold -= LotteryCost[t];
                else p.Money -= LotteryCost[t];
                List<CItemData> changed = new List<CItemData>();
                for (int i = 0; i < LotteryDraws[t]; i++)
                {
                    uint item = pool[s_Rand.Next(pool.Count)];
                    res.m_oVecItem.Add(new ClientItemBrief { m_dwItemID = item, m_dwItemNum = 1 });
                    changed.AddRange(JobHandlers.AddItems(p, item, 1));
                }
                JobHandlers.SendItems(c, changed);
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
            c.Send(LotteryInfo(p));
        }

        private static void OnRouletteList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_RouletteList res = new PtcG2CRes_RouletteList();
            res.m_oVecRouletteList.Add(new RouletteListNode { m_btID = (byte)RouletteTypeDefine.RTE_FREE });
            c.Send(res);
        }

        // The free wheel turns once per free count the player holds (one a day in this stand-in).
        private static void OnRoulette(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_Roulette req = (PtcC2GReq_Roulette)m;
            PtcG2CRes_Roulette res = new PtcG2CRes_Roulette { m_btroulettetype = req.m_btroulettetype };
            if (req.m_btroulettetype != (byte)RouletteTypeDefine.RTE_FREE || p.FreeRouletteLeft == 0 || p.FreeSlots() == 0)
            {
                res.m_dwresult = (uint)EMsgResult.WM_MSG_RESULT_FAIL;
            }
            else
            {
                p.FreeRouletteLeft--;
                List<uint> pool = Pool(false);
                int slot = s_Rand.Next(pool.Count);
                res.m_btindex = (byte)(slot + 1);
                res.m_dwitemID = pool[slot];
                res.m_wnum = 1;
                JobHandlers.SendItems(c, JobHandlers.AddItems(p, res.m_dwitemID, 1));
            }
            c.Send(res);
        }

        private static void OnPrayGold(Connection c, PlayerState p, Protocol m)
        {
            uint need = PrayNeed(p);
            Dictionary<string, string> row = GoldHand(p.PrayCount + 1, "PrayGold");
            PtcG2CRes_PrayGold res = new PtcG2CRes_PrayGold { m_dwTotalCount = PrayTotal() };
            if (row == null)
            {
                res.m_wResult = (ushort)EMsgResult.WM_PRAY_NUM_LIMIT;
            }
            else if (p.Gold < need)
            {
                res.m_wResult = (ushort)EMsgResult.WM_PRAY_NO_GOLD;
            }
            else
            {
                p.Gold -= need;
                p.PrayCount++;
                p.Money += (uint)DungeonHandlers.Int(row, "PrayMoney");
                res.m_dwGold = (uint)DungeonHandlers.Int(row, "PrayMoney");
                res.m_dwRatio = 1;
                JobHandlers.SendMoney(c, p);
            }
            res.m_dwCurrentCount = p.PrayCount;
            res.m_dwNextNeedGold = PrayNeed(p);
            c.Send(res);
        }

        // The golden hand: a use costs gold and gives money; the uses a day are the VIP level's (vip.csv HitGold).
        public static uint HitGoldLimit(PlayerState p)
        {
            Dictionary<string, string> vip = DungeonHandlers.Table("vip.csv").Find(r => DungeonHandlers.Int(r, "Level") == p.VipLevel);
            return vip == null ? 0 : (uint)DungeonHandlers.Int(vip, "HitGold");
        }

        private static void OnHitGold(Connection c, PlayerState p, Protocol m)
        {
            Dictionary<string, string> row = GoldHand(p.HitGoldCount + 1u, "HitGoldCost");
            uint cost = row == null ? 0 : (uint)DungeonHandlers.Int(row, "HitGoldCost");
            PtcG2CRes_HitGold res = new PtcG2CRes_HitGold { m_dwCostMoney = cost };
            if (p.HitGoldCount >= HitGoldLimit(p) || row == null)
            {
                res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL;
            }
            else if (p.Gold < cost)
            {
                res.m_nResult = EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD;
            }
            else
            {
                byte crit = (byte)(s_Rand.Next(5) == 0 ? 2 : 1);
                p.Gold -= cost;
                p.HitGoldCount++;
                uint money = (uint)DungeonHandlers.Int(row, "HitGoldMoney") * crit;
                p.Money += money;
                res.m_dwGetMoney = money;
                res.m_btCrit = crit;
                JobHandlers.SendMoney(c, p);
            }
            res.m_btCostNum = p.HitGoldCount;
            c.Send(res);
        }

        private static void OnExchange(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_Exchange req = (PtcC2GReq_Exchange)m;
            // The goods asked for by item id, among an exchange.csv row's GoodsId; its TokenNum of TokenId each.
            Dictionary<string, string> g = DungeonHandlers.Table("exchange.csv").Find(r => Array.IndexOf(r["GoodsId"].Split(';'), req.m_dwGoodsId.ToString()) >= 0);
            uint token = g == null ? 0 : (uint)DungeonHandlers.Int(g, "TokenId"), need = g == null ? 0 : (uint)DungeonHandlers.Int(g, "TokenNum") * req.m_dwNum;
            PtcG2CRes_Exchange res = new PtcG2CRes_Exchange { m_dwGoodsId = req.m_dwGoodsId, m_dwNum = req.m_dwNum };
            if (g == null || req.m_dwNum == 0)
            {
                res.m_nResult = EMsgResult.WM_EXCHANGE_NO_ALLOW;
            }
            else if (p.CountItem(token) < need)
            {
                res.m_nResult = EMsgResult.WM_EXCHANGE_NO_ITEM;
            }
            else if (p.FreeSlots() == 0)
            {
                res.m_nResult = EMsgResult.WM_MSG_RESULT_BAG_IS_FULL;
            }
            else
            {
                List<CItemData> changed = p.TakeItem(token, need);
                changed.AddRange(JobHandlers.AddItems(p, req.m_dwGoodsId, req.m_dwNum));
                JobHandlers.SendItems(c, changed);
                res.m_dwObjGoodsId = req.m_dwGoodsId;
            }
            c.Send(res);
        }
    }
}
