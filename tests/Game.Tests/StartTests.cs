using System;
using System.IO;
using Game.Common;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        [Fact]
        public void StartReachesLoginState()
        {
            // One client per process: when another test started it first, it may be past the login state by now.
            bool first = !Client.Instance.GameClientStarted();
            if (first)
            {
                new Host.Shell(Host.Shell.FindRoot(), Path.Combine(Path.GetTempPath(), "game-start-test")).Run("frames 300");
            }

            Assert.True(Client.Instance.GameClientStarted());
            if (first)
            {
                Assert.Equal(UIManager.UIState.Login, Singleton<UIManager>.singleton.CurrentUIState);
            }
            // Login.Start read the shipped 001_Game/GameWindows4.2.0/Data/config/serverlist.xml.
            Type config = typeof(GamePortal).Assembly.GetType("Game.Data.ServerConfig");
            object servers = config.GetProperty("Instance").GetValue(null);
            Game.Data.ServerInfoData local = (Game.Data.ServerInfoData)config.GetMethod("GetServerData").Invoke(servers, new object[] { "Local" });
            Assert.Equal("127.0.0.1", local.m_Host);
            if (first)
            {
                Assert.Equal(20100, local.m_Ports[0]);
            }
        }
    }
}
