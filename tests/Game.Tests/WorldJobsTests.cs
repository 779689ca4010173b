using Xunit;

namespace Game.Tests
{
    // JOBS.md 11-17: world, HUD, combat and guidance.
    [Collection("Game")]
    public class WorldJobsTests
    {
        // 11: in the main city the HUD (DlgJoyStick3) and the player's head panel are shown.
        [Fact]
        public void MainCityShowsTheHud()
        {
            InWorld.Enter();
            string shown = InWorld.Run("show");
            Assert.Contains("DlgJoyStick3", shown);
            Assert.Contains("DlgMe_1", shown);
        }
    }
}
