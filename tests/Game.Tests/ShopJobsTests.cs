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
        internal static T Locked<T>(System.Func<PlayerState, T> f)
        {
            lock (InWorld.Server.Lock) { return f(InWorld.Role); }
        }

        // 61: at its level the HUD's black-market button opens the black market; on the tokens tab each good's exchange box
        // takes its row's potions for the good (the role plays to the level with at least 7 potions): a pet for 2, then as
        // many pet scraps (3 each) as the exchange box's max allows; the pet scrap asked once more, for more potions than
        // are left, is refused.
        [Fact]
        public void BlackMarketExchangesPotionsForGoods()
        {
            InWorld.Enter();
            InWorld.PlayToLevel(PlayerState.SystemOpenLevel[11]);
            uint potions = Locked(p => p.CountItem(1001)), pets = Locked(p => p.CountItem(5302)), scraps = Locked(p => p.CountItem(1103));
            Assert.True(potions >= 7);
            uint more = (potions - 2) / 3;
            InWorld.Run("click DlgJoyStick3 m_Button_BackMarket");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgBlackMarket"));
            InWorld.Run("click DlgBlackMarket m_Checkbox2");
            int[] rows = { 0, 1, 1 };
            for (int i = 0; i < rows.Length; i++)
            {
                InWorld.Run("click DlgBlackMarket m_Group_ShopItem[" + rows[i] + "]/Button_Buy");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgBlackMarketBuy"));
                if (i == 1)
                {
                    InWorld.Run("click DlgBlackMarketBuy m_Input");
                    Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgInputNumber 20"));
                    InWorld.Run("click DlgInputNumber m_ImageButton_Max");
                    InWorld.Run("click DlgInputNumber m_ImageButton_Enter");
                }
                uint left = Locked(p => p.CountItem(1001));
                InWorld.Run("click DlgBlackMarketBuy m_Button_Buy");
                // The potions leave the bag that the next exchange box counts them from; the last exchange is refused.
                Assert.True(InWorld.Pump(() => i < 2 ? Locked(p => p.CountItem(1001)) < left && RoleBag.Instance.GetItemNum(1001) == (int)Locked(p => p.CountItem(1001))
                    : InWorld.Run("show").Contains(LocalString.Instance.Get("Exchange_Result_NoEnoughToken"))));
            }
            Assert.Equal(pets + 1, Locked(p => p.CountItem(5302)));
            Assert.Equal(scraps + more, Locked(p => p.CountItem(1103)));
            Assert.Equal(potions - 2 - 3 * more, Locked(p => p.CountItem(1001)));
            InWorld.Run("click DlgBlackMarket m_Button_Close");
        }

        // 62: in a dungeon the HUD's FAQ opens the currency auction (faq.csv's Dialog22 row); another seller's 100000 money,
        // priced at goldhand.csv's first prayer rate (400 gold), is bought with the stage's gold and put up again at 450;
        // a second sale, the money spent, is refused.
        [Fact]
        public void CurrencyAuctionBuysAndSellsMoney()
        {
            InWorld.Enter();
            RewardJobsTests.InFirstStage(() =>
            {
                InWorld.Run("click DlgJoyStick2 m_Button_FAQ");
                InWorld.Run("wait DlgFAQ 50");
                InWorld.Run("click DlgFAQ m_List_Function[1]");
                InWorld.Run("click DlgFAQ m_List_Activity[1]/Button_Jump");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgAuctionMoney 50"));
                Assert.True(InWorld.Pump(() => DlgAuctionMoney.singleton.uiBehaviour.m_List.Count == 1 && Locked(p => p.Gold) >= 400, 30));
                ulong money = Locked(p => p.Money);
                uint gold = Locked(p => p.Gold);
                InWorld.Run("click DlgAuctionMoney m_List[0]");
                InWorld.Run("wait DlgAuctionMoneyBuy 20");
                InWorld.Run("click DlgAuctionMoneyBuy m_ImageButton_Buy");
                Assert.True(InWorld.Pump(() => Locked(p => p.Money) == money + 100000, 30));
                Assert.Equal(gold - 400, Locked(p => p.Gold));
                InWorld.Run("click DlgAuctionMoney m_Checkbox_Sell");
                foreach (string price in new[] { "450", "" })
                {
                    InWorld.Run("click DlgAuctionMoney m_Button_Ok1");
                    InWorld.Run("wait DlgAuctionMoneySell 20");
                    if (price.Length > 0)
                    {
                        InWorld.Run("click DlgAuctionMoneySell m_Input_Price");
                        InWorld.Run("wait DlgInputNumber 20");
                        foreach (char key in price)
                        {
                            InWorld.Run("click DlgInputNumber m_ImageButton_" + key);
                        }
                        InWorld.Run("click DlgInputNumber m_ImageButton_Enter");
                    }
                    InWorld.Run("click DlgAuctionMoneySell m_ImageButton_Sell");
                    Assert.False(DlgAuctionMoneySell.singleton.IsVisible());
                    Assert.True(InWorld.Pump(() => price.Length > 0 ? DlgAuctionMoney.singleton.uiBehaviour.m_List_Sell.Count == 1
                        : InWorld.Run("show").Contains(LocalString.Instance.Get("Fail_No_Enough_Money")), 30));
                }
                Assert.True(DlgAuctionMoney.singleton.IsVisible());
                Assert.Equal(money, Locked(p => p.Money));
                Assert.Equal(1, DlgAuctionMoney.singleton.uiBehaviour.m_List_Sell.Count);
                Assert.Equal(450u, ((App.Tiles.AuctionListing)DlgAuctionMoney.singleton.uiBehaviour.m_List_Sell.GetItemByIndex(0).Data).Source.m_dwPrice);
            });
        }

        // 62: at the auction's level the HUD's auction button opens the item auction on another seller's potions and sword;
        // the potion's kind narrows the list to them; a potion is bought with money, the sword (dearer than all the
        // player's money) is refused.
        [Fact]
        public void ItemAuctionListsFiltersAndBuys()
        {
            InWorld.Enter();
            InWorld.PlayToLevel(PlayerState.SystemOpenLevel[12]);
            InWorld.Run("click DlgJoyStick3 m_Button_Auction");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgAuction 50"));
            Game.UI.UICommon.IXUIList list = DlgAuction.singleton.uiBehaviour.m_List;
            Assert.True(InWorld.Pump(() => list.Count == 2));
            InWorld.Run("click DlgAuction m_Button_Type");
            InWorld.Run("click DlgAuction m_List_Type[0]");
            InWorld.Run("click DlgAuction m_Button_Ok");
            Assert.True(InWorld.Pump(() => list.Count == 1 && ((App.Tiles.AuctionBuyEntry)list.GetItemByIndex(0).Data).itemId == 1001));
            uint potions = Locked(p => p.CountItem(1001));
            ulong money = Locked(p => p.Money);
            Buy("m_List[0]");
            Assert.True(InWorld.Pump(() => Locked(p => p.CountItem(1001)) == potions + 1));
            Assert.Equal(money - 20, Locked(p => p.Money));
            InWorld.Run("click DlgAuction m_Button_Type");
            InWorld.Run("click DlgAuction m_List_Type[1]");
            InWorld.Run("click DlgAuction m_Button_Ok");
            Assert.True(InWorld.Pump(() => list.Count == 1 && ((App.Tiles.AuctionBuyEntry)list.GetItemByIndex(0).Data).itemId == 1002));
            Buy("m_List[0]");
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains(LocalString.Instance.Get("Fail_No_Enough_Money")), 60));
            Assert.Equal(0u, Locked(p => p.CountItem(1002)));
            Assert.Equal(money - 20, Locked(p => p.Money));
            InWorld.Run("click DlgAuction m_Button_Close");
        }

        private static void Buy(string row)
        {
            InWorld.Run("click DlgAuction " + row);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgHolyTip 50"));
            InWorld.Run("click DlgHolyTip m_Button4");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgAuctionBuy 20"));
            InWorld.Run("click DlgAuctionBuy m_ImageButton_Buy");
        }

        // 66: in a dungeon the HUD's FAQ opens the board game from its row (faq.csv's Dialog15); a roll moves the piece.
        [Fact]
        public void BoardGameOpensFromTheFaqAndARollMovesThePiece()
        {
            InWorld.Enter();
            RewardJobsTests.InFirstStage(() =>
            {
                InWorld.Run("click DlgJoyStick2 m_Button_FAQ");
                InWorld.Run("wait DlgFAQ 50");
                InWorld.Run("click DlgFAQ m_List_Function[3]");
                InWorld.Run("click DlgFAQ m_List_Activity[0]/Button_Jump");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgRich 50"));
                Assert.True(RichMan.Instance.Point > 0);
                InWorld.Run("click DlgRich m_Button_Dice");
                Assert.True(InWorld.Pump(() => RichMan.Instance.Step > 0 && Locked(p => p.RichStep) == RichMan.Instance.Step));
                InWorld.Run("click DlgRich m_Button_Close");
            });
        }

        // Gold comes from play: the first stage, entered from the city's gatekeeper and cleared, pays it.
        internal static void EarnGold()
        {
            DungeonJobsTests.OpenTheFirstStage();
            InWorld.Run("click DlgEctypeEntry m_Button_Into");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeWin 1500"));
            InWorld.Run("click DlgEctypeWin m_Button_GoOn");
            InWorld.Run("wait DlgAwardCard 300");
            InWorld.Run("click DlgAwardCard m_CardList[2]");
            Assert.True(InWorld.Pump(() => Game.Common.Singleton<UIManager>.singleton.IsInMainCity() && !DlgMapLoading.singleton.IsVisible() && Locked(p => p.Gold) > 0, 1500));
            InWorld.Run("frames 50");
        }

        // 63: with gold from play, a prayer from the HUD's prayer window costs goldhand.csv's first prayer gold and pays its
        // money; the golden hand (the HUD's money button) costs its first use's gold and pays its money, doubled on a crit.
        [Fact]
        public void PrayAndGoldenHandTurnGoldIntoMoney()
        {
            InWorld.Enter();
            if (Locked(p => p.Gold) < 100)
            {
                EarnGold();
            }
            uint gold = Locked(p => p.Gold);
            ulong money = Locked(p => p.Money);
            InWorld.Run("click DlgJoyStick3 m_Button_Prayformoney");
            InWorld.Run("wait DlgPrayformoney");
            InWorld.Run("frames 10");
            InWorld.Run("click DlgPrayformoney m_Button_Join");
            Assert.True(InWorld.Pump(() => Locked(p => p.Money) == money + 5000));
            Assert.Equal(gold - 20, Locked(p => p.Gold));
            InWorld.Run("click DlgPrayformoney m_Button_Close");

            InWorld.Run("click DlgJoyStick3 m_Button_Money");
            InWorld.Run("wait DlgMidas");
            DlgMidasBehaviour ui = DlgMidas.singleton.uiBehaviour;
            Assert.True(InWorld.Pump(() => ui.m_Label_GoldNum.GetText() == "10" && ui.m_Label_MoneyNum.GetText() == "2000"));
            InWorld.Run("click DlgMidas m_Button_Use");
            Assert.True(InWorld.Pump(() => Activity.Instance.HitGoldNum == 1));
            Assert.Equal(gold - 30, Locked(p => p.Gold));
            Assert.Contains(Locked(p => p.Money), new ulong[] { money + 7000, money + 9000 });
            // The last use's cost, money and crit; the next use's cost and money (goldhand.csv's second row).
            string crit = ui.m_Label_Crit.GetText();
            Assert.Equal(new[] { "10", (2000 * int.Parse(crit)).ToString(), "20", "2000" },
                new[] { ui.m_Label_GoldNum1.GetText(), ui.m_Label_MoneyNum1.GetText(), ui.m_Label_GoldNum.GetText(), ui.m_Label_MoneyNum.GetText() });
            Assert.Contains("Label_Crit", InWorld.Run("show"));
            InWorld.Run("click DlgMidas m_Button_Close");
        }
    }

    // The shop's refusal of a good priced in gold needs a role without gold, which the shared role above earns.
    [Collection("Game")]
    public class ShopWithoutGoldJobsTests
    {
        // 60: the HUD's top-up button opens the shop; on the sale tab two goods are bought with bound gold, each from its
        // row through the buy box; on the strengthen tab a good priced in gold is refused to a player without gold.
        [Fact]
        public void ShopBuysTwoGoodsWithBoundGold()
        {
            InWorld.Enter();
            uint bound = ShopJobsTests.Locked(p => p.LockGold), potions = ShopJobsTests.Locked(p => p.CountItem(1001)), scraps = ShopJobsTests.Locked(p => p.CountItem(1103));
            InWorld.Run("click DlgJoyStick3 m_Button_TopUp");
            InWorld.Run("wait DlgTopUp");
            InWorld.Run("click DlgTopUp m_Checkbox_Sale");
            Assert.True(InWorld.Pump(() => ShopCommodityManager.Instance.m_ShopCommodityList.Count > 0 && Listed(1)));
            foreach (int row in new[] { 0, 1 })
            {
                InWorld.Run("click DlgTopUp m_Group_List[" + row + "]");
                InWorld.Run("wait DlgShopBuy");
                InWorld.Run("click DlgShopBuy m_Button_Buy");
            }
            Assert.True(InWorld.Pump(() => ShopJobsTests.Locked(p => p.CountItem(1103)) == scraps + 1));
            Assert.Equal(potions + 1, ShopJobsTests.Locked(p => p.CountItem(1001)));
            Assert.Equal(bound - 30, ShopJobsTests.Locked(p => p.LockGold));
            uint gold = ShopJobsTests.Locked(p => p.Gold);
            InWorld.Run("click DlgTopUp m_Checkbox_Strengthen");
            Assert.True(InWorld.Pump(() => Listed(0)));
            InWorld.Run("click DlgTopUp m_Group_List[0]");
            InWorld.Run("wait DlgShopBuy");
            InWorld.Run("click DlgShopBuy m_Button_Buy");
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains(LocalString.Instance.Get("Fail_No_Enough_Gold"))));
            Assert.Equal(potions + 1, ShopJobsTests.Locked(p => p.CountItem(1001)));
            Assert.Equal(gold, ShopJobsTests.Locked(p => p.Gold));
            InWorld.Run("click DlgTopUp m_Button_Close");
        }

        // The tab's rows are filled: its first row sells a good priced in bound gold (1) or in gold (0).
        private static bool Listed(byte bindGold)
        {
            Game.UI.UICommon.IXUIListItem row = DlgTopUp.singleton.uiBehaviour.m_Group_List.GetItemByIndex(0);
            return row != null && row.Data is client.protocol.CommodityInfo && ((client.protocol.CommodityInfo)row.Data).m_btBindGold == bindGold;
        }
    }

    // The lottery's first draws (refused paid draw, free draw) need a role that has neither gold nor drawn yet.
    [Collection("Game")]
    public class ShopLotteryJobsTests
    {
        // 64: a new player's paid single draw is refused (no gold, and it is not free yet), the free draw gives an item of
        // the free pool; with gold from play the paid single draw, confirmed, costs its gold and gives an item.
        [Fact]
        public void LotteryDrawsOnceFreeAndOncePaid()
        {
            InWorld.Enter();
            System.Func<PlayerState, uint> paidItems = p => p.CountItem(1002) + p.CountItem(5101);
            InWorld.Run("click DlgJoyStick3 m_Button_Lottery");
            InWorld.Run("wait DlgLottery");
            Assert.True(InWorld.Pump(() => RoleLottery.Instance.LotteryInfo != null && RoleLottery.Instance.LotteryInfo.m_dwPayFreeCD > 0));
            InWorld.Run("click DlgLottery m_Button_See");
            InWorld.Run("wait DlgLotteryTen");
            InWorld.Run("click DlgLotteryTen m_Button_OneLottery");
            InWorld.Run("wait DlgWorldBossConfirmBox");
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
            // Refused for want of gold: the confirm box offers to buy bound gold.
            Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains(LocalString.Instance.Get("Shop_BuyUnlockGold_Confirm"))));
            Assert.Equal(0u, ShopJobsTests.Locked(paidItems));
            InWorld.Run("click DlgLotteryTen m_Button_Close");
            InWorld.Run("frames 60");
            InWorld.Run("click DlgLottery m_Button_FreeLottery");
            Assert.True(InWorld.Pump(() => ShopJobsTests.Locked(p => p.FreeLotteryLeft) == 0 && RoleLottery.Instance.LotteryResult != null));
            Assert.Contains(RoleLottery.Instance.LotteryResult.m_oVecItem[0].m_dwItemID, new uint[] { 1001, 5302 });
            InWorld.Run("click DlgLottery m_Button_Close");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgLotteryAward 100"));
            InWorld.Run("click DlgLotteryAward m_Button_Ok");

            ShopJobsTests.EarnGold();
            uint gold = ShopJobsTests.Locked(p => p.Gold);
            InWorld.Run("click DlgJoyStick3 m_Button_Lottery");
            InWorld.Run("wait DlgLottery");
            InWorld.Run("click DlgLottery m_Button_See");
            InWorld.Run("wait DlgLotteryTen");
            InWorld.Run("frames 60");
            InWorld.Run("click DlgLotteryTen m_Button_OneLottery");
            InWorld.Run("wait DlgWorldBossConfirmBox");
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
            Assert.True(InWorld.Pump(() => ShopJobsTests.Locked(p => p.Gold) == gold - 100 && ShopJobsTests.Locked(paidItems) == 1));
            Assert.True(InWorld.Pump(() => RoleLottery.Instance.LotteryResult.m_nType == client.protocol.ELotteryType.ELOTTERYTYPE_PAYONE));
            Assert.Contains(RoleLottery.Instance.LotteryResult.m_oVecItem[0].m_dwItemID, new uint[] { 1002, 5101 });
            InWorld.Run("click DlgLotteryTen m_Button_Close");
            InWorld.Run("click DlgLottery m_Button_Close");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgLotteryAward 100"));
            InWorld.Run("click DlgLotteryAward m_Button_Ok");
        }

        // 64: the paid pool's list, asked for while the free pool's list is shown, shows the paid pool's items and title.
        [Fact]
        public void PaidAwardListAskedWhileTheFreeListIsShownShowsThePaidPool()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_Lottery");
            InWorld.Run("wait DlgLottery");
            InWorld.Run("click DlgLottery m_Button_FreeAward");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgLotteryAwardAll 100"));
            InWorld.Run("click DlgLottery m_Button_PayAward");
            Assert.Equal(LocalString.Instance.Get("Lottery_AllAward_PayTitle"), DlgLotteryAwardAll.singleton.uiBehaviour.m_Label_Title.GetText());
            Assert.Contains(((DataItem)DlgLotteryAwardAll.singleton.uiBehaviour.m_Group_AwardItem.GetItemByIndex(0).Data).ID, new[] { 1002, 5101 });
            InWorld.Run("click DlgLotteryAwardAll m_Button_Close");
            InWorld.Run("click DlgLottery m_Button_Close");
        }
    }
}
