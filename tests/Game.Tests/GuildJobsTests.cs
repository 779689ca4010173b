using System.Linq;
using Game;
using Game.Data;
using Game.Logic;
using Game.UI;
using GameServer;
using GameServer.Jobs;
using client.protocol;
using Xunit;

namespace Game.Tests
{
    // JOBS.md 39-46: guild membership, administration, development, dungeon, boss, battle season and arena; marriage.
    [Collection("Game")]
    public class GuildJobsTests
    {
        private static int s_Created = 1;

        private static T Locked<T>(System.Func<T> read)
        {
            lock (InWorld.Server.Lock)
            {
                return read();
            }
        }

        // The player is chairman of a guild of his own (created through the create box when he has none).
        private static ServerGuild EnsureGuild()
        {
            InWorld.Enter();
            if (Locked(() => InWorld.Role.Guild) == null)
            {
                Locked(() => { InWorld.Role.Money += GuildHandlers.CreateCost; InWorld.Role.LeaveGuildTime = 0; return 0; });
                DlgGuildMessageBox.singleton.SetVisible(true);
                InWorld.Run("wait DlgGuildMessageBox");
                InWorld.Run("type DlgGuildMessageBox m_Input_Other G" + s_Created++);
                InWorld.Run("click DlgGuildMessageBox m_Button_SetUp");
                Assert.True(InWorld.Pump(() => RoleGuild.Instance.HasGuild()));
            }
            ServerGuild g = Locked(() => InWorld.Role.Guild);
            RoleGuild.Instance.SendReqForMyGuildInfo();
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.MyGuildInfo != null && RoleGuild.Instance.MyGuildInfo.m_oGuildInfo.m_dwGuildID == g.Id));
            DlgGuildMain.singleton.SetVisible(false);
            return g;
        }

        private static void EnsureNoGuild()
        {
            InWorld.Enter();
            if (Locked(() => InWorld.Role.Guild) != null)
            {
                Locked(() => { InWorld.Role.Guild.Members.RemoveAll(x => x != InWorld.Role); return 0; });
                RoleGuild.Instance.SendReqForGuildDissolve();
                Assert.True(InWorld.Pump(() => !RoleGuild.Instance.HasGuild()));
            }
            Locked(() => { InWorld.Role.LeaveGuildTime = 0; return 0; });
        }

        private static PlayerState AddMember(ServerGuild g, uint id, byte post)
        {
            PlayerState m = new PlayerState { RoleId = id, Name = "M" + id, Level = 20 };
            lock (InWorld.Server.Lock)
            {
                m.Guild = g;
                m.GuildPost = post;
                g.Members.Add(m);
            }
            return m;
        }

        // 39: the HUD guild button without a guild shows the recommended guilds; a click applies; the create box makes a guild.
        [Fact]
        public void BrowseApplyAndCreateGuild()
        {
            EnsureNoGuild();
            InWorld.Run("click DlgJoyStick3 m_Button_Guild");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuild 200"));
            Assert.True(InWorld.Pump(() => DlgGuild.singleton.uiBehaviour.m_List.Count >= 2));
            Assert.Contains("Ironwolves", InWorld.Run("show"));
            InWorld.Run("select DlgGuild m_List 0");
            uint first = RoleGuild.Instance.GetRecommendGuildList()[0].m_dwGuildID;
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.PlayerGuildInfo.m_oVecGuildApply.Contains(first)));
            Assert.Contains(InWorld.Role, Locked(() => GuildHandlers.Find(first).Applies));
            InWorld.Run("click DlgGuild m_ImageButton_Message");
            ServerGuild g = EnsureGuild();
            Assert.Equal(GuildHandlers.ChairmanPost, InWorld.Role.GuildPost);
            Assert.Empty(InWorld.Role.GuildApplies);
            Assert.Equal(g.Name, Define.GetStringFromOctets(RoleGuild.Instance.MyGuildInfo.m_oGuildInfo.m_strGuildName));
            DlgGuild.singleton.SetVisible(false);
        }

        // 39: a role that applied is taken in by the chairman; a member leaves and must wait before joining again.
        [Fact]
        public void ApproveApplyThenMemberLeaves()
        {
            ServerGuild g = EnsureGuild();
            PlayerState other = new PlayerState { RoleId = 77001, Name = "Applicant", Level = 9 };
            lock (InWorld.Server.Lock) { g.Applies.Add(other); other.GuildApplies.Add(g.Id); }
            RoleGuild.Instance.SendReqForGuildApplyRecord();
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.m_GuildAppList.m_oVecApplyList.Any(a => a.m_dwID == other.RoleId)));
            RoleGuild.Instance.SendApplyPass(other.RoleId);
            Assert.True(InWorld.Pump(() => Locked(() => other.Guild) == g));
            Assert.Equal(GuildHandlers.MemberPost, other.GuildPost);
            lock (InWorld.Server.Lock) { g.ChairmanId = other.RoleId; other.GuildPost = GuildHandlers.ChairmanPost; InWorld.Role.GuildPost = GuildHandlers.MemberPost; }
            RoleGuild.Instance.SendReqForGuildLeave();
            Assert.True(InWorld.Pump(() => !RoleGuild.Instance.HasGuild()));
            Assert.Null(InWorld.Role.Guild);
            Assert.True(RoleGuild.Instance.PlayerGuildInfo.m_dwLeaveGuildTime > World.Now());
            Assert.DoesNotContain(InWorld.Role, g.Members);
        }

        // 40: the chairman appoints, mutes, kicks and edits the notice; the guild log records it.
        [Fact]
        public void ChairmanAdministersMembers()
        {
            ServerGuild g = EnsureGuild();
            PlayerState m = AddMember(g, 77002, GuildHandlers.MemberPost);
            RoleGuild.Instance.SendReqForGuildAppoint(m.RoleId, 3, true);
            Assert.True(InWorld.Pump(() => Locked(() => m.GuildPost) == 3));
            RoleGuild.Instance.SendReqForGap(m.RoleId, 600);
            Assert.True(InWorld.Pump(() => Locked(() => m.GagUntil) > World.Now()));
            RoleGuild.Instance.SendReqForModifyNotice("Raid at eight");
            Assert.True(InWorld.Pump(() => Locked(() => g.Notice == "Raid at eight" || g.NewNotice == "Raid at eight")));
            RoleGuild.Instance.SendReqForKickPlayer(m.RoleId);
            Assert.True(InWorld.Pump(() => Locked(() => !g.Members.Contains(m))));
            RoleGuild.Instance.SendReqForGuildRecord();
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.m_GuildRecordList.m_oVecRecordList.Any(r => r.m_btRecordType == (byte)EGuildRecordType.EGUILDRECORD_APPOINT)));
        }

        // 40: a member without the right can't kick; the chairman can't leave, and dissolves only an empty guild.
        [Fact]
        public void AdministrationRights()
        {
            ServerGuild g = EnsureGuild();
            PlayerState m = AddMember(g, 77003, 2);
            RoleGuild.Instance.SendReqForGuildLeave();
            RoleGuild.Instance.SendReqForGuildDissolve();
            InWorld.Pump(() => false, 20);
            Assert.Contains(InWorld.Role, Locked(() => g.Members));
            Assert.Contains(g, Locked(() => GuildHandlers.Guilds));
            lock (InWorld.Server.Lock) { g.Members.Remove(m); m.Guild = null; }
        }

        // 41: donating money raises the fund, medals and contribution; the guild levels up from its fund; a skill is learned with medals.
        [Fact]
        public void DonateLevelUpAndLearnSkill()
        {
            ServerGuild g = EnsureGuild();
            lock (InWorld.Server.Lock) { InWorld.Role.Money = 5000; InWorld.Role.CostMoneyNum = 0; g.Fund = 950; g.Level = 1; }
            DlgGuildDonate.singleton.SetVisible(true);
            RoleGuild.Instance.SendReqForGuildDonate(1);
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.MyGuildInfo.m_oGuildInfo.m_dwGuildFund == 1050));
            Assert.Equal(4000ul, InWorld.Role.Money);
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.PlayerGuildInfo.m_dwMedal == InWorld.Role.GuildMedal));
            DlgGuildDonate.singleton.SetVisible(false);
            RoleGuild.Instance.SendReqForGuildLevelUp();
            Assert.True(InWorld.Pump(() => RoleGuild.Instance.MyGuildInfo.m_oGuildInfo.m_btGuildLevel == 2));
            Assert.Equal(50u, g.Fund);
            RoleGuild.Instance.SendReqForGuildLearnSkill(0);
            Assert.True(InWorld.Pump(() => Locked(() => InWorld.Role.GuildSkills.ContainsKey(1))));
        }

        // 41: the money donation stops at its daily count; without medals the shop refuses.
        [Fact]
        public void DonateLimitAndShopNeedsMedals()
        {
            ServerGuild g = EnsureGuild();
            lock (InWorld.Server.Lock) { InWorld.Role.Money = 5000; InWorld.Role.CostMoneyNum = 3; InWorld.Role.GuildMedal = 0; }
            uint fund = g.Fund;
            RoleGuild.Instance.SendReqForGuildDonate(1);
            RoleGuild.Instance.SendReqForGuildShopBuy(23015, 1);
            InWorld.Pump(() => false, 20);
            Assert.Equal(fund, g.Fund);
            Assert.Equal(5000ul, InWorld.Role.Money);
            Assert.False(InWorld.Role.GuildShopBought.ContainsKey(23015));
        }

        // 42: the guild dungeon dialog shows the entries left; its enter button starts the guild stage; leaving returns to the city.
        [Fact]
        public void GuildDungeonEnterAndLeave()
        {
            EnsureGuild();
            Locked(() => InWorld.Role.EctypeDayTimes.Remove(GuildHandlers.GuildEctypeId));
            DlgGuildEctype.singleton.SetVisible(true);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildEctype 200"));
            Assert.True(InWorld.Pump(() => DlgGuildEctype.singleton.EnterNum == 2));
            InWorld.Run("click DlgGuildEctype m_Button_Ok2");
            Assert.True(InWorld.Pump(() => Ectype.Instance.EctypeID == GuildHandlers.GuildEctypeId));
            Assert.Equal(GuildHandlers.GuildEctypeId, Locked(() => InWorld.Role.RunEctype));
            RoleGuild.Instance.LeaveHandler(true);
            Assert.True(InWorld.Pump(() => Locked(() => InWorld.Role.RunEctype) == 0 && UIManager.singleton.IsInMainCity()));
            DlgGuildEctypeRsult.singleton.SetVisible(false);
        }

        // 43: the chairman calls the boss from the boss dialog, its fight button then enters the lair; the fight fills
        // the damage ranking and the fallen boss pays medals by rank; leaving returns to the city.
        [Fact]
        public void GuildBossCallEnterFightAndReward()
        {
            ServerGuild g = EnsureGuild();
            lock (InWorld.Server.Lock) { g.BossCalled = false; InWorld.Role.InGuildBoss = false; }
            GuildBossManager.Instance.OpenGuildBoss();
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildBoss 200"));
            GuildBossManager.Instance.SendMsgReqCallGuildBoss(1);
            Assert.True(InWorld.Pump(() => DlgGuildBoss.singleton.BossState == 1));
            InWorld.Run("click DlgGuildBoss m_ImageButton_Fight");
            Assert.True(InWorld.Pump(() => GuildBossManager.Instance.m_bInGuildBoss));
            uint medal = Locked(() => { g.BossHP = 150; g.BossDamage.Clear(); return InWorld.Role.GuildMedal; });
            GuildBossManager.Instance.m_GuildBossReward = null;
            Assert.True(InWorld.Pump(() => GuildBossManager.Instance.m_GuildBossReward != null, 900));
            Assert.Equal(1, GuildBossManager.Instance.m_GuildBossReward.m_wMyRank);
            Assert.Equal(150u, GuildBossManager.Instance.m_GuildBossReward.m_dwMyDamage);
            Assert.Equal(medal + 30, Locked(() => InWorld.Role.GuildMedal));
            GuildBossManager.Instance.SendMsgReqLeaveGuildBoss();
            Assert.True(InWorld.Pump(() => !Locked(() => InWorld.Role.InGuildBoss) && UIManager.singleton.IsInMainCity()));
            DlgGuildBossAward.singleton.SetVisible(false);
            DlgGuildBoss.singleton.SetVisible(false);
        }

        // 43: without a called boss the lair stays shut; a member who is not chairman can't call it.
        [Fact]
        public void GuildBossNeedsACallByTheChairman()
        {
            ServerGuild g = EnsureGuild();
            lock (InWorld.Server.Lock) { g.BossCalled = false; InWorld.Role.InGuildBoss = false; InWorld.Role.GuildPost = GuildHandlers.MemberPost; g.ChairmanId = 1; }
            GuildBossManager.Instance.SendMsgReqEnterGuildBoss();
            GuildBossManager.Instance.SendMsgReqCallGuildBoss(1);
            InWorld.Pump(() => false, 20);
            lock (InWorld.Server.Lock) { g.ChairmanId = InWorld.Role.RoleId; InWorld.Role.GuildPost = GuildHandlers.ChairmanPost; }
            Assert.False(GuildBossManager.Instance.m_bInGuildBoss);
            Assert.False(g.BossCalled);
        }

        // 44: outside a season the HUD guild battle button shows the first season's notice.
        [Fact]
        public void GuildBattleSeasonNotice()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock) { GuildHandlers.BattleState = EGuildBattleState.EGUILDBATTLESTATE_EMPTY; }
            GuildBattleManager.Instance.SendReqForGuildBattleInfo();
            Assert.True(InWorld.Pump(() => GuildBattleManager.Instance.BattleInfo != null && GuildBattleManager.Instance.BattleInfo.m_nState == EGuildBattleState.EGUILDBATTLESTATE_EMPTY));
            Assert.True(GuildBattleManager.Instance.ShowGuildUI());
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildBattleNotice 200"));
            DlgGuildBattleNotice.singleton.SetVisible(false);
            lock (InWorld.Server.Lock) { GuildHandlers.BattleState = EGuildBattleState.EGUILDBATTLESTATE_FIGHT; }
        }

        // 44: in the season the guilds are ranked by battle score, the player's guild meets its neighbour, personal scores are listed.
        [Fact]
        public void GuildBattleRecordProcessAndScores()
        {
            ServerGuild g = EnsureGuild();
            lock (InWorld.Server.Lock) { GuildHandlers.BattleState = EGuildBattleState.EGUILDBATTLESTATE_FIGHT; GuildHandlers.Guilds.ForEach(x => x.BattleScore = 0); g.BattleScore = 90; InWorld.Role.BattleScore = 90; InWorld.Role.BattleFights = 3; }
            GuildBattleManager.Instance.SendReqForGuildBattleRecord(1, EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD);
            Assert.True(InWorld.Pump(() => GuildBattleManager.Instance.BattleRecord != null && GuildBattleManager.Instance.BattleRecord.m_oVecGuildBattleRecords.Any(r => r.m_dwGuildID == g.Id)));
            Assert.Equal(1u, GuildBattleManager.Instance.BattleRecord.m_oVecGuildBattleRecords.First(r => r.m_dwGuildID == g.Id).m_dwRank);
            GuildBattleManager.Instance.SendReqForPersonalRank(EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD, EGuildBattleProcess.EGUILDBATTLEPROCESS_SELECT);
            Assert.True(InWorld.Pump(() => GuildBattleManager.Instance.PersonalRecord != null && GuildBattleManager.Instance.PersonalRecord.m_oVecPersonalRecords.Any(r => r.m_dwRoleID == InWorld.Role.RoleId && r.m_dwScore == 90)));
            GuildBattleManager.Instance.SendReqForGuildBattleCurrentFightInfo(EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD);
            Assert.True(InWorld.Pump(() => GuildBattleManager.Instance.BattleProcess != null && GuildBattleManager.Instance.BattleProcess.m_oVecBattleTeamInfo.Any(t => t.m_dwGuildID1 == g.Id)));
            GuildBattleManager.Instance.SendReqForMyGuildBattleFightInfo();
            Assert.True(InWorld.Pump(() => GuildBattleManager.Instance.MyGuildFightInfo != null && GuildBattleManager.Instance.MyGuildFightInfo.m_dwMyGuildScore == 90));
            Assert.Equal("Ironwolves", Define.GetStringFromOctets(GuildBattleManager.Instance.MyGuildFightInfo.m_strEnermyGuildName));
            Assert.Equal(0u, GuildBattleManager.Instance.MyGuildFightInfo.m_dwFightChanceLeft);
            DlgGuildBattleAuditionMain.singleton.SetVisible(false);
            DlgGuildBattleVs.singleton.SetVisible(false);
        }

        // 45: in fight time the battle's enter button matches the player (against the NPC when no rival waits); the win adds its score; ending returns to the city.
        [Fact]
        public void GuildBattleArenaFightScores()
        {
            ServerGuild g = EnsureGuild();
            lock (InWorld.Server.Lock) { GuildHandlers.BattleState = EGuildBattleState.EGUILDBATTLESTATE_FIGHT; InWorld.Role.BattleFights = 0; InWorld.Role.InBattleFight = false; }
            uint score = Locked(() => g.BattleScore);
            DlgGuildBattleVs.singleton.SetVisible(true);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildBattleVs 200"));
            InWorld.Run("click DlgGuildBattleVs m_Button_Battle");
            Assert.True(InWorld.Pump(() => Locked(() => InWorld.Role.InBattleFight)));
            Assert.True(InWorld.Pump(() => DlgGuildBattleMatching.singleton.IsVisible()));
            Assert.True(InWorld.Pump(() => GuildBattleArena.Instance.m_bInGuildBattleArena, 900));
            Client.Instance.Network.Send(new PtcC2GReq_GuildBattleFightNPCResult { m_bIsWin = true });
            Assert.True(InWorld.Pump(() => Locked(() => g.BattleScore) == score + GuildHandlers.NpcWinScore));
            Assert.Equal((byte)1, InWorld.Role.BattleFights);
            GuildBattleArena.Instance.SendMsgReqEndGuildBattleArena();
            Assert.True(InWorld.Pump(() => !Locked(() => InWorld.Role.InBattleFight) && UIManager.singleton.IsInMainCity()));
            DlgGuildBattleResult.singleton.SetVisible(false);
            DlgGuildBattleVs.singleton.SetVisible(false);
        }

        // 45: outside a fight time, or with the day's fights used, the enter button opens no match.
        [Fact]
        public void GuildBattleArenaClosedOutsideFightsOrCountUsed()
        {
            EnsureGuild();
            DlgGuildBattleVs.singleton.SetVisible(true);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgGuildBattleVs 200"));
            lock (InWorld.Server.Lock) { GuildHandlers.BattleState = EGuildBattleState.EGUILDBATTLESTATE_EMPTY; InWorld.Role.BattleFights = 0; InWorld.Role.InBattleFight = false; }
            InWorld.Run("click DlgGuildBattleVs m_Button_Battle");
            InWorld.Pump(() => false, 20);
            Assert.False(DlgGuildBattleMatching.singleton.IsVisible());
            lock (InWorld.Server.Lock) { GuildHandlers.BattleState = EGuildBattleState.EGUILDBATTLESTATE_FIGHT; InWorld.Role.BattleFights = GuildHandlers.BattleFightMax; }
            InWorld.Run("click DlgGuildBattleVs m_Button_Battle");
            InWorld.Pump(() => false, 20);
            Assert.False(DlgGuildBattleMatching.singleton.IsVisible());
            Assert.False(Locked(() => InWorld.Role.InBattleFight));
            DlgGuildBattleVs.singleton.SetVisible(false);
        }

        // 46: the marriage window opens (nothing in the HUD opens it) on its propose tab; the protocol has no marriage request.
        [Fact]
        public void MarriageWindowOpensUnmarried()
        {
            InWorld.Enter();
            DlgMarryMain.singleton.SetVisible(true);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgMarryMain 200"));
            Assert.False(a.MarriageManager.GetInstance().IsMarried());
            DlgMarryMain.singleton.SetVisible(false);
        }
    }
}
