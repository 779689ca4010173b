using System;
using client.protocol;
using Game;
using Game.Common;
using Game.Logic;
using Game.UI;
using GameServer;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    // JOBS.md 18-29: dungeons, solo challenges, activities and bosses.
    [Collection("Game")]
    public class DungeonJobsTests
    {
        private readonly ITestOutputHelper m_Out;

        public DungeonJobsTests(ITestOutputHelper output)
        {
            m_Out = output;
        }

        private static void Send(Protocol p)
        {
            Client.Instance.Network.Send(p);
        }

        // 18: the chapter list opens, the first stage is entered, its rooms are passed and the result is shown.
        [Fact]
        public void StoryDungeonIsClearedAndShowsItsResult()
        {
            InWorld.Enter(true);
            // As the sign-in hotkey (F5) does: the chapter map of the top chapter.
            Send(new PtcC2GReq_EnterEctypeWorld { m_wChapterID = (ushort)PlayerRole.Instance.TopChapterID });
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeWorld 500"));
            m_Out.WriteLine(InWorld.Run("show"));
            // A click on the first stage slot of the chapter's panel (as NGUI sends it).
            ((UnityEngine.Component)DlgEctypeWorld.singleton.uiBehaviour.m_List_Pass01.GetItemByIndex(0)).gameObject.SendMessage("OnClick");
            m_Out.WriteLine(InWorld.Run("wait DlgEctypeEntry 100"));
            m_Out.WriteLine(InWorld.Run("show"));
            m_Out.WriteLine(InWorld.Run("click DlgEctypeEntry m_Button_Into"));
            m_Out.WriteLine(InWorld.Run("wait DlgEctypeWin 1000"));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(3, InWorld.Role.EctypeStars[101]);
            }
            Assert.True(DlgEctypeWin.singleton.IsVisible());
            Assert.Equal(3u, DlgEctypeWin.singleton.EctypeStar);

            // 19: on to the reward cards; one card is drawn and its reward arrives.
            m_Out.WriteLine(InWorld.Run("click DlgEctypeWin m_Button_GoOn"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgAwardCard 300"));
            m_Out.WriteLine(InWorld.Run("show"));
            ((UnityEngine.Component)DlgAwardCard.singleton.ShowDpad().m_CardList.GetItemByIndex(2)).gameObject.SendMessage("OnClick");
            Assert.True(InWorld.Pump(() => DlgAwardCard.singleton.m_ServerDrawCardInfo.Count == 1));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(DungeonHandlersCards - 1, InWorld.Role.RunCards.Count);
            }
            // A second draw is refused: one card per cleared run.
            Send(new PtcC2GReq_DrawCard { m_dwCardID = 3 });
            InWorld.Run("frames 30");
            Assert.Single(DlgAwardCard.singleton.m_ServerDrawCardInfo);

            Send(new PtcC2GReq_LeaveEctype());
            Assert.True(InWorld.Pump(() => Singleton<UIManager>.singleton.IsInMainCity()));
            DlgAwardCard.singleton.SetVisible(false);
        }

        // 20: a three-star stage swept twice: two runs of rewards in turn, each paying its action points.
        [Fact]
        public void SweepGivesTheRewardsOfEachRun()
        {
            InWorld.Enter();
            uint ap;
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.EctypeStars[101] = 3;
                ap = InWorld.Role.ActionPoint;
            }
            DlgSweepProcess.singleton.m_RaidAwardList = null;
            Send(new PtcC2GReq_RaidEctype { m_dwEctypeID = 101, m_dwCount = 2 });
            Assert.True(InWorld.Pump(() => DlgSweepProcess.singleton.m_RaidAwardList != null));
            Assert.Equal(2, DlgSweepProcess.singleton.m_RaidAwardList.Count);
            Assert.Equal(200u, DlgSweepProcess.singleton.m_RaidAwardList[1].m_dwMoney);
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(ap - 10, InWorld.Role.ActionPoint);
            }
            DlgSweepProcess.singleton.SetVisible(false);
        }

        // 18 (rule): a stage above the player's level is refused and the level suggestions are shown.
        [Fact]
        public void StageAboveThePlayersLevelIsRefused()
        {
            // A new role: other tests raise the level.
            InWorld.Enter(true);
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.EctypeStars[101] = 3;
            }
            Send(new PtcC2GReq_EnterEctype { m_wEctypeID = 102 });
            Assert.True(InWorld.Pump(() => DlgEctypeLevel.singleton.IsVisible()));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(0, InWorld.Role.RunEctype);
            }
            DlgEctypeLevel.singleton.SetVisible(false);
        }

        private const int DungeonHandlersCards = GameServer.Jobs.DungeonHandlers.CardCount;
    }
}
