using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using client.protocol;
using Game.Data;
using Game.Logic;
using Game.UI;
using Localization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // JOBS.md 79-90: help, settings and the services other code calls.
    [Collection("Game")]
    public class ServiceJobsTests
    {
        private static bool Checked(string field)
        {
            return ((Game.UI.UICommon.IXUICheckBox)InWorld.Shell.Control("DlgSystem", field)).bChecked;
        }

        private static void Click(string field)
        {
            Assert.StartsWith("clicked", InWorld.Run("click DlgSystem " + field));
        }

        private static void OpenSettings()
        {
            InWorld.Run("click DlgJoyStick3 m_Button_Set");
            Assert.Matches("^DlgSystem visible", InWorld.Run("wait DlgSystem 200"));
        }

        // 79: in a dungeon the stick HUD's FAQ button opens the help on its nine categories; a category opens its page.
        [Fact]
        public void FaqOpensFromTheDungeonHudOnItsCategories()
        {
            InWorld.Enter();
            // The class's role may have cleared the stage (the settings test): it is entered on its normal difficulty.
            WorldJobsTests.EnterTheFirstStage();
            InWorld.Run("click DlgJoyStick2 m_Button_FAQ");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgFAQ 50"));
            DlgFAQBehaviour faq = DlgFAQ.singleton.uiBehaviour;
            Assert.Equal(9, faq.m_List_Function.Count);
            Assert.StartsWith("clicked", InWorld.Run("click DlgFAQ m_List_Function[2]"));
            Assert.True(faq.m_Group_FAQSecond.IsVisible() && !faq.m_Group_FAQFirst.IsVisible());
            // Category 3 of config/faq.csv below level 30 (the class's role plays to level 12): the level 30 entry is left
            // out, the most stars come first.
            Assert.Equal(2, faq.m_List_Activity.Count);
            Assert.Equal("Strengthen equipment", ((Records.MethodItemData)faq.m_List_Activity.GetItemByIndex(0).Data).GetName());
            InWorld.Run("click DlgFAQ m_Button_Close");
            Assert.False(DlgFAQ.singleton.IsVisible());
            WorldJobsTests.LeaveTheStage();
        }

        // 79: the title page's information button shows the help page of its key (config/help.csv).
        [Fact]
        public void TitleInformationShowsItsHelpPage()
        {
            InWorld.Enter();
            InWorld.Run("click DlgJoyStick3 m_Button_Strength");
            InWorld.Run("wait DlgMain 50");
            InWorld.Tab("DlgMain m_Checkbox_Role", DlgFunctionRole.singleton);
            InWorld.Tab("DlgFunctionRole m_Checkbox_Title", DlgTitle.singleton);
            InWorld.Run("click DlgTitle m_Button_Information");
            Assert.Matches("^DlgHelpInfo visible", InWorld.Run("wait DlgHelpInfo 50"));
            Assert.Equal("Titles", DlgHelpInfo.singleton.uiBehaviour.m_Label_Title.GetText());
            InWorld.Run("click DlgHelpInfo m_Button_Close");
            Assert.False(DlgHelpInfo.singleton.IsVisible());
            InWorld.Run("click DlgMain m_Button_Close");
        }

        // 80: the HUD Set button opens the settings page; a switch turned there is saved (under the hidden keys) and
        // the load that the next start runs (Client: UserConfig.LoadUserConfig) brings it back into the page; so do the
        // HUD's quick-chat switch, the chat's marquee switch and the information center's opened entry. The settings
        // page opens the display page, whose minimal and default buttons change and restore the switches. A quick phrase
        // typed in the chat that the world map's Call opens is saved too, and a row's click puts it into that chat's line.
        [Fact]
        public void SettingsChangedInTheDialogAreKeptAcrossARestart()
        {
            InWorld.Enter();
            UserConfig config = UserConfig.Instance;
            OpenSettings();
            bool music = Checked("m_CheckBox_Music");
            Assert.Equal(!config.MuteMusic, music);
            string file = Flags.ResourceLoader.GetPersistentPath(StringTable.GetString1026());
            bool existed = File.Exists(file);
            bool quick = config.HideQuickChat, marquee = config.HideWorldChatInMarquee;
            try
            {
                Click("m_CheckBox_Music");
                Click("m_CheckBox_Sound");
                string saved = File.ReadAllText(file);
                Assert.Contains(StringTable.GetString1027(), saved); // keys stay tokens
                InWorld.Run("click DlgJoyStick3 m_Checkbox_Hide");
                InWorld.Run("click DlgJoyStick3 m_Sprite_BG");
                InWorld.Run("wait DlgChat 50");
                InWorld.Run("select DlgChat m_ChatTypes 0");
                InWorld.Run("click DlgChat m_Checkbox_Marquee");
                InWorld.Run("click DlgChat m_Button_Close");
                InWorld.Run("click DlgJoyStick3 m_Button_Information");
                InWorld.Run("wait DlgInformationCenter 50");
                InWorld.Run("click DlgInformationCenter m_Button_Close");
                Assert.True(config.HideQuickChat != quick && config.HideWorldChatInMarquee != marquee && config.Info1Clicked);

                // The program started again: a new UserConfig, and the start's load reads the file.
                UserConfig next = (UserConfig)Activator.CreateInstance(typeof(UserConfig), true);
                next.LoadUserConfig();
                Assert.Equal((!quick, !marquee, true, 1), (next.HideQuickChat, next.HideWorldChatInMarquee, next.Info1Clicked, next.InfoCenterVer));
                InWorld.Run("click DlgJoyStick3 m_Checkbox_Hide");
                InWorld.Run("click DlgJoyStick3 m_Sprite_BG");
                InWorld.Run("wait DlgChat 50");
                InWorld.Run("click DlgChat m_Checkbox_Marquee");
                InWorld.Run("click DlgChat m_Button_Close");

                // Restart: the process' values are lost, the start's load reads the file.
                config.MuteMusic = !config.MuteMusic;
                config.MuteSound = !config.MuteSound;
                config.LoadUserConfig();
                Assert.Equal(music, config.MuteMusic);
                Assert.Equal(music ? 0f : 1f, config.Volume);
                DlgBase<DlgSystem, DlgSystemBehaviour>.singleton.SetVisible(false);
                OpenSettings();
                Assert.Equal(!music, Checked("m_CheckBox_Music"));
            }
            finally
            {
                Click("m_CheckBox_Music");
                Click("m_CheckBox_Sound");
                DlgBase<DlgSystem, DlgSystemBehaviour>.singleton.SetVisible(false);
                if (!existed)
                {
                    File.Delete(file);
                }
            }
            Assert.Equal(!music, config.MuteMusic);
            OpenSettings();
            Click("m_Button_Effect");
            Assert.Matches("^DlgSystemEffect visible", InWorld.Run("wait DlgSystemEffect 50"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgSystemEffect m_Button_Minimal"));
            Assert.True(config.IsMinimalSettings() && DlgSystemEffect.singleton.uiBehaviour.m_CheckBox_MuteMusic.bChecked);
            Assert.DoesNotContain("DlgHeadInfo", InWorld.Run("show"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgSystemEffect m_Button_Default"));
            Assert.True(config.IsDefaultSettings() && !DlgSystemEffect.singleton.uiBehaviour.m_CheckBox_MuteMusic.bChecked);
            Assert.Contains("DlgHeadInfo", InWorld.Run("show"));
            InWorld.Run("click DlgSystemEffect m_Button_Close");
            DlgBase<DlgSystem, DlgSystemBehaviour>.singleton.SetVisible(false);

            // The quick phrases, in the chat that the world map's Call opens (the map from a stage's radar, level 10 up): a
            // phrase typed into a row and submitted is saved at once; the row's click puts it into the chat's line, which
            // the send button sends to the world; the next start's load brings the phrase back.
            InWorld.PlayToLevel(12);
            WorldJobsTests.EnterTheFirstStage();
            Assert.Matches("^DlgWorldMap visible", WorldRadarJobsTests.TouchTheRadarMap(100));
            InWorld.Run("click DlgWorldMap m_Button_Call");
            Assert.Matches("^Game.UI.Hide.DlgChat visible", InWorld.Run("wait Game.UI.Hide.DlgChat 50"));
            InWorld.Run("click DlgChat m_Button_Quick");
            Assert.Matches("^DlgChatQuick visible", InWorld.Run("wait DlgChatQuick 50"));
            Assert.Equal(config.CustomStrings.Length, DlgChatQuick.singleton.GetBehaviour().m_List_Custom.Count);
            string row = "m_List_Custom[0]/" + StringTable.CachedString2368(), phrase = "Meet at the gate", kept = config.CustomStrings[0];
            try
            {
                InWorld.Run("type DlgChatQuick " + row + " " + phrase);
                Assert.StartsWith("submitted", InWorld.Run("submit DlgChatQuick " + row));
                Assert.Equal(phrase, config.CustomStrings[0]);
                UserConfig next = (UserConfig)Activator.CreateInstance(typeof(UserConfig), true);
                next.LoadUserConfig();
                Assert.Equal(phrase, next.CustomStrings[0]);
                Assert.StartsWith("clicked", InWorld.Run("click DlgChatQuick m_List_Custom[0]"));
                Assert.False(DlgChatQuick.singleton.IsVisible());
                Assert.Equal(phrase, Game.UI.Hide.DlgChat.singleton.GetBehaviour().m_Input_Other.GetText());
            }
            finally
            {
                if (!DlgChatQuick.singleton.IsVisible())
                {
                    InWorld.Run("click DlgChat m_Button_Quick");
                    InWorld.Run("wait DlgChatQuick 50");
                }
                InWorld.Run("type DlgChatQuick " + row + " " + kept);
                InWorld.Run("submit DlgChatQuick " + row);
                InWorld.Run("click DlgChatQuick m_Button_Close");
                if (!existed)
                {
                    File.Delete(file);
                }
            }
            Assert.Equal(kept, config.CustomStrings[0]);
            // The server takes the line from the role's free world chats; its success reply adds it to the chat's history.
            uint free = RewardJobsTests.Locked(p => p.FreeWorldChats);
            InWorld.Run("click DlgChat m_Send");
            Assert.True(InWorld.Pump(() => RewardJobsTests.Locked(p => p.FreeWorldChats) == free - 1
                && new List<ChatData>(Game.Logic.Chat.Instance.ChatHistory.Values).Exists(c => c.m_strContent == phrase)));
            InWorld.Run("click Game.UI.Hide.DlgChat m_Button_CloseAll");
            WorldJobsTests.LeaveTheStage();
        }

        // A setting file with a bad value: the load stops there, keeping what it read before it.
        [Fact]
        public void UserConfigLoadStopsAtABadValue()
        {
            InWorld.Enter();
            UserConfig config = UserConfig.Instance;
            string file = Flags.ResourceLoader.GetPersistentPath(StringTable.GetString1026());
            bool existed = File.Exists(file);
            config.Save();
            string good = File.ReadAllText(file);
            try
            {
                string tag = StringTable.CachedText608(), key = StringTable.ResourceString287(), value = StringTable.ResourceString63();
                File.WriteAllText(file, "<r><" + tag + " " + key + "=\"" + StringTable.GetString1029() + "\" " + value + "=\"9\"/><" + tag + " " + key
                    + "=\"" + StringTable.GetString1033() + "\" " + value + "=\"many\"/></r>");
                Assert.Throws<FormatException>(() => config.Load());
                Assert.Equal(9, config.VisiblePlayerCount);
            }
            finally
            {
                File.WriteAllText(file, good);
                config.Load();
                if (!existed)
                {
                    File.Delete(file);
                }
            }
        }

        private static object Sample(Type t, int depth)
        {
            if (t == typeof(byte)) return (byte)7;
            if (t == typeof(sbyte)) return (sbyte)-7;
            if (t == typeof(short)) return (short)-300;
            if (t == typeof(ushort)) return (ushort)60000;
            if (t == typeof(int)) return -70000;
            if (t == typeof(uint)) return 3000000000u;
            if (t == typeof(long)) return -5000000000L;
            if (t == typeof(ulong)) return 0x0102030405060708UL;
            if (t == typeof(float)) return 1.5f;
            if (t == typeof(double)) return 2.25;
            if (t == typeof(bool)) return true;
            if (t == typeof(Octets)) { Octets o = new Octets(); o.replace(Encoding.UTF8.GetBytes("Hero\u00e9")); return o; }
            if (t.IsEnum) return Enum.GetValues(t).GetValue(Enum.GetValues(t).Length - 1);
            if (t == typeof(CItemData)) depth = Math.Max(depth, 1); // an item always carries the detail of its type
            if (depth > 0 && t.IsClass && t.GetConstructor(Type.EmptyTypes) != null && !typeof(IList).IsAssignableFrom(t))
            {
                object o = Activator.CreateInstance(t);
                Fill(o, depth - 1);
                CItemData item = o as CItemData;
                if (item != null)
                {
                    // The detail's class follows the item type, as the server sends it.
                    item.m_oItemBase.m_wItemType = (ushort)EItemType.WM_ITEM_TYPE_EQUIP;
                    item.m_oItemDetail = (Marshal)Sample(typeof(ItemDetail_Equip), depth);
                }
                return o;
            }
            return null;
        }

        private static void Fill(object o, int depth)
        {
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.IsInitOnly) continue;
                if (typeof(IList).IsAssignableFrom(f.FieldType) && f.FieldType.IsGenericType)
                {
                    IList list = (IList)f.GetValue(o);
                    object item = Sample(f.FieldType.GetGenericArguments()[0], depth);
                    if (list != null && item != null) { list.Add(item); list.Add(Sample(f.FieldType.GetGenericArguments()[0], depth)); }
                    continue;
                }
                object v = Sample(f.FieldType, depth);
                if (v != null) f.SetValue(o, v);
            }
        }

        // 81: every registered message class decodes what its own encode wrote (one frame each, fields filled).
        [Fact]
        public void EveryRegisteredMessageDecodesWhatItsEncodeWrote()
        {
            RuntimeHelpers.RunClassConstructor(typeof(client.network.Link).TypeHandle);
            var all = (Dictionary<uint, Protocol>)typeof(Protocol).GetField("m_ProtocolDict", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.True(all.Count > 400, "registered: " + all.Count);
            List<string> wrong = new List<string>();
            foreach (KeyValuePair<uint, Protocol> kv in all)
            {
                Protocol msg = Protocol.GetProtocol(kv.Key);
                try
                {
                    Fill(msg, 2);
                    OctetsStream wire = new OctetsStream(Protocol.MAXMSGSIZE);
                    msg.Encode(wire);
                    byte[] first = wire.getBytes();
                    uint type = wire.uncompact_uint32(), length = wire.uncompact_uint32();
                    Protocol back = Protocol.GetProtocol(type);
                    back.Decode(wire, length);
                    OctetsStream again = new OctetsStream(Protocol.MAXMSGSIZE);
                    back.Encode(again);
                    if (type != kv.Key || back.GetType() != msg.GetType() || wire.remain() != 0 || !again.getBytes().AsSpan().SequenceEqual(first))
                    {
                        wrong.Add(kv.Key + " " + msg.GetType().Name);
                    }
                }
                catch (Exception e)
                {
                    wrong.Add(kv.Key + " " + msg.GetType().Name + " " + e.GetType().Name + " " + e.StackTrace.Split('\n')[0]);
                }
            }
            Assert.True(wrong.Count == 0, string.Join("\n", wrong));
        }

        // 82: the tables loaded at the start answer the lookups the city uses; an unknown id answers nothing.
        [Fact]
        public void StartLoadedTablesAnswerLookups()
        {
            InWorld.Enter();
            DataNpc guide = DataNpcManager.Instance.GetDataByNpcId(3001);
            Assert.Equal("Old Guide", guide.NpcName);
            Assert.Equal(1, guide.NpcMapId);
            Assert.Equal("town01", DataWorldmapManager.Instance.GetDataByMapId(SceneManager.Instance.MapId).SceneName);
            Assert.Equal(1.5f, DataPowerratioManager.Instance.GetDataByAttrType(2).AttrRatio);
            Assert.Null(DataNpcManager.Instance.GetDataByNpcId(99999));
        }

        // 83: the settings the program reads at its start (server list, game settings, local test switch) and the
        // user history it writes at login and reads back.
        [Fact]
        public void ConfigurationIsReadAndUserHistoryKept()
        {
            InWorld.Enter();
            Assert.NotNull(ServerConfig.Instance.GetServerData("Local"));
            // The local test switch is read under the lower-cased name the platform's path gives it.
            Assert.True(File.Exists(ResourceManager.GetPath("config/Local.xml")));
            Assert.False(Local.singleton.IsLocal);
            UserHistory history = UserHistory.Instance;
            string user = history.UserName;
            long role = history.RoleId;
            try
            {
                history.UserName = "bob";
                history.RoleId = 42;
                history.Write();
                history.UserName = "";
                history.RoleId = 0;
                history.Read();
                Assert.Equal("bob", history.UserName);
                Assert.Equal(42, history.RoleId);
            }
            finally
            {
                history.UserName = user;
                history.RoleId = role;
                history.Write();
            }
        }

        // 84: string-file keys resolve from the shipped files (launcher, game strings, dialog texts); a key the
        // files lack comes back unchanged; hidden strings stay tokens.
        [Fact]
        public void LocalizationResolvesShippedKeys()
        {
            InWorld.Enter();
            Assert.Equal("Monday", Function.GetWeekString(1));
            Assert.Equal("Unpacking resources...", LauncherString.Instance.Get("DlgInstall_Unzip"));
            // Each launcher stage's text that Client.RefreshLauncherInfo shows has its key in launcher.txt.
            foreach (string stage in new[] { "Prepared", "Unzip", "UnzipFinish", "DownloadUpdate", "DownloadUpdateFinish", "DownloadUpdateFailed",
                "DownloadPatch", "DownloadPatchFinish", "DownloadPatchFailed", "DownloadServerList", "DownloadServerListFinish", "DownloadServerListFailed" })
            {
                Assert.NotEqual("DlgInstall_" + stage, LauncherString.Instance.Get("DlgInstall_" + stage));
            }
            Assert.Equal("NoSuchKey", LocalString.Instance.Get("NoSuchKey"));
            GameObject panel = new GameObject("DlgSystem");
            GameObject label = new GameObject("Label");
            label.AddComponent<UILabel>();
            label.transform.parent = new GameObject("CheckBox_Music").transform;
            label.transform.parent.parent = new GameObject("Group_Setting").transform;
            label.transform.parent.parent.parent = panel.transform;
            UILocalization.Instance.Localize("DlgSystem.UI", panel);
            Assert.Equal("Music", label.GetComponent<UILabel>().text);
            Assert.Matches("^S[0-9]+$", StringTable.GetString1027());
        }

        // 85: SharpZipLib's streams and the project's zip writer: a folder of our own packed, read back entry by entry.
        [Fact]
        public void ZipPacksAndUnpacksAFolder()
        {
            string root = Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "box", "sub"));
            try
            {
                File.WriteAllText(Path.Combine(root, "box", "a.txt"), "alpha alpha alpha");
                File.WriteAllBytes(Path.Combine(root, "box", "sub", "b.bin"), new byte[] { 1, 2, 3, 0, 255 });
                string zip = Path.Combine(root, "box.zip");
                new Combat.Effects.ZipArchiver().WriteArchive(zip, Path.Combine(root, "box"), 9, Path.Combine(root, "box"), Path.Combine(root, "missing"));
                Dictionary<string, int> sizes = new Dictionary<string, int>();
                using (ICSharpCode.SharpZipLib.Zip.ZipInputStream input = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zip)))
                {
                    ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
                    while ((entry = input.GetNextEntry()) != null)
                    {
                        MemoryStream content = new MemoryStream();
                        input.CopyTo(content);
                        sizes[Path.GetFileName(entry.Name)] = (int)content.Length;
                    }
                }
                Assert.Equal(new Dictionary<string, int> { { "a.txt", 17 }, { "b.bin", 5 } }, sizes);

                byte[] text = Encoding.UTF8.GetBytes(new string('x', 5000));
                MemoryStream packed = new MemoryStream(), unpacked = new MemoryStream();
                global::Session.StreamCopy.Copy(new MemoryStream(text), packed, false, 9);
                Assert.True(packed.Length < 100);
                global::Session.StreamCopy.Copy(new MemoryStream(packed.ToArray()), unpacked, false);
                Assert.Equal(text, unpacked.ToArray());
                Assert.ThrowsAny<Exception>(() => global::Session.StreamCopy.Copy(null, unpacked, false));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        // 86: a gamepad's d-pad (the SDK's "nibiru_" messages, delivered by the Host's platform command) steers the player through InputManager.
        [Fact]
        public void GamepadMessagesMoveThePlayer()
        {
            InWorld.Enter();
            Vector3 start = PlayerRole.Instance.Pos;
            InWorld.Run("platform nibiru_U");
            try
            {
                Assert.Equal(Vector2.up, InputManager.Instance.GetJoyStickDir());
                Assert.True(InputManager.Instance.NeedProgress());
                Assert.True(InWorld.Pump(() => Vector3.Distance(PlayerRole.Instance.Pos, start) > 0.5f, 200));
            }
            finally
            {
                // The d-pad let go.
                InWorld.Run("platform nibiru_DirUp");
            }
        }

        // 86: touches as InputManager.UpdateTouchs hands them on each frame: down and up in place is a tap; a finger
        // that travels too far is no tap.
        [Fact]
        public void TouchesMakeATapOnlyWhenTheFingerStays()
        {
            int taps = 0;
            TapGestureRecognizer tap = new TapGestureRecognizer();
            tap.OnTap += g => taps++;
            TouchList touches = new TouchList();
            Action<TouchPhase?, float> frame = (phase, x) =>
            {
                touches.Add(phase == null ? new Touch[0] : new[] { new Touch { fingerId = 1, phase = phase.Value, position = new Vector2(x, 100) } });
                tap.Update(touches);
                touches.UpdateEnd();
            };
            frame(TouchPhase.Began, 100);
            frame(TouchPhase.Ended, 105);
            frame(null, 0);
            Assert.Equal(1, taps);
            frame(TouchPhase.Began, 100);
            frame(TouchPhase.Moved, 200);
            frame(TouchPhase.Ended, 200);
            Assert.Equal(1, taps);
        }

        // 87/89: entering the city loaded its shipped mask; a path between two points goes round the wall, a point
        // off the map gives no path, and auto-walk to an npc brings the player next to it.
        [Fact]
        public void PathfinderWalksRoundTheWallToAnNpc()
        {
            InWorld.Enter();
            Pathfinder finder = Pathfinder.Instance;
            Assert.True(InWorld.Pump(() => finder.GetMaskWidth() > 0, 100), "mask of " + SceneManager.Instance.MapId);
            Assert.Equal(400, finder.GetMaskWidth());
            Assert.False(finder.CanWalk(30.2f, 10f));
            Assert.True(finder.CanWalk(20f, 10f));

            List<Vector3> path = null;
            finder.FindPath(new Vector3(20, 0, 10), new Vector3(40, 0, 10), p => path = p);
            Assert.NotEmpty(path);
            Assert.All(path, p => Assert.True(finder.CanWalk(p.x, p.z)));
            Assert.Contains(path, p => p.z > 50f);
            Assert.Equal(40f, path[path.Count - 1].x, 0);

            finder.FindPath(new Vector3(20, 0, 10), new Vector3(500, 0, 10), p => path = p);
            Assert.Empty(path);

            // The auto-walk to an NPC runs in the main-quest route test (RewardJobsTests).
        }

        // 88: after the novice stage (whose entry sends the role's own attributes) the role's attribute page shows the
        // fight power the server sent, and it is the client's own sum of the attributes shown there by the shipped power
        // ratios; a level gained by play changes both alike.
        [Fact]
        public void AttributePageShowsTheFightPowerOfItsAttributes()
        {
            InWorld.Enter();
            Action check = () =>
            {
                string trail = InWorld.Run("click DlgJoyStick3 m_Button_Strength") + "\n" + InWorld.Run("wait DlgMain 50") + "\n"
                    + InWorld.Run("click DlgMain m_Checkbox_Role") + "\n" + InWorld.Run("wait DlgFunctionRole 5") + "\n";
                // The role tab left checked when the window was last closed: the first touch unchecks it, the second picks it.
                if (!DlgFunctionRole.singleton.IsVisible())
                {
                    trail += InWorld.Run("click DlgMain m_Checkbox_Role") + "\n" + InWorld.Run("wait DlgFunctionRole 50") + "\n";
                }
                trail += InWorld.Run("click DlgFunctionRole m_Checkbox_Attribute");
                Assert.True(InWorld.Run("wait DlgAttribute 50").StartsWith("DlgAttribute visible"), trail);
                DlgAttributeBehaviour page = DlgAttribute.singleton.uiBehaviour;
                FightPowerCalculator calc = FightPowerCalculator.Instance;
                calc.Reset();
                calc.AddAttack(int.Parse(page.m_Label_Attack.GetText()));
                calc.AddDefence(int.Parse(page.m_Label_Defense.GetText()));
                calc.AddMaxHp(int.Parse(page.m_Label_MaxHP.GetText()));
                calc.AddBreak(int.Parse(page.m_Label_Destroy.GetText()));
                calc.AddHit(int.Parse(page.m_Label_Hit.GetText()));
                calc.AddDodge(int.Parse(page.m_Label_Dodge.GetText()));
                calc.AddCrit(int.Parse(page.m_Label_Crit.GetText()));
                calc.AddCritSub(int.Parse(page.m_Label_CritSub.GetText()));
                Assert.Equal(calc.GetFightPower().ToString(), page.m_Label_FightPower.GetText());
                lock (InWorld.Server.Lock)
                {
                    Assert.Equal(InWorld.Role.FightPower.ToString(), page.m_Label_FightPower.GetText());
                }
                InWorld.Run("click DlgMain m_Button_Close");
            };
            check();
            InWorld.PlayToLevel(2);
            check();
        }

        // 88: fight power from attributes, weighted by the shipped power ratios; names it does not know add nothing.
        [Fact]
        public void FightPowerWeighsAttributesByTheShippedRatios()
        {
            InWorld.Enter();
            FightPowerCalculator calc = FightPowerCalculator.Instance;
            calc.Reset();
            calc.AddAttr("Attack", 100);
            calc.AddAttr("Defense", 40);
            calc.AddAttr(500, Game.Msg.eAttrType.WM_ATTR_TYPE_MAXHP);
            calc.AddAttr("Luck", 1000);
            Assert.Equal(100 * 2 + 40 * 1.5 + 500 * 0.2, calc.GetFightPower());
            calc.Reset();
            Assert.Equal(0, calc.GetFightPower());
        }

        // 90: a GM slash command typed into the chat window toggles the action list instead of being sent (the command
        // word is a hidden string: its token is typed).
        [Fact]
        public void GmCommandInChatTogglesTheActionList()
        {
            InWorld.Enter();
            string command = "/" + StringTable.GetString790();
            InWorld.Run("click DlgJoyStick3 m_Sprite_BG");
            Assert.StartsWith("DlgChat visible", InWorld.Run("wait DlgChat 50"));
            // The chat sends at most once in its interval (GameConfig ChatSendTimeLimit, from its last send, also an earlier test's).
            FieldInfo sent = typeof(DlgChat).GetField("m_fTimeLastSendMsg", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<bool> canSend = () => Time.time - (float)sent.GetValue(DlgChat.singleton) >= GameConfig.Instance.ChatSendTimeLimit;
            Assert.True(InWorld.Pump(canSend, 200));
            InWorld.Run("type DlgChat m_Input_Other " + command);
            InWorld.Run("click DlgChat m_Send");
            Assert.True(DlgBase<DlgListAct, DlgListActBehaviour>.singleton.IsVisible());
            Assert.True(InWorld.Pump(canSend, 200));
            InWorld.Run("type DlgChat m_Input_Other " + command);
            InWorld.Run("click DlgChat m_Send");
            Assert.False(DlgBase<DlgListAct, DlgListActBehaviour>.singleton.IsVisible());
            DlgChat.singleton.SetVisible(false);
            Assert.False(Game.Common.Singleton<App.Tiles.GmCommandProcessor>.singleton.ProcessCommand("no slash"));
        }
    }
}
