using Game.Logic;
using Game.UI;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    // JOBS.md 24-25: the activity hub (a daily row to the survival trial; the bargain trial from a refused stage is played
    // in SoloJobsTests), the festival.
    [Collection("Game")]
    public class ActivityJobsTests
    {
        private readonly ITestOutputHelper m_Out;

        public ActivityJobsTests(ITestOutputHelper output)
        {
            m_Out = output;
        }

        // 24: the HUD's Activity button asks for the list; the window opens with the server's activities as daily rows
        // (one a listed activity), each with the runs its stage allows a day; the event tab holds the one of category 2.
        [Fact]
        public void ActivityButtonOpensTheListOfActivities()
        {
            InWorld.Enter();
            m_Out.WriteLine(InWorld.Run("click DlgJoyStick3 m_Button_Activity"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgActivity 300"));
            m_Out.WriteLine(InWorld.Run("show"));
            Assert.Equal(4, Activity.Instance.ActivityList.Count);
            Assert.Equal(4, DlgActivity.singleton.uiBehaviour.m_List_Activity3.Count);
            Assert.Equal(5, Activity.Instance.ActivityList.Find(a => a.m_dwID == 1).m_wTotalCount);
            Assert.True(Activity.Instance.CanPlayActivity());
            m_Out.WriteLine(InWorld.Run("click DlgActivity m_Checkbox_3Activity"));
            Assert.Equal(1, DlgActivity.singleton.uiBehaviour.m_List_Activity.Count);
            InWorld.Run("click DlgActivity m_Button_Close");
            Assert.False(DlgActivity.singleton.IsVisible());
        }

        // 24: a daily row's take walks the role to the dungeon gate (the gatekeeper npc), whose nearness opens the chapter
        // map; the first stage's master tier, paid in diamonds the new role lacks, is refused, and the refusal's way (the
        // criteria dialog) opens the diamond trial's confirm box, whose solo challenge plays the survival trial (202) until
        // its clock ends; its result shows the time held out and its reward is paid on the way back to the city.
        [Fact]
        public void DailyRowLeadsToTheGateWhereTheSurvivalTrialIsPlayed()
        {
            InWorld.Enter();
            InWorld.Run("frames 30");
            InWorld.Run("click DlgJoyStick3 m_Button_Activity");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgActivity 300"));
            if (!DlgActivity.singleton.uiBehaviour.m_Checkbox_1Activeness.bChecked)
            {
                InWorld.Run("click DlgActivity m_Checkbox_1Activeness");
            }
            InWorld.Run("click DlgActivity m_List_Activity3[2]");
            Assert.StartsWith("clicked", InWorld.Run("click DlgActivity m_ImageButton_Take3"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeWorld 1000"));
            m_Out.WriteLine(InWorld.Run("show").Split('\n')[0]);
            InWorld.Run("click DlgEctypeWorld m_List_Pass01[0]");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeEntry 100"));
            InWorld.Run("click DlgEctypeEntry m_Checkbox_Master");
            InWorld.Run("click DlgEctypeEntry m_Button_Into");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeCriteria 300"));
            InWorld.Run("click DlgEctypeCriteria m_Button_Go");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgActivityConfirmBox 300"));
            Assert.Equal("Diamond Trial", DlgActivityConfirmBox.singleton.uiBehaviour.m_Label_Title.GetText());
            ulong money = RoleBag.Instance.Money;
            InWorld.Run("click DlgActivityConfirmBox m_Button_Solo");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypePattern 2000"));
            Assert.Equal(EctypeType.OneLifeSurvival, SingleEctype.Instance.m_EctypeType);
            m_Out.WriteLine(InWorld.Run("show"));
            InWorld.Run("click DlgEctypePattern m_Button_GoOn");
            Assert.True(InWorld.Pump(() => RoleBag.Instance.Money == money + 120, 1000));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(1, InWorld.Role.EctypeStars[202]);
            }
        }

        // 24 and 25: the hub's event row takes the player to the festival, whose reply shows its window; its gate is
        // played and counted (the finish award's button returns to the city, where the window opens again with the
        // points); the award window lists the boxes, one is exchanged for the points and a second refused without them.
        [Fact]
        public void FestivalFromTheHubGatePlayedAndABoxExchanged()
        {
            InWorld.Enter();
            // The HUD's buttons take one click in half a second (the other test may just have clicked).
            InWorld.Run("frames 30");
            InWorld.Run("click DlgJoyStick3 m_Button_Activity");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgActivity 300"));
            InWorld.Run("click DlgActivity m_Checkbox_3Activity");
            Assert.StartsWith("clicked", InWorld.Run("click DlgActivity m_ImageButton_Take"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgActivityFestivals 300"));
            Assert.False(DlgActivity.singleton.IsVisible());
            m_Out.WriteLine(InWorld.Run("show"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgActivityFestivals m_Achievement_List[0]/Button_Challenge"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgActivityFestivalsFinishAward 2000"));
            m_Out.WriteLine(InWorld.Run("show"));
            InWorld.Run("click DlgActivityFestivalsFinishAward m_Button_Award");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgActivityFestivals 2000"));
            Assert.True(InWorld.Pump(() => FestivalActivity.Instance.m_iIntegralCount == 30));
            InWorld.Run("click DlgActivityFestivals m_Button_Award");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgActivityFestivalsAward 100"));
            m_Out.WriteLine(InWorld.Run("show"));
            Assert.Equal(2, DlgActivityFestivalsAward.singleton.uiBehaviour.m_Achievement_List.Count);
            int potions = RoleBag.Instance.GetItemNum(1001);
            InWorld.Run("click DlgActivityFestivalsAward m_Achievement_List[0]/Button_Exchange");
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum(1001) == potions + 1 && FestivalActivity.Instance.m_iIntegralCount == 0));
            InWorld.Run("click DlgActivityFestivalsAward m_Achievement_List[0]/Button_Exchange");
            InWorld.Run("frames 30");
            Assert.Equal(potions + 1, RoleBag.Instance.GetItemNum(1001));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(1u, InWorld.Role.FestivalBoxes[1001]);
                Assert.Equal(0u, InWorld.Role.FestivalScore);
            }
            InWorld.Run("click DlgActivityFestivalsAward m_Button_Close");
            InWorld.Run("click DlgActivityFestivals m_Button_Close");
        }
    }
}
