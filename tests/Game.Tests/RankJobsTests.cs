using System;
using System.Linq;
using App.Tiles;
using Game.Logic;
using Game.UI;
using Game.UI.UICommon;
using Xunit;

namespace Game.Tests
{
    // Jobs 47 (leaderboards), 58 (ship exploration), 59 (magic box), played as a user.
    [Collection("Game")]
    public class RankJobsTests
    {
        public RankJobsTests()
        {
            InWorld.Enter();
        }

        // 47: the HUD's top button shows the level ranking, a row a role with its place, name and level, and the
        // player's own place in it.
        [Fact]
        public void TopButtonShowsTheLevelRankingAndTheOwnRank()
        {
            try
            {
                InWorld.Run("click DlgJoyStick3 m_Button_Top");
                PlayerManager pm = PlayerManager.Instance;
                Assert.True(InWorld.Pump(() => pm.Categories.ContainsKey(RankingType.RANKING_CHARACTER_LEVEL) && pm.Categories[RankingType.RANKING_CHARACTER_LEVEL].rankNum != 0));
                PlayerManager.RankingCategory level = pm.Categories[RankingType.RANKING_CHARACTER_LEVEL];
                int rank = level.rankNum;
                Assert.True(rank > 0);
                // Roles made by earlier tests may outrank the player beyond the first page.
                Assert.True(rank > level.EntriesByMode[0].Count || Login.Instance.m_RoleId == level.EntriesByMode[0][rank - 1].PlayerId);
                Assert.Equal(level.EntriesByMode[0].Count, DlgRankingList.singleton.uiBehaviour.m_List_Personal.Count);
                string shown = InWorld.Run("show");
                Assert.Contains("[0] 1 " + level.EntriesByMode[0][0].szChaName + " ", shown);
            }
            finally
            {
                DlgRankingList.singleton.SetVisible(false);
            }
        }

        // 58: in a dungeon the stick HUD's ship button opens the ship window; a free recruit of quality 3 is drawn, a ship is
        // sent to explore an area and another given a task.
        [Fact]
        public void ShipButtonOpensTheShipsAndRecruitsAMonster()
        {
            // The city's gatekeeper opens the chapter map; its first stage is entered.
            DungeonJobsTests.OpenTheFirstStage();
            InWorld.Run("click DlgEctypeEntry m_Button_Into");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgJoyStick2 300"));
            InWorld.Run("click DlgJoyStick2 m_Button_Ship");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgShipExplorationEnter 200"));
            InWorld.Run("click DlgShipExplorationEnter m_Button_Enter");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgShipExploration 50"));
            InWorld.Run("click DlgShipExploration m_Button_Gacha");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgShipExplorationGacha 200"));
            InWorld.Run("click DlgShipExplorationGacha m_Button_GachaQuality3");
            Assert.True(InWorld.Pump(() => DlgShipExplorationGacha.singleton.uiBehaviour.m_List_Member.Count == 1));
            Assert.Single(Expedition.Instance.CurExpeditionData.m_oVecMonsterDepositary);
            lock (InWorld.Server.Lock)
            {
                Assert.Single(InWorld.Role.Expedition.m_oVecMonsterDepositary);
                Assert.Equal(1, InWorld.Role.RecruitFree[3]);
            }
            InWorld.Run("click DlgShipExplorationGacha m_Button_Close");
            // The areas and tasks of csv/expedition: the first ship explores the first area; the second takes the first task.
            DlgShipExplorationBehaviour ships = DlgShipExploration.singleton.uiBehaviour;
            Assert.Equal(3, ships.m_List_World.Count);
            Assert.Equal(2, ships.m_List_Task.Count);
            InWorld.Run("click DlgShipExploration m_List_World[0]");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgShipExplorationArea 50"));
            InWorld.Run("click DlgShipExplorationArea m_Button_OK");
            Assert.True(InWorld.Pump(() => Expedition.Instance.CurExpeditionData.m_oVecShip[0].m_btAreaId == 1));
            InWorld.Run("click DlgShipExploration m_List_Ship[1]");
            InWorld.Run("click DlgShipExploration m_List_Task[0]");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait Dlg_MessageBox 50"));
            InWorld.Run("click Dlg_MessageBox m_Button_OK");
            Assert.True(InWorld.Pump(() => Expedition.Instance.CurExpeditionData.m_oVecShip[1].m_usTaskId == 1));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(24, InWorld.Role.Expedition.m_oVecShip[0].m_btDefiniteTime);
                Assert.True(InWorld.Role.Expedition.m_oVecShip[1].m_bIsTaskDoing);
            }
            InWorld.Run("click DlgShipExploration m_Button_Close");
            // The stage is played to its end: the class's next test starts in the city.
            RewardJobsTests.FinishTheStage();
        }

        // 59: beside the bag, a red gem's tip puts it into the magic box and the red gem recipe (config/magicrecipe.csv)
        // is picked; with one gem of its two its start is refused, and with a second chest's gem the match button fills
        // the slot and the start makes the bright gem for their worth (item.csv Value: two gems and a crystal).
        [Fact]
        public void MagicBoxComposesFromTheBagAndRefusesMissingMaterials()
        {
            const int RedGem = 5101, BrightGem = 5102;
            string magicBox = LocalString.Instance.Get(Localization.StringTable.CachedString3355());
            InWorld.Run("click DlgJoyStick3 m_Button_Strength");
            Assert.True(InWorld.Pump(() => DlgEquipFunction.singleton.IsVisibleAndPrepared()));
            InWorld.Run("click DlgEquipFunction m_Checkbox_MagicCase");
            Assert.True(InWorld.Pump(() => DlgMagicBox.singleton.IsVisibleAndPrepared() && DlgBag.singleton.IsVisibleAndPrepared()));
            OpenAChest();
            Assert.Equal(1, RoleBag.Instance.GetItemNum(RedGem));
            ItemJobsTests.BagTip(RedGem, magicBox);
            InWorld.Run("click DlgMagicBox m_ImageButton_Start");
            Assert.True(InWorld.Pump(() => WorldJobsTests.FlyTexts().Contains(LocalString.Instance.Get(Game.Msg.eMagicBoxResult.eMagic_Box_Not_Enough_Main.ToString()))));
            OpenAChest();
            ulong money = RoleBag.Instance.Money;
            InWorld.Run("click DlgMagicBox m_ImageButton_Quick");
            InWorld.Run("click DlgMagicBox m_ImageButton_Start");
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum(BrightGem) == 1 && RoleBag.Instance.GetItemNum(RedGem) == 0 && RoleBag.Instance.Money == money - 50));
            Assert.True(InWorld.Pump(() => DlgMagicBox.singleton.uiBehaviour.m_List_Result.GetItemByIndex(0).Data != null));
            DlgEquipFunction.singleton.SetVisible(false);
        }

        private static void OpenAChest()
        {
            ItemJobsTests.BagTip(GameServer.PlayerState.StarterChest, "DlgTipButton_ItemUse");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgItemBoxMain 100"));
            InWorld.Run("click DlgItemBoxMain m_Button_OneOpen");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgItemBoxAward 300"));
            InWorld.Run("click DlgItemBoxAward m_Button_Ok");
            if (DlgItemBoxMain.singleton.IsVisible())
            {
                InWorld.Run("click DlgItemBoxMain m_Button_Close");
            }
        }

        [Fact]
        public void MagicCaseTabOpensTheMagicBoxBesideTheBag()
        {
            InWorld.Run("click DlgJoyStick3 m_Button_Strength");
            Assert.True(InWorld.Pump(() => DlgEquipFunction.singleton.IsVisibleAndPrepared()));
            InWorld.Run("click DlgEquipFunction m_Checkbox_MagicCase");
            Assert.True(InWorld.Pump(() => DlgMagicBox.singleton.IsVisible() && DlgBag.singleton.IsVisible()));
            DlgEquipFunction.singleton.SetVisible(false);
            Assert.False(DlgMagicBox.singleton.IsVisible());
        }
    }
}
