using System;
using System.IO;
using System.Threading;
using Game.Common;
using Game.Logic;
using GameServer;
using UnityEngine;

namespace Game.Tests
{
    // Test helper: the client (one per process, as the program is) logged in and in the main city of a GameServer
    // stand-in started in this process; the job tests drive it through the Host's commands.
    public static class InWorld
    {
        private static World s_Server;
        private static string s_Account;
        private static Type s_Class;

        public static Host.Shell Shell { get; private set; }

        public static World Server { get { return s_Server; } }

        // Runs engine frames (which process the client's messages) until done() holds or about 10 s pass.
        public static bool Pump(Func<bool> done, int frames = 500)
        {
            for (int i = 0; i < frames && !done(); i++)
            {
                HostLoop.Frame(Host.Shell.FrameTime);
                Thread.Sleep(20);
            }
            return done();
        }

        // Sends an equipment request and waits for the server's result code. The client shows and drops its queued
        // results every 0.2 s of game time; the queue is held while the reply comes so that the code can be seen.
        public static bool EquipResult(client.protocol.EMsgResult result, Action send)
        {
            RoleEquip equip = RoleEquip.Instance;
            equip.m_ListResult.Clear();
            equip.m_LastUpdateTime = float.MaxValue;
            send();
            bool arrived = Pump(() => equip.m_ListResult.Contains((int)result));
            equip.m_ListResult.Clear();
            equip.m_LastUpdateTime = 0f;
            return arrived;
        }

        public static string Run(string command)
        {
            return Shell.Run(command);
        }

        // The client logs the server's refusal code when the reply arrives (the Host's log since the last "log").
        public static bool Refused(string code)
        {
            string log = "";
            return Pump(() => (log += Run("log")).Contains("Message Result error : " + code));
        }

        // A menu's tab, clicked until its page shows (at most twice), then the wait for the page: without their layout's
        // radio group the tabs toggle, so a tab left checked by an earlier visit (another class's, in the same process)
        // unchecks at the first click and opens nothing.
        public static string Tab(string tab, Game.UI.UICommon.IXUIDlg page)
        {
            for (int i = 0; i < 2 && !page.IsVisible(); i++)
            {
                Run("click " + tab);
            }
            return Run("wait " + page.GetType().Name + " 50");
        }

        // Plays the role in world up to at least `level` as a player does, through the Host's commands alone: the HUD's
        // task button (DlgMe_1 m_Button_Task) walks to the main quest's NPC, the talk's Next button accepts the quest,
        // turns it in and closes the reward; each quest's experience (config/task) raises the level on the server.
        // The main quests lead from level 1 to 12, 15, 18, 20, 25, 30, 35 and 40, one gate a quest, each paying
        // money. Returns the level the client shows; throws when the quests run out before the level.
        // Use after InWorld.Enter(); a role that another test left mid-quest is played on from where it stands.
        public static int PlayToLevel(int level)
        {
            Game.UI.DlgNpcTalk talk = Game.UI.DlgNpcTalk.singleton;
            string progress = null;
            for (int still = 0; PlayerRole.Instance.Level < level; )
            {
                // A quest that stays where it is for several talks cannot be finished (e.g. its money is not there).
                string now = RoleTask.Instance.MainTaskId + "/" + RoleTask.Instance.MainTaskStatus + "/" + talk.TalkType;
                still = now == progress ? still + 1 : 0;
                progress = now;
                if (still > 3 || RoleTask.Instance.CurrentTask == null && !talk.IsVisible())
                {
                    throw new InvalidOperationException("the main quests stop at quest " + now + ", level " + PlayerRole.Instance.Level + ", short of " + level);
                }
                if (talk.IsVisible() && talk.Prepared)
                {
                    // Next turns a page or sends the accept or turn-in: a second Next before the reply turns in again.
                    Func<string> seen = () => (talk.IsVisible() ? talk.TalkType + "/" + talk.uiBehaviour.m_Label_NpcTalk.GetText() : "") + "/" + RoleTask.Instance.MainTaskStatus;
                    string before = seen();
                    Run("click DlgNpcTalk m_Button_Next");
                    Pump(() => seen() != before, 100);
                }
                else
                {
                    Run("click DlgMe_1 m_Button_Task");
                    Pump(() => talk.IsVisible() && talk.Prepared, 1500);
                }
            }
            if (talk.IsVisible() && talk.TalkType == Game.UI.DlgNpcTalk.DialogType.Reward)
            {
                Run("click DlgNpcTalk m_Button_Next");
                Pump(() => !talk.IsVisible(), 50);
            }
            return PlayerRole.Instance.Level;
        }

        // The server's state of the player in world (read under the server's lock by the caller when it changes).
        public static PlayerState Role
        {
            get
            {
                lock (s_Server.Lock)
                {
                    Account a;
                    return s_Server.Accounts.TryGetValue(s_Account, out a) && a.Roles.Count > 0 ? a.Roles[0] : null;
                }
            }
        }

        public static bool InCity()
        {
            PlayerState role = s_Server == null || s_Account == null ? null : Role;
            return role != null && role.Online != null && Singleton<UIManager>.singleton.IsInMainCity()
                && Login.Instance.m_RoleId == role.RoleId && Client.Instance.Network.IsConnected();
        }

        // What the last new role saw of the novice stage, in order: "storyline <its text>", "story <id>", "talk <speaker>:
        // <text>" for each step, "help <id>".
        public static readonly System.Collections.Generic.List<string> NoviceSeen = new System.Collections.Generic.List<string>();

        // A new role starts with the opening story (DlgStoryline), whose skip button enters the novice stage; there the
        // story's talk is read to its end with Next and the guide's steps are closed, and the cleared stage returns to
        // the city. Played through the Host's commands, as a player does.
        public static void PlayNoviceStage()
        {
            NoviceSeen.Clear();
            if (!Run("wait DlgStoryline 300").Contains("visible after"))
            {
                return;
            }
            NoviceSeen.Add("storyline " + Game.UI.DlgStoryline.singleton.uiBehaviour.m_Label_Storyline.GetText());
            Run("frames 30");
            Run("click DlgStoryline m_Button_Skip");
            Game.UI.DlgNpcTalk talk = Game.UI.DlgNpcTalk.singleton;
            Game.UI.DlgNoviceHelp help = Game.UI.DlgNoviceHelp.singleton;
            Pump(() => talk.IsVisible() && talk.Prepared, 1000);
            NoviceSeen.Add("story " + StoryManager.Instance.CurrentStoryId);
            for (int i = 0; i < 10 && talk.IsVisible(); i++)
            {
                NoviceSeen.Add("talk " + talk.uiBehaviour.m_Label_NpcName.GetText() + ": " + talk.uiBehaviour.m_Label_NpcTalk.GetText());
                Run("click DlgNpcTalk m_Button_Next");
                Pump(() => false, 5);
            }
            for (int i = 0; i < 10 && Pump(() => help.IsVisible() && help.Prepared, i == 0 ? 100 : 30); i++)
            {
                NoviceSeen.Add("help " + NoviceHelpManager.singleton.CurrentHelpData.ID);
                Run("click DlgNoviceHelp m_Button_Close");
                Pump(() => false, 2);
            }
        }

        // Logs a new account in, creates its role and enters the main city (once for each test class, whose tests then
        // share the role; again if the session was lost, or for a test that needs a role no other test has used).
        public static Host.Shell Enter(bool fresh = false)
        {
            Type caller = new System.Diagnostics.StackFrame(1).GetMethod().DeclaringType;
            fresh |= caller != s_Class;
            s_Class = caller;
            if (Shell == null)
            {
                Shell = new Host.Shell(Host.Shell.FindRoot(), Path.Combine(Path.GetTempPath(), "game-jobs-test"));
                Shell.Run("frames 300");
            }
            if (InCity() && !fresh)
            {
                return Shell;
            }
            if (s_Server == null)
            {
                s_Server = new World();
                s_Server.Start(0);
            }
            // Whatever state an earlier test left (another server, a dialog, a lost link): back to the login screen.
            // A fresh login, not the resumption of an earlier test's session (the version check sends the key).
            SceneManager.Instance.EnterLoginScene();
            Login.Instance.m_NetWorkSessionKey = 0;
            Pump(() => false, 10);
            Game.Data.ServerInfoData local = Game.Data.ServerConfig.Instance.GetServerData("Local");
            local.m_Ports.Clear();
            local.m_Ports.Add(s_Server.Port);
            // The client sends a login at most every 3 s (its own resend guard): let a recent one pass first.
            System.Reflection.FieldInfo lastSend = typeof(Login).GetField("m_LastSendLoginMsgTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Pump(() => Time.realtimeSinceStartup > (float)lastSend.GetValue(Login.Instance) + 3f, 200);
            s_Account = "jobs-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            client.protocol.PtcG2CNtf_RoleList before = Login.Instance.CharList;
            if (!Login.Instance.ConnectAndLoginToServer("Local", s_Account)
                || !Pump(() => Login.Instance.CharList != null && Login.Instance.CharList != before))
            {
                throw new InvalidOperationException("login to the GameServer stand-in failed");
            }
            System.Reflection.FieldInfo lastCreate = typeof(Login).GetField("m_LastSendCreateMsgTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Pump(() => Time.realtimeSinceStartup > (float)lastCreate.GetValue(Login.Instance) + 5f, 300);
            Login.Instance.SendMsgCreateChar("Hero" + s_Account.Substring(5), 1);
            PlayNoviceStage();
            if (!Pump(InCity, 1000))
            {
                throw new InvalidOperationException("the created role did not reach the main city");
            }
            // The city's map (its walk mask) and its NPCs finish loading a few frames after the city shows; the loading
            // screen's last step resets the city's dialogs, and the player clicks once it is gone.
            Pump(() => !SceneManager.Instance.NeedLoadMap && Pathfinder.Instance.GetMaskWidth() > 0 && CharacterManager.Instance.GetNpcCount() > 0
                && !Game.UI.DlgMapLoading.singleton.IsVisible());
            return Shell;
        }
    }
}
