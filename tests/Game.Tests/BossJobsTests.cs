using Game;
using Game.Common;
using Game.Logic;
using Game.UI;
using Game.UI.UICommon;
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

        // HUD Boss opens the list; the golem's row is clicked on its Challenge button as the player does.
        private static void ClickGolemChallenge()
        {
            if (!DlgWorldBoss.singleton.IsVisible())
            {
                InWorld.Run("click DlgJoyStick3 m_Button_Boss");
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBoss 200"));
            }
            IXUIList rows = ((DlgWorldBossBehaviour)DlgWorldBoss.singleton.uiBehaviourInterface).m_Group_Content;
            IXUIListItem golem = null;
            Assert.True(InWorld.Pump(() =>
            {
                for (int i = 0; i < rows.Count && golem == null; i++)
                {
                    DataWorldboss d = rows.GetItemByIndex(i).Data as DataWorldboss;
                    golem = d != null && d.BossID == (int)GolemBoss ? rows.GetItemByIndex(i) : null;
                }
                return golem != null;
            }));
            InWorld.Pump(() => false, 20); // a click within 0.5 s of the last one is ignored
            Assert.StartsWith("clicked", InWorld.Shell.Click(golem.GetUIObject("Button_Challenge"), "golem Button_Challenge"));
        }

        // 27: HUD Boss lists the bosses; the golem called with a horn is fought, the damage ranked and the reward paid.
        [Fact]
        public void WorldBossCallFightAndReward()
        {
            ReadyForWorldBoss(1);
            ClickGolemChallenge();
            Assert.Contains("Stone Golem", InWorld.Run("show"));
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox 200"));
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
            Assert.True(InWorld.Pump(() => WorldBossManager.Instance.BossStart && RoleBag.Instance.GetItemNum((int)Horn) == 0 && DlgWorldBoss.singleton.GetBossStatus((int)GolemBoss).m_cStatus > 0));
            ulong money = 0;
            lock (InWorld.Server.Lock) { InWorld.Role.Attack = 3000; money = InWorld.Role.Money; }
            ClickGolemChallenge();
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
            ClickGolemChallenge();
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox 200"));
            lock (InWorld.Server.Lock)
            {
                Assert.False(BossHandlers.Fights.ContainsKey(GolemBoss));
                Assert.Empty(InWorld.Role.WorldBossCalls);
            }
            DlgWorldBossConfirmBox.singleton.SetVisible(false);
            DlgWorldBoss.singleton.SetVisible(false);
        }
    }
}
