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
        // goes back to the city.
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
            InWorld.Run("click DlgPetHunting m_Button_GoOn");
            Assert.True(InWorld.Pump(() => Game.Common.Singleton<UIManager>.singleton.IsInMainCity() && !DlgMapLoading.singleton.IsVisible(), 1500));
        }

        // 28 (rule): an attempt is not sold without the gold of its price row (a new role has none); nothing is counted.
        [Fact]
        public void PetHuntBuyAttemptNeedsGold()
        {
            InWorld.Enter(true);
            Assert.Equal(0u, RoleBag.Instance.Gold);
            DlgPetTrain.singleton.BuyChallengeCountHandler(true);
            InWorld.Run("frames 20");
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(0, InWorld.Role.PetHuntBuys);
            }
        }

        // 29: the summon button's request activates imp 1 at level 1; short of level 2's experience the level-up panel's OK opens
        // the challenges as the server lists them (passed ones closed), whose refresh for the first row's gold opens them all again;
        // with that experience the same OK's level-up is granted and shown.
        [Fact]
        public void ImpActivateChallengesAndLevelUp()
        {
            InWorld.Enter();
            uint gold;
            lock (InWorld.Server.Lock) { gold = InWorld.Role.Gold; InWorld.Role.Imps.Remove(1); InWorld.Role.ImpPassed.Clear(); InWorld.Role.ImpPassed.Add(2); InWorld.Role.ImpChallengeUsed = 0; }
            try
            {
                RoleCorpseDemon.Instance.SendMsgCorpseDemonActive(1);
                Assert.True(InWorld.Pump(() => RoleCorpseDemon.Instance.IsCorpseDemonActive(1) && RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(1).m_dwLevel == 1));
                DlgDevilPetLevelEx.singleton.SetCorpseDemonInfo(1);
                DlgDevilPetLevelEx.singleton.SetVisible(true);
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgDevilPetLevelEx 200"));
                InWorld.Run("click DlgDevilPetLevelEx m_Button_Ok");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgDevilPetLevel 200"));
                DlgDevilPetLevelBehaviour ui = DlgDevilPetLevel.singleton.uiBehaviour;
                Assert.True(InWorld.Pump(() => ui.m_Label_MonsterName1.GetText() == "Ogre"));
                Assert.Equal(LocalString.Instance.Get("LocalName_ImpLevelUpPass"), ui.m_Label_Challenge2.GetText());
                Assert.NotEqual(ui.m_Label_Challenge2.GetText(), ui.m_Label_Challenge1.GetText());
                lock (InWorld.Server.Lock) { InWorld.Role.Gold = 10; InWorld.Role.ImpChallengeChanges = 0; }
                InWorld.Run("click DlgDevilPetLevel m_Button_GetList");
                Assert.True(InWorld.Pump(() => ui.m_Label_Challenge2.GetText() == ui.m_Label_Challenge1.GetText()));
                lock (InWorld.Server.Lock) { Assert.Equal(0u, InWorld.Role.Gold); }
                InWorld.Run("click DlgDevilPetLevel m_Button_Challenge3");
                Assert.True(InWorld.Pump(() => DlgDevilPetResult.singleton.IsVisibleAndPrepared(), 1500));
                InWorld.Run("click DlgDevilPetResult m_Button_Award");
                Assert.True(InWorld.Pump(() => RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(1).m_dwExp == 120 && Game.Common.Singleton<UIManager>.singleton.IsInMainCity(), 1500));
                lock (InWorld.Server.Lock) { Assert.Equal(1, InWorld.Role.ImpChallengeUsed); Assert.Contains(3u, InWorld.Role.ImpPassed); }
                DlgDevilPetLevelEx.singleton.SetVisible(true);
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgDevilPetLevelEx 200"));
                InWorld.Run("click DlgDevilPetLevelEx m_Button_Ok");
                Assert.True(InWorld.Pump(() => RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(1).m_dwLevel == 2));
                lock (InWorld.Server.Lock) { Assert.Equal(0u, InWorld.Role.Imps[1].Exp); }
            }
            finally
            {
                lock (InWorld.Server.Lock) { InWorld.Role.Gold = gold; InWorld.Role.Imps.Remove(1); InWorld.Role.ImpPassed.Clear(); InWorld.Role.ImpChallengeUsed = 0; JobHandlers.SendMoney(InWorld.Role.Online, InWorld.Role); }
                DlgDevilPetResult.singleton.SetVisible(false);
                DlgDevilPetLevel.singleton.SetVisible(false);
                DlgDevilPetLevelEx.singleton.SetVisible(false);
            }
        }

        // 29 (rule): with the day's challenges used up, a challenge's stage is refused; no run starts, nothing is counted.
        [Fact]
        public void ImpChallengesExhaustedRefused()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock) { InWorld.Role.Imps[1] = new PlayerState.Imp(); InWorld.Role.ImpLevelling = 1; InWorld.Role.ImpPassed.Clear(); InWorld.Role.ImpChallengeUsed = PlayerState.ImpChallengeFull; }
            try
            {
                Client.Instance.Network.Send(new PtcC2GReq_EnterSingleEctype { m_wEctypeID = 401 });
                InWorld.Run("frames 60");
                lock (InWorld.Server.Lock) { Assert.Equal(0, InWorld.Role.RunEctype); Assert.Equal(PlayerState.ImpChallengeFull, InWorld.Role.ImpChallengeUsed); }
            }
            finally
            {
                lock (InWorld.Server.Lock) { InWorld.Role.Imps.Remove(1); InWorld.Role.ImpChallengeUsed = 0; }
            }
        }

        // 29: the confirm box's buy of a challenge is refused without the gold of its cost row; nothing is counted.
        [Fact]
        public void ImpBuyChallengeWithoutGoldRefused()
        {
            InWorld.Enter();
            uint gold;
            lock (InWorld.Server.Lock) { gold = InWorld.Role.Gold; InWorld.Role.Gold = 0; InWorld.Role.ImpChallengeBuys = 0; }
            int bought = RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeBuyNum;
            try
            {
                DlgDevilPetConfirmBox.singleton.SetVisible(true);
                InWorld.Run("click DlgDevilPetConfirmBox m_Button_NoSend");
                InWorld.Run("frames 20");
                lock (InWorld.Server.Lock) { Assert.Equal(0, InWorld.Role.ImpChallengeBuys); }
                Assert.Equal(bought, RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeBuyNum);
            }
            finally
            {
                lock (InWorld.Server.Lock) { InWorld.Role.Gold = gold; }
                DlgDevilPetConfirmBox.singleton.SetVisible(false);
            }
        }

        // 29: an imp not activated is refused the fight; once activated, the imp sent is the one fighting after the reply.
        [Fact]
        public void ImpFightNeedsActivation()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock) { InWorld.Role.Imps.Remove(1); InWorld.Role.ImpFighting = 0; }
            try
            {
                RoleCorpseDemon.Instance.SendMsgCorpseDemonFight(1);
                InWorld.Run("frames 20");
                lock (InWorld.Server.Lock) { Assert.Equal(0, InWorld.Role.ImpFighting); }
                Assert.False(RoleCorpseDemon.Instance.IsCorpseDemonFight(1));
                RoleCorpseDemon.Instance.SendMsgCorpseDemonActive(1);
                Assert.True(InWorld.Pump(() => RoleCorpseDemon.Instance.IsCorpseDemonActive(1)));
                RoleCorpseDemon.Instance.SendMsgCorpseDemonFight(1);
                Assert.True(InWorld.Pump(() => RoleCorpseDemon.Instance.IsCorpseDemonFight(1)));
                lock (InWorld.Server.Lock) { Assert.Equal(1, InWorld.Role.ImpFighting); }
            }
            finally
            {
                RoleCorpseDemon.Instance.SendMsgCorpseDemonRest(1);
                InWorld.Pump(() => !RoleCorpseDemon.Instance.IsCorpseDemonFight(1));
                lock (InWorld.Server.Lock) { InWorld.Role.Imps.Remove(1); InWorld.Role.ImpFighting = 0; }
            }
        }
    }
}
