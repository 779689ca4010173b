using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using client.protocol;
using Game.Logic;
using Game.UI;
using GameServer;
using Xunit;

namespace Game.Tests
{
    // JOBS.md 30-38 between two players: the test process's client and a second player, a Host process of its own
    // (stubs/Host, driven through its standard input as a player types commands) logged in to the same GameServer
    // stand-in. The process is one client (its singletons), so the second player cannot live in it.
    [Collection("Game")]
    public class SocialJobsTests : IClassFixture<SocialJobsTests.SecondPlayer>
    {
        private readonly SecondPlayer m_Pal;

        public SocialJobsTests(SecondPlayer pal)
        {
            m_Pal = pal;
        }

        // The second player: a Host process in a folder whose shipped server list names this test's GameServer port
        // (everything else is the repository's own files, linked), logged in and in the city as the README starts.
        public sealed class SecondPlayer : IDisposable
        {
            private Process m_Host;
            private readonly StringBuilder m_Out = new StringBuilder();
            private int m_Marks;
            public string Name { get; private set; }

            public uint RoleId
            {
                get
                {
                    lock (InWorld.Server.Lock)
                    {
                        return InWorld.Server.FindRole(Name).RoleId;
                    }
                }
            }

            public void EnsureStarted()
            {
                if (m_Host != null && !m_Host.HasExited)
                {
                    return;
                }
                string root = Host.Shell.FindRoot();
                string fake = Path.Combine(Path.GetTempPath(), "social-pal-" + Guid.NewGuid().ToString("N").Substring(0, 8));
                string config = Path.Combine("001_Game", "GameWindows4.2.0", "Data", "config");
                Directory.CreateDirectory(Path.Combine(fake, config));
                File.WriteAllText(Path.Combine(fake, "Game.sln"), string.Empty);
                Directory.CreateSymbolicLink(Path.Combine(fake, "001_Game", "Resources"), Path.Combine(root, "001_Game", "Resources"));
                foreach (string entry in Directory.GetFileSystemEntries(Path.Combine(root, config)))
                {
                    string target = Path.Combine(fake, config, Path.GetFileName(entry));
                    if (Path.GetFileName(entry) == "serverlist.xml")
                    {
                        File.WriteAllText(target, Regex.Replace(File.ReadAllText(entry), "port=\"[0-9|]*\"", "port=\"" + InWorld.Server.Port + "\""));
                    }
                    else if (Directory.Exists(entry))
                    {
                        Directory.CreateSymbolicLink(target, entry);
                    }
                    else
                    {
                        File.CreateSymbolicLink(target, entry);
                    }
                }
                ProcessStartInfo psi = new ProcessStartInfo("dotnet")
                {
                    WorkingDirectory = fake, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
                };
                psi.ArgumentList.Add(Path.Combine(root, "stubs", "Host", "bin", "Debug", "net10.0", "Host.dll"));
                psi.ArgumentList.Add(Path.Combine(fake, "run"));
                m_Host = Process.Start(psi);
                m_Host.OutputDataReceived += (s, e) => { lock (m_Out) { m_Out.AppendLine(e.Data); } };
                m_Host.ErrorDataReceived += (s, e) => { };
                m_Host.BeginOutputReadLine();
                m_Host.BeginErrorReadLine();
                Name = "Pal" + Guid.NewGuid().ToString("N").Substring(0, 6);
                Run("wait DlgLoginNew 600", "frames 100", "type DlgLoginNew m_Input_Account " + Name.ToLowerInvariant(), "click DlgLoginNew m_Button_Login",
                    "wait DlgPlayerCreate 600", "type DlgPlayerCreate m_Input_Name " + Name, "click DlgPlayerCreate m_Button_Create");
                // The new role's novice stage, played as InWorld plays it: the opening story skipped, the talk read with
                // Next, the guide's steps closed; the cleared stage returns to the city.
                Run("wait DlgStoryline 300", "frames 30", "click DlgStoryline m_Button_Skip", "wait DlgNpcTalk 1000");
                for (int i = 0; i < 10; i++)
                {
                    Run("click DlgNpcTalk m_Button_Next", "frames 5");
                }
                for (int i = 0; i < 10; i++)
                {
                    Run("wait DlgNoviceHelp 30", "click DlgNoviceHelp m_Button_Close", "frames 2");
                }
                Assert.True(Sees("on map " + LoginHandlers.CityMapId + "\n") && Sees("\nDlgMe_1"));
            }

            // Types the commands into the second Host and returns what it printed for them (a wait for a dialog named
            // after this call marks the end); the test's client runs frames meanwhile, so that both players' clients move on.
            public string Run(params string[] commands)
            {
                int start;
                lock (m_Out)
                {
                    start = m_Out.Length;
                }
                string mark = "Mark" + (++m_Marks);
                foreach (string c in commands)
                {
                    m_Host.StandardInput.WriteLine(c);
                }
                m_Host.StandardInput.WriteLine("wait " + mark + " 0");
                m_Host.StandardInput.Flush();
                InWorld.Pump(() => Printed(start, mark + " not visible") >= 0, 9000);
                lock (m_Out)
                {
                    int end = Printed(start, mark + " not visible");
                    return m_Out.ToString(start, (end < 0 ? m_Out.Length : end) - start);
                }
            }

            private int Printed(int start, string text)
            {
                lock (m_Out)
                {
                    return m_Out.ToString().IndexOf(text, start, StringComparison.Ordinal);
                }
            }

            // Runs frames on both sides until the second player's screen shows the text.
            public bool Sees(string text, int tries = 20)
            {
                for (int i = 0; i < tries; i++)
                {
                    if (Run("frames 10", "show").Contains(text))
                    {
                        return true;
                    }
                }
                return false;
            }

            public void Dispose()
            {
                if (m_Host != null && !m_Host.HasExited)
                {
                    m_Host.StandardInput.WriteLine("quit");
                    m_Host.StandardInput.Flush();
                    if (!m_Host.WaitForExit(10000))
                    {
                        m_Host.Kill();
                    }
                }
            }
        }

        private static string Do(string command)
        {
            string shown = InWorld.Run(command);
            Console.WriteLine(command + " -> " + shown.Split('\n')[0]);
            return shown;
        }

        // Runs frames until the screen shows the text.
        private static bool Shows(string text, int frames = 300)
        {
            return InWorld.Pump(() => InWorld.Run("show").Contains(text), frames);
        }

        private static T Locked<T>(Func<PlayerState, T> read)
        {
            lock (InWorld.Server.Lock)
            {
                return read(InWorld.Role);
            }
        }

        private static void CloseAll()
        {
            foreach (object dlg in InWorld.Shell.VisibleDialogs())
            {
                string name = dlg.GetType().Name;
                if (name == "DlgArena")
                {
                    // Closed by its button: hidden otherwise, the offline arena reopens it in the city (OfflineArena.m_bShowArena).
                    InWorld.Run("click DlgArena m_Button_Close");
                }
                else if (name == "DlgFriend" || name == "DlgChatPrivately" || name == "DlgChat" || name == "DlgPartyInfo" || name == "DlgRealArena"
                    || name == "DlgMain" || name == "DlgFriendAdd" || name == "DlgFriendSearch")
                {
                    dlg.GetType().GetMethod("SetVisible", new[] { typeof(bool) }).Invoke(dlg, new object[] { false });
                }
            }
        }

        // The second player sees the notice, opens it from the HUD's notice list and presses the button of what opens.
        // The notice's row is found by its text (config/csv/notifycenter.csv's Tip), as the player reads it.
        private void PalAnswers(string notice, string tip, string dialog, string button)
        {
            Assert.True(m_Pal.Sees(notice));
            Match row = Match.Empty;
            string shown = string.Empty;
            for (int i = 0; i < 10 && !row.Success; i++)
            {
                // The HUD's notice button shows once the notice center has counted the notice (about a second).
                shown = m_Pal.Run("frames 30", "show");
                row = Regex.Match(shown, "\\[([0-9]+)\\] " + tip);
                if (!row.Success && !Regex.IsMatch(shown, "^DlgInform\\r?$", RegexOptions.Multiline))
                {
                    m_Pal.Run("click DlgMe_1 m_Button_Flash", "wait DlgInform 100");
                }
            }
            Assert.True(row.Success, shown);
            m_Pal.Run("click DlgInform m_List_Inform[" + row.Groups[1].Value + "]", "wait " + dialog + " 100", "click " + dialog + " " + button, "frames 20");
        }

        // The friend list's first row (the other player) opens the player menu.
        private void FriendMenu()
        {
            Do("click DlgJoyStick3 m_Button_Friend");
            Do("wait DlgFriend 100");
            Assert.True(Shows(m_Pal.Name + " Lv "));
            Do("click DlgFriend m_List_Team[0]");
            Do("wait DlgChatSelect 100");
        }

        // The HUD's arena button, then the offline arena's.
        private static void OpenArena()
        {
            Do("click DlgJoyStick3 m_Button_Arena");
            Assert.StartsWith("DlgRealArenaMain visible", Do("wait DlgRealArenaMain 200"));
            Do("click DlgRealArenaMain m_Button_Arena");
            Assert.StartsWith("DlgArena visible", Do("wait DlgArena 200"));
        }

        // The client's player asks the second player for friendship through the search window; the second player
        // answers from the notice list's request row. Played once; later tests find the two befriended.
        private void Befriend()
        {
            m_Pal.EnsureStarted();
            if (RoleRelation.Instance.IsFriend(m_Pal.RoleId) && Locked(p => p.Relations.Exists(r => r.m_dwPlayerID == m_Pal.RoleId)))
            {
                return;
            }
            Do("click DlgJoyStick3 m_Button_Friend");
            Do("wait DlgFriend 100");
            Do("click DlgFriend m_Button_GetFriend");
            Do("wait DlgFriendAdd 100");
            Do("type DlgFriendAdd m_Input_Other " + m_Pal.Name);
            Do("click DlgFriendAdd m_Button_Search");
            Assert.StartsWith("DlgFriendSearch visible", Do("wait DlgFriendSearch 200"));
            Assert.Contains("m_Label_Name01 (XUILabel): " + m_Pal.Name, Do("show"));
            Do("click DlgFriendSearch m_ImageButton_Friend01");
            Do("wait Dlg_MessageBox 100");
            Do("click Dlg_MessageBox m_Button_OK");
            PalAnswers("Friend_ReceiveAddFriendReq", "A player asks to be your friend", "DlgFriendRequest", "m_List_Friend[0]/Button_Agree");
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.IsFriend(m_Pal.RoleId)));
            CloseAll();
        }

        // 34/36: a search for the other player's name shows them, a request is answered by the other player, and both
        // keep the friendship (each side's relation list on the server and the client's friend list); the friend's
        // menu then shows the other player's profile (the observe reply opens it, its detail reply fills it).
        [Fact]
        public void FriendshipIsAskedAndAnsweredByTheOtherPlayer()
        {
            InWorld.Enter();
            Befriend();
            lock (InWorld.Server.Lock)
            {
                PlayerState pal = InWorld.Server.FindRole(m_Pal.Name);
                Assert.Contains(pal.Relations, r => r.m_dwPlayerID == InWorld.Role.RoleId && r.m_wRelation == (ushort)ERelationType.ERELATIONTYPE_FRIEND);
                Assert.Contains(InWorld.Role.Relations, r => r.m_dwPlayerID == pal.RoleId && r.m_wRelation == (ushort)ERelationType.ERELATIONTYPE_FRIEND);
            }
            Do("click DlgJoyStick3 m_Button_Friend");
            Do("wait DlgFriend 100");
            Assert.True(Shows(m_Pal.Name + " Lv "));
            // A harmless mistake the search checks: the player's own name is not searched.
            Do("click DlgFriend m_Button_GetFriend");
            Do("wait DlgFriendAdd 100");
            Do("type DlgFriendAdd m_Input_Other " + PlayerRole.Instance.Name);
            Do("click DlgFriendAdd m_Button_Search");
            Assert.True(Shows("Friend_Search_SelfRoleName"));
            CloseAll();
            // The other player wears the wooden sword from his bag (its row's tip) if he does not yet.
            if (Locked(p => InWorld.Server.FindRole(m_Pal.Name).Equips[0] == null))
            {
                Assert.Contains("Wooden Sword", m_Pal.Run("click DlgJoyStick3 m_Button_Bag", "wait DlgBag 100", "click DlgBag m_List_Item[2]", "wait DlgTip 100", "show"));
                m_Pal.Run("click DlgTip m_List_Button_Function[0]/Button_Function", "frames 20", "click DlgBag m_Button_Close");
            }
            Assert.True(InWorld.Pump(() => Locked(p => InWorld.Server.FindRole(m_Pal.Name).Equips[0]?.m_oItemBase.m_dwItemID) == PlayerState.StarterSword));
            FriendMenu();
            Do("click DlgChatSelect m_Button_See");
            Assert.StartsWith("DlgSeePlayer visible", Do("wait DlgSeePlayer 100"));
            Assert.True(Shows("m_Label_Name (XUILabel): " + m_Pal.Name + "\n"));
            string profile = Regex.Match(Do("show"), "\nDlgSeePlayer\n(  .*\n)*").Value;
            Assert.Contains("m_Label_Name (XUILabel): " + m_Pal.Name + "\n", profile);
            Assert.Contains("m_Label_LV (XUILabel): " + Locked(p => InWorld.Server.FindRole(m_Pal.Name).Level) + "\n", profile);
            Assert.Contains("m_Label_PlayerID (XUILabel): " + m_Pal.RoleId + "\n", profile);
            // The worn sword's row (the weapon, the left list's first) shows its icon; the empty parts show none.
            Assert.Contains("m_ItemList_Left (XUIList)\n    [0] \n      Texture_Icon (XUIPicture)\n      Sprite_Quality (XUISprite)\n    [1] \n    [2] \n", profile);
            Do("click DlgSeePlayer m_Button_Close");
            CloseAll();
        }

        // 35: a line typed into the world channel reaches the other player; a whisper opened from the friend list's row
        // reaches them, and their answer through the HUD's new-whisper notice comes back.
        [Fact]
        public void WorldChatAndWhisperReachTheOtherPlayer()
        {
            InWorld.Enter();
            Befriend();
            Do("click DlgJoyStick3 m_Sprite_BG");
            Do("wait DlgChat 200");
            Do("select DlgChat m_ChatTypes 0");
            Do("type DlgChat m_Input_Other hello world");
            Do("click DlgChat m_Send");
            Assert.True(m_Pal.Sees(PlayerRole.Instance.Name + "[-]: hello world"));
            CloseAll();
            FriendMenu();
            Do("click DlgChatSelect m_Button_Chat");
            Assert.StartsWith("DlgChatPrivately visible", Do("wait DlgChatPrivately 100"));
            Do("type DlgChatPrivately m_Input_Other psst");
            Do("click DlgChatPrivately m_Send");
            Assert.True(m_Pal.Sees("to you: psst"));
            m_Pal.Run("click DlgJoyStick3 m_Sprite_Acceptbutton", "wait DlgChatPrivately 100", "type DlgChatPrivately m_Input_Other hi back",
                "click DlgChatPrivately m_Send", "frames 20");
            Assert.True(Shows(m_Pal.Name + "[-] to you: hi back"));
            CloseAll();
        }

        // 35: a whisper to a player who is not online is refused by the server and not kept.
        [Fact]
        public void WhisperToAnOfflinePlayerIsRefused()
        {
            InWorld.Enter();
            Chat.Instance.SendMsgUserChat((byte)EChatChannel.ECHATCHANNEL_WHISPER, "are you there", 99999, "Nobody");
            Assert.True(Shows("DlgChat_PlayerNotFound"));
        }

        // 37: the player invites the other from the friend's menu; the other takes the invitation from the notice list,
        // and both stand in one team; a second invitation after the team is left is refused, and the inviter is told.
        [Fact]
        public void TeamIsFormedByAnInvitationAndARefusalIsTold()
        {
            InWorld.Enter();
            Befriend();
            FriendMenu();
            Do("click DlgChatSelect m_Button_TeamInvite");
            PalAnswers("LocalName_Team_ReceiveInvate", "A team invites you", "DlgPartyConfirm", "m_Button_CreateJoin");
            Assert.True(InWorld.Pump(() => Team.Instnace.InTeam && Locked(p => p.Team != null && p.Team.Members.Count == 2)));
            Assert.Contains("(XUILabel): " + PlayerRole.Instance.Name, m_Pal.Run("click DlgJoyStick3 m_Button_Team", "wait DlgPartyInfo 100", "show"));
            // The other player leaves; a new invitation is refused.
            PalLeavesTeam();
            Assert.True(InWorld.Pump(() => Locked(p => p.Team == null || p.Team.Members.Count == 1)));
            CloseAll();
            FriendMenu();
            Do("click DlgChatSelect m_Button_TeamInvite");
            PalAnswers("LocalName_Team_ReceiveInvate", "A team invites you", "DlgPartyConfirm", "m_Button_Cancel");
            Assert.True(Shows("LocalName_Team_RefuseTeam"));
            Do("click DlgJoyStick3 m_Button_Team");
            Do("wait DlgPartyInfo 100");
            Do("click DlgPartyInfo m_List_Team[0]");
            Assert.True(InWorld.Pump(() => !Team.Instnace.InTeam));
            CloseAll();
        }

        // 37: the other player makes a team with a dungeon target (the first chapter) from the team window; the player
        // finds it in the team browser and joins it by the row's join button; both then stand in one team, and the player leaves it.
        [Fact]
        public void TeamIsJoinedFromTheBrowser()
        {
            InWorld.Enter();
            m_Pal.EnsureStarted();
            m_Pal.Run("click DlgJoyStick3 m_Button_Team", "wait DlgParty 100", "click DlgParty m_Button_Create", "wait DlgPartySetting 100");
            // The chapter picker lists the targets of the server's entry check, whose answer may come after the setting opens.
            string picker = string.Empty;
            for (int i = 0; i < 5 && !picker.Contains("[0] Chapter 1"); i++)
            {
                picker = m_Pal.Run("click DlgPartySetting m_Button_Chapter", "wait DlgPartySetting_1 100", "show");
            }
            m_Pal.Run("click DlgPartySetting_1 m_List_Target[0]", "click DlgPartySetting m_Button_Create", "frames 20");
            Assert.True(InWorld.Pump(() => Locked(p => InWorld.Server.FindRole(m_Pal.Name).Team?.Chapter == 1)));
            m_Pal.Run("frames 5");
            Do("click DlgJoyStick3 m_Button_Team");
            Assert.StartsWith("DlgParty visible", Do("wait DlgParty 200"));
            Assert.True(Shows(m_Pal.Name));
            // The browser lists every team on the server (an earlier class's may stand first): the row whose leader is the other player.
            string row = null;
            foreach (string line in Do("show").Split('\n'))
            {
                Match index = Regex.Match(line, "^\\s+\\[([0-9]+)\\] ");
                row = index.Success ? index.Groups[1].Value : row;
                if (line.TrimEnd().EndsWith("Label_ledear_T (XUILabel): " + m_Pal.Name))
                {
                    break;
                }
            }
            Do("click DlgParty m_List_Team[" + row + "]/Button_Join");
            Assert.True(InWorld.Pump(() => Team.Instnace.InTeam && Locked(p => p.Team != null && p.Team.Members.Count == 2)));
            CloseAll();
            Do("click DlgJoyStick3 m_Button_Team");
            Do("wait DlgPartyInfo 100");
            Do("click DlgPartyInfo m_List_Team[1]");
            Assert.True(InWorld.Pump(() => !Team.Instnace.InTeam && Locked(p => p.Team == null)));
            PalLeavesTeam();
            CloseAll();
        }

        // The second player leaves its team (disbands it as the leader) from the team window's row, as a player does.
        private void PalLeavesTeam()
        {
            for (int i = 0; i < 5 && Locked(p => InWorld.Server.FindRole(m_Pal.Name).Team != null); i++)
            {
                string shown = m_Pal.Run("show");
                if (!Regex.IsMatch(shown, "^DlgPartyInfo\\r?$", RegexOptions.Multiline))
                {
                    shown = m_Pal.Run("click DlgJoyStick3 m_Button_Team", "wait DlgPartyInfo 100", "show");
                }
                Match row = Regex.Match(shown, "\\[([0-9]+)\\] LocalName_TeamUI_(DisbandTeam|LeaveTeam)");
                if (row.Success)
                {
                    m_Pal.Run("click DlgPartyInfo m_List_Team[" + row.Groups[1].Value + "]", "frames 10");
                }
            }
            Assert.Null(Locked(p => InWorld.Server.FindRole(m_Pal.Name).Team));
        }

        // 30: played to the arena's level, the player challenges the other player's mirror from the arena's list; the
        // fight ends with the result the server decided at entry, the ranks swap on a win, and the record lists it.
        // Buying a challenge while the day's challenges are full is refused.
        [Fact]
        public void OfflineArenaFightsTheOtherPlayersMirror()
        {
            InWorld.Enter();
            m_Pal.EnsureStarted();
            InWorld.PlayToLevel(12);
            OpenArena();
            Do("click DlgArena m_Button_Add");
            Do("wait DlgWorldBossConfirmBox 100");
            Do("click DlgWorldBossConfirmBox m_Button_Ok2");
            Assert.True(Shows("OfflineArena_Buy_ChallengeCount_Full"));
            int row = OfflineArena.Instance.m_MatchInfoList.FindIndex(m => m.m_dwRoleID == m_Pal.RoleId && !m.m_bisNPC);
            if (row < 0)
            {
                // The other player reaches the arena's level first (the list holds roles of that level).
                Do("click DlgArena m_Button_Close");
                PalToLevel(12);
                OpenArena();
                row = OfflineArena.Instance.m_MatchInfoList.FindIndex(m => m.m_dwRoleID == m_Pal.RoleId && !m.m_bisNPC);
            }
            Assert.True(row >= 0);
            bool win = Locked(p => p.FightPower) >= Locked(p => InWorld.Server.FindRole(m_Pal.Name).FightPower);
            Do("click DlgArena m_List_Ranking[" + row + "]");
            Do("wait DlgArenaVs 100");
            Do("click DlgArenaVs m_Button_Challenge");
            Assert.True(InWorld.Pump(() => OfflineArena.Instance.m_bInOfflineArena, 300));
            Assert.True(Shows("m_Label_Name (XUILabel): " + m_Pal.Name));
            Assert.True(InWorld.Pump(() => DlgArenaResult.singleton.IsVisible(), 4500));
            Assert.True(Shows(win ? "OfflineArena_Result_Win" : "OfflineArena_Result_Fail"));
            Assert.Equal(win ? ArenaHandlersWinScore : ArenaHandlersLoseScore, Locked(p => p.ArenaScore));
            Do("click DlgArenaResult m_Button_Leave");
            Assert.True(InWorld.Pump(() => InWorld.InCity() && !DlgMapLoading.singleton.IsVisible() && DlgJoyStick3.singleton.IsVisible(), 900));
            OpenArena();
            Do("click DlgArena m_Button_Result");
            Do("wait DlgArenaLog 100");
            Assert.Contains(m_Pal.Name, Do("show"));
            DlgArenaLog.singleton.SetVisible(false);
            CloseAll();
        }

        private const uint ArenaHandlersWinScore = GameServer.Jobs.ArenaHandlers.ArenaWinScore, ArenaHandlersLoseScore = GameServer.Jobs.ArenaHandlers.ArenaLoseScore;

        // InWorld.PlayToLevel for the second player, through its commands: the HUD's task button while no talk shows,
        // the talk's Next button while one does, until its HUD shows the level.
        private void PalToLevel(int level)
        {
            PalLeavesTeam();
            string shown = string.Empty;
            for (int step = 0; step < 60; step++)
            {
                shown = m_Pal.Run("show");
                Match lv = Regex.Match(shown, "m_Label_Lv \\(XUILabel\\): ([0-9]+)");
                if (lv.Success && int.Parse(lv.Groups[1].Value) >= level)
                {
                    return;
                }
                Match talk = Regex.Match(shown, "^DlgNpcTalk\\r?\\n(  .*\\n)*", RegexOptions.Multiline);
                if (!talk.Success)
                {
                    m_Pal.Run("click DlgMe_1 m_Button_Task", "wait DlgNpcTalk 600");
                    continue;
                }
                // Next sends the accept or the turn-in, and the talk changes when the reply comes: a second Next before
                // it turns in again, and the refusal (the next quest not yet accepted) leaves that quest unfinishable.
                m_Pal.Run("click DlgNpcTalk m_Button_Next");
                for (int i = 0; i < 30 && m_Pal.Run("frames 5", "show").Contains(talk.Value); i++)
                {
                }
            }
            Assert.Fail("the second player's quests stop short of level " + level + ":\n" + shown);
        }

        // 31: both players, played to the online arena's level, open it from the HUD and join a normal match one after
        // the other: the cross server pairs them, the duel runs its time, and each sees its result with its PK points
        // (one win, one loss); leaving returns to the city.
        [Fact]
        public void OnlineArenaPairsTwoPlayers()
        {
            InWorld.Enter();
            m_Pal.EnsureStarted();
            PalToLevel(30);
            InWorld.PlayToLevel(30);
            CloseAll();
            m_Pal.Run("click DlgJoyStick3 m_Button_Arena", "wait DlgRealArenaMain 200", "click DlgRealArenaMain m_Button_RealArena", "wait DlgRealArena 200");
            Do("click DlgJoyStick3 m_Button_Arena");
            Do("wait DlgRealArenaMain 200");
            Do("click DlgRealArenaMain m_Button_RealArena");
            Assert.StartsWith("DlgRealArena visible", Do("wait DlgRealArena 200"));
            Do("click DlgRealArena m_Button_Join1");
            Assert.StartsWith("DlgRealArenaVs visible", Do("wait DlgRealArenaVs 200"));
            m_Pal.Run("click DlgRealArena m_Button_Join1");
            Assert.True(InWorld.Pump(() => OnlineArena.Instance.m_bInOnlineArena && OnlineArena.Instance.GetNPCPlayer() == null, 600));
            for (int i = 0; i < 40 && !DlgRealArenaResult.singleton.IsVisible(); i++)
            {
                m_Pal.Run("frames 60");
                InWorld.Pump(() => DlgRealArenaResult.singleton.IsVisible(), 60);
            }
            bool win = Do("show").Contains("OnlineArena_Result_Win");
            Assert.True(Shows("m_Label_PkNum (XUILabel): +" + (win ? GameServer.Jobs.ArenaHandlers.OnlineWinPK : GameServer.Jobs.ArenaHandlers.OnlineLosePK)));
            Assert.True(m_Pal.Sees("m_Label_PkNum (XUILabel): +" + (win ? GameServer.Jobs.ArenaHandlers.OnlineLosePK : GameServer.Jobs.ArenaHandlers.OnlineWinPK)));
            Assert.Equal(Locked(p => p.PkPoint), RoleBag.Instance.PKValue);
            Do("click DlgRealArenaResult m_Button_Leave");
            m_Pal.Run("click DlgRealArenaResult m_Button_Leave", "frames 60");
            Assert.True(m_Pal.Sees("on map " + LoginHandlers.CityMapId + "\n") && m_Pal.Sees("\nDlgMe_1"));
            Assert.True(InWorld.Pump(() => InWorld.InCity() && !DlgMapLoading.singleton.IsVisible() && DlgJoyStick3.singleton.IsVisible(), 900));
        }

        // 31: alone in a normal match, the player waits out the match time on the matching screen; the client then asks
        // to reconnect, the cross server has found no rival, and the duel with an NPC starts and runs to its result.
        [Fact]
        public void OnlineArenaWithoutRivalFightsAnNpc()
        {
            InWorld.Enter();
            InWorld.PlayToLevel(30);
            // After an offline fight the offline arena's window reopens in the city; it is let open, then closed.
            Assert.True(InWorld.Pump(() => !OfflineArena.Instance.m_bShowArena || DlgArena.singleton.IsVisible()));
            CloseAll();
            Do("click DlgJoyStick3 m_Button_Arena");
            Do("wait DlgRealArenaMain 200");
            Do("click DlgRealArenaMain m_Button_RealArena");
            Do("wait DlgRealArena 200");
            Do("click DlgRealArena m_Button_Join1");
            Assert.StartsWith("DlgRealArenaVs visible", Do("wait DlgRealArenaVs 200"));
            Assert.True(InWorld.Pump(() => OnlineArena.Instance.m_bInOnlineArena && OnlineArena.Instance.GetNPCPlayer() != null, 1500));
            Assert.True(InWorld.Pump(() => DlgRealArenaResult.singleton.IsVisible(), 3000));
            Do("click DlgRealArenaResult m_Button_Leave");
            Assert.True(InWorld.Pump(() => InWorld.InCity() && !DlgMapLoading.singleton.IsVisible() && DlgJoyStick3.singleton.IsVisible(), 900));
        }

        // 38: the HUD's mail button opens the mail tab, whose list is RoleMail's mailbox (what the server listed at login).
        [Fact]
        public void MailButtonOpensTheMailboxOfRoleMail()
        {
            InWorld.Enter();
            Do("click DlgMe_1 m_Button_Mail");
            Assert.StartsWith("DlgMailList visible", Do("wait DlgMailList 200"));
            Assert.Equal(RoleMail.Instance.MailList.Count, App.Tiles.MailManager.Instance.Mails.Count);
            Assert.Equal(Locked(p => p.Mails.Count), App.Tiles.MailManager.Instance.Mails.Count);
            CloseAll();
        }

        // 38: from the mailbox's new-mail button the player writes a mail: without a recipient it is refused; addressed
        // to the friend from the composer's friend list, with two potions of the bag attached, it is sent; the friend
        // reads it from the mailbox, takes the potions and deletes it.
        [Fact]
        public void MailWithAnItemIsSentToAFriend()
        {
            InWorld.Enter();
            Befriend();
            Do("click DlgMe_1 m_Button_Mail");
            Do("wait DlgMailList 200");
            Do("click DlgMailList m_Button_NewMail");
            Assert.StartsWith("DlgMailNew visible", Do("wait DlgMailNew 200"));
            Do("click DlgMailNew m_Button_Send");
            Assert.True(Shows("Mail_Send_Choose_Target_First"));
            Do("click DlgMailNew m_Button_ConsigneeList");
            Do("wait DlgMailConsigneeList 100");
            Do("click DlgMailConsigneeList m_List_Friend[0]");
            Do("click DlgMailNew m_Button_Add");
            Do("wait DlgItemSelect 100");
            Do("click DlgItemSelect m_Checkbox_Item");
            Assert.Contains("Small Potion", Do("click DlgItemSelect m_List_Item[0]") + Do("wait DlgTip 100") + Do("show"));
            Do("click DlgTip m_List_Button_Function[0]/Button_Function");
            Do("wait DlgInputNumber 100");
            Do("click DlgInputNumber m_ImageButton_2");
            Do("click DlgInputNumber m_ImageButton_Enter");
            Do("type DlgMailNew m_Input_ThemeMessage Potions");
            Do("click DlgMailNew m_Button_Send");
            Do("wait Dlg_MessageBox 100");
            Do("click Dlg_MessageBox m_Button_OK");
            Assert.True(InWorld.Pump(() => Locked(p => InWorld.Server.FindRole(m_Pal.Name).Mails.Exists(m => m.m_oMail.m_oItem.m_oItemBase.m_wItemCount == 2))));
            Do("click DlgMailMain m_Button_Close");
            CloseAll();
            uint potions = Locked(p => Array.Find(InWorld.Server.FindRole(m_Pal.Name).Pocket, it => it?.m_oItemBase.m_dwItemID == PlayerState.StarterPotion).m_oItemBase.m_wItemCount);
            Assert.Contains("m_Label_Title (XUILabel): Potions", m_Pal.Run("click DlgMe_1 m_Button_Mail", "wait DlgMailList 200", "click DlgMailList m_List_Mail[0]", "wait DlgMailReceive 100", "show"));
            m_Pal.Run("click DlgMailReceive m_Button_Take", "frames 20");
            Assert.True(InWorld.Pump(() => Locked(p => Array.Find(InWorld.Server.FindRole(m_Pal.Name).Pocket, it => it?.m_oItemBase.m_dwItemID == PlayerState.StarterPotion).m_oItemBase.m_wItemCount) == potions + 2));
            m_Pal.Run("click DlgMailReceive m_Button_Delete", "frames 20", "click DlgMain m_Button_Close");
            Assert.True(InWorld.Pump(() => Locked(p => InWorld.Server.FindRole(m_Pal.Name).Mails.Count) == 0));
        }

        // 38: the mail list's manager is RoleMail's mailbox: a mail RoleMail gets becomes a record (kept while the mail
        // stays), a taken attachment empties it, and a deleted mail leaves it with its selection.
        [Fact]
        public void MailManagerFollowsRoleMail()
        {
            ClientMail mail = new ClientMail { m_dwMailID = 777 };
            mail.m_oMail.m_strTitle.replace(Encoding.UTF8.GetBytes("Gift"));
            mail.m_oMail.m_oItem = PlayerState.NewItem(0, 0, 1001, 3);
            mail.m_oMail.m_dwMoney = 5;
            RoleMail.Instance.OnMsgServerMailRecv(new PtcG2CNtf_RecvMail { m_oMail = mail });
            App.Tiles.ItemAttribute record = App.Tiles.MailManager.Instance.Mails.Find(m => m.FId == 777);
            Assert.Equal("Gift", record.title);
            Assert.Equal(3u, record.attachments[0].m_dwItemNum);
            Assert.False(App.Tiles.MailManager.Instance.CanDelete(record));
            App.Tiles.MailManager.Instance.SetSelectedMail(record);
            RoleMail.Instance.OnMsgServerGetMailAccessory(new PtcG2CRes_GetMailAccessory { m_dwMailID = 777 });
            Assert.Same(record, App.Tiles.MailManager.Instance.Mails.Find(m => m.FId == 777));
            Assert.Empty(record.attachments);
            Assert.True(App.Tiles.MailManager.Instance.CanDelete(record));
            RoleMail.Instance.OnMsgServerDelMail(new PtcG2CRes_DelMail { m_dwMailID = 777 });
            Assert.DoesNotContain(App.Tiles.MailManager.Instance.Mails, m => m.FId == 777);
            Assert.Null(App.Tiles.MailManager.Instance.SelectedMail);
        }

        // 36: the friend window asks for the relation list; a personality slot picked by its row and a tag picked by
        // its row are kept by the server and come back in the relation list.
        [Fact]
        public void PersonalityTagIsPickedByItsRows()
        {
            InWorld.Enter();
            // Each relation list that comes is a new record (an earlier test's window may have asked for one already).
            RelationWrapper before = RoleRelation.Instance.GetRoleRelationInfo();
            Do("click DlgJoyStick3 m_Button_Friend");
            Assert.StartsWith("DlgFriend visible", Do("wait DlgFriend 200"));
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.GetRoleRelationInfo() != null && RoleRelation.Instance.GetRoleRelationInfo() != before));
            Do("click DlgFriend m_Style_Me[1]");
            Do("wait DlgFriendPersonality 200");
            Do("click DlgFriendPersonality m_List_Tag[2]");
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.GetRoleRelationInfo().info.m_btTeag2 == 3));
            Assert.Equal(3, Locked(p => p.Tag2));
            CloseAll();
        }

        // 36: the friend window's mood button opens the mood list; a mood picked by its row (the emotion table's second) is
        // kept by the server.
        [Fact]
        public void MoodIsPickedFromTheMoodList()
        {
            InWorld.Enter();
            Do("click DlgJoyStick3 m_Button_Friend");
            Do("wait DlgFriend 200");
            Do("click DlgFriend m_My_Emotion");
            Do("click DlgFriend m_List_Emotion[1]");
            Assert.True(InWorld.Pump(() => Locked(p => p.Mood) == 2));
            CloseAll();
        }

        // 36: a tag not in the table and a declaration longer than the client's limit are refused; the profile stays.
        [Fact]
        public void ProfileRefusesUnknownTagAndLongDeclaration()
        {
            InWorld.Enter();
            RoleRelation.Instance.SendRelationListrRequest();
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.GetRoleRelationInfo() != null));
            byte tag1 = Locked(p => p.Tag1);
            string decl = Locked(p => p.Decl);
            RoleRelation.Instance.SendUpdateTag(0, 200);
            Assert.True(Shows(LocalString.Instance.Get("Friend_TagUpdateFailed")));
            RoleRelation.Instance.SendUpdateDecl(new string('x', GameConfig.Instance.MaxDeclLength + 1));
            Assert.True(Shows(LocalString.Instance.Get("Friend_DeclUpdateFailed")));
            Assert.Equal(tag1, Locked(p => p.Tag1));
            Assert.Equal(decl, Locked(p => p.Decl));
        }

        // 30: the grade of a score is the highest arenagrade row it reaches; the last grade has no further step.
        [Fact]
        public void ArenaGradeFollowsTheGradeRows()
        {
            int grade = 0, left = 0, delta = 0;
            OfflineArena.GetRankInfoByGrade(25, ref grade, ref left, ref delta);
            Assert.Equal((2, 5, 30), (grade, left, delta));
            OfflineArena.GetRankInfoByGrade(500, ref grade, ref left, ref delta);
            Assert.Equal((4, 0, 0), (grade, left, delta));
            Assert.Equal(2, GameServer.Jobs.ArenaHandlers.Grade(25));
        }

        // 36: the other player opens this player's profile from the friend list and touches its refinement button at once,
        // which may be before the profile's reply has come (the other player's client has shown no profile yet): nothing
        // fails; once the reply is there the button opens the refinement tip (the touch that came after the reply already has).
        [Fact]
        public void ProfileRefinementButtonWaitsForTheReply()
        {
            InWorld.Enter();
            Befriend();
            m_Pal.Run("click DlgJoyStick3 m_Button_Friend", "wait DlgFriend 100");
            Assert.True(m_Pal.Sees(PlayerRole.Instance.Name + " Lv "));
            string shown = m_Pal.Run("click DlgFriend m_List_Team[0]", "wait DlgChatSelect 100", "click DlgChatSelect m_Button_See", "wait DlgSeePlayer 100",
                "click DlgSeePlayer m_Button_StrengthInfo");
            Assert.Contains("DlgSeePlayer visible", shown);
            Assert.DoesNotContain("Exception", shown);
            Assert.True(m_Pal.Sees("m_Label_Name (XUILabel): " + PlayerRole.Instance.Name + "\n"));
            if (!m_Pal.Run("wait DlgTipEquipStr 5").Contains("DlgTipEquipStr visible after"))
            {
                m_Pal.Run("click DlgSeePlayer m_Button_StrengthInfo");
            }
            Assert.Contains("DlgTipEquipStr visible after", m_Pal.Run("wait DlgTipEquipStr 50"));
            m_Pal.Run("click DlgTipEquipStr m_Button_Close", "click DlgSeePlayer m_Button_Close", "click DlgFriend m_Button_Close", "frames 5");
            Assert.DoesNotContain("\nDlgSeePlayer\n", m_Pal.Run("show"));
        }
    }
}
