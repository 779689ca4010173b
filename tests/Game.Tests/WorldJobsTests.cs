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
        private static string FlyTexts()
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

        private static void ServerSends(Protocol msg)
        {
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.Online.Send(msg);
            }
        }

        private static void CloseSignIn()
        {
            DlgBase<DlgSignInMonth, DlgSignInMonthBehaviour>.singleton.SetVisible(false);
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
        // Played up to its level by quests, the level shows on the head panel and the system opens with it.
        [Fact]
        public void SystemsOpenByLevel()
        {
            InWorld.Enter(true);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgJoyStick3"));
            Assert.True(InWorld.Pump(() => SystemOpening.Instance.SystemOpeningTag != null));
            Assert.Equal(InWorld.Role.OpenSystems, SystemOpening.Instance.SystemStatus);
            Assert.True(SystemOpening.Instance.IsSystemOpen(SystemName.Skill));
            Assert.False(SystemOpening.Instance.IsSystemOpen(SystemName.Arena));
            InWorld.Run("click DlgJoyStick3 m_Button_Arena");
            Assert.False(DlgRealArenaMain.singleton.IsVisible());
            Assert.Contains(DataSystemopeningManager.Instance.GetDataByID((int)SystemName.Arena).Tips, FlyTexts());

            Assert.Equal(12, InWorld.PlayToLevel(12));
            Assert.Equal("12", DlgMe_1.singleton.uiBehaviour.m_Label_Lv.GetText());
            Assert.Equal(InWorld.Role.OpenSystems, SystemOpening.Instance.SystemStatus);
            Assert.False(SystemOpening.Instance.IsSystemOpen(SystemName.Bravelevel));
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

        // 12: another player the server puts in sight appears in the city with a head label, and leaves again.
        [Fact]
        public void OthersComeIntoSightAndLeave()
        {
            EnterCity();
            PtcG2CNtf_EnterSight sight = new PtcG2CNtf_EnterSight();
            SnapShotPlayerData other = new SnapShotPlayerData { m_dwID = 99001, m_fPosX = 20, m_fPosY = 0, m_btProf = 1, m_dwHP = 500, m_dwHPMax = 500 };
            other.m_strName.replace(System.Text.Encoding.UTF8.GetBytes("Passer"));
            sight.m_oVecPlayerInfo.Add(other);
            ServerSends(sight);
            Assert.True(InWorld.Pump(() => CharacterManager.Instance.FindCharacter(99001) != null));
            Assert.Contains("Passer", InWorld.Run("show"));
            PtcG2CNtf_LeaveSight leave = new PtcG2CNtf_LeaveSight();
            leave.m_oVecID.Add(99001);
            ServerSends(leave);
            Assert.True(InWorld.Pump(() => CharacterManager.Instance.FindCharacter(99001) == null));
        }

        // 13: the server reports the role dead; the revive request brings it back at full HP.
        [Fact]
        public void DeadRoleRevives()
        {
            EnterCity();
            uint id = InWorld.Role.RoleId;
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.HP = 0;
                InWorld.Role.Dead = true;
            }
            ServerSends(new PtcG2CRes_Dead { m_dwID = id });
            Assert.True(InWorld.Pump(() => CharacterManager.Instance.FindCharacter(id).Hp == 0));
            Client.Instance.Network.Send(new PtcC2GReq_Relive());
            Assert.True(InWorld.Pump(() => CharacterManager.Instance.FindCharacter(id).Hp == InWorld.Role.MaxHP));
            Assert.False(InWorld.Role.Dead);
        }

        // 13: a living role is not revived (no reply, no HP change on the server).
        [Fact]
        public void LivingRoleIsNotRevived()
        {
            EnterCity();
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.HP = 10;
            }
            Client.Instance.Network.Send(new PtcC2GReq_Relive());
            InWorld.Pump(() => false, 20);
            Assert.Equal(10u, InWorld.Role.HP);
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.HP = InWorld.Role.MaxHP;
            }
        }

        // 14: below the devil level the HUD hides its devil button (a player cannot touch it); played up to that level,
        // the button opens the devil window, whose buttons activate a force and then boost it.
        [Fact]
        public void DevilOpensWithLevel()
        {
            InWorld.Enter(true);
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgJoyStick3"));
            Assert.False(PlayerRole.Instance.DevilUnLock);
            Assert.EndsWith("is hidden", InWorld.Run("click DlgJoyStick3 m_Button_Majin"));
            Assert.False(DlgBase<DlgDevilManFunction, DlgDevilManFunctionBehaviour>.singleton.IsVisible());

            Assert.Equal(20, InWorld.PlayToLevel(20));
            Assert.Equal("20", DlgMe_1.singleton.uiBehaviour.m_Label_Lv.GetText());
            Assert.True(PlayerRole.Instance.DevilUnLock);
            Assert.StartsWith("clicked", InWorld.Run("click DlgJoyStick3 m_Button_Majin"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgDevilManFunction 100"));
            InWorld.Run("click DlgDevilManFunction m_Button_Dev_N");
            Assert.True(InWorld.Pump(() => Devil.Instance.IsDevilForceActive(0)));
            InWorld.Run("click DlgDevilManFunction m_Button_Dev");
            Assert.True(InWorld.Pump(() => InWorld.Role.Devils[1].m_btStar == 1));
            DlgBase<DlgDevilManFunction, DlgDevilManFunctionBehaviour>.singleton.SetVisible(false);
        }

        // 15: auto-fight keeps its VIP gate: a VIP 0 player cannot start it and is told the VIP level it needs.
        [Fact]
        public void AutoFightNeedsVip()
        {
            EnterCity();
            Assert.Equal(0, (int)PlayerRole.Instance.VipLv);
            EctypeFightAssistant.Instance.CanShowAutoFight = true;
            EctypeFightAssistant.Instance.Start();
            Assert.False(EctypeFightAssistant.Instance.m_bStart);
            EctypeFightAssistant.Instance.CanShowAutoFight = false;
        }

        // 16: a story the server begins in a dungeon shows its steps in the talk dialog; Next past the last step ends it
        // with the server. (In the city the NPC-talk logic closes the talk dialog: stories run in dungeons.)
        [Fact]
        public void StoryPlaysToItsEnd()
        {
            EnterCity();
            CloseSignIn();
            uint ends = InWorld.Role.StoryEnds;
            Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Ectype);
            try
            {
                ServerSends(new PtcG2CNtf_BeginStory { m_dwID = 1 });
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgNpcTalk 100"));
                Assert.Equal(1u, StoryManager.Instance.CurrentStoryId);
                InWorld.Run("click DlgNpcTalk m_Button_Next");
                Assert.False(StoryManager.Instance.IsStoryEnd());
                InWorld.Run("click DlgNpcTalk m_Button_Next");
                Assert.True(InWorld.Pump(() => StoryManager.Instance.IsStoryEnd()));
                Assert.Equal(ends + 1, InWorld.Role.StoryEnds);
                Assert.False(DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.IsVisible());
            }
            finally
            {
                Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Main);
            }
        }

        // 17: a novice task from the server shows its guide steps one after another, then reports it finished.
        [Fact]
        public void NoviceGuideStepsAndFinishes()
        {
            EnterCity();
            CloseSignIn();
            ServerSends(new PtcG2CNtf_NewNovice { m_wNoviceID = 201 });
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgNoviceHelp 100"));
            Assert.Equal(201, NoviceHelpManager.singleton.CurrentHelpData.ID);
            InWorld.Run("click DlgNoviceHelp m_Button_Close");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgNoviceHelp 100"));
            Assert.Equal(202, NoviceHelpManager.singleton.CurrentHelpData.ID);
            InWorld.Run("click DlgNoviceHelp m_Button_Close");
            Assert.True(InWorld.Pump(() => InWorld.Role.FinishedNovice.Contains(201)));
            Assert.False(DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton.IsVisible());
        }
    }
}
