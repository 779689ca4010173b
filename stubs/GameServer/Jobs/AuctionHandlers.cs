// Stand-in of the game server: the auction house (item listings sold for money, money listings sold for gold).
using System;
using System.Collections.Generic;
using System.Text;
using client.protocol;

namespace GameServer.Jobs
{
    public static class AuctionHandlers
    {
        public const uint SellerId = 900001, ListingSeconds = 86400;
        public const byte MoneyMainType = 7;
        // Amounts of the money listings by sub type 1..5 (the client's Auction.m_MoneyArray).
        private static readonly uint[] MoneyAmounts = { 100000, 500000, 2000000, 5000000, 10000000 };
        private static readonly List<AuctionItemData> s_Items = new List<AuctionItemData>();
        private static readonly List<AuctionMoneyData> s_Money = new List<AuctionMoneyData>();
        private static readonly Dictionary<uint, CItemData> s_Goods = new Dictionary<uint, CItemData>();
        private static uint s_NextId = 1;

        public static void Register(World w)
        {
            if (s_Items.Count == 0)
            {
                // Another player's listings, so the house is not empty.
                AddItem(SellerId, PlayerState.NewItem(0, 0, 1001, 5), 5, 20);
                AddItem(SellerId, PlayerState.NewItem(0, 0, 1002, 1), 1, 1000000);
                s_Money.Add(new AuctionMoneyData { m_dwAuctionID = s_NextId++, m_dwRoleID = SellerId, m_dwStartTime = (uint)World.Now(), m_dwPrice = RefMoneyPrice(1), m_btMainType = MoneyMainType, m_btSubType = 1, m_dwLeftTime = ListingSeconds });
            }
            w.Handlers[1088] = JobHandlers.InWorld(OnItemList);
            w.Handlers[1094] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_AuctionMoneyList { m_btMainType = MoneyMainType, m_btSubType = ((PtcC2GReq_AuctionMoneyList)m).m_btSubType, m_oVecAuctionList = new List<AuctionMoneyData>(s_Money) }));
            w.Handlers[1096] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_AuctionMyList { m_oVecAuctionItemList = s_Items.FindAll(a => a.m_dwRoleID == p.RoleId), m_oVecAuctionMoneyList = s_Money.FindAll(a => a.m_dwRoleID == p.RoleId) }));
            w.Handlers[1086] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_AuctionRefItemPrice { m_dwItemID = ((PtcC2GReq_AuctionRefItemPrice)m).m_dwItemID, m_dwRefPrice = (uint)ItemInt(((PtcC2GReq_AuctionRefItemPrice)m).m_dwItemID, "Value") }));
            w.Handlers[1084] = JobHandlers.InWorld(OnRefMoneyPrice);
            w.Handlers[1102] = JobHandlers.InWorld(OnItemDetail);
            w.Handlers[1106] = JobHandlers.InWorld(OnSearch);
            w.Handlers[1098] = JobHandlers.InWorld(OnBuyItem);
            w.Handlers[1100] = JobHandlers.InWorld(OnBuyMoney);
            w.Handlers[1090] = JobHandlers.InWorld(OnSaleItem);
            w.Handlers[1092] = JobHandlers.InWorld(OnSaleMoney);
            w.Handlers[1104] = JobHandlers.InWorld(OnDelete);
        }

        private static AuctionItemData AddItem(uint roleId, CItemData goods, uint num, uint price)
        {
            AuctionItemData a = new AuctionItemData { m_dwAuctionID = s_NextId++, m_dwRoleID = roleId, m_dwStartTime = (uint)World.Now(), m_dwPrice = price, m_dwNum = num, m_dwLeftTime = ListingSeconds, m_dwItemID = goods.m_oItemBase.m_dwItemID };
            s_Items.Add(a);
            s_Goods[a.m_dwAuctionID] = goods;
            return a;
        }

        // A column of the item's row in the shipped item table (TradeType1/TradeType2: its auction main and sub type;
        // Value: its reference price).
        private static int ItemInt(uint itemId, string column)
        {
            Dictionary<string, string> row = DungeonHandlers.Table("item.csv").Find(r => DungeonHandlers.Int(r, "ID") == itemId);
            return row == null ? 0 : DungeonHandlers.Int(row, column);
        }

        // The listings of the asked main type (0: of every main type), and of its sub type unless that is 0 (all of the main type).
        private static void OnItemList(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_AuctionItemList req = (PtcC2GReq_AuctionItemList)m;
            List<AuctionItemData> rows = s_Items.FindAll(a => (req.m_btMainType == 0 || ItemInt(a.m_dwItemID, "TradeType1") == req.m_btMainType) && (req.m_btSubType == 0 || ItemInt(a.m_dwItemID, "TradeType2") == req.m_btSubType));
            c.Send(new PtcG2CRes_AuctionItemList { m_btMainType = req.m_btMainType, m_btSubType = req.m_btSubType, m_oVecAuctionList = rows });
        }

        private static uint MoneyAmount(byte subType)
        {
            return subType >= 1 && subType <= MoneyAmounts.Length ? MoneyAmounts[subType - 1] : 0;
        }

        // The reference price in gold of a money listing: the amount at the rate of the first gold prayer (goldhand.csv's
        // PrayGold for PrayMoney).
        private static uint RefMoneyPrice(byte subType)
        {
            Dictionary<string, string> row = DungeonHandlers.Table("goldhand.csv").Find(r => DungeonHandlers.Int(r, "PrayMoney") > 0);
            return row == null ? 0 : (uint)((ulong)MoneyAmount(subType) * (uint)DungeonHandlers.Int(row, "PrayGold") / (uint)DungeonHandlers.Int(row, "PrayMoney"));
        }

        private static void OnRefMoneyPrice(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_AuctionRefMoneyPrice req = (PtcC2GReq_AuctionRefMoneyPrice)m;
            c.Send(new PtcG2CRes_AuctionRefMoneyPrice { m_btMainType = req.m_btMainType, m_btSubType = req.m_btSubType, m_dwRefPrice = RefMoneyPrice(req.m_btSubType) });
        }

        private static void OnItemDetail(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_AuctionItemDetail)m).m_dwAuctionID;
            CItemData goods;
            PtcG2CRes_AuctionItemDetail res = new PtcG2CRes_AuctionItemDetail { m_dwAuctionID = id };
            if (s_Goods.TryGetValue(id, out goods)) res.m_oItem = goods;
            else res.m_wResult = (ushort)PtcG2C_AuctionItemDetailRes_Result.NoAuctionList;
            c.Send(res);
        }

        // The keyword is matched against the item names of the shipped item table.
        private static void OnSearch(Connection c, PlayerState p, Protocol m)
        {
            string key = Encoding.UTF8.GetString(((PtcC2GReq_SearchAuctionItem)m).m_strText.getBytes());
            string file = Program.ConfigFile(System.IO.Path.Combine("csv", "item.csv"));
            HashSet<uint> ids = new HashSet<uint>();
            foreach (string line in file == null ? new string[0] : System.IO.File.ReadAllLines(file))
            {
                string[] f = line.Split(',');
                uint id;
                if (f.Length > 4 && key.Length > 0 && f[2].IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0 && uint.TryParse(f[4], out id)) ids.Add(id);
            }
            c.Send(new PtcG2CRes_SearchAuctionItem { m_oVecAuctionItemList = s_Items.FindAll(a => ids.Contains(a.m_dwItemID)) });
        }

        private static void OnBuyItem(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_AuctionBuyItem req = (PtcC2GReq_AuctionBuyItem)m;
            AuctionItemData a = s_Items.Find(x => x.m_dwAuctionID == req.m_dwAuctionID);
            PtcG2CRes_AuctionBuyItem res = new PtcG2CRes_AuctionBuyItem { m_dwAuctionID = req.m_dwAuctionID, m_dwNum = req.m_dwNum };
            if (a == null || req.m_dwNum == 0) res.m_wResult = (ushort)PtcG2C_AuctionBuyItemRes_Result.NoAuctionList;
            else if (a.m_dwRoleID == p.RoleId) res.m_wResult = (ushort)PtcG2C_AuctionBuyItemRes_Result.CantBuyMyself;
            else if (req.m_dwNum > a.m_dwNum) res.m_wResult = (ushort)PtcG2C_AuctionBuyItemRes_Result.Exceed;
            else if (p.Money < (ulong)a.m_dwPrice * req.m_dwNum) res.m_wResult = (ushort)PtcG2C_AuctionBuyItemRes_Result.NotEnoughMoney;
            else
            {
                p.Money -= (ulong)a.m_dwPrice * req.m_dwNum;
                a.m_dwNum -= req.m_dwNum;
                if (a.m_dwNum == 0) { s_Items.Remove(a); s_Goods.Remove(a.m_dwAuctionID); }
                JobHandlers.SendItems(c, JobHandlers.AddItems(p, a.m_dwItemID, req.m_dwNum));
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        private static void OnBuyMoney(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_AuctionBuyMoney req = (PtcC2GReq_AuctionBuyMoney)m;
            AuctionMoneyData a = s_Money.Find(x => x.m_dwAuctionID == req.m_dwAuctionID);
            PtcG2CRes_AuctionBuyMoney res = new PtcG2CRes_AuctionBuyMoney { m_dwAuctionID = req.m_dwAuctionID };
            if (a == null) res.m_wResult = (ushort)PtcG2C_AuctionBuyMoneyRes_Result.NoAuctionList;
            else if (a.m_dwRoleID == p.RoleId) res.m_wResult = (ushort)PtcG2C_AuctionBuyMoneyRes_Result.CantBuyMyself;
            else if (p.Gold < a.m_dwPrice) res.m_wResult = (ushort)PtcG2C_AuctionBuyMoneyRes_Result.NotEnoughMoney;
            else
            {
                p.Gold -= a.m_dwPrice;
                p.Money += MoneyAmount(a.m_btSubType);
                s_Money.Remove(a);
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        // Putting an item up costs a fee of 5% of its price in money; the item leaves the bag.
        private static void OnSaleItem(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_AuctionSaleItem req = (PtcC2GReq_AuctionSaleItem)m;
            int slot = Array.FindIndex(p.Pocket, it => it != null && it.m_oItemBase.m_wItemCount > 0 && it.m_oItemBase.m_qwUniqID == req.m_qwItemGUID);
            uint fee = (uint)Math.Ceiling(req.m_dwPrice * req.m_dwCount * 0.05);
            PtcG2CRes_AuctionSaleItem res = new PtcG2CRes_AuctionSaleItem();
            if (slot < 0 || req.m_dwCount == 0 || p.Pocket[slot].m_oItemBase.m_wItemCount < req.m_dwCount) res.m_wResult = (ushort)PtcG2C_AuctionSaleItemRes_Result.ItemLocked;
            else if (p.Money < fee) res.m_wResult = (ushort)PtcG2C_AuctionSaleItemRes_Result.NotEnoughMoney;
            else
            {
                CItemData it = p.Pocket[slot];
                p.Money -= fee;
                it.m_oItemBase.m_wItemCount -= (ushort)req.m_dwCount;
                res.m_odata = AddItem(p.RoleId, PlayerState.NewItem(0, 0, it.m_oItemBase.m_dwItemID, (ushort)req.m_dwCount), req.m_dwCount, req.m_dwPrice);
                JobHandlers.SendItems(c, new List<CItemData> { p.SlotView((byte)slot) });
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        private static void OnSaleMoney(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_AuctionSaleMoney req = (PtcC2GReq_AuctionSaleMoney)m;
            uint amount = MoneyAmount(req.m_btSubType);
            PtcG2CRes_AuctionSaleMoney res = new PtcG2CRes_AuctionSaleMoney();
            if (amount == 0 || p.Money < amount) res.m_wResult = (ushort)PtcG2C_AuctionSaleMoneyRes_Result.NotEnoughMoney;
            else
            {
                p.Money -= amount;
                res.m_odata = new AuctionMoneyData { m_dwAuctionID = s_NextId++, m_dwRoleID = p.RoleId, m_dwStartTime = (uint)World.Now(), m_dwPrice = req.m_dwPrice, m_btMainType = MoneyMainType, m_btSubType = req.m_btSubType, m_dwLeftTime = ListingSeconds };
                s_Money.Add(res.m_odata);
                JobHandlers.SendMoney(c, p);
            }
            c.Send(res);
        }

        // A withdrawn sale gives back the item or the money (the fee is kept).
        private static void OnDelete(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_AuctionDelete)m).m_dwAuctionID;
            AuctionItemData item = s_Items.Find(a => a.m_dwAuctionID == id && a.m_dwRoleID == p.RoleId);
            AuctionMoneyData money = s_Money.Find(a => a.m_dwAuctionID == id && a.m_dwRoleID == p.RoleId);
            PtcG2CRes_AuctionDelete res = new PtcG2CRes_AuctionDelete { m_dwAuctionID = id };
            if (item != null)
            {
                s_Items.Remove(item);
                s_Goods.Remove(id);
                JobHandlers.SendItems(c, JobHandlers.AddItems(p, item.m_dwItemID, item.m_dwNum));
            }
            else if (money != null)
            {
                s_Money.Remove(money);
                p.Money += MoneyAmount(money.m_btSubType);
                JobHandlers.SendMoney(c, p);
            }
            else res.m_wResult = (ushort)PtcG2C_AuctionDeleteRes_Result.NoAuctionList;
            c.Send(res);
        }
    }
}
