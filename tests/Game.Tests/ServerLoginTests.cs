using System;
using System.IO;
using System.Reflection;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class ServerLoginTests
    {
        private static readonly Assembly GameAsm = typeof(GamePortal).Assembly;

        private static object Instance(string type)
        {
            return GameAsm.GetType(type).GetProperty("Instance").GetValue(null);
        }

        // Runs engine frames (which process the client's messages) until done() holds or 10 s pass.
        private static bool Pump(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                HostLoop.Frame(Host.Shell.FrameTime);
                Thread.Sleep(20);
            }
            return done();
        }

        [Fact]
        public void LoginCreateRoleAndEnterWorld()
        {
            object gameClient = Instance("Game.Client");
            if (!(bool)gameClient.GetType().GetMethod("GameClientStarted").Invoke(gameClient, null))
            {
                new Host.Shell(Host.Shell.FindRoot(), Path.Combine(Path.GetTempPath(), "game-server-test")).Run("frames 300");
            }
            World server = new World();
            server.Start(0);
            try
            {
                object config = Instance("Game.Data.ServerConfig");
                Game.Data.ServerInfoData local = (Game.Data.ServerInfoData)config.GetType().GetMethod("GetServerData").Invoke(config, new object[] { "Local" });
                local.m_Ports.Clear();
                local.m_Ports.Add(server.Port);

                object login = Instance("Game.Logic.Login");
                Type loginType = login.GetType();
                PropertyInfo charList = loginType.GetProperty("CharList");
                object before = charList.GetValue(login);
                string account = "server-test-" + Guid.NewGuid().ToString("N").Substring(0, 8);
                Assert.True((bool)loginType.GetMethod("ConnectAndLoginToServer").Invoke(login, new object[] { "Local", account }));
                Assert.True(Pump(() => charList.GetValue(login) != null && charList.GetValue(login) != before));
                Assert.Empty(((client.protocol.PtcG2CNtf_RoleList)charList.GetValue(login)).m_oVecRoles);

                loginType.GetMethod("SendMsgCreateChar").Invoke(login, new object[] { "Hero" + account.Substring(12), (ushort)1 });
                FieldInfo roleId = loginType.GetField("m_RoleId");
                PlayerState role = null;
                Assert.True(Pump(() =>
                {
                    lock (server.Lock)
                    {
                        Account a;
                        role = server.Accounts.TryGetValue(account, out a) && a.Roles.Count == 1 ? a.Roles[0] : null;
                        return role != null && role.Online != null && (uint)roleId.GetValue(login) == role.RoleId;
                    }
                }));
                // EnterWorld SUCCESS: the client took the role id and session key that the server sent.
                Assert.NotEqual(0UL, (ulong)loginType.GetField("m_NetWorkSessionKey").GetValue(login));
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
