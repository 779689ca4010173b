using System;
using Game.Logic;
using Game.UI;
using client.protocol;
using Game.UI.UICommon;
using Xunit;

namespace Game.Tests
{
    // Jobs 54-56 (skills, brave level, pets) against the GameServer stand-in, from the HUD.
    [Collection("Game")]
    public class GrowthJobsTests
    {
        public GrowthJobsTests()
        {
            InWorld.Enter();
            // The role is played to 15 (the brave level opens there) before any test spends money: the second main quest
            // asks for 10000.
            InWorld.PlayToLevel(15);
        }

        private static GroupData Group(byte id)
        {
            return Array.Find(RoleSkill.Instance.m_GroupDataArray, g => g.m_btGroupID == id);
        }

        private static void Learn(int row)
        {
            InWorld.Run("select DlgLearnSkill m_HoleList " + row);
            InWorld.Run("click DlgLearnSkill m_Button_Learn");
        }

        // Clicks the target and waits for the server's refusal, which the client logs with its result code.
        internal static void Refused(string target, string result)
        {
            InWorld.Run("log");
            InWorld.Run("click " + target);
            Assert.True(InWorld.Refused(result));
        }

        // The first stage played from the city as RewardJobsTests.InFirstStage plays it, on its normal difficulty (a
        // cleared stage opens on the next one).
        private static void InFirstStage(Action play)
        {
            // The main quests leave the role by the Old Guide (npc.csv: x 50, z 60), farther than the gatekeeper walk's
            // steps reach: it walks down toward the gatekeeper first.
            for (int i = 0; i < 20 && PlayerRole.Instance.Pos.z > 20f; i++)
            {
                InWorld.Run("drag DlgJoyStick1 m_Sprite_Mask -40 -90 30");
            }
            DungeonJobsTests.OpenTheFirstStage();
            InWorld.Run("click DlgEctypeEntry m_Checkbox_Common");
            InWorld.Run("click DlgEctypeEntry m_Button_Into");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgJoyStick2 300"));
            play();
            RewardJobsTests.FinishTheStage();
        }

        // 54: the role's skill dialog (the HUD's skill button) learns Whirl and raises it to rank 2 for learnskill.csv's 500
        // money; rank 3 costs 50000, more than the role has (its quests to 15 pay 20500): refused, the rank stays.
        [Fact]
        public void SkillIsLearnedAndUpgradedFromTheSkillDialog()
        {
            InWorld.Run("click DlgJoyStick3 m_Button_Skill");
            Assert.True(InWorld.Pump(() => DlgLearnSkill.singleton.IsVisibleAndPrepared()));
            int row = Array.IndexOf(RoleSkill.Instance.m_GroupDataArray, Group(2));
            Learn(row);
            Assert.True(InWorld.Pump(() => Group(2).m_btlevel == 1));
            Assert.Equal("1", DlgLearnSkill.singleton.uiBehaviour.m_Label_NowSkill.GetText());
            ulong money = RoleBag.Instance.Money;
            Learn(row);
            Assert.True(InWorld.Pump(() => Group(2).m_btlevel == 2));
            Assert.Equal(money - 500, RoleBag.Instance.Money);
            Assert.True(InWorld.EquipResult(EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY, () => Learn(row)));
            Assert.Equal(2, Group(2).m_btlevel);
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(2, InWorld.Role.SkillGroups[2]);
            }
            InWorld.Run("click DlgLearnSkill m_Button_Close");
        }

        [Fact]
        public void BraveLevelIsPromotedForPowerAndItems()
        {
            // The role at level 15 (the brave level opens) buys the two potions the first rank asks in the shop, and
            // opens the brave level from its row in the notice center.
            int potions = RoleBag.Instance.GetItemNum(1001);
            BuyOnTheSaleTab(0, 2);
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum(1001) >= potions + 2));
            InWorld.Run("click DlgTopUp m_Button_Close");
            Assert.True(InWorld.Pump(() => ((UnityEngine.Component)DlgMe_1.singleton.uiBehaviour.m_Button_Flash).gameObject.activeInHierarchy, 300));
            InWorld.Run("click DlgMe_1 m_Button_Flash");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgInform 100"));
            System.Text.RegularExpressions.Match row = System.Text.RegularExpressions.Regex.Match(InWorld.Run("show"), @"\[(\d+)\] Your brave level can rise");
            Assert.True(row.Success);
            InWorld.Run("click DlgInform m_List_Inform[" + row.Groups[1].Value + "]");
            int level = PowerRank.Instance.BraveLevel;
            Assert.Equal(1, level);
            Assert.True(InWorld.Pump(() => DlgBraveLevel.singleton.IsVisibleAndPrepared()));
            InWorld.Run("click DlgBraveLevel m_Button_Promotion");
            Assert.True(InWorld.Pump(() => DlgBraveLevelPromotion.singleton.IsVisibleAndPrepared()));
            InWorld.Run("click DlgBraveLevelPromotion m_Button_Promotion");
            Assert.True(InWorld.Pump(() => PowerRank.Instance.BraveLevel == 2 && !DlgBraveLevelPromotion.singleton.IsVisible()));
            Assert.Equal(2, PowerRank.Instance.m_DataPowerrank.Rank);

            // Rank 2 asks for more fight power and potions than the role has: refused, the rank stays.
            InWorld.Run("click DlgBraveLevel m_Button_Promotion");
            Assert.True(InWorld.Pump(() => DlgBraveLevelPromotion.singleton.IsVisibleAndPrepared()));
            Refused("DlgBraveLevelPromotion m_Button_Promotion", "WM_MSG_RESULT_FAIL");
            Assert.Equal(2, PowerRank.Instance.BraveLevel);
            if (DlgBraveLevelPromotion.singleton.IsVisible())
            {
                InWorld.Run("click DlgBraveLevelPromotion m_Button_Close");
            }
            InWorld.Run("click DlgBraveLevel m_Button_Close");
        }

        // 55: in a dungeon the head's power button opens the power award on the player's highest power and the award it
        // reached (powerrank.csv's rank 1, at 200 power); the award is taken for its two potions, a second take refused.
        [Fact]
        public void PowerAwardIsTakenOnce()
        {
            InFirstStage(() =>
            {
                InWorld.Run("click DlgMe m_Button_MainPower");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgPowerAward 50"));
                InWorld.Run("click DlgPowerAward m_Checkbox_Award");
                DlgPowerAwardBehaviour ui = DlgPowerAward.singleton.uiBehaviour;
                uint potions = 0;
                // The stage's clear may raise the level (and the power) meanwhile: the dialog follows the server's notice.
                Assert.True(InWorld.Pump(() =>
                {
                    lock (InWorld.Server.Lock)
                    {
                        potions = InWorld.Role.CountItem(1001);
                        return InWorld.Role.HighestPower.ToString() == ui.m_Label_Power.GetText();
                    }
                }));
                Assert.Equal("200", ui.m_Label_PowerTarget.GetText());
                InWorld.Run("click DlgPowerAward m_Button_Award");
                InWorld.Run("click DlgPowerAward m_Button_Award");
                Assert.True(InWorld.Pump(() => InWorld.Run("show").Contains(LocalString.Instance.Get(Game.Msg.EnumName.EGetFighterPowerAwardResultName[3])) && !ui.m_Button_Award.IsVisible()));
                lock (InWorld.Server.Lock)
                {
                    Assert.Equal(potions + 2, InWorld.Role.CountItem(1001));
                }
                InWorld.Run("click DlgPowerAward m_Button_Close");
            });
        }

        // 55: the second stage (open once the first is cleared) recommends more fight power (ectype.csv) than the role has
        // at its level: its entry opens the power notice instead of the stage, and the notice's power button opens the brave level.
        [Fact]
        public void LowPowerStageOpensThePowerNoticeAndTheBraveLevel()
        {
            InFirstStage(() => { });
            DungeonJobsTests.WalkToTheGatekeeper();
            InWorld.Run("click DlgEctypeWorld m_List_Pass01[1]");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeEntry 100"));
            InWorld.Run("click DlgEctypeEntry m_Button_Into");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypePower 100"));
            Assert.Equal("5000", DlgEctypePower.singleton.uiBehaviour.m_Label_RecommdenPower.GetText());
            Assert.True(Game.Common.Singleton<UIManager>.singleton.IsInMainCity());
            InWorld.Run("click DlgEctypePower m_Button_Power");
            Assert.True(InWorld.Pump(() => DlgBraveLevel.singleton.IsVisibleAndPrepared() && !DlgEctypePower.singleton.IsVisible()));
            InWorld.Run("click DlgBraveLevel m_Button_Close");
        }

        // A pet is starred up from its tip (the star button, then the confirm box): a pet short of petstar.csv's souls for
        // its star is refused by the tip itself, one with the souls takes its star and pays the row's money.
        [Fact]
        public void PetIsStarredUpFromItsTip()
        {
            InWorld.Run("click DlgJoyStick3 m_Button_Pet");
            Assert.True(InWorld.Pump(() => DlgPetMainUi.singleton.IsVisibleAndPrepared()));
            foreach (bool rich in new[] { false, true })
            {
                IXUIList list = DlgPetMainUi.singleton.uiBehaviour.m_Group_PetList_Get;
                int at = -1;
                for (int i = 0; i < list.Count && at < 0; i++)
                {
                    NewClientPetInfo info = list.GetItemByIndex(i).Data as NewClientPetInfo;
                    if (info != null && info.m_btStar < RolePetNew.Instance.MaxStarLevel
                        && ((int)info.m_dwSoulNum >= Game.DataPetstarManager.Instance.GetDataByStarLevel(info.m_btStar).NeedSoul) == rich) at = i;
                }
                Assert.True(at >= 0);
                InWorld.Run("select DlgPetMainUi m_Group_PetList_Get " + at);
                Assert.True(InWorld.Pump(() => DlgPetTip.singleton.IsVisibleAndPrepared()));
                NewClientPetInfo pet = list.GetItemByIndex(at).Data as NewClientPetInfo;
                byte star = pet.m_btStar;
                InWorld.Run("click DlgPetTip m_Button_Star");
                if (rich)
                {
                    Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox"));
                    InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
                    Assert.True(InWorld.Pump(() => pet.m_btStar == star + 1));
                }
                else
                {
                    Assert.True(InWorld.Pump(() => WorldJobsTests.FlyTexts().Contains(LocalString.Instance.Get("PetNew_StarUp_NoEnoughSoul"))));
                    Assert.False(DlgWorldBossConfirmBox.singleton.IsVisible());
                    Assert.Equal(star, pet.m_btStar);
                }
                InWorld.Run("click DlgPetTip m_Button_Close");
            }
            InWorld.Run("click DlgPetMainUi m_Button_Close");
        }

        // The HUD's shop: the sale tab's row bought the times given, each through the buy box.
        private static void BuyOnTheSaleTab(int row, int times)
        {
            InWorld.Run("click DlgJoyStick3 m_Button_TopUp");
            InWorld.Run("wait DlgTopUp");
            InWorld.Run("click DlgTopUp m_Checkbox_Sale");
            Assert.True(InWorld.Pump(() => ShopCommodityManager.Instance.m_ShopCommodityList.Count > 0));
            IXUIList list = DlgTopUp.singleton.uiBehaviour.m_Group_List;
            for (int i = 0; i < times; i++)
            {
                // The row once the tab has filled it and the last buy box has closed.
                Assert.True(InWorld.Pump(() => !DlgShopBuy.singleton.IsVisible() && list.Count > row && list.GetItemByIndex(row).gameObject.activeInHierarchy));
                Assert.StartsWith("clicked", InWorld.Run("click DlgTopUp m_Group_List[" + row + "]"));
                InWorld.Run("wait DlgShopBuy");
                InWorld.Run("click DlgShopBuy m_Button_Buy");
            }
        }

        // 56: two pet star stones bought in the shop's sale tab are used from their bag tip (all at once): the first pet
        // below its star limit takes two stars, and the star dialog opens with its star before the stones.
        [Fact]
        public void PetStarStonesRaiseAPetAndOpenTheStarDialog()
        {
            BuyOnTheSaleTab(3, 2);
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum(1104) == 2));
            InWorld.Run("click DlgTopUp m_Button_Close");
            InWorld.Run("click DlgJoyStick3 m_Button_Bag");
            Assert.True(InWorld.Pump(() => DlgBag.singleton.IsVisibleAndPrepared()));
            ItemJobsTests.BagTip(1104, "DlgTipButton_ItemAllUse");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgPetStar 200"));
            Assert.Equal(new[] { 6001, 3, 1 }, new[] { (int)DlgPetStar.singleton.StarUpPet.m_dwPetID, DlgPetStar.singleton.StarUpPet.m_btStar, DlgPetStar.singleton.PrevStar });
            InWorld.Run("click DlgBag m_Button_Close");
            InWorld.Run("click DlgBaseProperty m_Button_Close");
        }

        // 56: pet scraps bought in the shop compose, from the pet tip's equipment rows, into the two pieces its quality row
        // asks, each worn from its window; the tip's quality button, refused while nothing is worn, then raises the quality.
        [Fact]
        public void PetEquipmentIsComposedWornAndRaisesTheQuality()
        {
            BuyOnTheSaleTab(1, 10);
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum(1103) == 10));
            InWorld.Run("click DlgTopUp m_Button_Close");

            InWorld.Run("click DlgJoyStick3 m_Button_Pet");
            Assert.True(InWorld.Pump(() => DlgPetMainUi.singleton.IsVisibleAndPrepared()));
            IXUIList list = DlgPetMainUi.singleton.uiBehaviour.m_Group_PetList_Get;
            int at = 0;
            while (((NewClientPetInfo)list.GetItemByIndex(at).Data).m_dwPetID != 6001) at++;
            InWorld.Run("select DlgPetMainUi m_Group_PetList_Get " + at);
            Assert.True(InWorld.Pump(() => DlgPetTip.singleton.IsVisibleAndPrepared()));
            NewClientPetInfo pet = RolePetNew.Instance.GetPetInfoById(6001);
            byte quality = pet.m_btQuality;
            Refused("DlgPetTip m_Button_Quality", "WM_MSG_RESULT_NO_ITEM");
            Assert.Equal(quality, pet.m_btQuality);
            for (int slot = 0; slot < 2; slot++)
            {
                InWorld.Run("click DlgPetTip m_List_PetEquip[" + slot + "]");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgPetEquip"));
                InWorld.Run("click DlgPetEquip m_Button_Compound");
                Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum(1103) == 5 - 5 * slot));
                InWorld.Run("click DlgPetEquip m_Button_PetEquip");
                Assert.True(InWorld.Pump(() => pet.m_btEquipInfo == (2 << slot) - 1));
            }
            InWorld.Run("click DlgPetTip m_Button_Quality");
            Assert.True(InWorld.Pump(() => pet.m_btQuality == quality + 1 && pet.m_btEquipInfo == 0));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgPetQuality"));
            InWorld.Run("click DlgPetQuality m_Button_Close");
            InWorld.Run("click DlgPetTip m_Button_Close");
            InWorld.Run("click DlgPetMainUi m_Button_Close");
            Assert.False(DlgPetQuality.singleton.IsVisible());
        }
    }

    // A role of its own, which starts at level 1 and clears no stage: a pet can't be leveled above its role (pets stop at
    // level 5, GrowthJobsTests' role is at 15), and a team slot can't be bought without gold (a cleared stage pays it).
    [Collection("Game")]
    public class GrowthNewRoleJobsTests
    {
        public GrowthNewRoleJobsTests()
        {
            InWorld.Enter();
        }

        [Fact]
        public void PetsAreListedLeveledAndSentToFight()
        {
            // A new role (level 1): a pet is not leveled above its role's level; the role's levels and money come from
            // its main quests, then the pet levels up.
            InWorld.Run("click DlgJoyStick3 m_Button_Pet");
            Assert.True(InWorld.Pump(() => DlgPetMainUi.singleton.IsVisibleAndPrepared()));
            Assert.Equal(2, DlgPetMainUi.singleton.uiBehaviour.m_Group_PetList_Get.Count);
            InWorld.Run("select DlgPetMainUi m_Group_PetList_Get 1");
            Assert.True(InWorld.Pump(() => DlgPetTip.singleton.IsVisibleAndPrepared()));
            NewClientPetInfo pet = DlgPetMainUi.singleton.uiBehaviour.m_Group_PetList_Get.GetItemByIndex(1).Data as NewClientPetInfo;
            byte level = pet.m_btLevel;
            GrowthJobsTests.Refused("DlgPetTip m_Button_Upgrade", "WM_MSG_RESULT_NO_ENOUGH_LEVEL");
            Assert.Equal(level, pet.m_btLevel);
            InWorld.Run("click DlgPetTip m_Button_Close");
            InWorld.Run("click DlgPetMainUi m_Button_Close");

            InWorld.PlayToLevel(12);
            InWorld.Run("click DlgJoyStick3 m_Button_Pet");
            Assert.True(InWorld.Pump(() => DlgPetMainUi.singleton.IsVisibleAndPrepared()));
            InWorld.Run("select DlgPetMainUi m_Group_PetList_Get 1");
            Assert.True(InWorld.Pump(() => DlgPetTip.singleton.IsVisibleAndPrepared()));
            pet = DlgPetMainUi.singleton.uiBehaviour.m_Group_PetList_Get.GetItemByIndex(1).Data as NewClientPetInfo;
            InWorld.Run("click DlgPetTip m_Button_Upgrade");
            Assert.True(InWorld.Pump(() => pet.m_btLevel == level + 1));
            InWorld.Run("click DlgPetTip m_Button_Close");

            InWorld.Run("click DlgPetMainUi m_Button_Fight");
            Assert.True(InWorld.Pump(() => DlgPetFightingUi.singleton.IsVisibleAndPrepared()));
            InWorld.Run("click DlgPetFightingUi m_Fighting_Number1");
            Assert.True(InWorld.Pump(() => DlgPetBattle.singleton.IsVisibleAndPrepared()));
            int at = -1;
            InWorld.Pump(() => (at = FindPet(pet.m_dwPetID)) >= 0, 30);
            InWorld.Run("select DlgPetBattle m_List_Pet " + at);
            InWorld.Run("click DlgPetBattle m_Button_Battle");
            Assert.True(InWorld.Pump(() => RolePetNew.Instance.GetFightPetIDByIndex(0) == pet.m_dwPetID));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(pet.m_dwPetID, InWorld.Role.FightPets[0]);
            }
            InWorld.Run("click DlgPetFightingUi m_Button_Close");
            InWorld.Run("click DlgPetMainUi m_Button_Close");
        }

        private static int FindPet(uint petId)
        {
            IXUIList list = DlgPetBattle.singleton.uiBehaviour.m_List_Pet;
            for (int i = 0; i < list.Count; i++)
            {
                NewClientPetInfo info = list.GetItemByIndex(i).Data as NewClientPetInfo;
                if (info != null && info.m_dwPetID == petId) return i;
            }
            return -1;
        }

        [Fact]
        public void PetSlotUnlockWithoutGoldIsRefused()
        {
            InWorld.Run("click DlgJoyStick3 m_Button_Pet");
            Assert.True(InWorld.Pump(() => DlgPetMainUi.singleton.IsVisibleAndPrepared()));
            InWorld.Run("click DlgPetMainUi m_Button_Fight");
            Assert.True(InWorld.Pump(() => DlgPetFightingUi.singleton.IsVisibleAndPrepared()));
            Assert.False(RolePetNew.Instance.IsPosOpen(2));
            InWorld.Run("click DlgPetFightingUi m_Fighting_Number2");
            Assert.True(InWorld.Pump(() => DlgWorldBossConfirmBox.singleton.IsVisibleAndPrepared()));
            GrowthJobsTests.Refused("DlgWorldBossConfirmBox m_Button_Ok2", "WM_MSG_RESULT_NO_ENOUGH_GOLD");
            Assert.False(RolePetNew.Instance.IsPosOpen(2));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(1, InWorld.Role.PetPosInfo);
            }
            InWorld.Run("click DlgPetFightingUi m_Button_Close");
            InWorld.Run("click DlgPetMainUi m_Button_Close");
        }

        // A skill slot or skill update reply with code 0 for a pet id that the pet list doesn't hold changes nothing.
        [Fact]
        public void SkillRepliesForAnUnknownPetChangeNothing()
        {
            App.Tiles.PetManager pets = App.Tiles.PetManager.Instance();
            foreach (Action<Flags.EquipSoulData> handle in new Action<Flags.EquipSoulData>[] { pets.HandlePetExpUpdate, pets.HandleSkillUpdate })
            {
                Flags.EquipSoulData reply = new Flags.EquipSoulData();
                reply.Write(0u);
                reply.Write(987654321UL);
                reply.Write(1);
                reply.Write(5u);
                handle(reply);
            }
            Assert.Null(App.Tiles.PetManager.Instance().GetPetById(987654321UL, f.PetState.Owned));
        }

        // Removing a pet listed before the selected one leaves that same pet selected.
        [Fact]
        public void RemovingAnEarlierPetKeepsTheSelectedPet()
        {
            App.Tiles.PetManager pets = App.Tiles.PetManager.Instance();
            for (ulong id = 900001UL; id <= 900003UL; id++) pets.Pets().Add(new f.PetData { m_PetId = id });
            pets.SelectIndex(pets.Pets().Count - 1);
            Flags.EquipSoulData reply = new Flags.EquipSoulData();
            reply.Write(900001UL);
            reply.Write(5u);
            pets.HandlePetRemoved(reply);
            Assert.Equal(900003UL, pets.SelectedPetByIndex().m_PetId);
            pets.Pets().RemoveAll(p => p.m_PetId > 900000UL);
        }
    }
}
