using System;
using Game.Common;
using Game.Logic;
using Game.UI;
using GameServer;
using Xunit;

namespace Game.Tests
{
    // JOBS.md 1-10: start-up, platform bridge, login, characters and the session.
    [Collection("Game")]
    public class StartupJobsTests
    {
        private static void Wait(string dlg, int frames = 1000)
        {
            Assert.DoesNotContain("not visible", InWorld.Run("wait " + dlg + " " + frames));
        }

        // Back to the city, past the client's own resend guards (login 3 s, create 5 s) that a quick second try would meet.
        private static void Enter()
        {
            if (InWorld.Shell != null && !InWorld.InCity())
            {
                InWorld.Run("frames 160");
            }
            InWorld.Enter();
        }

        private static string NewAccount()
        {
            return "st" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static PlayerState ServerRole(string account)
        {
            lock (InWorld.Server.Lock)
            {
                Account a;
                return InWorld.Server.Accounts.TryGetValue(account, out a) && a.Roles.Count > 0 ? a.Roles[0] : null;
            }
        }

        // From the city through the settings dialog's account button to the login dialog; then past the
        // client's own 3 s login resend guard.
        private static void ToLoginDialog()
        {
            Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_Set");
            Wait("DlgSystem");
            InWorld.Run("click DlgSystem m_Button_ChangeAccount");
            Wait("DlgLoginNew");
            InWorld.Run("frames 100");
        }

        private static void LoginAs(string account)
        {
            InWorld.Run("type DlgLoginNew m_Input_Account " + account);
            InWorld.Run("click DlgLoginNew m_Button_Login");
        }

        // 1: the state machine ran into the game state; StartClient loaded the tables; the city is reached.
        [Fact]
        public void BootRunsIntoTheGame()
        {
            Enter();
            Assert.True(Client.Instance.GameClientStarted());
            Assert.NotEmpty(DataLastnameManager.Instance.DataList);
            Assert.True(Singleton<UIManager>.singleton.IsInMainCity());
        }

        // 2: the desktop platform branch has nothing to download: no update state, the install bar ran full.
        [Fact]
        public void DesktopLauncherHasNothingToUpdate()
        {
            Enter();
            Assert.False(Game.Platform.Interface.Instance.IsUpdateState());
            Assert.True(DlgBase<DlgInstall, DlgInstallBehaviour>.singleton.Progress >= 80f);
        }

        // 3 and 7: the native bridge's strings (the Host's platform command) reach their handlers: exitGame opens the exit
        // prompt, login results set the platform login.
        [Fact]
        public void PlatformMessagesReachTheirHandlers()
        {
            Enter();
            InWorld.Run("platform exitGame");
            Wait("DlgLogout", 30);
            InWorld.Run("click DlgLogout m_Button_No");
            Assert.False(DlgLogout.singleton.IsVisible());
            InWorld.Run("platform loginSuccess");
            Assert.True(Login.Instance.LoggedInPlatform);
            InWorld.Run("platform loginFail");
            Assert.False(Login.Instance.LoggedInPlatform);
        }

        // 4 and 7: switch account from the settings, log a new test account in: the server made it, the create dialog opens.
        [Fact]
        public void SwitchAccountAndLogInWithTheTestAccount()
        {
            uint oldRole = Login.Instance.m_RoleId;
            ToLoginDialog();
            Assert.Null(InWorld.Role.Online);
            string account = NewAccount();
            LoginAs(account);
            Wait("DlgPlayerCreate");
            lock (InWorld.Server.Lock)
            {
                Assert.True(InWorld.Server.Accounts.ContainsKey(account));
            }
            Assert.Empty(Login.Instance.CharList.m_oVecRoles);
            Assert.NotEqual(0u, oldRole);
            Enter();
        }

        // 5: an account behind the activation gate gets the code dialog; the stand-in takes no code, the dialog closes.
        [Fact]
        public void ActivationGateOpensAndNoCodeIsAccepted()
        {
            ToLoginDialog();
            string account = "gate";
            LoginAs(account);
            Wait("DlgActivationCode", 300);
            InWorld.Run("type DlgActivationCode m_Input_Code ABCD-1234");
            InWorld.Run("click DlgActivationCode m_Button_Change");
            Assert.True(InWorld.Pump(() => !DlgActivationCode.singleton.IsVisible()));
            lock (InWorld.Server.Lock)
            {
                Assert.False(InWorld.Server.Accounts.ContainsKey(account));
            }
            Assert.True(DlgLoginNew.singleton.IsVisible());
            Enter();
        }

        // 6: a taken name is refused; a random name from the name tables creates and enters; then switch
        // character, delete it, log in again, restore it and enter from the select dialog; then a second character is
        // created from the select dialog's create slot (the row after the role's) and enters.
        [Fact]
        public void CreateDeleteRestoreAndEnterACharacter()
        {
            Enter();
            string taken = InWorld.Role.Name;
            ToLoginDialog();
            string account = NewAccount();
            LoginAs(account);
            Wait("DlgPlayerCreate");
            InWorld.Run("frames 160");
            InWorld.Run("type DlgPlayerCreate m_Input_Name " + taken);
            InWorld.Run("click DlgPlayerCreate m_Button_Create");
            InWorld.Run("frames 60");
            Assert.Null(ServerRole(account));
            Assert.True(DlgPlayerCreate.singleton.IsVisible());

            InWorld.Run("frames 100");
            InWorld.Run("click DlgPlayerCreate m_Button_RandomName");
            string name = DlgPlayerCreate.singleton.GetBehaviour().m_Input_Name.GetText();
            Assert.Contains(DataLastnameManager.Instance.DataList, n => name.StartsWith(n.Name));
            InWorld.Run("click DlgPlayerCreate m_Button_Create");
            InWorld.PlayNoviceStage();
            Assert.True(InWorld.Pump(() => ServerRole(account) != null && Login.Instance.m_RoleId == ServerRole(account).RoleId
                && Singleton<UIManager>.singleton.IsInMainCity(), 1000));
            PlayerState role = ServerRole(account);
            Assert.Equal(name, role.Name);

            InWorld.Run("click DlgJoyStick3 m_Button_Set");
            Wait("DlgSystem");
            InWorld.Run("click DlgSystem m_Button_ChangeRole");
            Wait("DlgPlayerSelect");
            Assert.Equal(name, DlgPlayerSelect.singleton.GetBehaviour().m_Label_Name.GetText());
            InWorld.Run("click DlgPlayerSelect m_ImageButton_Delete");
            Wait("DlgLoginNew");
            lock (InWorld.Server.Lock)
            {
                Assert.True(role.Deleted);
            }

            InWorld.Run("frames 100");
            LoginAs(account);
            Wait("DlgPlayerSelect");
            Assert.True(DlgPlayerSelect.singleton.GetBehaviour().m_ImageButton_CancelDelete.IsVisible());
            InWorld.Run("click DlgPlayerSelect m_ImageButton_CancelDelete");
            Assert.True(InWorld.Pump(() => Login.Instance.CharList.m_oVecRoles[0].m_btIsDel == 0));
            InWorld.Run("click DlgPlayerSelect m_ImageButton_Start");
            Assert.True(InWorld.Pump(() => Singleton<UIManager>.singleton.IsInMainCity() && role.Online != null));
            lock (InWorld.Server.Lock)
            {
                Assert.False(role.Deleted);
            }

            InWorld.Run("click DlgJoyStick3 m_Button_Set");
            Wait("DlgSystem");
            InWorld.Run("click DlgSystem m_Button_ChangeRole");
            Wait("DlgPlayerSelect");
            Assert.StartsWith("clicked", InWorld.Run("click DlgPlayerSelect m_List_Player[1]/" + Localization.StringTable.CachedString2892()));
            Wait("DlgPlayerCreate");
            InWorld.Run("type DlgPlayerCreate m_Input_Name Two" + account.Substring(2, 6));
            InWorld.Run("click DlgPlayerCreate m_Button_Create");
            InWorld.PlayNoviceStage();
            Assert.True(InWorld.Pump(() => Singleton<UIManager>.singleton.IsInMainCity() && Login.Instance.CharList.m_oVecRoles.Count == 2, 1000));
            lock (InWorld.Server.Lock)
            {
                PlayerState second = InWorld.Server.Accounts[account].Roles[1];
                Assert.Equal("Two" + account.Substring(2, 6), second.Name);
                Assert.Equal(second.RoleId, Login.Instance.m_RoleId);
                Assert.NotNull(second.Online);
            }
        }

        // 8 (stops short: nothing shown in the city opens the line list, the protocol has no line message): the dialog's
        // own rule, given a list, marks the line the world was entered on; its close button closes it.
        [Fact]
        public void ChangeLineListMarksTheCurrentLine()
        {
            Enter();
            K.ChangeLineData lines = new K.ChangeLineData();
            lines.LineList.Add(new K.ChangeLineData.Line { LineID = Login.Instance.LineId });
            lines.LineList.Add(new K.ChangeLineData.Line { LineID = Login.Instance.LineId + 1 });
            DlgChangeLine.singleton.SetLineData(lines);
            DlgChangeLine.singleton.SetVisible(true);
            Wait("DlgChangeLine", 30);
            Assert.Equal(0, DlgChangeLine.singleton.GetBehaviour().m_List_ChangeLine.GetSelectedIndex());
            Assert.Equal(2, DlgChangeLine.singleton.GetBehaviour().m_List_ChangeLine.Count);
            InWorld.Run("click DlgChangeLine m_Button_Close");
            Assert.False(DlgChangeLine.singleton.IsVisible());
        }

        // 9: the server stops in the middle of a dungeon run: the reconnect dialog opens; it starts again: Retry resumes
        // the session in the dungeon's room (the room's reconnect info), not in the hall; the run then ends as usual.
        [Fact]
        public void ServerStopInADungeonResumesInItsRoom()
        {
            Enter();
            PlayerState role = InWorld.Role;
            DungeonJobsTests.OpenTheFirstStage();
            InWorld.Run("click DlgEctypeEntry m_Button_Into");
            Wait("DlgEctypeWin", 1500);
            int port = InWorld.Server.Port;
            InWorld.Server.Stop();
            Assert.True(InWorld.Pump(() => DlgReconnect.singleton.IsVisible(), 1500));
            InWorld.Server.Start(port);
            InWorld.Run("click DlgReconnect m_Button_Retry");
            Assert.True(InWorld.Pump(() => role.Online != null && !DlgReconnect.singleton.IsVisible()));
            InWorld.Run("frames 30");
            Assert.True(Singleton<UIManager>.singleton.IsInEctype());
            lock (InWorld.Server.Lock)
            {
                Assert.NotEqual(0, role.RunEctype);
            }
            InWorld.Run("click DlgEctypeWin m_Button_GoOn");
            Wait("DlgAwardCard", 300);
            InWorld.Run("click DlgAwardCard m_CardList[0]");
            Assert.True(InWorld.Pump(() => Singleton<UIManager>.singleton.IsInMainCity(), 1500));
        }

        // 9: the leader of a full team (made in the team window; the other player, a second Host, joins it from his team
        // browser) pauses the app in a dungeon and resumes it: the client asks the dungeon's state and the answer arrives.
        [Fact]
        public void ResumeInATeamDungeonAsksItsState()
        {
            Enter();
            using (SocialJobsTests.SecondPlayer other = new SocialJobsTests.SecondPlayer())
            {
                other.EnsureStarted();
                InWorld.Run("click DlgJoyStick3 m_Button_Team");
                Wait("DlgParty", 200);
                InWorld.Run("click DlgParty m_Button_Create");
                Wait("DlgPartySetting", 100);
                InWorld.Run("click DlgPartySetting m_Button_Create");
                Assert.True(InWorld.Pump(() => Team.Instnace.InTeam));
                other.Run("click DlgJoyStick3 m_Button_Team", "wait DlgParty 100", "frames 20", "click DlgParty m_List_Team[0]/Button_Join", "frames 20");
                Assert.True(InWorld.Pump(() => Team.Instnace.Full));
                InWorld.Run("frames 30");
                DungeonJobsTests.OpenTheFirstStage();
                InWorld.Run("click DlgEctypeEntry m_Button_Into");
                Wait("DlgJoyStick2", 500);
                InWorld.Run("log");
                InWorld.Run("pause true");
                InWorld.Run("pause false");
                string log = "";
                Assert.True(InWorld.Pump(() => (log += InWorld.Run("log")).Contains("OnMsgServerResEctypeState")));
                Assert.Contains("SendMsgReqEctypeState", log);
                // The run goes on (a destroyed or finished one would open the confirm box that leads back to the login).
                Assert.False(DlgWorldBossConfirmBox.singleton.IsVisible());
            }
        }

        // 9: the server stops: after the automatic retries the reconnect dialog opens; it starts again: Retry
        // resumes the session by its key, back in the city without a new login.
        [Fact]
        public void ServerStopShowsReconnectAndRetryResumes()
        {
            Enter();
            PlayerState role = InWorld.Role;
            int port = InWorld.Server.Port;
            InWorld.Server.Stop();
            Assert.True(InWorld.Pump(() => DlgReconnect.singleton.IsVisible(), 1500));
            InWorld.Server.Start(port);
            InWorld.Run("click DlgReconnect m_Button_Retry");
            Assert.True(InWorld.Pump(() => role.Online != null && Client.Instance.Network.IsConnected()));
            Assert.True(Singleton<UIManager>.singleton.IsInMainCity());
            Assert.Equal(role.RoleId, Login.Instance.m_RoleId);
            Assert.True(InWorld.Pump(() => !DlgReconnect.singleton.IsVisible()));
        }

        // 10: the clock comes from the server (ms since 1970). The server pushes NewDay at its midnight, which no test waits
        // for (rule test of the client's handler): one more login day at the new day's time and today's month sign-in open
        // again; a new week clears the week's sign-ins, a new month the month's.
        [Fact]
        public void ServerClockAndNewDayReset()
        {
            Enter();
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Assert.InRange((long)Synchronization.Instance.GetServerTimeInSeconds(), now - 60, now + 60);
            Assert.InRange((long)(LogicManager.Instance.SyncSystemTime / 1000), now - 60, now + 60);
            Assert.True(InWorld.Pump(() => RoleSignIn.Instance.MyLoginInfo != null));
            client.protocol.PtcG2CRes_MyDailyLoginData info = RoleSignIn.Instance.MyLoginInfo;
            int days = info.m_btAllLoginDay;
            info.m_btWeekLogin = 2;
            info.m_dwMonthLogin = 0x80000003;
            new client.protocol.PtcG2CNtf_NewDay { m_btNewType = 0, m_dwSTime = (uint)now }.Proccess();
            Assert.Equal(days + 1, info.m_btAllLoginDay);
            Assert.Equal((uint)now, info.m_dwSTime);
            Assert.Equal(2, info.m_btWeekLogin);
            Assert.Equal(3u, info.m_dwMonthLogin);
            new client.protocol.PtcG2CNtf_NewDay { m_btNewType = 1, m_dwSTime = (uint)now }.Proccess();
            Assert.Equal(0, info.m_btWeekLogin);
            Assert.Equal(3u, info.m_dwMonthLogin);
            new client.protocol.PtcG2CNtf_NewDay { m_btNewType = 2, m_dwSTime = (uint)now }.Proccess();
            Assert.Equal(0u, info.m_dwMonthLogin);
        }

        // A link on a socket that is already connected.
        private class OpenLink : client.network.Link
        {
            public OpenLink(System.Net.Sockets.Socket socket) : base("127.0.0.1", 1) { m_Socket = socket; }
            public void Read() { ReadData(); }
            public void Sent(IAsyncResult iar) { SendCallback(iar); }
            public int SendFlag { get { return m_SendFlag; } set { m_SendFlag = value; } }
        }

        // A client socket connected to the listener, and the listener's end of it.
        private static System.Net.Sockets.Socket ConnectTo(System.Net.Sockets.TcpListener listener, out System.Net.Sockets.Socket server)
        {
            System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            socket.Connect((System.Net.IPEndPoint)listener.LocalEndpoint);
            server = listener.AcceptSocket();
            return socket;
        }

        // 9 (rule test of the client's send pump): a send on a connection that the peer reset completes with an error
        // while the link holds its next connection; the error stays in the callback and frees the send flag.
        [Fact]
        public void FailedSendCompletionFreesTheSendFlag()
        {
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            System.Net.Sockets.Socket peer;
            System.Net.Sockets.Socket dropped = ConnectTo(listener, out peer);
            peer.LingerState = new System.Net.Sockets.LingerOption(true, 0);
            peer.Close();
            Assert.True(dropped.Poll(5000000, System.Net.Sockets.SelectMode.SelectRead));
            IAsyncResult send = dropped.BeginSend(new byte[1], 0, 1, System.Net.Sockets.SocketFlags.None, null, null);
            Assert.True(send.AsyncWaitHandle.WaitOne(5000));
            System.Net.Sockets.Socket server;
            System.Net.Sockets.Socket socket = ConnectTo(listener, out server);
            using (server)
            {
                OpenLink link = new OpenLink(socket);
                link.SendFlag = 1;
                link.Sent(send);
                Assert.Equal(0, link.SendFlag);
            }
            dropped.Close();
            listener.Stop();
        }

        // 9 (rule test of the client's receive loop): a frame whose body is cut short fails to decode; the link closes
        // and the half-read message is not handled.
        [Fact]
        public void UndecodableFrameClosesTheLinkAndIsNotHandled()
        {
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            System.Net.Sockets.Socket server;
            System.Net.Sockets.Socket socket = ConnectTo(listener, out server);
            using (server)
            {
                OpenLink link = new OpenLink(socket);
                link.Read();
                client.protocol.OctetsStream body = new client.protocol.OctetsStream();
                new client.protocol.PtcC2GReq_Version { m_qwSessionKey = 1, m_dwRoleID = 2 }.marshal(body);
                client.protocol.OctetsStream frame = new client.protocol.OctetsStream();
                frame.compact_uint32(1001).compact_uint32(3);
                server.Send(frame.getBytes());
                server.Send(body.getBytes(), 0, 3, System.Net.Sockets.SocketFlags.None);
                Assert.True(System.Threading.SpinWait.SpinUntil(() => !link.IsConnected(), 5000));
                System.Threading.Thread.Sleep(200);
                Assert.Equal(0, link.ProcessMsg());
            }
            listener.Stop();
        }

        // 4 (rule test of the client's connect): a server given as an IPv6 address is reached, and the connect callback
        // sends its version check there. Through the session, so that check does not reach the shared role's server.
        [Fact]
        public void ConnectReachesAnIPv6Address()
        {
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.IPv6Loopback, 0);
            listener.Start();
            Assert.True(Session.Instance.Connect("::1", ((System.Net.IPEndPoint)listener.LocalEndpoint).Port));
            System.Threading.Tasks.Task<System.Net.Sockets.Socket> accept = listener.AcceptSocketAsync();
            Assert.True(accept.Wait(5000));
            using (System.Net.Sockets.Socket server = accept.Result)
            {
                server.ReceiveTimeout = 5000;
                Assert.True(server.Receive(new byte[16]) > 0);
                Session.Instance.CloseSocket(false);
            }
            listener.Stop();
        }
    }
}
