using System.Collections.Generic;
using Game.Logic;
using Game.UI;
using GameServer;
using GameServer.Jobs;
using client.protocol;
using Xunit;

namespace Game.Tests
{
    // JOBS.md 28-29: pet hunting, imps.
    [Collection("Game")]
    public class HuntJobsTests
    {
        private readonly Xunit.Abstractions.ITestOutputHelper m_Out;

        public HuntJobsTests(Xunit.Abstractions.ITestOutputHelper output)
        {
            m_Out = output;
        }

        // 28: the notice center (DlgMe_1's notice button) lists the waiting pet hunts; its row opens pet training, whose
        // first boss is fought from its row: the stage won costs an attempt and pays its drop, and the result's continue
        // goes back to the city; the beaten boss is then swept from its row, and the sweep window shows the run.
        [Fact]
        public void PetHuntFromTheNoticeCenter()
        {
            InWorld.Enter();
            // The notice button shows once the center has counted a notice.
            Assert.True(InWorld.Pump(() => ((UnityEngine.Component)DlgMe_1.singleton.uiBehaviour.m_Button_Flash).gameObject.activeInHierarchy, 300));
            Assert.StartsWith("clicked", InWorld.Run("click DlgMe_1 m_Button_Flash"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgInform 100"));
            m_Out.WriteLine(InWorld.Run("show"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgInform m_List_Inform[0]"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgPetTrain 200"));
            Assert.True(InWorld.Pump(() => DlgPetTrain.singleton.uiBehaviour.m_List_Boss.Count == 2));
            Assert.True(DlgPetTrain.singleton.IsHuntBossUnLock(1));
            Assert.False(DlgPetTrain.singleton.IsHuntBossUnLock(2));
            int potions = RoleBag.Instance.GetItemNum(1001);
            InWorld.Run("click DlgPetTrain m_List_Boss[0]");
            Assert.StartsWith("clicked", InWorld.Run("click DlgPetTrain m_Button_PetHunting"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgPetHunting 1500"));
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum(1001) == potions + 1));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(PlayerState.PetHuntFull - 1, InWorld.Role.PetHuntLeft);
                Assert.Contains(1, InWorld.Role.PetHuntBeaten);
            }
            Assert.True(ResultAfterTheMap(() => DlgPetHunting.singleton.IsVisible()));
            InWorld.Run("click DlgPetHunting m_Button_GoOn");
            Assert.True(InWorld.Pump(() => Game.Common.Singleton<UIManager>.singleton.IsInMainCity() && !DlgMapLoading.singleton.IsVisible(), 1500));

            // The beaten boss is swept: the sweep window that the sweep button set up shows the run's stage and its drop.
            OpenPetTraining();
            InWorld.Run("click DlgPetTrain m_List_Boss[0]");
            Assert.StartsWith("clicked", InWorld.Run("click DlgPetTrain m_Button_Sweep"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgSweepProcess 300"));
            m_Out.WriteLine(InWorld.Run("show"));
            Assert.Equal(9101u, DlgSweepProcess.singleton.m_EctypeID);
            Assert.Equal(1001u, DlgSweepProcess.singleton.m_RaidAwardList[0].m_oVecItem[0].m_dwItemID);
            Assert.True(DlgSweepProcess.singleton.uiBehaviour.m_Group_Item1.GetItemByIndex(0).IsVisible());
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum(1001) == potions + 2));
            Assert.True(InWorld.Pump(() => DlgSweepProcess.singleton.uiBehaviour.m_Button_Over.IsVisible(), 300));
            InWorld.Run("click DlgSweepProcess m_Button_Over");
            InWorld.Run("click DlgPetTrain m_Button_Close");
        }

        // 28: pet training's add button asks to buy an attempt for its price row's gold; confirmed by a role without gold
        // (no test of this class earns any), it is refused and nothing is counted.
        [Fact]
        public void PetHuntBuyAttemptNeedsGold()
        {
            InWorld.Enter();
            Assert.Equal(0u, RoleBag.Instance.Gold);
            OpenPetTraining();
            InWorld.Run("click DlgPetTrain m_Button_Add");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox"));
            InWorld.Run("log");
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
            Assert.True(InWorld.Refused("WM_MSG_RESULT_NO_ENOUGH_GOLD"));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(0, InWorld.Role.PetHuntBuys);
            }
            InWorld.Run("click DlgPetTrain m_Button_Close");
        }

        // 29: at the devil's level the HUD's devil button opens the devil window; its servant tab lists the six imps
        // (devil/imp.csv) and its summon activates imp 1.
        // Its level-up button opens the level-up panel, whose OK (short of level 2's experience) opens the challenges as the
        // server lists them; each challenge's stage played and won gives the imp its experience (two are needed), and the
        // same OK then grants the level-up; its battle button sends it to fight.
        [Fact]
        public void ImpSummonedChallengedAndLevelledUp()
        {
            InWorld.Enter();
            InWorld.PlayToLevel(GameServer.PlayerState.SystemOpenLevel[8]);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgJoyStick3 300"));
            OpenServants();
            string shown = InWorld.Run("show");
            m_Out.WriteLine(shown);
            for (int id = 1; id <= 6; id++)
            {
                Assert.Contains(" Label_ServantS (XUILabel): " + Game.DataImpManager.Instance.GetDataByID(id).Name + "\n", shown.Replace("\r", ""));
            }
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Servant_Drag[0]"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Button_Summon"));
            Assert.True(InWorld.Pump(() => RoleCorpseDemon.Instance.IsCorpseDemonActive(1) && RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(1).m_dwLevel == 1));
            for (int challenge = 1; challenge <= 2; challenge++)
            {
                if (challenge > 1)
                {
                    OpenServants();
                }
                Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Button_GoLevel"));
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgDevilPetLevelEx 200"));
                InWorld.Run("click DlgDevilPetLevelEx m_Button_Ok");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgDevilPetLevel 200"));
                DlgDevilPetLevelBehaviour ui = DlgDevilPetLevel.singleton.uiBehaviour;
                Assert.True(InWorld.Pump(() => ui.m_Label_MonsterName1.GetText() == "Ogre"));
                m_Out.WriteLine(InWorld.Run("show"));
                InWorld.Run("click DlgDevilPetLevel m_Button_Challenge" + challenge);
                Assert.True(InWorld.Pump(() => DlgDevilPetResult.singleton.IsVisibleAndPrepared(), 1500));
                Assert.True(ResultAfterTheMap(() => DlgDevilPetResult.singleton.IsVisible()));
                InWorld.Run("click DlgDevilPetResult m_Button_Award");
                Assert.True(InWorld.Pump(() => Game.Common.Singleton<UIManager>.singleton.IsInMainCity() && !DlgMapLoading.singleton.IsVisible(), 1500));
            }
            Assert.True(InWorld.Pump(() => RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(1).m_dwExp == 140));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(2, InWorld.Role.ImpChallengeUsed);
            }
            OpenServants();
            InWorld.Run("click DlgDevilManFunction m_Button_GoLevel");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgDevilPetLevelEx 200"));
            InWorld.Run("click DlgDevilPetLevelEx m_Button_Ok");
            Assert.True(InWorld.Pump(() => RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(1).m_dwLevel == 2));
            OpenServants();
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Button_GoBattle"));
            Assert.True(InWorld.Pump(() => RoleCorpseDemon.Instance.IsCorpseDemonFight(1)));
            InWorld.Run("click DlgDevilManFunction m_Button_Close");
        }

        // The notice center's pet hunt row opens pet training with its bosses.
        private static void OpenPetTraining()
        {
            Assert.True(InWorld.Pump(() => ((UnityEngine.Component)DlgMe_1.singleton.uiBehaviour.m_Button_Flash).gameObject.activeInHierarchy, 300));
            InWorld.Run("click DlgMe_1 m_Button_Flash");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgInform 100"));
            InWorld.Run("click DlgInform m_List_Inform[0]");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgPetTrain 200"));
            Assert.True(InWorld.Pump(() => DlgPetTrain.singleton.uiBehaviour.m_List_Boss.Count == 2));
        }

        // The HUD's devil button, then the devil window's servant tab.
        private static void OpenServants()
        {
            if (!DlgDevilManFunction.singleton.IsVisible())
            {
                Assert.StartsWith("clicked", InWorld.Run("click DlgJoyStick3 m_Button_Majin"));
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgDevilManFunction 100"));
            }
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Checkbox_Servant"));
        }

        // A single stage's result is clicked once the stage's map has loaded (the load's end hides what showed before it).
        private static bool ResultAfterTheMap(System.Func<bool> shown)
        {
            return InWorld.Pump(() => !SceneManager.Instance.NeedLoadMap && !DlgMapLoading.singleton.IsVisible() && shown(), 300);
        }

        // 29 (rule): the confirm box's buy of a challenge is refused without the gold of its cost row (the class's role has
        // none); nothing is counted.
        [Fact]
        public void ImpBuyChallengeWithoutGoldRefused()
        {
            InWorld.Enter();
            Assert.Equal(0u, RoleBag.Instance.Gold);
            int bought = RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeBuyNum;
            DlgDevilPetConfirmBox.singleton.SetVisible(true);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgDevilPetConfirmBox"));
            InWorld.Run("log");
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilPetConfirmBox m_Button_NoSend"));
            Assert.True(InWorld.Refused("WM_MSG_RESULT_NO_ENOUGH_GOLD"));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(0, InWorld.Role.ImpChallengeBuys);
            }
            Assert.Equal(bought, RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeBuyNum);
            DlgDevilPetConfirmBox.singleton.SetVisible(false);
        }

        // 29 (rule): an imp not activated (imp 2: the imp test activates imp 1 alone) is refused the fight; the fighting imp
        // stays as it was.
        [Fact]
        public void ImpFightNeedsActivation()
        {
            InWorld.Enter();
            byte fighting;
            lock (InWorld.Server.Lock)
            {
                fighting = InWorld.Role.ImpFighting;
            }
            InWorld.Run("log");
            RoleCorpseDemon.Instance.SendMsgCorpseDemonFight(2);
            Assert.True(InWorld.Refused("WM_MSG_RESULT_FAIL"));
            Assert.False(RoleCorpseDemon.Instance.IsCorpseDemonFight(2));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(fighting, InWorld.Role.ImpFighting);
            }
        }
    }
}
