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

        private static bool BackInCity()
        {
            return InWorld.Pump(() => Singleton<UIManager>.singleton.IsInMainCity() && Singleton<Local>.singleton.EctypeId == 0, 1000);
        }

        // 21: a time challenge runs in the client until its clock ends, shows its reward tier and pays it.
        [Fact]
        public void TimeChallengeShowsItsTierAndPaysIt()
        {
            InWorld.Enter();
            ulong money;
            lock (InWorld.Server.Lock)
            {
                money = InWorld.Role.Money;
            }
            // As DlgEctypeEntry sends a stage of the client-run mode.
            Ectype.Instance.m_bSingleEctype = true;
            Send(new PtcC2GReq_EnterSingleEctype { m_wEctypeID = 201 });
            Assert.True(InWorld.Pump(() => DlgEctypePattern.singleton.IsVisibleAndPrepared(), 1500));
            Assert.Equal(EctypeType.TimeLimit, SingleEctype.Instance.m_EctypeType);
            m_Out.WriteLine(InWorld.Run("show"));
            m_Out.WriteLine(InWorld.Run("click DlgEctypePattern m_Button_GoOn"));
            Assert.True(BackInCity());
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(1, InWorld.Role.EctypeStars[201]);
                Assert.Equal(money + 120, InWorld.Role.Money);
            }
        }

        // 21 (rule): a stage played its daily times is refused; no run starts.
        [Fact]
        public void SingleStageOverItsDailyTimesIsRefused()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.EctypeDayTimes[201] = 5;
            }
            Send(new PtcC2GReq_EnterSingleEctype { m_wEctypeID = 201 });
            InWorld.Run("frames 60");
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(0, InWorld.Role.RunEctype);
                InWorld.Role.EctypeDayTimes.Remove(201);
            }
            Assert.True(Singleton<UIManager>.singleton.IsInMainCity());
        }

        // 22: the tower dialog shows the day's tries; a climb clears floor 1 and shows its award.
        [Fact]
        public void TowerFloorIsClimbedAndItsAwardShown()
        {
            InWorld.Enter();
            DlgEndlessTower.singleton.SetVisible(true);
            Assert.True(InWorld.Pump(() => EndlessTower.Instance.TowerInfo != null && DlgEndlessTower.singleton.IsVisibleAndPrepared()));
            m_Out.WriteLine(InWorld.Run("click DlgEndlessTower m_Button_Rush"));
            Assert.True(InWorld.Pump(() => DlgEndlessTowerAward.singleton.IsVisible(), 1500));
            m_Out.WriteLine(InWorld.Run("show"));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(1u, InWorld.Role.TowerCurrent);
                Assert.Equal(1u, InWorld.Role.TowerDayTimes);
            }
            Assert.Equal(1u, EndlessTower.Instance.TowerInfo.m_dwCurrentTower);
            EndlessTower.Instance.SendNtfForLeaveTower();
            Assert.True(BackInCity());
            DlgEndlessTowerAward.singleton.SetVisible(false);
        }

        // 22 (rule): a day's try cannot be bought without gold; the gold offer is shown instead.
        [Fact]
        public void TowerTryWithoutGoldIsRefused()
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.Gold = 0;
            }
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
            lock (InWorld.Server.Lock)
            {
                InWorld.Role.TowerWeekMax = 3;
            }
            EndlessTower.Instance.RushTowerInfo = new PtcG2CRes_RushTower();
            EndlessTower.Instance.SendLowerVipUse();
            Assert.True(InWorld.Pump(() => EndlessTower.Instance.RushTowerInfo.m_wResult == (ushort)EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL));
            lock (InWorld.Server.Lock)
            {
                Assert.NotEqual(3u, InWorld.Role.TowerCurrent);
            }
        }

        // 23: the cleft stage is challenged and cleared, and its first achievement is taken.
        [Fact]
        public void CleftIsClearedAndItsAchievementTaken()
        {
            InWorld.Enter();
            Cleft.Instance.OpenCleft();
            Assert.True(InWorld.Pump(() => DlgCleft.singleton.IsVisibleAndPrepared()));
            m_Out.WriteLine(InWorld.Run("click DlgCleft m_Button_Challenge"));
            Assert.True(InWorld.Pump(() => DlgCleftResult.singleton.IsVisibleAndPrepared(), 1500));
            m_Out.WriteLine(InWorld.Run("show"));
            m_Out.WriteLine(InWorld.Run("click DlgCleftResult m_Button_Award"));
            Assert.True(BackInCity());
            DlgCleft.singleton.SetVisible(false);
            DlgCleftResult.singleton.SetVisible(false);

            Cleft.Instance.RefreshCleftInfo();
            Assert.True(InWorld.Pump(() => Cleft.Instance.m_CleftInfo.m_dwEctypeHasFinish == 1));
            Assert.Equal((byte)Define.ECLEFT_ACHIEVE_STATE.ECAS_CAN_GET, Cleft.Instance.GetInfoByAchieveID(1).m_btAwardState);
            Cleft.Instance.SendMsgReqCleftAchieveReward(1);
            Assert.True(InWorld.Pump(() => Cleft.Instance.GetInfoByAchieveID(1).m_btAwardState == (byte)Define.ECLEFT_ACHIEVE_STATE.ECAS_GET));

            // 23 (rule): an achievement asking more clears than made is refused.
            Cleft.Instance.SendMsgReqCleftAchieveReward(2);
            InWorld.Run("frames 60");
            Assert.Equal((byte)Define.ECLEFT_ACHIEVE_STATE.ECAS_NONE, Cleft.Instance.GetInfoByAchieveID(2).m_btAwardState);
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(1u, InWorld.Role.CleftFinished);
                Assert.DoesNotContain(2, InWorld.Role.CleftAchievesGot);
            }
        }
    }
}
