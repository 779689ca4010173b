using client.protocol;
using Game.Common;
using Game.Data;
using Game.Logic;
using Game.UI;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    // JOBS.md 21-23: client-run single dungeons, the endless tower and the time-space cleft.
    [Collection("Game")]
    public class SoloJobsTests
    {
        private readonly ITestOutputHelper m_Out;

        public SoloJobsTests(ITestOutputHelper output)
        {
            m_Out = output;
        }

        private static void Send(Protocol p)
        {
            Client.Instance.Network.Send(p);
        }

        internal static bool BackInCity()
        {
            return InWorld.Pump(() => Singleton<UIManager>.singleton.IsInMainCity() && Singleton<Local>.singleton.EctypeId == 0, 1000);
        }

        // 22 (rule): a day's try cannot be bought without gold; the gold offer is shown instead.
        [Fact]
        public void TowerTryWithoutGoldIsRefused()
        {
            InWorld.Enter();
            Assert.Equal(0u, RoleBag.Instance.Gold);
            DlgWorldBossConfirmBox.singleton.SetVisible(false);
            EndlessTower.Instance.SendBuyDayCount();
            Assert.True(InWorld.Pump(() => DlgWorldBossConfirmBox.singleton.IsVisible()));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(0u, InWorld.Role.TowerDayBuy);
            }
            DlgWorldBossConfirmBox.singleton.SetVisible(false);
        }

        // 22 (rule): the VIP rush stays for players of the VIP level the settings name.
        [Fact]
        public void TowerRushBelowItsVipLevelIsRefused()
        {
            InWorld.Enter();
            EndlessTower.Instance.RushTowerInfo = new PtcG2CRes_RushTower();
            EndlessTower.Instance.SendLowerVipUse();
            Assert.True(InWorld.Pump(() => EndlessTower.Instance.RushTowerInfo.m_wResult == (ushort)EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(0u, InWorld.Role.TowerCurrent);
            }
        }

        // 23: at the holy equipment's level the HUD's holy button opens its window, whose rift button opens the cleft; its
        // stage is challenged and cleared, the clear's award taken, and the first achievement (one clear) is then taken
        // while the second (more clears) stays closed.
        [Fact]
        public void CleftFromTheHolyWindowClearedAndItsAchievementTaken()
        {
            InWorld.Enter();
            InWorld.PlayToLevel(GameServer.PlayerState.SystemOpenLevel[18]);
            Assert.StartsWith("clicked", InWorld.Run("click DlgJoyStick3 m_Button_HolyEquip"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgHolyMain 100"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgHolyMain m_Button_GoRift"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgCleft 300"));
            m_Out.WriteLine(InWorld.Run("show"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgCleft m_Button_Challenge"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgCleftResult 1500"));
            m_Out.WriteLine(InWorld.Run("show"));
            InWorld.Run("click DlgCleftResult m_Button_Award");
            Assert.True(BackInCity());
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(1u, InWorld.Role.CleftFinished);
            }

            // The holy window's rift button asks the server for the cleft's state afresh.
            System.Action reopen = () =>
            {
                InWorld.Run("click DlgJoyStick3 m_Button_HolyEquip");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgHolyMain 100"));
                float asked = Cleft.Instance.m_CleftInfoTime;
                InWorld.Run("click DlgHolyMain m_Button_GoRift");
                Assert.True(InWorld.Pump(() => Cleft.Instance.m_CleftInfoTime != asked, 300));
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgCleft 300"));
            };
            reopen();
            Assert.True(InWorld.Pump(() => Cleft.Instance.GetInfoByAchieveID(1) != null
                && Cleft.Instance.GetInfoByAchieveID(1).m_btAwardState == (byte)Define.ECLEFT_ACHIEVE_STATE.ECAS_CAN_GET));
            Assert.Equal((byte)Define.ECLEFT_ACHIEVE_STATE.ECAS_NONE, Cleft.Instance.GetInfoByAchieveID(2).m_btAwardState);
            InWorld.Run("click DlgCleft m_Button_History");
            m_Out.WriteLine(InWorld.Run("show"));
            Assert.StartsWith("clicked", InWorld.Run("click DlgCleft m_List_Content[0]/Button_Award"));
            Assert.True(InWorld.Pump(() => Cleft.Instance.GetInfoByAchieveID(1).m_btAwardState == (byte)Define.ECLEFT_ACHIEVE_STATE.ECAS_GET));
            InWorld.Run("click DlgCleft m_List_Content[1]/Button_Award");
            // The refusal changes nothing the client shows: the state asked after it (same link, in order) keeps it closed.
            InWorld.Run("click DlgCleft m_Button_Close");
            reopen();
            Assert.Equal((byte)Define.ECLEFT_ACHIEVE_STATE.ECAS_NONE, Cleft.Instance.GetInfoByAchieveID(2).m_btAwardState);
            lock (InWorld.Server.Lock)
            {
                Assert.Contains(1, InWorld.Role.CleftAchievesGot);
                Assert.DoesNotContain(2, InWorld.Role.CleftAchievesGot);
            }
            InWorld.Run("click DlgCleft m_Button_Close");
        }
    }

    // 21 and 24 on a role of its own: its coins must fall short of the elite stage's price, and the cleft test's main
    // quests pay more than that.
    [Collection("Game")]
    public class SoloSingleStageJobsTests
    {
        private readonly ITestOutputHelper m_Out;

        public SoloSingleStageJobsTests(ITestOutputHelper output)
        {
            m_Out = output;
        }

        // 21 and 24: the elite first stage is paid in coins the new role lacks; its refusal names the way (the criteria
        // dialog), whose Go opens the bargain activity's confirm box; its solo challenge plays the time-challenge stage
        // until its clock ends, shows the reward tier and pays it on the way back to the city.
        [Fact]
        public void SingleStageFromTheActivityOfARefusedStage()
        {
            InWorld.Enter();
            DungeonJobsTests.OpenTheFirstStage();
            InWorld.Run("click DlgEctypeEntry m_Checkbox_Elite");
            Assert.StartsWith("clicked", InWorld.Run("click DlgEctypeEntry m_Button_Into"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypeCriteria 300"));
            m_Out.WriteLine(InWorld.Run("show"));
            ulong money = RoleBag.Instance.Money;
            InWorld.Run("click DlgEctypeCriteria m_Button_Go");
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgActivityConfirmBox 300"));
            Assert.False(DlgEctypeEntry.singleton.IsVisible());
            m_Out.WriteLine(InWorld.Run("show"));
            InWorld.Run("click DlgActivityConfirmBox m_Button_Solo");
            // The trial's room (2011) spawns its first step's two monsters (roomstep.csv) while its clock runs.
            Assert.True(InWorld.Pump(() => CharacterManager.Instance.GetActiveMonsterCountByCsvId(2001) == 2, 2000));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgEctypePattern 2000"));
            Assert.Equal(EctypeType.TimeLimit, SingleEctype.Instance.m_EctypeType);
            m_Out.WriteLine(InWorld.Run("show"));
            InWorld.Run("click DlgEctypePattern m_Button_GoOn");
            Assert.True(SoloJobsTests.BackInCity());
            Assert.False(DlgAwardCard.singleton.IsVisible());
            Assert.True(InWorld.Pump(() => RoleBag.Instance.Money == money + 120));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(1, InWorld.Role.EctypeStars[201]);
                Assert.False(InWorld.Role.EctypeStars.ContainsKey(111));
            }
        }
    }
}
