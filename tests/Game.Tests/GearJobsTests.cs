using System;
using Game;
using Game.Logic;
using Game.UI;
using Game.UI.UICommon;
using GameServer;
using client.protocol;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    // Jobs 49 (star-up, return), 50 (gem compose), 51 (holy equipment), 52 (costumes) against the GameServer stand-in.
    // The star stones, blue gems, hero blade and holy stones come from the first stage's reward (map/ectype.csv ClearItem).
    [Collection("Game")]
    public class GearJobsTests
    {
        private const uint StarStone = 5303, BlueGem = 5103, BrightGem = 5104, HeroBlade2 = 5202, HolyStone = 5301, Crystal = 5302, HeroBlade = 5201, FlameBook = 5401;
        private static uint s_Rewarded;
        private readonly ITestOutputHelper m_Out;

        public GearJobsTests(ITestOutputHelper output)
        {
            m_Out = output;
            InWorld.Enter();
        }

        private static int Count(uint itemId)
        {
            return RoleBag.Instance.GetItemNum((byte)ECurSelBag.ECurSelBag_Pocket, (int)itemId);
        }

        // The role's first clear of the first stage (once a role), then the HUD's bag.
        private void RewardedAndInTheBag()
        {
            if (s_Rewarded != PlayerRole.Instance.Id)
            {
                DungeonJobsTests.ClearFirstStage(m_Out);
                s_Rewarded = PlayerRole.Instance.Id;
            }
            if (!DlgBag.singleton.IsVisible())
            {
                InWorld.Run("click DlgJoyStick3 m_Button_Bag");
                Assert.True(InWorld.Pump(() => DlgBag.singleton.IsVisibleAndPrepared()));
            }
        }

        // The star-up window's button, confirmed in the bind warning that an unbound item shows first.
        private static void StarUp()
        {
            InWorld.Run("click DlgEquipRisingStar m_Button_Ok");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox 50"));
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
        }

        // 49: the stage's star stone opens the star-up window from its tip, which raises the worn sword a star for money
        // and a stone until the server refuses (the level's MaxStarupLv or too few stones) and takes nothing; the worn
        // sword's tip returns it for what its row and its star's row give back.
        [Fact]
        public void TheStageStarStoneStarsTheWornSwordUpAndItsReturnPaysBack()
        {
            RewardedAndInTheBag();
            ItemJobsTests.WearTheSword();
            ulong money = RoleBag.Instance.Money;
            int stones = Count(StarStone);
            ItemJobsTests.BagTip(StarStone, "DlgTipButton_EquipRisingStar");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEquipRisingStar 100"));
            // The window keeps the equipment picked last (another role's in this process): the worn sword's row is picked.
            InWorld.Run("click DlgEquipRisingStar m_Item_Drag[0]");
            StarUp();
            Assert.True(InWorld.Pump(() => ItemJobsTests.WornSword().m_btStarlvl == 1 && Count(StarStone) == stones - 1 && RoleBag.Instance.Money == money - 200));
            bool refused = false;
            for (int star = 1; star < 5 && !refused; star++)
            {
                StarUp();
                refused = !InWorld.Pump(() => ItemJobsTests.WornSword().m_btStarlvl == star + 1, 100);
            }
            Assert.True(refused);
            byte stars = ItemJobsTests.WornSword().m_btStarlvl;
            m_Out.WriteLine(InWorld.Run("show"));
            InWorld.Run("click DlgMain m_Button_Close");
            money = RoleBag.Instance.Money;
            stones = Count(StarStone);
            DataStarup row = DataStarupManager.Instance.GetDataByStarLv(stars);
            RewardedAndInTheBag();
            ItemJobsTests.TipButton("DlgBaseProperty m_ItemList_Left", 0, "DlgTipButton_EquipReturn");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox 50"));
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
            ulong back = (ulong)(ItemManager.Instance.GetEquip((int)PlayerState.StarterSword).Equip.ReturnMoney + row.ReturnMoney);
            Assert.True(InWorld.Pump(() => RoleEquip.Instance.RoleEquipParts[0] == null && RoleBag.Instance.Money == money + back && Count(StarStone) == stones + row.ReturnItemNums));
        }

        // 50: three blue gems of the stage compose into a bright one from the gem's tip; the bright gem composes into
        // nothing, so its compose button opens no compose window.
        [Fact]
        public void TheStageBlueGemsAreComposedFromTheirTip()
        {
            RewardedAndInTheBag();
            int red = Count(BlueGem), bright = Count(BrightGem);
            ItemJobsTests.BagTip(BlueGem, "DlgTipButton_GemCompose");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgCompound 100"));
            InWorld.Run("click DlgCompound m_Button_Compound");
            Assert.True(InWorld.Pump(() => Count(BlueGem) == red - 3 && Count(BrightGem) == bright + 1));
            m_Out.WriteLine(InWorld.Run("show"));
            InWorld.Run("click DlgCompound m_Button_Close");
            ItemJobsTests.BagTip(BrightGem, "DlgTipButton_GemCompose");
            Assert.True(InWorld.Pump(() => !DlgTip.singleton.IsVisible() && WorldJobsTests.FlyTexts().Contains(LocalString.Instance.Get("Error_GemCompose_NoComposeTarget"))));
            Assert.False(DlgCompound.singleton.IsVisible());
        }

        // 50: the blue gem's tip opens the inlay window on the worn sword, whose gem list holds the bag's blue gems; a gem's
        // inlay button stages it in the open hole and OK inlays it; the hole's remove button takes it out into the bag.
        [Fact]
        public void AGemIsInlaidIntoTheWornSwordAndRemoved()
        {
            RewardedAndInTheBag();
            if (Count(BlueGem) == 0)
            {
                DungeonJobsTests.ClearFirstStage(m_Out);
                RewardedAndInTheBag();
            }
            ItemJobsTests.WearTheSword();
            int gems = Count(BlueGem);
            ItemJobsTests.BagTip(BlueGem, "DlgTipButton_GemInlay");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGemInlay 100"));
            ItemJobsTests.TipButton("DlgGemInlay m_MaterialList[0]/List_0", 0, App.Configuration.TextLocalizer.GetInstance().GetString(Localization.StringTable.CachedString2502()));
            InWorld.Run("click DlgGemInlay m_Button_Ok");
            Assert.True(InWorld.Pump(() => ItemJobsTests.WornSword().m_oVecGemID.Contains(BlueGem) && Count(BlueGem) == gems - 1));
            m_Out.WriteLine(InWorld.Run("show"));
            InWorld.Run("click DlgGemInlay m_List_Gem[0]/Button_0");
            Assert.True(InWorld.Pump(() => ItemJobsTests.WornSword().m_oVecGemID.Count == 0 && Count(BlueGem) == gems));
            DlgEquipFunction.singleton.SetVisible(false);
        }

        // 50 (rule): an inlay naming a bag slot that holds no gem is refused and inlays nothing.
        [Fact]
        public void AnInlayWithoutAGemIsRefused()
        {
            RewardedAndInTheBag();
            ItemJobsTests.WearTheSword();
            CItemData potion = RoleBag.Instance.GetFirstItemById(PlayerState.StarterPotion);
            Assert.True(InWorld.EquipResult(EMsgResult.WM_MSG_RESULT_NO_GEM, () => RoleEquip.Instance.SendMsgGemInsert(potion.m_oItemBase.m_btBagIndex, RoleEquip.Instance.RoleEquipParts[0].m_oItemBase.m_qwUniqID, false)));
            Assert.Empty(ItemJobsTests.WornSword().m_oVecGemID);
        }

        // 48: a star stone (OtherCanReturn) is returned from its tip, after the confirm, for its OtherReturnItem.
        [Fact]
        public void AStarStoneIsReturnedFromItsTipForCrystals()
        {
            RewardedAndInTheBag();
            int stones = Count(StarStone), crystals = Count(Crystal);
            ItemJobsTests.BagTip(StarStone, "DlgTipButton_EquipReturn");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox 50"));
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
            Assert.True(InWorld.Pump(() => Count(StarStone) == stones - 1 && Count(Crystal) == crystals + 2));
        }

        // 51: at level 35 the stage's hero blade comes up in the HUD's new-item shortcut, whose holy tip wears it; the HUD's
        // holy button opens the training window, whose boost tab raises it a level and whose star tab makes it the
        // next-star blade for two holy stones; the next-star blade has no further star, so a second star-up is refused. It is
        // then recast and enchanted; a second clear's blade is destroyed from the shortcut's tip.
        [Fact]
        public void AtLevel35TheStageHeroBladeIsWornFromTheShortcutBoostedAndStarredUp()
        {
            InWorld.PlayToLevel(35);
            DungeonJobsTests.ClearFirstStage(m_Out);
            Assert.True(InWorld.Pump(() => DlgJoyStick3.singleton.uiBehaviour.m_Group_Shortcut.IsVisible()));
            InWorld.Run("click DlgJoyStick3 m_Button_Shortcut");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgHolyTip 50"));
            InWorld.Run("click DlgHolyTip m_Button1");
            Assert.True(InWorld.Pump(() => RoleHolyEquip.Instance.HolyEquipParts[0] != null));
            InWorld.Run("click DlgJoyStick3 m_Button_HolyEquip");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgHolyMain 100"));
            ulong money = RoleBag.Instance.Money;
            InWorld.Run("click DlgHolyMain m_Checkbox_Intensify1");
            InWorld.Run("click DlgHolyMain m_Button_Intensify");
            Assert.True(InWorld.Pump(() => ((ItemDetail_HolyEquip)RoleHolyEquip.Instance.HolyEquipParts[0].m_oItemDetail).m_btBoostLvl == 1));
            Assert.Equal(money - (ulong)DataHolyboostManager.Instance.GetDataByBoostLv(0).CostMoney, RoleBag.Instance.Money);
            int stones = Count(HolyStone);
            InWorld.Run("click DlgHolyMain m_Checkbox_Break1");
            InWorld.Run("click DlgHolyMain m_Button_Break");
            Assert.True(InWorld.Pump(() => RoleHolyEquip.Instance.HolyEquipParts[0].m_oItemBase.m_dwItemID == HeroBlade2 && Count(HolyStone) == stones - 2));
            InWorld.Run("click DlgHolyMain m_Button_Break");
            Assert.True(InWorld.Pump(() => WorldJobsTests.FlyTexts().Contains(LocalString.Instance.Get("HolyEquip_MaxStarLevel"))));
            Assert.Equal(HeroBlade2, RoleHolyEquip.Instance.HolyEquipParts[0].m_oItemBase.m_dwItemID);
            Assert.Equal(stones - 2, Count(HolyStone));
            // The recast tab rolls new values for the row's money; its OK keeps them.
            money = RoleBag.Instance.Money;
            CItemData before = RoleHolyEquip.Instance.HolyEquipParts[0];
            InWorld.Run("click DlgHolyMain m_Checkbox_Deft1");
            InWorld.Run("click DlgHolyMain m_Button_Deft");
            Assert.True(InWorld.Pump(() => RoleBag.Instance.Money == money - (ulong)ItemManager.Instance.GetHolyEquip((int)HeroBlade2).Holyequip.RecastCostMoney));
            // The new values roll in for a second (DlgHolyMain's m_StartChangeTime), during which OK does nothing.
            System.Reflection.FieldInfo rolling = typeof(DlgHolyMain).GetField("m_StartChangeTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.True(InWorld.Pump(() => DlgHolyMain.singleton.uiBehaviour.m_Group_Right_Action2.IsVisible() && (float)rolling.GetValue(DlgHolyMain.singleton) == 0f));
            InWorld.Run("click DlgHolyMain m_Button_Ok_G1");
            Assert.True(InWorld.Pump(() => RoleHolyEquip.Instance.HolyEquipParts[0] != before));
            // The enchant tab puts the stage's skill book into the first slot (open from boost level 1).
            int books = Count(FlameBook);
            InWorld.Run("click DlgHolyMain m_Checkbox_Imbue1");
            InWorld.Run("select DlgHolyMain m_List_Equip_ImbueHole 0");
            InWorld.Run("select DlgHolyMain m_List_Equip_Bag 0");
            InWorld.Run("click DlgHolyMain m_Button_Imbue");
            InWorld.Run("click DlgHolyMain m_Button_NoSend");
            Assert.True(InWorld.Pump(() => ((ItemDetail_HolyEquip)RoleHolyEquip.Instance.HolyEquipParts[0].m_oItemDetail).m_oVecHolySkillBooks[0] == FlameBook && Count(FlameBook) == books - 1));
            m_Out.WriteLine(InWorld.Run("show"));
            InWorld.Run("click DlgHolyMain m_Button_Close");
            // A second clear brings another blade to the shortcut, whose tip destroys it, after the confirm, for a holy stone.
            DungeonJobsTests.ClearFirstStage(m_Out);
            Assert.True(InWorld.Pump(() => DlgJoyStick3.singleton.uiBehaviour.m_Group_Shortcut.IsVisible()));
            stones = Count(HolyStone);
            InWorld.Run("click DlgJoyStick3 m_Button_Shortcut");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgHolyTip 50"));
            InWorld.Run("click DlgHolyTip m_Button4");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox 50"));
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum((byte)ECurSelBag.ECurSelBag_Equip, (int)HeroBlade) == 0 && Count(HolyStone) == stones + 1));
        }

        // 52: the role screen's fashion tab shows the role and the costume every role starts with (dress.csv's Spring Coat,
        // for a week); its row wears it (then marked), the show box takes it off and puts it on again.
        [Fact]
        public void TheFashionTabWearsAndHidesTheOwnedCostume()
        {
            InWorld.Run("click DlgJoyStick3 m_Button_Strength");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgMain 50"));
            Assert.Matches(@"^\S+ visible after", InWorld.Tab("DlgMain m_Checkbox_Role", DlgFunctionRole.singleton));
            Assert.Matches(@"^\S+ visible after", InWorld.Tab("DlgFunctionRole m_Checkbox_Fashion", DlgFashion.singleton));
            DlgFashionBehaviour ui = DlgFashion.singleton.uiBehaviour;
            Assert.Equal(PlayerRole.Instance.Name, ui.m_Label_Name.GetText());
            Assert.Equal(5005, ui.m_ItemList_Left.GetItemByIndex(0).Id);
            InWorld.Run("click DlgFashion m_ItemList_Left[0]");
            Func<bool> marked = () => ui.m_ItemList_Left.GetItemByIndex(0).GetUIObject("Sprite_0").IsVisible();
            Assert.True(InWorld.Pump(() => CharacterManager.Instance.PlayerRoleDressCsvId == 5005 && marked() && ui.m_Checkbox_Show.bChecked));
            InWorld.Run("click DlgFashion m_Checkbox_Show");
            Assert.True(InWorld.Pump(() => CharacterManager.Instance.PlayerRoleDressCsvId == 0 && !marked() && !ui.m_Checkbox_Show.bChecked));
            InWorld.Run("click DlgFashion m_Checkbox_Show");
            Assert.True(InWorld.Pump(() => CharacterManager.Instance.PlayerRoleDressCsvId == 5005 && ui.m_Checkbox_Show.bChecked));
            InWorld.Run("click DlgMain m_Button_Close");
        }

        [Fact]
        public void AVipCostumeAboveTheVipLevelIsRefused()
        {
            lock (InWorld.Server.Lock) { Assert.True(InWorld.Role.VipLevel < 3); }
            ushort before = CharacterManager.Instance.PlayerRoleDressCsvId;
            Assert.True(InWorld.EquipResult(EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL, () => Client.Instance.Network.Send(new PtcC2GReq_PutOnDress { m_wDressID = 5003 })));
            Assert.Equal(before, CharacterManager.Instance.PlayerRoleDressCsvId);
        }

        [Fact]
        public void AnExpiredTimeLimitedCostumeIsRefused()
        {
            lock (InWorld.Server.Lock) { InWorld.Role.Dresses[5004] = (uint)World.Now() - 1; }
            Assert.True(InWorld.EquipResult(EMsgResult.WM_MSG_RESULT_NO_ITEM, () => Client.Instance.Network.Send(new PtcC2GReq_PutOnDress { m_wDressID = 5004 })));
            lock (InWorld.Server.Lock)
            {
                Assert.NotEqual(5004, InWorld.Role.DressId);
                InWorld.Role.Dresses.Remove(5004);
            }
        }
    }
}
