using System;
using System.Linq;
using System.Text.RegularExpressions;
using Game;
using Game.Logic;
using Game.UI;
using GameServer;
using GameServer.Jobs;
using Xunit;

namespace Game.Tests
{
    // JOBS.md 39-45 played from the HUD's guild button: a new role founds its guild through the create box, develops it
    // from the guild window's buttons, and reaches the dungeon, the boss and the battle from the guild's play rows.
    // Each class plays a new role (InWorld.Enter in its constructor makes one for each test class), so each founds its own guild.
    internal static class GuildPlay
    {
        private static int s_Name = 1;

        public static T Locked<T>(Func<T> read)
        {
            lock (InWorld.Server.Lock)
            {
                return read();
            }
        }

        // The guild window of the role's own guild, founded through the create box when the role has none.
        public static ServerGuild Found()
        {
            if (!RoleGuild.Instance.HasGuild())
            {
                InWorld.Run("click DlgJoyStick3 m_Button_Guild");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuild 200"));
                InWorld.Run("click DlgGuild m_ImageButton_Message");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildMessageBox 100"));
                InWorld.Run("type DlgGuildMessageBox m_Input_Other Lions" + s_Name++);
                InWorld.Run("click DlgGuildMessageBox m_Button_SetUp");
                Assert.True(InWorld.Pump(() => RoleGuild.Instance.HasGuild() && DlgGuildMain.singleton.IsVisible()));
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildMain 200"));
            }
            else if (!DlgGuildMain.singleton.IsVisible())
            {
                InWorld.Run("click DlgJoyStick3 m_Button_Guild");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildMain 200"));
            }
            return Locked(() => InWorld.Role.Guild);
        }

        // A row of the guild window's play tab: 1 the boss, 2 the dungeon, 3 the battle.
        public static void Play(int row)
        {
            if (!DlgGuildMain.singleton.uiBehaviour.m_Checkbox_Play.bChecked)
            {
                InWorld.Run("click DlgGuildMain m_Checkbox_Play");
            }
            Assert.StartsWith("clicked", InWorld.Run("click DlgGuildMain m_List_GuildPlayingMethod[" + row + "]"));
        }

        // From the guild window to the battle's matchup window through the Host's commands typed by `run` (either player's):
        // the play tab's battle row (again once the season's state has come), the audition window's button (again until the
        // season's records are drawn) to the bracket, and the bracket's join button.
        public static void ToMatchup(Func<string[], string> run)
        {
            string shown = run(new[] { "click DlgGuildMain m_Checkbox_Play" });
            for (int i = 0; i < 5 && !shown.Contains("DlgGuildBattleCourseMain visible"); i++)
            {
                shown = run(new[] { "click DlgGuildMain m_List_GuildPlayingMethod[3]", "wait DlgGuildBattleAuditionMain 100",
                    "click DlgGuildBattleAuditionMain m_Button_Audition", "wait DlgGuildBattleCourseMain 100" });
            }
            Assert.Contains("DlgGuildBattleVs visible", run(new[] { "click DlgGuildBattleCourseMain m_Button_Join", "wait DlgGuildBattleVs 200" }));
        }
    }

    [Collection("Game")]
    public class GuildJobsTests
    {
        public GuildJobsTests()
        {
            InWorld.Enter();
        }

        // 39: the HUD button without a guild shows the recommended guilds, a click on one applies, the search box finds one
        // by its number; the create box refuses a
        // one-letter name and founds the guild under a good one, its window showing the founder as chairman.
        [Fact]
        public void BrowseApplyThenFoundAGuild()
        {
            Assert.False(RoleGuild.Instance.HasGuild());
            InWorld.Run("click DlgJoyStick3 m_Button_Guild");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuild 200"));
            Assert.True(InWorld.Pump(() => DlgGuild.singleton.uiBehaviour.m_List.Count >= 2));
            Assert.Contains("Ironwolves", InWorld.Run("show"));
            InWorld.Run("click DlgGuild m_List[0]");
            uint first = RoleGuild.Instance.GetRecommendGuildList()[0].m_dwGuildID;
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.PlayerGuildInfo.m_oVecGuildApply.Contains(first)));
            Assert.Contains(InWorld.Role, GuildPlay.Locked(() => GuildHandlers.Find(first).Applies.ToList()));
            // The search box finds a guild by its number when Enter submits it.
            InWorld.Run("type DlgGuild m_Input 2");
            InWorld.Run("submit DlgGuild m_Input");
            Assert.True(InWorld.Pump(() => ((XUIListItem)DlgGuild.singleton.uiBehaviour.m_List.GetItemByIndex(0)).GetText().Contains("SilverOak")
                && (DlgGuild.singleton.uiBehaviour.m_List.Count == 1 || ((XUIListItem)DlgGuild.singleton.uiBehaviour.m_List.GetItemByIndex(1)).GetText() == string.Empty)), InWorld.Run("show"));

            InWorld.Run("click DlgGuild m_ImageButton_Message");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildMessageBox 100"));
            InWorld.Run("type DlgGuildMessageBox m_Input_Other L");
            InWorld.Run("click DlgGuildMessageBox m_Button_SetUp");
            Assert.True(InWorld.Pump(() => WorldJobsTests.FlyTexts().Contains(LocalString.Instance.Get("GUILD_GUILD_INVALID_NAME_LENGTH"))));
            Assert.Null(GuildPlay.Locked(() => InWorld.Role.Guild));

            ServerGuild g = GuildPlay.Found();
            Assert.Equal(GuildHandlers.ChairmanPost, GuildPlay.Locked(() => InWorld.Role.GuildPost));
            Assert.Empty(GuildPlay.Locked(() => InWorld.Role.GuildApplies.ToList()));
            Assert.Equal(g.Name, DlgGuildMain.singleton.uiBehaviour.m_Label1_Name.GetText());
            InWorld.Run("click DlgGuildMain m_Checkbox_Member");
            Assert.True(InWorld.Pump(() => DlgGuildMain.singleton.uiBehaviour.m_List_GuildMember.GetItemByIndex(0).Data != null));
            Assert.Contains(PlayerRole.Instance.Name, InWorld.Run("show"));
        }
    }

    [Collection("Game")]
    public class GuildDevelopmentJobsTests
    {
        public GuildDevelopmentJobsTests()
        {
            InWorld.Enter();
        }

        // 41: the donate box takes money for fund and medals (the gold donation without gold is refused); the daily count
        // stops a fourth; the skill window learns the first skill (its row then shows the time left) and the shop sells the
        // first commodity for medals; the welfare box offers its gift.
        [Fact]
        public void DonateThenBuyInTheShopAndLearnASkill()
        {
            ServerGuild g = GuildPlay.Found();
            uint fund = GuildPlay.Locked(() => g.Fund);
            ulong money = RoleBag.Instance.Money;
            InWorld.Run("click DlgGuildMain m_Button1_GDonate");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildDonate 100"));
            InWorld.Run("click DlgGuildDonate m_Button_Diamond");
            InWorld.Run("click DlgGuildDonate m_Button_Money");
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.PlayerGuildInfo.m_dwMedal == 10 && RoleBag.Instance.Money == money - 1000));
            InWorld.Run("click DlgGuildDonate m_Button_Money");
            InWorld.Run("click DlgGuildDonate m_Button_Money");
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.PlayerGuildInfo.m_dwMedal == 30));
            Assert.Equal(fund + 300, GuildPlay.Locked(() => g.Fund));
            Assert.Equal("30", DlgGuildDonate.singleton.uiBehaviour.m_Label_Medal.GetText());
            InWorld.Run("click DlgGuildDonate m_Button_Money");
            Assert.True(InWorld.Pump(() => WorldJobsTests.FlyTexts().Contains(LocalString.Instance.Get("GUILD_MONEY_DONATE_NUMBER"))));
            Assert.Equal(fund + 300, GuildPlay.Locked(() => g.Fund));
            InWorld.Run("click DlgGuildDonate m_Button_Close");

            InWorld.Run("click DlgGuildMain m_Button2_GSkill");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildSkill 100"));
            Assert.True(InWorld.Pump(() => DlgGuildSkill.singleton.uiBehaviour.m_List_GuildSkill.GetItemByIndex(0).GetUIObject("Texture_Icon") != null));
            InWorld.Run("click DlgGuildSkill m_List_GuildSkill[0]");
            // The row the window shows at the skill hall's level 1 (SkillLv 2, 20 medals) is learned and shows its time left,
            // also in the list the server sends when the window is opened again.
            Func<string> state = () => ((XUIListItem)DlgGuildSkill.singleton.uiBehaviour.m_List_GuildSkill.GetItemByIndex(0)).Labels[3].GetText();
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.PlayerGuildInfo.m_dwMedal == 10 && state() == "GUILD_SKILL_LEFTTIME"), InWorld.Run("show"));
            client.protocol.PtcG2CRes_GuildSkill list = RoleGuild.Instance.m_GuildSkill;
            InWorld.Run("click DlgGuildSkill m_Button_Close");
            InWorld.Run("click DlgGuildMain m_Button2_GSkill");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildSkill 100"));
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.m_GuildSkill != list));
            Assert.Equal("GUILD_SKILL_LEFTTIME", state());
            InWorld.Run("click DlgGuildSkill m_Button_Close");

            InWorld.Run("click DlgGuildMain m_Button3_GShop");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildShop 100"));
            InWorld.Run("click DlgGuildShop m_Group_List_Item[0]/Button_0");
            InWorld.Run("click DlgGuildShop m_Button_Buy");
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum(23015) == 1 && RoleGuild.Instance.PlayerGuildInfo.m_dwMedal == 5));
            InWorld.Run("click DlgGuildShop m_Button_Close");

            InWorld.Run("click DlgGuildMain m_Button4_GWelfare");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildWelfare 100"));
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.WelfareInfo != null && RoleGuild.Instance.WelfareInfo.m_btTeag == 0));
        }

        // 41: the wage window shows the chairman's wage at guild level 1 (guildwage.csv: 5000 money, 20 gold for 100
        // activity points, paid in the share of the points the role has); the play tab's fire row opens the bonfire,
        // whose button signs in: the fire gains its level's experience (guildbonfire.csv) and the guild a sign-in.
        [Fact]
        public void TheWageIsShownAndTheBonfireLit()
        {
            ServerGuild g = GuildPlay.Found();
            InWorld.Run("click DlgGuildMain m_Button_GWage");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildWage 100"));
            DlgGuildWageBehaviour wage = DlgGuildWage.singleton.uiBehaviour;
            uint points = GuildPlay.Locked(() => InWorld.Role.GuildContribution);
            Assert.Equal(new[] { "Chairman", "5000", "20", points.ToString(), (5000 * Math.Min(points, 100) / 100).ToString() },
                new[] { wage.m_Label_Official.GetText(), wage.m_Label_MoneyMaxValue.GetText(), wage.m_Label_GoldMaxValue.GetText(), wage.m_Label_InfoValue.GetText(), wage.m_Label_MoneyValue.GetText() });
            InWorld.Run("click DlgGuildWage m_Button_Close");

            GuildPlay.Play(0);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildFire 100"));
            Assert.True(InWorld.Pump(() => DlgGuildFire.singleton.uiBehaviour.m_Label_Info1.GetText() == "0/100"), InWorld.Run("show"));
            InWorld.Run("click DlgGuildFire m_Button_GuildFire");
            Assert.True(InWorld.Pump(() => DlgGuildFire.singleton.uiBehaviour.m_Label_Info1.GetText() == "10/100"), InWorld.Run("show"));
            Assert.Equal("1", DlgGuildFire.singleton.uiBehaviour.m_Label_Info2.GetText());
            Assert.Equal(1, GuildPlay.Locked(() => (int)g.FireNum));
            InWorld.Run("click DlgGuildFire m_Button_Close");
        }
    }

    [Collection("Game")]
    public class GuildDungeonJobsTests
    {
        public GuildDungeonJobsTests()
        {
            InWorld.Enter();
        }

        // 42: the play tab's dungeon row shows the entries left; its enter button starts the guild stage.
        [Fact]
        public void TheGuildDungeonIsEnteredFromThePlayRow()
        {
            GuildPlay.Found();
            GuildPlay.Play(2);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildEctype 200"));
            Assert.True(InWorld.Pump(() => DlgGuildEctype.singleton.EnterNum == 2));
            InWorld.Run("click DlgGuildEctype m_Button_Ok2");
            Assert.True(InWorld.Pump(() => Ectype.Instance.EctypeID == GuildHandlers.GuildEctypeId));
            Assert.Equal(GuildHandlers.GuildEctypeId, GuildPlay.Locked(() => InWorld.Role.RunEctype));
        }
    }

    [Collection("Game")]
    public class GuildBossJobsTests
    {
        public GuildBossJobsTests()
        {
            InWorld.Enter();
        }

        // 43: the play tab's boss row opens the boss window; its fight button calls the boss (the chairman), then enters
        // the lair, where the fight fills the damage ranking.
        [Fact]
        public void TheGuildBossIsCalledAndFoughtFromThePlayRow()
        {
            ServerGuild g = GuildPlay.Found();
            GuildPlay.Play(1);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildBoss 200"));
            InWorld.Run("click DlgGuildBoss m_ImageButton_Fight");
            Assert.True(InWorld.Pump(() => DlgGuildBoss.singleton.BossState == 1));
            Assert.True(GuildPlay.Locked(() => g.BossCalled));
            InWorld.Run("click DlgGuildBoss m_ImageButton_Fight");
            Assert.True(InWorld.Pump(() => GuildBossManager.Instance.m_bInGuildBoss));
            Assert.True(InWorld.Pump(() => GuildPlay.Locked(() => g.BossDamage.ContainsKey(InWorld.Role.RoleId)), 900));
            // The lair's ranking lists the fighters, each with his damage, while the boss falls.
            Assert.True(InWorld.Pump(() => DlgWorldBossDpsRank.singleton.IsVisibleAndPrepared()), InWorld.Run("show"));
            Game.UI.UICommon.IXUIList rank = DlgWorldBossDpsRank.singleton.uiBehaviour.m_Label_List;
            Assert.True(InWorld.Pump(() => rank.Count > 0 && ((XUIListItem)rank.GetItemByIndex(0)).GetText() == "1." + PlayerRole.Instance.Name + " " + GuildPlay.Locked(() => g.BossDamage[InWorld.Role.RoleId])), InWorld.Run("show"));
        }
    }

    [Collection("Game")]
    public class GuildBattleJobsTests
    {
        public GuildBattleJobsTests()
        {
            InWorld.Enter();
        }

        // 44, 45: in the season's fight time the play tab's battle row shows the battle window; the matchup's battle button
        // matches the role (against the NPC, no rival guild's member asking) and takes it into the arena.
        [Fact]
        public void TheGuildBattleIsEnteredFromThePlayRow()
        {
            ServerGuild g = GuildPlay.Found();
            GuildPlay.Play(3);
            Assert.True(InWorld.Pump(() => GuildBattleManager.Instance.BattleInfo != null));
            if (DlgGuildMain.singleton.IsVisible())
            {
                GuildPlay.Play(3);
            }
            Assert.True(InWorld.Pump(() => DlgGuildBattleAuditionMain.singleton.IsVisible() || DlgGuildBattleVs.singleton.IsVisible(), 200), InWorld.Run("show"));
            string shown = null;
            Assert.True(InWorld.Pump(() => (shown = InWorld.Run("show")).Contains(g.Name), 200), shown);
            // 44: the first guild's award button shows the season's rewards for its group and rank (guildwar/reward.csv).
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildBattleAuditionMain 200"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgGuildBattleAuditionMain m_Group_Ranking[0]/Button_0"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildBattleRankAward 100"));
            Assert.Equal(Game.Data.Define.MoneyItemID, ((DataItem)DlgGuildBattleRankAward.singleton.uiBehaviour.m_List_AwardItem_01.GetItemByIndex(0).Data).ID);
            Assert.NotNull(DlgGuildBattleRankAward.singleton.uiBehaviour.m_List_AwardItem_02.GetItemByIndex(1).Data);
            InWorld.Run("click DlgGuildBattleRankAward m_Button_Close");
            // The audition window's button leads to the bracket once the season's records are drawn.
            string bracket = null;
            for (int i = 0; i < 5 && !DlgGuildBattleCourseMain.singleton.IsVisible(); i++)
            {
                InWorld.Run("click DlgGuildBattleAuditionMain m_Button_Audition");
                bracket = InWorld.Run("wait DlgGuildBattleCourseMain 100");
            }
            Assert.Matches(@"^\S+ visible after", bracket);
            InWorld.Run("click DlgGuildBattleCourseMain m_Button_Join");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildBattleVs 200"));
            InWorld.Run("click DlgGuildBattleVs m_Button_Battle");
            Assert.True(InWorld.Pump(() => GuildPlay.Locked(() => InWorld.Role.InBattleFight)));
            Assert.True(InWorld.Pump(() => GuildBattleArena.Instance.m_bInGuildBattleArena, 900));
            // The fight runs out its time (battleconfig.csv) and the client sends its result, counted once; a result sent
            // again (as the client does while no answer comes) is not counted again.
            Assert.True(InWorld.Pump(() => GuildPlay.Locked(() => InWorld.Role.BattleFights) == 1, 1500));
            uint score = GuildPlay.Locked(() => g.BattleScore);
            Client.Instance.Network.Send(new client.protocol.PtcC2GReq_GuildBattleFightNPCResult { m_bIsWin = true });
            // Its answer changes nothing that the client shows: a count would land within these frames.
            InWorld.Pump(() => GuildPlay.Locked(() => InWorld.Role.BattleFights != 1 || g.BattleScore != score), 20);
            Assert.Equal(1, GuildPlay.Locked(() => InWorld.Role.BattleFights));
            Assert.Equal(score, GuildPlay.Locked(() => g.BattleScore));
        }
    }

    [Collection("Game")]
    public class GuildBattleFightJobsTests : IClassFixture<SocialJobsTests.SecondPlayer>
    {
        private readonly SocialJobsTests.SecondPlayer m_Pal;

        public GuildBattleFightJobsTests(SocialJobsTests.SecondPlayer pal)
        {
            m_Pal = pal;
            InWorld.Enter();
        }

        // 45: the other player founds his guild, then the role: new guilds score 0 and rank by number, so these two are the
        // last of the battle ranking, and the later one's rival is the earlier one whatever the number of guilds (pairs from
        // the top; a last odd guild meets the one above). Both reach the matchup from the play row; the earlier guild's
        // player presses battle and waits, the role's press matches the two, and they fight in the arena until its time runs
        // out (no hit lands, README 13: a tie, lost by both); the fight counts once for each player and his guild.
        [Fact]
        public void MembersOfRivalGuildsFightEachOther()
        {
            m_Pal.EnsureStarted();
            Assert.Contains("DlgGuildMain visible", m_Pal.Run("click DlgJoyStick3 m_Button_Guild", "wait DlgGuild 200", "click DlgGuild m_ImageButton_Message", "wait DlgGuildMessageBox 100",
                "type DlgGuildMessageBox m_Input_Other T" + m_Pal.Name.Substring(3), "click DlgGuildMessageBox m_Button_SetUp", "wait DlgGuildMain 200"));
            PlayerState pal = GuildPlay.Locked(() => InWorld.Server.FindRole(m_Pal.Name));
            ServerGuild mine = GuildPlay.Found(), theirs = GuildPlay.Locked(() => pal.Guild);
            Assert.Equal(theirs.Id + 1, mine.Id);
            GuildPlay.ToMatchup(m_Pal.Run);
            GuildPlay.ToMatchup(commands => string.Join("\n", commands.Select(InWorld.Run)));
            string shown = null;
            Assert.True(InWorld.Pump(() => (shown = InWorld.Run("show")).Contains("m_Label_GuildName_Right (XUILabel): " + theirs.Name), 200), shown);

            Assert.Contains("DlgGuildBattleMatching visible", m_Pal.Run("click DlgGuildBattleVs m_Button_Battle", "wait DlgGuildBattleMatching 200"));
            Assert.True(InWorld.Pump(() => GuildPlay.Locked(() => pal.BattleWaitSince > 0)));
            InWorld.Run("click DlgGuildBattleVs m_Button_Battle");
            Assert.True(InWorld.Pump(() => GuildPlay.Locked(() => InWorld.Role.BattleDuel != null && InWorld.Role.BattleDuel == pal.BattleDuel)));
            for (int i = 0; i < 90 && !(DlgGuildBattleResult.singleton.IsVisible() && shown.Contains("\nDlgGuildBattleResult")); i++)
            {
                shown = m_Pal.Run("frames 30", "show");
                InWorld.Pump(() => DlgGuildBattleResult.singleton.IsVisible(), 30);
            }
            Assert.True(GuildBattleArena.Instance.m_bInGuildBattleArena && GuildBattleArena.Instance.GetNPCPlayer() == null);
            Assert.True(DlgGuildBattleResult.singleton.IsVisible() && shown.Contains("\nDlgGuildBattleResult"), shown);
            Assert.Equal(new[] { 1, 1 }, GuildPlay.Locked(() => new[] { (int)InWorld.Role.BattleFights, (int)pal.BattleFights }));
            Assert.Equal(new[] { GuildHandlers.PlayerLoseScore, GuildHandlers.PlayerLoseScore }, GuildPlay.Locked(() => new[] { mine.BattleScore, theirs.BattleScore }));
            InWorld.Run("click DlgGuildBattleResult m_Button_Leave");
            Assert.True(InWorld.Pump(() => InWorld.InCity() && !GuildPlay.Locked(() => InWorld.Role.InBattleFight), 900));
        }
    }

    [Collection("Game")]
    public class GuildAdministrationJobsTests
    {
        public GuildAdministrationJobsTests()
        {
            InWorld.Enter();
        }

        // 40: the chairman edits the guild notice in the window's edit panel; the log button lists the guild's records
        // (the founding and a donation), the rank button the guilds by rank.
        [Fact]
        public void TheChairmanEditsTheNoticeAndReadsTheLogAndTheRanking()
        {
            ServerGuild g = GuildPlay.Found();
            InWorld.Run("click DlgGuildMain m_Button1_GDonate");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildDonate 100"));
            InWorld.Run("click DlgGuildDonate m_Button_Money");
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.PlayerGuildInfo.m_dwMedal == 10));
            InWorld.Run("click DlgGuildDonate m_Button_Close");

            InWorld.Run("click DlgGuildMain m_Checkbox_Info");
            InWorld.Run("click DlgGuildMain m_Button_Modify1");
            InWorld.Run("type DlgGuildMain m_Input_Other_Sp Raid at eight");
            InWorld.Run("click DlgGuildMain m_Button_SetUp_Sp");
            Assert.True(InWorld.Pump(() => GuildPlay.Locked(() => g.Notice == "Raid at eight" || g.NewNotice == "Raid at eight")));

            InWorld.Run("click DlgGuildMain m_Button4_Log");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildLog 100"));
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.m_GuildRecordList != null && RoleGuild.Instance.m_GuildRecordList.m_oVecRecordList.Count > 0));
            Assert.True(InWorld.Pump(() => ((XUIListItem)DlgGuildLog.singleton.uiBehaviour.m_List_GuildLog.GetItemByIndex(0)).GetText() != string.Empty));
            InWorld.Run("click DlgGuildLog m_Button_Close");

            InWorld.Run("click DlgGuildMain m_Button3_Rank");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildRank 100"));
            string shown = null;
            Assert.True(InWorld.Pump(() => (shown = InWorld.Run("show")).Contains("Ironwolves") && shown.Contains(g.Name), 200), shown);
        }
    }

    [Collection("Game")]
    public class GuildMembershipJobsTests : IClassFixture<SocialJobsTests.SecondPlayer>
    {
        private readonly SocialJobsTests.SecondPlayer m_Pal;

        public GuildMembershipJobsTests(SocialJobsTests.SecondPlayer pal)
        {
            m_Pal = pal;
            InWorld.Enter();
        }

        // Runs frames until the screen shows the pattern; returns its first group.
        private static string Shown(string pattern)
        {
            Match row = Match.Empty;
            Assert.True(InWorld.Pump(() => (row = Regex.Match(InWorld.Run("show"), pattern)).Success, 300), pattern);
            return row.Groups[1].Value;
        }

        // The second player opens the notice list from the HUD and the row of the notice (its notifycenter.csv Tip).
        private void PalOpensNotice(string tip)
        {
            Match row = Match.Empty;
            string shown = string.Empty;
            for (int i = 0; i < 20 && !row.Success; i++)
            {
                shown = m_Pal.Run("frames 30", "show");
                row = Regex.Match(shown, "\\[([0-9]+)\\] " + tip);
                if (!row.Success && !Regex.IsMatch(shown, "^DlgInform\\r?$", RegexOptions.Multiline))
                {
                    m_Pal.Run("click DlgMe_1 m_Button_Flash", "wait DlgInform 100");
                }
            }
            Assert.True(row.Success, shown);
            m_Pal.Run("click DlgInform m_List_Inform[" + row.Groups[1].Value + "]");
        }

        // 39, 40: the chairman befriends the other player, invites him from the friend's menu; he answers the invite
        // from his notice list and joins; a second invite is refused (he is in a guild). The chairman appoints him elder
        // from his member row.
        [Fact]
        public void AnInvitedPlayerJoinsAndIsAppointed()
        {
            m_Pal.EnsureStarted();
            ServerGuild g = GuildPlay.Found();
            InWorld.Run("click DlgGuildMain m_Button_Close");
            InWorld.Run("click DlgJoyStick3 m_Button_Friend");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgFriend 100"));
            InWorld.Run("click DlgFriend m_Button_GetFriend");
            InWorld.Run("wait DlgFriendAdd 100");
            InWorld.Run("type DlgFriendAdd m_Input_Other " + m_Pal.Name);
            InWorld.Run("click DlgFriendAdd m_Button_Search");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgFriendSearch 200"));
            InWorld.Run("click DlgFriendSearch m_ImageButton_Friend01");
            InWorld.Run("wait Dlg_MessageBox 100");
            InWorld.Run("click Dlg_MessageBox m_Button_OK");
            PalOpensNotice("A player asks to be your friend");
            m_Pal.Run("wait DlgFriendRequest 100", "click DlgFriendRequest m_List_Friend[0]/Button_Agree", "frames 20");
            Assert.True(InWorld.Pump(() => RoleRelation.Instance.IsFriend(m_Pal.RoleId), 1000));

            PlayerState pal = GuildPlay.Locked(() => InWorld.Server.FindRole(m_Pal.Name));
            for (int i = 0; i < 2; i++)
            {
                InWorld.Run("click DlgFriend m_Button_Close");
                InWorld.Run("click DlgJoyStick3 m_Button_Friend");
                string row = Shown("\\[([0-9]+)\\] " + m_Pal.Name + " Lv ");
                InWorld.Run("click DlgFriend m_List_Team[" + row + "]");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgChatSelect 100"));
                InWorld.Run("click DlgChatSelect m_Button_GuildInvite");
                if (i == 0)
                {
                    PalOpensNotice("A guild invites you");
                    m_Pal.Run("wait Dlg_MessageBox 100", "click Dlg_MessageBox m_Button_OK", "frames 20");
                    Assert.True(InWorld.Pump(() => GuildPlay.Locked(() => pal.Guild == g), 1000));
                }
            }
            Shown("(GUILD_PLAYER_IN_GUILD)");
            InWorld.Run("click DlgFriend m_Button_Close");

            GuildPlay.Found();
            InWorld.Run("click DlgGuildMain m_Checkbox_Member");
            string member = Shown("\\[([0-9]+)\\] " + m_Pal.Name + " ");
            InWorld.Run("click DlgGuildMain m_List_GuildMember[" + member + "]");
            InWorld.Run("wait DlgChatSelect 100");
            InWorld.Run("click DlgChatSelect m_Button_Official");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildSetOfficial 100"));
            InWorld.Run("click DlgGuildSetOfficial m_List_CheckPage[1]");
            InWorld.Run("click DlgGuildSetOfficial m_Button_Appoint");
            Assert.True(InWorld.Pump(() => GuildPlay.Locked(() => pal.GuildPost) == 3, 500));
            Shown("(" + m_Pal.Name + " 1 \\S+ Elder)");
            // 35: a line on the chat's guild channel reaches the member.
            InWorld.Run("click DlgGuildMain m_Button_Close");
            InWorld.Run("click DlgJoyStick3 m_Sprite_BG");
            InWorld.Run("wait DlgChat 200");
            InWorld.Run("select DlgChat m_ChatTypes 1");
            InWorld.Run("type DlgChat m_Input_Other to the guild");
            InWorld.Run("click DlgChat m_Send");
            Assert.True(m_Pal.Sees(PlayerRole.Instance.Name + "[-]: to the guild"));
            InWorld.Run("click DlgChat m_Button_Close");
        }
    }

    [Collection("Game")]
    public class GuildRulesTests
    {
        // 41: the donate box sends GuildDonateType's values and the skill window 1-based skill indexes; each must name its
        // row of the guild tables (the gold donation costs gold, the money one money; index 1 is the first skill).
        [Fact]
        public void DonateTypesAndSkillIndexesNameTheirTableRows()
        {
            InWorld.Enter();
            Assert.True(DataGuilddonateManager.Instance.GetDataByDonateType((int)GuildDonateType.GUILD_DONATETYPE_GOLD).CostGold > 0);
            Assert.True(DataGuilddonateManager.Instance.GetDataByDonateType((int)GuildDonateType.GUILD_DONATETYPE_MONEY).CostMoney > 0);
            Assert.Equal(1, DataGuildskillManager.Instance.GetDataListByGuildSkillIndex(1)[0].SkillID);
        }
    }
}
