using Game;
using Game.Common;
using Game.Logic;
using Game.UI;
using GameServer;
using GameServer.Jobs;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    // JOBS.md 27: the world boss.
    [Collection("Game")]
    public class BossJobsTests
    {
        private const int Horn = 5501, GolemBoss = 1;
        private readonly ITestOutputHelper m_Out;

        public BossJobsTests(ITestOutputHelper output)
        {
            m_Out = output;
        }

        // HUD Boss opens the list (once the world boss opens with the level); the golem's row is clicked on its Challenge
        // button, as the player does.
        private static void ClickGolemChallenge()
        {
            if (!DlgWorldBoss.singleton.IsVisible())
            {
                Assert.StartsWith("clicked", InWorld.Run("click DlgJoyStick3 m_Button_Boss"));
                Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBoss 200"));
            }
            Game.UI.UICommon.IXUIList rows = ((DlgWorldBossBehaviour)DlgWorldBoss.singleton.uiBehaviourInterface).m_Group_Content;
            int golem = -1;
            Assert.True(InWorld.Pump(() =>
            {
                for (int i = 0; i < rows.Count && golem < 0; i++)
                {
                    DataWorldboss d = rows.GetItemByIndex(i).Data as DataWorldboss;
                    golem = d != null && d.BossID == GolemBoss ? i : -1;
                }
                return golem >= 0;
            }));
            // A click within 0.5 s of the last one is ignored.
            System.Reflection.FieldInfo lastClick = typeof(DlgWorldBoss).GetField("m_fLastClickTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.True(InWorld.Pump(() => UnityEngine.Time.time - (float)lastClick.GetValue(DlgWorldBoss.singleton) >= 0.5f));
            Assert.StartsWith("clicked", InWorld.Run("click DlgWorldBoss m_Group_Content[" + golem + "]/Button_Challenge"));
        }

        // 27: at the world boss's level the golem's call is first refused for want of the horn (the box names it; no call
        // is counted); the first stage's clear drops the horn, and the golem called with it is fought: the damage is ranked
        // and the reward paid, and the result's continue leaves the fight.
        [Fact]
        public void WorldBossCalledWithTheHornFoughtAndRewarded()
        {
            InWorld.Enter();
            InWorld.PlayToLevel(PlayerState.SystemOpenLevel[1]);
            Assert.Equal(0, RoleBag.Instance.GetItemNum(Horn));
            ClickGolemChallenge();
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox 200"));
            m_Out.WriteLine(InWorld.Run("show"));
            lock (InWorld.Server.Lock)
            {
                Assert.False(BossHandlers.Fights.ContainsKey(GolemBoss));
                Assert.Empty(InWorld.Role.WorldBossCalls);
            }
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_Close");
            InWorld.Run("click DlgWorldBoss m_Button_Close");

            DungeonJobsTests.ClearFirstStage(m_Out);
            Assert.True(InWorld.Pump(() => RoleBag.Instance.GetItemNum(Horn) >= 1));
            int horns = RoleBag.Instance.GetItemNum(Horn);
            ClickGolemChallenge();
            Assert.Matches(@"^\S+ visible after", InWorld.Run("wait DlgWorldBossConfirmBox 200"));
            InWorld.Run("click DlgWorldBossConfirmBox m_Button_Ok2");
            Assert.True(InWorld.Pump(() => WorldBossManager.Instance.BossStart && RoleBag.Instance.GetItemNum(Horn) == horns - 1
                && DlgWorldBoss.singleton.GetBossStatus(GolemBoss).m_cStatus > 0));
            ulong money = RoleBag.Instance.Money;
            ClickGolemChallenge();
            Assert.True(InWorld.Pump(() => WorldBossManager.Instance.m_bInWorldBoss));
            // The stand-in strikes the boss with the fighter's attack for each second he stays in the fight.
            Assert.True(InWorld.Pump(() => DlgWorldBossAward.singleton.m_BasicReward != null, 5000));
            m_Out.WriteLine(InWorld.Run("show"));
            Assert.Equal(1, DlgWorldBossAward.singleton.m_BasicReward.m_wplayerrank);
            Assert.True(InWorld.Pump(() => RoleBag.Instance.Money > money));
            lock (InWorld.Server.Lock)
            {
                Assert.Equal(1, InWorld.Role.WorldBossClears[GolemBoss]);
            }
            // The result waits for its continue (the reveal's last stage shows at 4 s; the press ends it, the click leaves).
            // The stand-in places no boss monster, so the client asks every 4 s whether the fight goes on; an answer
            // sent as the boss fell ends the fight on the client, which leaves by itself 2 s later (seen in CI).
            System.Reflection.FieldInfo stage = typeof(DlgWorldBossAward).GetField("m_ShowStage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.True(InWorld.Pump(() => DlgWorldBossAward.singleton.IsVisibleAndPrepared() && (DlgWorldBossAward.ShowStage)stage.GetValue(DlgWorldBossAward.singleton) is DlgWorldBossAward.ShowStage.ShowItem or DlgWorldBossAward.ShowStage.None
                || Singleton<UIManager>.singleton.IsInMainCity() && !WorldBossManager.Instance.m_bInWorldBoss, 800));
            if (WorldBossManager.Instance.m_bInWorldBoss)
            {
                Assert.StartsWith("clicked", InWorld.Run("click DlgWorldBossAward m_Button_GoOn"));
            }
            Assert.True(InWorld.Pump(() => Singleton<UIManager>.singleton.IsInMainCity() && !WorldBossManager.Instance.m_bInWorldBoss, 1500));
        }
    }
}
