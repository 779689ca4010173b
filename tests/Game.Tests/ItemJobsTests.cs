using System;
using Game.Logic;
using Game.UI;
using Game.UI.UICommon;
using GameServer;
using client.protocol;
using Xunit;

namespace Game.Tests
{
    // Jobs 48-49 (bag, equipment) played from the HUD's bag: the item rows open their tips, whose buttons use, sell,
    // wear, remove and send the worn part to the workshop, where it is enhanced.
    [Collection("Game")]
    public class ItemJobsTests
    {
        public ItemJobsTests()
        {
            InWorld.Enter();
            // The role screen's bag beside the role's equipment (a bag left open by another window lacks it).
            if (!DlgBag.singleton.IsVisible() || !DlgBaseProperty.singleton.IsVisible())
            {
                InWorld.Run("click DlgJoyStick3 m_Button_Bag");
                Assert.True(InWorld.Pump(() => DlgBag.singleton.IsVisibleAndPrepared() && DlgBaseProperty.singleton.IsVisibleAndPrepared()));
            }
        }

        private static ushort ServerCount(uint itemId)
        {
            lock (InWorld.Server.Lock)
            {
                CItemData it = Array.Find(InWorld.Role.Pocket, x => x != null && x.m_oItemBase.m_dwItemID == itemId && x.m_oItemBase.m_wItemCount > 0);
                return it == null ? (ushort)0 : it.m_oItemBase.m_wItemCount;
            }
        }

        // The row of a list whose text (a tip button's caption) or item id matches.
        private static int RowOf(IXUIList list, Func<IXUIListItem, bool> match)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (match(list.GetItemByIndex(i)))
                {
                    return i;
                }
            }
            return -1;
        }

        // Clicks the bag row of the item, then the tip's button with the caption.
        internal static void TipButton(string list, int row, string caption)
        {
            InWorld.Run("click " + list + "[" + row + "]");
            Assert.True(InWorld.Pump(() => DlgTip.singleton.IsVisibleAndPrepared() && DlgTip.singleton.uiBehaviour.m_List_Button_Function.Count > 0));
            int button = RowOf(DlgTip.singleton.uiBehaviour.m_List_Button_Function, b => ((XUIListItem)b).GetText() == caption);
            Assert.True(button >= 0, caption + " is not among the tip's buttons");
            InWorld.Run("click DlgTip m_List_Button_Function[" + button + "]/Button_Function");
        }

        // The item's tip from the bag page that shows it (a role that cleared a stage holds more than a page of items).
        internal static void BagTip(uint itemId, string caption)
        {
            IXUIList rows = DlgBag.singleton.uiBehaviour.m_List_Item;
            for (int i = 0; i < 50 && RoleBag.Instance.CurPageIdxOfBag > 0; i++)
            {
                InWorld.Run("click DlgBag m_Button_PrePage");
            }
            for (int page = 0; page < RoleBag.Instance.MaxPageCount[RoleBag.Instance.CurrentPackType] && RowOf(rows, r => r.Data != null && r.Id == (int)itemId) < 0; page++)
            {
                InWorld.Run("click DlgBag m_Button_NextPage");
            }
            int row = RowOf(rows, r => r.Data != null && r.Id == (int)itemId);
            Assert.True(row >= 0);
            TipButton("DlgBag m_List_Item", row, caption);
        }

        internal static ItemDetail_Equip WornSword()
        {
            CItemData worn = RoleEquip.Instance.RoleEquipParts[0];
            return worn == null ? null : (ItemDetail_Equip)worn.m_oItemDetail;
        }

        // The worn sword, put on from its bag tip when it is not worn yet.
        internal static void WearTheSword()
        {
            if (WornSword() == null)
            {
                BagTip(PlayerState.StarterSword, "DlgTipButton_Equip");
                Assert.True(InWorld.Pump(() => WornSword() != null && DlgBaseProperty.singleton.uiBehaviour.m_ItemList_Left.GetItemByIndex(0).Data != null));
            }
        }

        [Fact]
        public void BagOpensFromHudWithTheStarterItems()
        {
            Assert.NotNull(RoleBag.Instance.GetFirstItemById(PlayerState.StarterPotion));
            Assert.Equal(RoleBag.Instance.Money.ToString(), DlgBag.singleton.uiBehaviour.m_Label_Money.GetText());
            InWorld.Run("click DlgBag m_Button_Close");
            InWorld.Run("click DlgBaseProperty m_Button_Close");
            Assert.False(DlgBag.singleton.IsVisible());
        }

        // 48: the chest's tip opens the chest window, whose single opening opens one chest; the award window shows what it
        // gave (the stand-in's loot table: a red gem and two crystals), which is in the bag.
        [Fact]
        public void AChestIsOpenedFromItsTipAndShowsWhatItGave()
        {
            ushort chests = ServerCount(PlayerState.StarterChest);
            int gems = RoleBag.Instance.GetItemNum(5101);
            Assert.True(chests > 0);
            BagTip(PlayerState.StarterChest, "DlgTipButton_ItemUse");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgItemBoxMain 100"));
            InWorld.Run("click DlgItemBoxMain m_Button_OneOpen");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgItemBoxAward 300"));
            IXUIList got = DlgItemBoxAward.singleton.uiBehaviour.m_Group_ItemTen;
            Assert.Equal(5101, ((Game.Item)got.GetItemByIndex(0).Data).Base.ID);
            Assert.Equal("2", ((XUIListItem)got.GetItemByIndex(1)).GetText());
            Assert.Equal(gems + 1, RoleBag.Instance.GetItemNum(5101));
            Assert.Equal(chests - 1, ServerCount(PlayerState.StarterChest));
            InWorld.Run("click DlgItemBoxAward m_Button_Ok");
            InWorld.Run("click DlgItemBoxMain m_Button_Close");
        }

        // 48: the bag's fifth page holds the slots past the pocket's 40: a click on the first shows its buybag.csv price (10
        // gold) in the confirm box, whose OK is refused without gold; with gold from the first stage it opens the slot.
        [Fact]
        public void ALockedBagSlotIsRefusedWithoutGoldAndBoughtWithIt()
        {
            Action unlock = () =>
            {
                while (RoleBag.Instance.CurPageIdxOfBag < 4) InWorld.Run("click DlgBag m_Button_NextPage");
                InWorld.Run("click DlgBag m_List_Item[4]");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox 100"));
                Assert.Contains("for 10 gold", DlgWorldBossConfirmBox.singleton.uiBehaviour.m_LabelInfo1.GetText());
                InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
            };
            Func<uint> gold = () => { lock (InWorld.Server.Lock) { return InWorld.Role.Gold; } };
            Assert.True(gold() < 10);
            unlock();
            // The server's refusal offers gold instead.
            Assert.True(InWorld.Pump(() => DlgWorldBossConfirmBox.singleton.IsVisibleAndPrepared() && DlgWorldBossConfirmBox.singleton.uiBehaviour.m_LabelInfo1.GetText() == LocalString.Instance.Get("Shop_BuyUnlockGold_Confirm")));
            Assert.Equal(40, RoleBag.Instance.GetBagCapacity(0));
            InWorld.Run("click DlgBag m_Button_Close");
            InWorld.Run("click DlgBaseProperty m_Button_Close");
            ShopJobsTests.EarnGold();
            uint had = gold();
            InWorld.Run("click DlgJoyStick3 m_Button_Bag");
            Assert.True(InWorld.Pump(() => DlgBag.singleton.IsVisibleAndPrepared()));
            unlock();
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetBagCapacity(0) == 41));
            Assert.Equal(had - 10, gold());
        }

        // 48: the potion's tip sells the stack after the confirm box; a "no" in the box keeps it (the harmless mistake).
        [Fact]
        public void APotionIsSoldFromItsTipAfterTheConfirm()
        {
            ushort count = ServerCount(PlayerState.StarterPotion);
            Assert.True(count > 0);
            ulong money = RoleBag.Instance.Money;
            BagTip(PlayerState.StarterPotion, "DlgTipButton_ItemSell");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox 100"));
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_No2");
            // Nothing answers a "no": a sale sent by it would reach the server within these frames.
            InWorld.Pump(() => ServerCount(PlayerState.StarterPotion) != count, 20);
            Assert.Equal(count, ServerCount(PlayerState.StarterPotion));
            BagTip(PlayerState.StarterPotion, "DlgTipButton_ItemSell");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox 100"));
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum((int)PlayerState.StarterPotion) == 0 && RoleBag.Instance.Money > money));
            Assert.Equal(0, ServerCount(PlayerState.StarterPotion));
        }

        // 49: the sword is worn from its bag tip; the worn part's tip sends it to the workshop, whose OK enhances it for money.
        [Fact]
        public void TheSwordIsWornFromItsTipAndEnhancedInTheWorkshop()
        {
            WearTheSword();
            Assert.Equal(0, RoleBag.Instance.GetItemNum((byte)ECurSelBag.ECurSelBag_Pocket, (int)PlayerState.StarterSword));
            byte level = WornSword().m_btBoostLvl;
            ulong money;
            lock (InWorld.Server.Lock)
            {
                money = InWorld.Role.Money;
            }
            TipButton("DlgBaseProperty m_ItemList_Left", 0, "DlgTipButton_EquipForge");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEquipIntensify 100"));
            InWorld.Run("click DlgEquipIntensify m_Button_Ok");
            Assert.True(InWorld.Pump(() => WornSword().m_btBoostLvl == level + 1));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(money - (level + 1UL) * GameServer.Jobs.ItemHandlers.BoostCostPerLevel, InWorld.Role.Money);
            }
            DlgEquipFunction.singleton.SetVisible(false);
        }

        // 49: the worn part's tip takes it off into the bag.
        [Fact]
        public void TheWornSwordIsTakenOffFromItsTip()
        {
            WearTheSword();
            TipButton("DlgBaseProperty m_ItemList_Left", 0, "DlgTipButton_UnEquip");
            Assert.True(InWorld.Pump(() => RoleEquip.Instance.RoleEquipParts[0] == null && RoleBag.Instance.GetItemNum((byte)ECurSelBag.ECurSelBag_Pocket, (int)PlayerState.StarterSword) == 1));
        }
    }
}
