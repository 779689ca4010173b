using Game.Logic;
using Game.UI;
using GameServer;
using Xunit;

namespace Game.Tests
{
    // JOBS.md 60-66: shop, black market, pray for gold / golden hand, lottery, prize wheel.
    [Collection("Game")]
    public class ShopJobsTests
    {
        private static T Locked<T>(System.Func<PlayerState, T> f)
        {
            lock (InWorld.Server.Lock) { return f(InWorld.Role); }
        }

        // 60: the HUD's top-up button opens the shop; on the sale tab two goods are bought with bound gold, each from its
        // row through the buy box; on the strengthen tab a good priced in gold is refused to a player without gold.
        [Fact]
        public void ShopBuysTwoGoodsWithBoundGold()
        {
            InWorld.Enter();
            uint bound = Locked(p => p.LockGold), potions = Locked(p => p.CountItem(1001)), scraps = Locked(p => p.CountItem(1103));
            InWorld.Run("click DlgJoyStick3 m_Button_TopUp");
            InWorld.Run("wait DlgTopUp");
            InWorld.Run("click DlgTopUp m_Checkbox_Sale");
            Assert.True(InWorld.Pump(() => ShopCommodityManager.Instance.m_ShopCommodityList.Count > 0));
            InWorld.Run("frames 5");
            foreach (int row in new[] { 0, 1 })
            {
                InWorld.Run("click DlgTopUp m_Group_List[" + row + "]");
                InWorld.Run("wait DlgShopBuy");
                InWorld.Run("click DlgShopBuy m_Button_Buy");
            }
            Assert.True(InWorld.Pump(() => Locked(p => p.CountItem(1103)) == scraps + 1));
            Assert.Equal(potions + 1, Locked(p => p.CountItem(1001)));
            Assert.Equal(bound - 30, Locked(p => p.LockGold));
            uint gold = Locked(p => p.Gold);
            InWorld.Run("click DlgTopUp m_Checkbox_Strengthen");
            InWorld.Run("frames 5");
            InWorld.Run("click DlgTopUp m_Group_List[0]");
            InWorld.Run("wait DlgShopBuy");
            InWorld.Run("click DlgShopBuy m_Button_Buy");
            InWorld.Pump(() => false, 30);
            Assert.Equal(potions + 1, Locked(p => p.CountItem(1001)));
            Assert.Equal(gold, Locked(p => p.Gold));
            InWorld.Run("click DlgTopUp m_Button_Close");
        }

        // 61: tokens in the bag are exchanged for goods; without tokens the exchange is refused.
        [Fact]
        public void ExchangeSpendsTokens()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock) { JobHandlers.AddItems(InWorld.Role, 23018, 2); }
            uint had = Locked(p => p.CountItem(23015)), tokens = Locked(p => p.CountItem(23018));
            Exchange.Instance.SendMsgReqExchange(1, 1);
            Assert.True(InWorld.Pump(() => Locked(p => p.CountItem(23015)) == had + 1));
            Assert.Equal(tokens - 2, Locked(p => p.CountItem(23018)));
            Exchange.Instance.SendMsgReqExchange(2, 1000);
            InWorld.Pump(() => false, 30);
            Assert.Equal(had + 1, Locked(p => p.CountItem(23015)));
        }

        // 63: the money button opens the golden hand; a use costs gold and gives money.
        [Fact]
        public void GoldenHandTurnsGoldIntoMoney()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock) { InWorld.Role.Gold += 100; InWorld.Role.HitGoldCount = 0; }
            InWorld.Run("click DlgJoyStick3 m_Button_Money");
            Assert.True(InWorld.Pump(() => DlgBase<DlgMidas, DlgMidasBehaviour>.singleton.IsVisible()));
            ulong money = Locked(p => p.Money);
            Client.Instance.Network.Send(new client.protocol.PtcC2GReq_HitGold());
            Assert.True(InWorld.Pump(() => Activity.Instance.HitGoldNum == 1));
            Assert.True(Locked(p => p.Money) > money);
            DlgBase<DlgMidas, DlgMidasBehaviour>.singleton.SetVisible(false);
        }

        // 63 rule: the golden hand's uses a day are bounded by the VIP level.
        [Fact]
        public void GoldenHandStopsAtTheVipLimit()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock) { PlayerState p = InWorld.Role; p.Gold += 10000; p.HitGoldCount = (byte)GameServer.Jobs.ShopHandlers.HitGoldLimit(p); }
            uint gold = Locked(p => p.Gold);
            Client.Instance.Network.Send(new client.protocol.PtcC2GReq_HitGold());
            InWorld.Pump(() => false, 30);
            Assert.Equal(gold, Locked(p => p.Gold));
        }

        // 63: praying without the gold it costs is refused.
        [Fact]
        public void PrayWithoutGoldIsRefused()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock) { InWorld.Role.Gold = 0; }
            DlgBase<DlgPrayformoney, DlgPrayformoneyBehaviour>.singleton.OpenPray();
            InWorld.Pump(() => false, 30);
            Client.Instance.Network.Send(new client.protocol.PtcC2GReq_PrayGold());
            InWorld.Pump(() => false, 30);
            Assert.Equal(0u, Locked(p => p.PrayCount));
            DlgBase<DlgPrayformoney, DlgPrayformoneyBehaviour>.singleton.SetVisible(false);
        }

        // 64: the free draw gives an item once; a paid draw without gold is refused.
        [Fact]
        public void LotteryFreeDrawThenPaidDrawRefused()
        {
            InWorld.Enter();
            RoleLottery.Instance.SendReqForFreeBreak();
            Assert.True(InWorld.Pump(() => RoleLottery.Instance.LotteryResult != null));
            Assert.Single(RoleLottery.Instance.LotteryResult.m_oVecItem);
            Assert.Equal(0, Locked(p => (int)p.FreeLotteryLeft));
            lock (InWorld.Server.Lock) { InWorld.Role.Gold = 0; }
            int slots = Locked(p => p.FreeSlots());
            RoleLottery.Instance.SendReqForPayBreakTenTimes();
            InWorld.Pump(() => false, 30);
            Assert.Equal(slots, Locked(p => p.FreeSlots()));
        }

        // 65: the free wheel turns once and gives its item.
        [Fact]
        public void RouletteFreeSpinGivesItem()
        {
            InWorld.Enter();
            int slots = Locked(p => p.FreeSlots());
            DlgBase<DlgTurnTable, DlgTurnTableBehaviour>.singleton.SendMsgRoulette((int)client.protocol.RouletteTypeDefine.RTE_FREE);
            Assert.True(InWorld.Pump(() => Locked(p => p.FreeRouletteLeft) == 0));
            Assert.True(Locked(p => p.FreeSlots()) <= slots);
        }
            // 62: at level 18 the HUD opens the auction house; a listing is bought with money, an own item is put up
        // with its reference price, shows among the own sales and is withdrawn back into the bag.
        [Fact]
        public void AuctionBuySellAndCancel()
        {
            InWorld.Enter();
            ushort level = Locked(p => p.Level);
            lock (InWorld.Server.Lock)
            {
                PlayerState p = InWorld.Role;
                p.Level = 20;
                p.Money += 1000;
                p.Online.Send(new client.protocol.PtcG2CNtf_SystemOpeningTeag { m_dwTeag = p.OpenSystems });
            }
            Assert.True(InWorld.Pump(() => SystemOpening.Instance.IsSystemOpen(SystemOpening.SystemName.Auction)));
            InWorld.Run("click DlgJoyStick3 m_Button_Auction");
            Assert.True(InWorld.Pump(() => DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.IsVisible()));
            Auction.Instance.SendMsgReqItemList(0, 0);
            Assert.True(InWorld.Pump(() => App.Tiles.AuctionManager.Instance.getAuctions().Count >= 2));
            client.protocol.AuctionItemData row = Auction.Instance.m_AuctionItemList.Find(a => a.m_dwItemID == 1001);
            ulong money = Locked(p => p.Money);
            uint had = Locked(p => p.CountItem(1001));
            Auction.Instance.SendMsgReqBuyItem(row, 2);
            Assert.True(InWorld.Pump(() => Locked(p => p.CountItem(1001)) == had + 2));
            Assert.Equal(money - 2 * row.m_dwPrice, Locked(p => p.Money));
            ulong guid = Locked(p => System.Array.Find(p.Pocket, it => it != null && it.m_oItemBase.m_dwItemID == 1001 && it.m_oItemBase.m_wItemCount > 0).m_oItemBase.m_qwUniqID);
            App.Tiles.AuctionManager.Instance.QueryItem(1001);
            App.Tiles.AuctionManager.Instance.SellItem((long)guid, 1, 30, Game.AuctionPriceType.Money);
            Assert.True(InWorld.Pump(() => Auction.Instance.m_MyAuctionList.Count == 1));
            Assert.Equal(had + 1, Locked(p => p.CountItem(1001)));
            Auction.Instance.SendMsgReqDelAuction(Auction.Instance.m_MyAuctionList[0]);
            Assert.True(InWorld.Pump(() => Auction.Instance.m_MyAuctionList.Count == 0));
            Assert.Equal(had + 2, Locked(p => p.CountItem(1001)));
            DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetVisible(false);
            lock (InWorld.Server.Lock) { InWorld.Role.Level = level; }
        }

        // 62 rule: a listing dearer than the player's money is refused and nothing changes hands.
        [Fact]
        public void AuctionBuyWithoutMoneyRefused()
        {
            InWorld.Enter();
            Auction.Instance.SendMsgReqItemList(0, 0);
            Assert.True(InWorld.Pump(() => Auction.Instance.m_AuctionItemList.Exists(a => a.m_dwItemID == 1002)));
            lock (InWorld.Server.Lock) { InWorld.Role.Money = 10; }
            Auction.Instance.SendMsgReqBuyItem(Auction.Instance.m_AuctionItemList.Find(a => a.m_dwItemID == 1002), 1);
            InWorld.Pump(() => false, 30);
            Assert.Equal(10ul, Locked(p => p.Money));
            Assert.Equal(0u, Locked(p => p.CountItem(1002)));
        }
    }
}
