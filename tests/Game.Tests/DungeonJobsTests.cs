using System;
using client.protocol;
using Game;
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
            InWorld.Enter();
            // As the sign-in hotkey (F5) does: the chapter map of the top chapter.
            Send(new PtcC2GReq_EnterEctypeWorld { m_wChapterID = (ushort)PlayerRole.Instance.TopChapterID });
            Assert.Contains("visible after", InWorld.Run("wait DlgEctypeWorld 500"));
            m_Out.WriteLine(InWorld.Run("show"));
            // A click on the first stage slot of the chapter's panel (as NGUI sends it).
            ((UnityEngine.Component)DlgEctypeWorld.singleton.uiBehaviour.m_List_Pass01.GetItemByIndex(0)).gameObject.SendMessage("OnClick");
            m_Out.WriteLine(InWorld.Run("wait DlgEctypeEntry 100"));
            m_Out.WriteLine(InWorld.Run("show"));
            m_Out.WriteLine(InWorld.Run("click DlgEctypeEntry m_Button_Into"));
            m_Out.WriteLine(InWorld.Run("wait DlgEctypeWin 1000"));
            m_Out.WriteLine(InWorld.Run("show"));
            lock (InWorld.Server.Lock)
            {
                Assert.True(InWorld.Role.EctypeStars.ContainsKey(101));
            }
            Assert.True(DlgEctypeWin.singleton.IsVisible());
        }
    }
}
