// Texture names of the four ship-exploration tiers, taken from the item-quality frames (tier n -> quality n).
namespace Platform
{
    internal sealed partial class ClientState
    {
        public string ShipExplorationQuality1() { return Game.Function.GetQualitySprite(1); }
        public string ShipExplorationQuality2() { return Game.Function.GetQualitySprite(2); }
        public string ShipExplorationQuality3() { return Game.Function.GetQualitySprite(3); }
        public string ShipExplorationQuality4() { return Game.Function.GetQualitySprite(4); }
    }
}
