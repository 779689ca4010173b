using App.Tiles;
using Game.Logic;
using Game.UI;
using Xunit;

namespace Game.Tests
{
    // Jobs 47 (leaderboards), 57 (mounts), 58 (ship exploration), 59 (magic box) from the program's own openers.
    [Collection("Game")]
    public class RankJobsTests
    {
        public RankJobsTests()
        {
            InWorld.Enter();
        }

        [Fact]
        public void TopButtonShowsTheLevelRankingAndTheOwnRank()
        {
            // Roles made by earlier tests may outrank the player: put it above them, so its place is on the first page.
            ushort own;
            lock (InWorld.Server.Lock)
            {
                own = InWorld.Role.Level;
                ushort top = 0;
                foreach (GameServer.Account a in InWorld.Server.Accounts.Values)
                {
                    a.Roles.ForEach(r => top = System.Math.Max(top, r.Level));
                }
                InWorld.Role.Level = (ushort)(top + 1);
            }
            try
            {
                InWorld.Run("click DlgJoyStick3 m_Button_Top");
                PlayerManager pm = PlayerManager.Instance;
                Assert.True(InWorld.Pump(() => pm.Categories.ContainsKey(RankingType.RANKING_CHARACTER_LEVEL) && pm.Categories[RankingType.RANKING_CHARACTER_LEVEL].rankNum != 0));
                PlayerManager.RankingCategory level = pm.Categories[RankingType.RANKING_CHARACTER_LEVEL];
                int rank = level.rankNum;
                Assert.True(rank > 0);
                Assert.Equal(Login.Instance.m_RoleId, level.EntriesByMode[0][rank - 1].PlayerId);
                Assert.Equal(level.EntriesByMode[0].Count, DlgRankingList.singleton.uiBehaviour.m_List_Personal.Count);
            }
            finally
            {
                DlgRankingList.singleton.SetVisible(false);
                lock (InWorld.Server.Lock)
                {
                    InWorld.Role.Level = own;
                }
            }
        }

        [Fact]
        public void MountDialogOpensOnTheStrengthTabAndClosesWithItsPanels()
        {
            // As the server's open-UI message does (SimpleLogics.OnMsgServerOpenUI, RideStrength).
            DlgFunctionRide.singleton.SetSelectedTab(DlgFunctionRide.enumDlgType.Strength);
            Ride.Instance.ReqMountData();
            Assert.True(InWorld.Pump(() => DlgFunctionRide.singleton.IsVisibleAndPrepared() && DlgRideMain.singleton.IsVisible() && DlgRideStrength.singleton.IsVisible()));
            Assert.False(DlgRideList.singleton.IsVisible());
            InWorld.Run("click DlgFunctionRide m_Button_Close");
            Assert.False(DlgRideStrength.singleton.IsVisible());
        }

        [Fact]
        public void ShipButtonAsksForTheExpeditionWhichNoServerAnswers()
        {
            // The ask is a Game.Msg message, which the session drops: the window its reply opens stays shut.
            ShipManager.Instance().OpenShipWindow(ActionMode.Joystick);
            Assert.Equal(ActionMode.Joystick, ShipManager.Instance().D());
            InWorld.Pump(() => false, 30);
            Assert.False(DlgShipExplorationEnter.singleton.IsVisible());
        }

        [Fact]
        public void MagicCaseTabOpensTheMagicBoxBesideTheBag()
        {
            InWorld.Run("click DlgJoyStick3 m_Button_Strength");
            Assert.True(InWorld.Pump(() => DlgEquipFunction.singleton.IsVisibleAndPrepared()));
            InWorld.Run("click DlgEquipFunction m_Checkbox_MagicCase");
            Assert.True(InWorld.Pump(() => DlgMagicBox.singleton.IsVisible() && DlgBag.singleton.IsVisible()));
            DlgEquipFunction.singleton.SetVisible(false);
            Assert.False(DlgMagicBox.singleton.IsVisible());
        }
    }
}
