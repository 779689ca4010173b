using Game.Logic;
using Game.UI;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    // JOBS.md 24: the activity hub (its confirm box and a solo activity are played in SoloJobsTests).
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
    }
}
