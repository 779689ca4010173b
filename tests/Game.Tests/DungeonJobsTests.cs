using Game.Common;
using Game.Logic;
using Game.UI;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    // JOBS.md 18-20: story dungeons entered from the city, the reward card flip, the sweep.
    [Collection("Game")]
    public class DungeonJobsTests
    {
        private const int FirstStage = 101;
        private readonly ITestOutputHelper m_Out;

        public DungeonJobsTests(ITestOutputHelper output)
        {
            m_Out = output;
        }

        // The city's gatekeeper (the dungeon-entry NPC of npc.csv, at x 20, z 0) stands right of the spawn: the stick walks
        // the role to it, and coming near it opens the chapter map.
        public static void WalkToTheGatekeeper()
        {
            UnityEngine.Vector3 gate = new UnityEngine.Vector3(20f, 0f, 0f);
            // Still beside it after an earlier visit: a few steps away first, so that coming back is coming near.
            for (int i = 0; i < 6 && UnityEngine.Vector3.Distance(Flat(PlayerRole.Instance.Pos), gate) < 6f; i++)
            {
                InWorld.Run("drag DlgJoyStick1 m_Sprite_Mask -100 0 30");
            }
            for (int i = 0; i < 30 && !DlgEctypeWorld.singleton.IsVisible(); i++)
            {
                UnityEngine.Vector3 way = (gate - Flat(PlayerRole.Instance.Pos)).normalized * 100f;
                InWorld.Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "drag DlgJoyStick1 m_Sprite_Mask {0:0} {1:0} 20", way.x, way.z));
                InWorld.Run("wait DlgEctypeWorld 20");
            }
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeWorld 10"));
        }

        private static UnityEngine.Vector3 Flat(UnityEngine.Vector3 v)
        {
            return new UnityEngine.Vector3(v.x, 0f, v.z);
        }

        // The chapter map's first stage row, then its entry dialog.
        public static void OpenTheFirstStage()
        {
            WalkToTheGatekeeper();
            Assert.StartsWith("clicked", InWorld.Run("click DlgEctypeWorld m_List_Pass01[0]"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeEntry 100"));
        }

        private static bool InCity()
        {
            return InWorld.Pump(() => Singleton<UIManager>.singleton.IsInMainCity() && !DlgMapLoading.singleton.IsVisible(), 1500);
        }

        // 18-19: from the city into the first stage, through its rooms to the result; one of the ten cards is flipped and
        // its reward arrives as the player is taken back to the city.
        public static void ClearFirstStage(ITestOutputHelper output)
        {
            OpenTheFirstStage();
            // A cleared stage opens on its next difficulty: the normal one is played again.
            InWorld.Run("click DlgEctypeEntry m_Checkbox_Common");
            Assert.StartsWith("clicked", InWorld.Run("click DlgEctypeEntry m_Button_Into"));
            // The attack button is pressed until the result shows (the rooms clear on entry: no hit lands, README job 13).
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgJoyStick2 500"));
            for (int i = 0; i < 300 && !DlgEctypeWin.singleton.IsVisible(); i++)
            {
                InWorld.Run("click DlgJoyStick2 m_Sprite_attack");
                InWorld.Run("wait DlgEctypeWin 5");
            }
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeWin 10"));
            output.WriteLine(InWorld.Run("show"));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(DlgEctypeWin.singleton.EctypeStar, (uint)InWorld.Role.EctypeStars[FirstStage]);
            }
            InWorld.Run("click DlgEctypeWin m_Button_GoOn");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgAwardCard 300"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgAwardCard m_CardList[2]"));
            Assert.True(InWorld.Pump(() => DlgAwardCard.singleton.m_ServerDrawCardInfo.Count == 1));
            Assert.True(InCity());
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(0, InWorld.Role.RunEctype);
                Assert.Equal(GameServer.Jobs.DungeonHandlers.CardCount - 1, InWorld.Role.RunCards.Count);
            }
        }

        // 18-20: the first stage is cleared and a card flipped; back at the gatekeeper, the three-star stage is swept: the
        // run's rewards are shown and its action points paid.
        [Fact]
        public void StoryDungeonFromTheCityClearedFlippedAndSwept()
        {
            InWorld.Enter();
            ClearFirstStage(m_Out);

            OpenTheFirstStage();
            // The cleared normal stage opens on its next difficulty (the elite one): back to normal, then sweep.
            InWorld.Run("click DlgEctypeEntry m_Checkbox_Common");
            uint ap = PlayerRole.Instance.ActionPointNum;
            Assert.StartsWith("clicked", InWorld.Run("click DlgEctypeEntry m_Button_OneSweep"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgSweepProcess 300"));
            m_Out.WriteLine(InWorld.Run("show"));
            Assert.Single(DlgSweepProcess.singleton.m_RaidAwardList);
            Assert.True(InWorld.Pump(() => PlayerRole.Instance.ActionPointNum == ap - 5));
            InWorld.Run("click DlgSweepProcess m_Button_Over");
            InWorld.Run("click DlgEctypeEntry m_Button_Return");
            InWorld.Run("click DlgEctypeWorld m_Button_Close");
        }
    }

    // A role below the next stage's level 10: a class of its own, as the clear and sweep of the class above take its role
    // to that level.
    [Collection("Game")]
    public class DungeonLevelJobsTests
    {
        private readonly ITestOutputHelper m_Out;

        public DungeonLevelJobsTests(ITestOutputHelper output)
        {
            m_Out = output;
        }

        // 18 (rule): the next stage above the player's level opens the level notice instead of its entry, and the notice
        // offers the sweep of the cleared stage as the server suggests it.
        [Fact]
        public void StageAboveThePlayersLevelShowsTheGuide()
        {
            // The class's new role: the first stage's clear raises it, yet not to the next stage's level 10.
            InWorld.Enter();
            DungeonJobsTests.ClearFirstStage(m_Out);
            DungeonJobsTests.WalkToTheGatekeeper();
            InWorld.Run("click DlgEctypeWorld m_List_Pass01[1]");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeLevel 100"));
            Assert.False(DlgEctypeEntry.singleton.IsVisible());
            // The sweep is offered once the server's suggestion comes.
            Assert.True(InWorld.Pump(() => ((XUIButton)DlgEctypeLevel.singleton.uiBehaviour.m_Level05).IsEnable()));
            m_Out.WriteLine(InWorld.Run("show"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgEctypeLevel m_Level05"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeWorld 100"));
            InWorld.Run("click DlgEctypeWorld m_Button_Close");
        }
    }
}
