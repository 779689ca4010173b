using Game;
using Game.Common;
using Game.Logic;
using Game.UI;
using GameServer;
using GameServer.Jobs;
using client.protocol;
using Xunit;

namespace Game.Tests
{
    // JOBS.md 27-29: world boss, pet hunting, imps.
    [Collection("Game")]
    public class BossJobsTests
    {
        private const uint Horn = 5501, GolemBoss = 1;

        // The world boss opens at its system level; the golem is free to call again.
        private static void ReadyForWorldBoss(uint horns)
        {
            InWorld.Enter();
            lock (InWorld.Server.Lock)
            {
                PlayerState p = InWorld.Role;
                p.Level = System.Math.Max(p.Level, PlayerState.SystemOpenLevel[1]);
                p.Online.Send(new PtcG2CNtf_SystemOpeningTeag { m_dwTeag = p.OpenSystems });
                BossHandlers.Fights.Remove(GolemBoss);
                BossHandlers.LastCall.Remove(GolemBoss);
                p.WorldBossCalls.Clear();
                p.InWorldBoss = 0;
                foreach (CItemData it in p.Pocket)
                {
                    if (it != null && it.m_oItemBase.m_dwItemID == Horn) it.m_oItemBase.m_wItemCount = 0;
                }
                JobHandlers.SendItems(p.Online, JobHandlers.AddItems(p, Horn, horns));
                JobHandlers.SendBag(p.Online);
            }
            Assert.True(InWorld.Pump(() => SystemOpening.Instance.IsSystemOpen(1) && RoleBag.Instance.GetItemNum((int)Horn) == horns));
        }

        // 27: HUD Boss lists the bosses; the golem called with a horn is fought, the damage ranked and the reward paid.
        [Fact]
        public void WorldBossCallFightAndReward()
        {
            ReadyForWorldBoss(1);
            InWorld.Run("click DlgJoyStick3 m_Button_Boss");
            Assert.Contains("visible after", InWorld.Run("wait DlgWorldBoss 200"));
            Assert.True(InWorld.Pump(() => ((DlgWorldBossBehaviour)DlgWorldBoss.singleton.uiBehaviourInterface).m_Group_Content.Count > 0));
            Assert.Contains("Stone Golem", InWorld.Run("show"));
            DlgWorldBoss.singleton.m_BossID = (int)GolemBoss;
            WorldBossManager.Instance.m_BossID = (int)GolemBoss;
            DlgWorldBoss.singleton.CallBossHandler(true);
            Assert.True(InWorld.Pump(() => WorldBossManager.Instance.BossStart && RoleBag.Instance.GetItemNum((int)Horn) == 0));
            ulong money = 0;
            lock (InWorld.Server.Lock) { InWorld.Role.Attack = 3000; money = InWorld.Role.Money; }
            WorldBossManager.Instance.SendMsgReqBossEnter((int)GolemBoss);
            Assert.True(InWorld.Pump(() => WorldBossManager.Instance.m_bInWorldBoss));
            Assert.True(InWorld.Pump(() => DlgWorldBossAward.singleton.m_BasicReward != null, 900));
            Assert.Equal(1, DlgWorldBossAward.singleton.m_BasicReward.m_wplayerrank);
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(1, InWorld.Role.WorldBossClears[GolemBoss]);
                Assert.Equal(money + 500, InWorld.Role.Money);
                InWorld.Role.Attack = 100;
            }
            WorldBossManager.Instance.SendMsgReqLeaveWorldBoss();
            Assert.True(InWorld.Pump(() => Singleton<UIManager>.singleton.IsInMainCity() && InWorld.Role.InWorldBoss == 0));
            DlgWorldBossAward.singleton.SetVisible(false);
            DlgWorldBossDpsRank.singleton.SetVisible(false);
            DlgWorldBoss.singleton.SetVisible(false);
        }

        // 27: without a horn the call is refused and the box names the missing item; no call is counted.
        [Fact]
        public void WorldBossCallWithoutHornRefused()
        {
            ReadyForWorldBoss(0);
            DlgWorldBoss.singleton.m_SelectedDataWorldboss = DataWorldbossManager.Instance.GetDataByBossID((int)GolemBoss);
            DlgWorldBoss.singleton.m_BossID = (int)GolemBoss;
            DlgWorldBoss.singleton.CallBossHandler(true);
            Assert.Contains("visible after", InWorld.Run("wait DlgWorldBossConfirmBox 200"));
            lock (InWorld.Server.Lock)
            {
                Assert.False(BossHandlers.Fights.ContainsKey(GolemBoss));
                Assert.Empty(InWorld.Role.WorldBossCalls);
            }
            DlgWorldBossConfirmBox.singleton.SetVisible(false);
        }
    }
}
