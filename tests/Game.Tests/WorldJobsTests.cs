using Game;
using Game.Common;
using Game.Logic;
using Game.UI;
using Game.UI.UICommon;
using client.protocol;
using UnityEngine;
using Xunit;
using SystemName = Game.Logic.SystemOpening.SystemName;

namespace Game.Tests
{
    // JOBS.md 11-17: world, HUD, combat and guidance.
    [Collection("Game")]
    public class WorldJobsTests
    {
        // The system messages the fly-text dialog shows.
        internal static string FlyTexts()
        {
            IXUIList list = DlgFlyText.singleton.uiBehaviour.m_List_FlyTextSystemInfo;
            string all = "";
            for (int i = 0; i < list.Count; i++)
            {
                foreach (XUILabel label in list.GetItemByIndex(i).gameObject.GetComponentsInChildren<XUILabel>(true))
                {
                    all += label.GetText() + "|";
                }
            }
            return all;
        }

        // In the city with the HUD loaded (its dialogs load a few frames after the city is entered).
        private static void EnterCity()
        {
            InWorld.Enter();
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgJoyStick3"));
        }

        // The month's sign-in shows on a new role's first entry; its close button closes it.
        private static void CloseSignIn()
        {
            if (InWorld.Run("wait DlgSignInMonth 100").Contains("visible after"))
            {
                InWorld.Run("click DlgSignInMonth m_Button_Close");
            }
        }

        // 11: in the main city the HUD (DlgJoyStick3) and the player's head panel are shown, and a HUD button
        // whose system the server opened for the level opens its dialog.
        [Fact]
        public void MainCityShowsTheHud()
        {
            EnterCity();
            string shown = InWorld.Run("show");
            Assert.Contains("DlgJoyStick3", shown);
            Assert.Contains("DlgMe_1", shown);
            Assert.Contains("clicked", InWorld.Run("click DlgJoyStick3 m_Button_Skill"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgLearnSkill 100"));
            DlgLearnSkill.singleton.SetVisible(false);
        }

        // 11: the server sends the systems opened for the player's level; a closed one shows its tip and no dialog.
        // Played up to its level by quests, the level shows on the head panel and the system opens with it; those above
        // it stay closed. (The class's role may stand above level 1; the black market opens at 25, above every level the
        // class plays to.)
        [Fact]
        public void SystemsOpenByLevel()
        {
            EnterCity();
            Assert.True(InWorld.Pump(() => SystemOpening.Instance.SystemOpeningTag != null));
            Assert.Equal(InWorld.Role.OpenSystems, SystemOpening.Instance.SystemStatus);
            Assert.True(SystemOpening.Instance.IsSystemOpen(SystemName.Skill));
            Assert.Equal(PlayerRole.Instance.Level >= 12, SystemOpening.Instance.IsSystemOpen(SystemName.Arena));
            Assert.False(SystemOpening.Instance.IsSystemOpen(SystemName.BlackMarket));
            Assert.StartsWith("clicked", InWorld.Run("click DlgJoyStick3 m_Button_BackMarket"));
            Assert.False(DlgBase<DlgBlackMarket, DlgBlackMarketBehaviour>.singleton.IsVisible());
            Assert.Contains(DataSystemopeningManager.Instance.GetDataByID((int)SystemName.BlackMarket).Tips, FlyTexts());

            int level = InWorld.PlayToLevel(12);
            Assert.True(level >= 12, "level " + level);
            Assert.Equal(level.ToString(), DlgMe_1.singleton.uiBehaviour.m_Label_Lv.GetText());
            Assert.Equal(InWorld.Role.OpenSystems, SystemOpening.Instance.SystemStatus);
            Assert.Equal(level >= 15, SystemOpening.Instance.IsSystemOpen(SystemName.Bravelevel));
            Assert.False(SystemOpening.Instance.IsSystemOpen(SystemName.BlackMarket));
            Assert.StartsWith("clicked", InWorld.Run("click DlgJoyStick3 m_Button_Arena"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgRealArenaMain 100"));
            DlgRealArenaMain.singleton.SetVisible(false);
        }

        // 12: the stick, pressed and dragged up, walks the role in the city while held; it stops after the release.
        [Fact]
        public void StickMovesTheRole()
        {
            EnterCity();
            Vector3 start = PlayerRole.Instance.Pos;
            Assert.StartsWith("dragged", InWorld.Run("drag DlgJoyStick1 m_Sprite_Mask 0 100 15"));
            Assert.True(PlayerRole.Instance.Pos.z > start.z + 1f, "role did not move: " + start + " -> " + PlayerRole.Instance.Pos);
            InWorld.Run("frames 30");
            Vector3 now = PlayerRole.Instance.Pos;
            InWorld.Run("frames 15");
            Assert.Equal(now, PlayerRole.Instance.Pos);
        }

        // A key a player presses reaches the running code: NGUI hands the typed character to the touched input and Enter
        // submits it (the guild search lists the guild of that number alone).
        [Fact]
        public void KeysTypeIntoAnInputAndEnterSubmitsIt()
        {
            EnterCity();
            InWorld.Run("click DlgJoyStick3 m_Button_Guild");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuild 100"));
            IXUIList guilds = DlgGuild.singleton.uiBehaviour.m_List;
            Assert.True(InWorld.Pump(() => guilds.Count > 1));
            InWorld.Run("click DlgGuild m_Input");
            InWorld.Run("key Alpha2");
            Assert.Contains("m_Input (XUIInput): 2", InWorld.Run("show"));
            Assert.True(guilds.Count > 1);
            InWorld.Run("key Return");
            Assert.True(InWorld.Pump(() => guilds.Count == 1));
            Assert.StartsWith("2 ", ((XUIListItem)guilds.GetItemByIndex(0)).GetText());
            DlgGuild.singleton.SetVisible(false);
        }

        // 12: another player (a second Host on the same server, played as a player does) enters the world: the player
        // sees him come into the city with his name; the player, gone into a stage (out of his sight) and back in the city
        // (as a new role comes back from its novice stage), sees him already there; he quits, and the player sees him go.
        [Fact]
        public void OthersComeIntoSightAndLeave()
        {
            EnterCity();
            uint id;
            string name;
            using (SocialJobsTests.SecondPlayer other = new SocialJobsTests.SecondPlayer())
            {
                other.EnsureStarted();
                id = other.RoleId;
                name = other.Name;
                Assert.True(InWorld.Pump(() => CharacterManager.Instance.FindCharacter(id) != null));
                // His head label shows his name; once he is gone its row stays in the pool, hidden.
                Assert.Contains("Label_Name (XUILabel): " + name, InWorld.Run("show"));
                EnterTheFirstStage();
                Assert.True(InWorld.Pump(() => CharacterManager.Instance.FindCharacter(id) == null));
                LeaveTheStage();
                Assert.True(InWorld.Pump(() => CharacterManager.Instance.FindCharacter(id) != null));
            }
            Assert.True(InWorld.Pump(() => CharacterManager.Instance.FindCharacter(id) == null));
            Assert.DoesNotContain("Label_Name (XUILabel): " + name, InWorld.Run("show"));
        }

        // 14: below the devil level the HUD hides its devil button (a player cannot touch it); played up to that level,
        // the button opens the devil window with a finite devil time (vip.csv's magic cost); its strengthen tab (opened at
        // the level by pageopen.csv) activates a force and strengthens it, paying the money of its devilgrowth.csv row;
        // the next star costs more money than the player has and is refused; the second force likewise, and the overview
        // sums both.
        [Fact]
        public void DevilOpensWithLevel()
        {
            EnterCity();
            Assert.False(PlayerRole.Instance.DevilUnLock);
            Assert.EndsWith("is hidden", InWorld.Run("click DlgJoyStick3 m_Button_Majin"));
            Assert.False(DlgBase<DlgDevilManFunction, DlgDevilManFunctionBehaviour>.singleton.IsVisible());

            // The class's role may hold experience from its stages: the quest that reaches 20 can take it past.
            int level = InWorld.PlayToLevel(20);
            Assert.True(level >= 20);
            Assert.Equal(level.ToString(), DlgMe_1.singleton.uiBehaviour.m_Label_Lv.GetText());
            Assert.True(PlayerRole.Instance.DevilUnLock);
            Assert.StartsWith("clicked", InWorld.Run("click DlgJoyStick3 m_Button_Majin"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgDevilManFunction 100"));
            Assert.Contains("m_Label_DevilMan_Time (XUILabel): 167s", InWorld.Run("show"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Checkbox_Strengthen"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Button_Dev_N"));
            Assert.True(InWorld.Pump(() => Devil.Instance.IsDevilForceActive(0)));
            ulong money = InWorld.Role.Money;
            InWorld.Run("click DlgDevilManFunction m_Checkbox_Strengthen");
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Button_Dev"));
            Assert.True(InWorld.Pump(() => Devil.Instance.GetDevilGrowthData(1).Star == 1));
            Assert.Equal(money - 100, InWorld.Role.Money);
            InWorld.Run("log");
            InWorld.Run("click DlgDevilManFunction m_Checkbox_Strengthen");
            string shown = InWorld.Run("show");
            Assert.Contains("m_Label_MoneyDes_G (XUILabel): 10000000", shown);
            InWorld.Run("click DlgDevilManFunction m_Button_Dev");
            Assert.True(InWorld.Refused("WM_MSG_RESULT_NO_ENOUGH_MONEY"));
            Assert.Equal(1, InWorld.Role.Devils[1].m_btStar);

            // The second row is the force of ice (ForceID 2): picked, activated and boosted with the money from play; the
            // overview then shows the sums of both forces' rows.
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Task_Drag[1]"));
            DataDevilgrowth ice = Devil.Instance.GetDevilGrowthData(2);
            Assert.Contains("m_Label_Content (XUILabel): " + ice.UnActiveText, InWorld.Run("show"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Button_Dev_N"));
            Assert.True(InWorld.Pump(() => Devil.Instance.IsDevilForceActive(1)));
            money = InWorld.Role.Money;
            Assert.True(money >= (ulong)ice.CostMoney);
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Button_Dev"));
            Assert.True(InWorld.Pump(() => Devil.Instance.GetDevilGrowthData(2).Star == 1));
            Assert.Equal(money - (ulong)ice.CostMoney, InWorld.Role.Money);
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Checkbox_Pandect"));
            shown = InWorld.Run("show").Replace("\r", "");
            DataDevilgrowth fire = Devil.Instance.GetDevilGrowthData(1);
            ice = Devil.Instance.GetDevilGrowthData(2);
            Assert.Contains(" m_Label_HP (XUILabel): " + (fire.AddMaxHP + ice.AddMaxHP) + "\n", shown);
            Assert.Contains(" m_Label_Attack (XUILabel): " + (fire.AddAttack + ice.AddAttack) + "\n", shown);
            Assert.Contains(" m_Label_Defence (XUILabel): " + (fire.AddDenfense + ice.AddDenfense) + "\n", shown);
            Assert.Contains(" m_Label_SunderArmor (XUILabel): " + (fire.AddDestroy + ice.AddDestroy) + "\n", shown);
            Assert.Contains(" m_Label_Hit (XUILabel): " + (fire.AddHit + ice.AddHit) + "\n", shown);
            Assert.Contains(" m_Label_Avoid (XUILabel): " + (fire.AddDodge + ice.AddDodge) + "\n", shown);
            Assert.StartsWith("clicked", InWorld.Run("click DlgDevilManFunction m_Button_Close"));
        }

        // From the city into the first stage (the gatekeeper's chapter map), with the dungeon HUD loaded.
        internal static void EnterTheFirstStage()
        {
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgJoyStick3"));
            CloseSignIn();
            DungeonJobsTests.OpenTheFirstStage();
            // Once the stage is cleared the entry opens on its next difficulty: back to the common one.
            InWorld.Run("click DlgEctypeEntry m_Checkbox_Common");
            Assert.StartsWith("clicked", InWorld.Run("click DlgEctypeEntry m_Button_Into"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgJoyStick2 500"));
        }

        // The first stage clears on entry (README job 13): the result's continue and a flipped card take the role back to
        // the city.
        internal static void LeaveTheStage()
        {
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeWin 1500"));
            InWorld.Run("click DlgEctypeWin m_Button_GoOn");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgAwardCard 300"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgAwardCard m_CardList[2]"));
            Assert.True(InWorld.Pump(() => Singleton<UIManager>.singleton.IsInMainCity() && !DlgMapLoading.singleton.IsVisible(), 1500));
        }

        // 13: the dungeon HUD's attack sprite casts the role's first bar skill through the skill logic: its attack
        // action runs and the skill's cooldown starts.
        [Fact]
        public void AttackSpriteCastsTheBarSkill()
        {
            EnterCity();
            EnterTheFirstStage();
            PassiveSkillData slash = RoleSkill.Instance.GetRoleSkillByIndex(0);
            Assert.Equal(0f, slash.LeftCD);
            Assert.StartsWith("clicked", InWorld.Run("click DlgJoyStick2 m_Sprite_attack"));
            Assert.True(slash.LeftCD > 0f);
            Assert.NotEqual(AttackActionFSM.FSMState.None, PlayerRole.Instance.m_AttackActionFSM.m_currentState);
            LeaveTheStage();
        }

        // 15: the first stage allows auto-fight, so the HUD offers it; a VIP 0 player who ticks the box is told the VIP
        // level it needs and does not fight on his own.
        // (The box shows from level 3: below it the first stage is cleared once for the experience.)
        [Fact]
        public void AutoFightNeedsVip()
        {
            EnterCity();
            if (PlayerRole.Instance.Level < 3)
            {
                EnterTheFirstStage();
                LeaveTheStage();
            }
            Assert.True(PlayerRole.Instance.Level >= 3, "level " + PlayerRole.Instance.Level);
            EnterTheFirstStage();
            Assert.Equal(0, (int)PlayerRole.Instance.VipLv);
            Assert.True(EctypeFightAssistant.Instance.CanShowAutoFight);
            Assert.StartsWith("clicked", InWorld.Run("click DlgJoyStick2 m_Checkbox_Auto"));
            Assert.False(EctypeFightAssistant.Instance.m_bStart);
            Assert.Contains(string.Format(LocalString.Instance.Get("Ectype_AutoFight_VipLimit"), DataVipManager.Instance.GetDataByAntoBattle(true).Level), FlyTexts());
            LeaveTheStage();
        }

        // 16: a new role's opening story (DlgStoryline) shows openshow.csv's text and enters the novice stage, whose first
        // step plays story 1 in the talk dialog, each step with its speaker and text (story.csv); Next past its last step
        // ends it, and the stage goes on (InWorld.Enter plays it with Host commands for the class's new role).
        [Fact]
        public void StoryPlaysToItsEnd()
        {
            InWorld.Enter();
            Assert.Equal("storyline " + string.Concat(DataOpenshowManager.Instance.DataList.ConvertAll(d => d.Text + "\n")), InWorld.NoviceSeen[0]);
            Assert.Equal("story 1", InWorld.NoviceSeen[1]);
            Assert.Equal(DataStoryManager.Instance.GetDataListByStoryID(1).ConvertAll(d => "talk " + DataNpcManager.Instance.GetDataByNpcId(d.Speaker).NpcName + ": " + d.Text),
                InWorld.NoviceSeen.FindAll(s => s.StartsWith("talk ")));
            Assert.True(StoryManager.Instance.IsStoryEnd());
            Assert.False(DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.IsVisible());
        }

        // 17: after the story the novice stage shows the guide's steps one after another (closing one shows the next),
        // reports the guide finished; the cleared stage takes the role back to the city and the server keeps it (the
        // tutorial is done: the enter-world reply reads that clear).
        [Fact]
        public void NoviceGuideStepsAndFinishes()
        {
            InWorld.Enter();
            Assert.Equal(new[] { "help 201", "help 202" }, InWorld.NoviceSeen.FindAll(s => s.StartsWith("help ")).ToArray());
            Assert.True(InWorld.Pump(() => InWorld.Role.FinishedNovice.Contains(201)));
            Assert.False(DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton.IsVisible());
            Assert.True(InWorld.InCity());
            Assert.True(InWorld.Role.EctypeStars.ContainsKey(GameServer.LoginHandlers.NoviceEctypeId));
        }

        // 13 (rule test of the actors' cast state, which no message of the stand-in starts): a cast at a ground point with no
        // target unit turns the caster toward the point, at its own height.
        [Fact]
        public void CastAtAGroundPointFacesThePoint()
        {
            global::Gameplay.EntityBase caster = new global::Gameplay.EntityBase();
            caster.SetPosition(new Vector3(1f, 2f, 1f));
            global::Platform.AttackState cast = (global::Platform.AttackState)caster.GetComponents().GetComponent(global::Platform.ComponentType.Attack);
            cast.SetTarget(new global::Session.GridCoordinates(null, new DataSkill()));
            cast.SetScreenPosition(new Vector2(4f, 5f));
            cast.SetState(global::Catalog.Phase.Value0);
            cast.Activate();
            cast.Update();
            Assert.Equal(new Vector3(4f, 2f, 5f), ((Character)caster).LookAt);
        }
    }

    // The radar's map is refused below level 10: a role of its own, as every other world test may play its role past it.
    [Collection("Game")]
    public class WorldRadarJobsTests
    {
        // The dungeon HUD's map box swaps the PK list for the radar, whose map is touched: what the world map then does.
        internal static string TouchTheRadarMap(int frames)
        {
            Assert.StartsWith("clicked", InWorld.Run("click DlgJoyStick2 m_Checkbox_PKMap"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgMinimapRadar 30"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgMinimapRadar m_Sprite_Radar"));
            return InWorld.Run("wait DlgWorldMap " + frames);
        }

        // 12: in a dungeon the HUD's map box swaps the PK list for the minimap radar, whose map opens the world map from
        // level 10: below it a touch opens nothing; played up to it, the world map lists the maps of the world.
        [Fact]
        public void DungeonRadarOpensTheWorldMap()
        {
            InWorld.Enter();
            WorldJobsTests.EnterTheFirstStage();
            Assert.False(DlgMinimapRadarDynamic.singleton.IsVisible());
            Assert.StartsWith("DlgWorldMap not visible", TouchTheRadarMap(20));
            WorldJobsTests.LeaveTheStage();
            Assert.True(InWorld.PlayToLevel(10) >= 10);
            WorldJobsTests.EnterTheFirstStage();
            Assert.Matches(@"^\S+ visible after", TouchTheRadarMap(100));
            string shown = InWorld.Run("show");
            foreach (DataWorldmap map in DataWorldmapManager.Instance.DataList)
            {
                Assert.Contains(map.MapName, shown);
            }
        }
    }
}
