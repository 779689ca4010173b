using client.protocol;
using Game.Logic;
using Game.UI;
using GameServer;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    // JOBS.md 24-26: the activity hub, the festival gates and the relic treasure hunt.
    [Collection("Game")]
    public class ActivityJobsTests
    {
        private readonly ITestOutputHelper m_Out;

        public ActivityJobsTests(ITestOutputHelper output)
        {
            m_Out = output;
        }

        private static void Send(Protocol p)
        {
            Client.Instance.Network.Send(p);
        }

        // Sets the day's runs of dungeons 101 and 102 for the body, then puts the earlier runs back (other tests run them too).
        private static void WithRuns(ushort runs101, ushort runs102, System.Action body)
        {
            System.Collections.Generic.Dictionary<int, ushort> before;
            lock (InWorld.Server.Lock)
            {
                before = new System.Collections.Generic.Dictionary<int, ushort>(InWorld.Role.EctypeDayTimes);
                InWorld.Role.EctypeDayTimes[101] = runs101;
                InWorld.Role.EctypeDayTimes[102] = runs102;
            }
            try
            {
                body();
            }
            finally
            {
                lock (InWorld.Server.Lock)
                {
                    InWorld.Role.EctypeDayTimes.Clear();
                    foreach (System.Collections.Generic.KeyValuePair<int, ushort> kv in before)
                    {
                        InWorld.Role.EctypeDayTimes[kv.Key] = kv.Value;
                    }
                }
            }
        }

        // 24: the HUD's Activity button asks for the list; the window opens with the server's activities as daily rows.
        [Fact]
        public void ActivityButtonOpensTheListOfActivities()
        {
            InWorld.Enter();
            m_Out.WriteLine(InWorld.Run("click DlgJoyStick3 m_Button_Activity"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgActivity 300"));
            m_Out.WriteLine(InWorld.Run("show"));
            Assert.Equal(3, Activity.Instance.ActivityList.Count);
            Assert.Equal(3, DlgActivity.singleton.uiBehaviour.m_List_Activity3.Count);
            Assert.True(Activity.Instance.CanPlayActivity());
            // The event tab: the one activity of category 2.
            m_Out.WriteLine(InWorld.Run("click DlgActivity m_Checkbox_3Activity"));
            Assert.Equal(1, DlgActivity.singleton.uiBehaviour.m_List_Activity.Count);
            InWorld.Run("click DlgActivity m_Button_Close");
            Assert.False(DlgActivity.singleton.IsVisible());
        }

        // 24 rule: an activity's runs are its dungeon's runs of the day, against the dungeon's limit.
        [Fact]
        public void ActivityRunsFollowTheDungeonRuns()
        {
            InWorld.Enter();
            WithRuns(0, 4, () =>
            {
                Activity.Instance.CheckActivityState(1, (id, open) => { });
                Assert.True(InWorld.Pump(() => Activity.Instance.ActivityList.Exists(a => a.m_dwID == 1 && a.m_wUsedCount == 4)));
            });
        }

        // 25: the festival window lists the gates with the player's points; a box is exchanged for points.
        [Fact]
        public void FestivalShowsGatesAndExchangesABox()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.FestivalScore = 0;
                InWorld.Role.FestivalBoxes.Clear();
                InWorld.Role.FestivalCounted[101] = 0;
                InWorld.Role.FestivalCounted[102] = 0;
            }
            // Two clears of the first gate, not yet counted: 2 x 20 points.
            WithRuns(2, 0, () =>
            {
                // As FestivalActivity asks for it on the way back from a festival stage.
                Send(new PtcC2GReq_FestivalActivityInfo());
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgActivityFestivals 300"));
                m_Out.WriteLine(InWorld.Run("show"));
                Assert.Equal(2, DlgActivityFestivals.singleton.uiBehaviour.m_Achievement_List.Count);
                Assert.Equal(40, FestivalActivity.Instance.m_iIntegralCount);

                // 40 points are short of a box (50): refused, nothing spent.
                Send(new PtcC2GReq_ExchangeFestivalBox { m_dwRewardID = 1001 });
                InWorld.Run("frames 30");
                Assert.Equal(40, FestivalActivity.Instance.m_iIntegralCount);
                lock (InWorld.Server.Lock)
                {
                    Assert.False(InWorld.Role.FestivalBoxes.ContainsKey(1001));
                    InWorld.Role.FestivalScore = 60;
                }
                Send(new PtcC2GReq_ExchangeFestivalBox { m_dwRewardID = 1001 });
                Assert.True(InWorld.Pump(() => FestivalActivity.Instance.m_iIntegralCount == 10));
                lock (InWorld.Server.Lock)
                {
                    Assert.Equal(1u, InWorld.Role.FestivalBoxes[1001]);
                    InWorld.Role.FestivalCounted.Clear();
                }
            });
            InWorld.Run("click DlgActivityFestivals m_Button_Close");
            Assert.False(DlgActivityFestivals.singleton.IsVisible());
        }

        // 26: the relic hunt lists its gates with the tries left; a gate above the player's level cannot be played.
        [Fact]
        public void RelicHuntListsGatesByLevel()
        {
            InWorld.Enter();
            WithRuns(0, 0, () =>
            {
                Send(new PtcC2GReq_GateList());
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgRelicSeekTreasure 300"));
                m_Out.WriteLine(InWorld.Run("show"));
                Assert.Equal(2, DlgRelicSeekTreasure.singleton.uiBehaviour.m_Group_Content.Count);
                Assert.Equal(1u, DlgRelicSeekTreasure.singleton.GetDevilGateByID(1).m_dwCanPlay);
                Assert.Equal(0u, DlgRelicSeekTreasure.singleton.GetDevilGateByID(2).m_dwCanPlay);
            });
            DlgRelicSeekTreasure.singleton.SetVisible(false);
        }

        // 26 rule: the day's tries are shared by all relic gates; when they are used up no gate can be played.
        [Fact]
        public void RelicGatesCloseWhenTheTriesAreUsed()
        {
            InWorld.Enter();
            WithRuns(2, 1, () =>
            {
                Send(new PtcC2GReq_GateList());
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgRelicSeekTreasure 300"));
                Assert.Equal(0u, DlgRelicSeekTreasure.singleton.GetDevilGateByID(1).m_dwCanPlay);
                Assert.Equal(2u, DlgRelicSeekTreasure.singleton.GetDevilGateByID(1).m_dwCompleteCount);
            });
            DlgRelicSeekTreasure.singleton.SetVisible(false);
        }
    }
}
