namespace App.Configuration
{
    internal class MapInfo { }
    internal class MapInfoManager { public static MapInfoManager a() { return null; } }
    internal class WorldMapEntry { }
    internal class WorldMapRegistry { public static WorldMapRegistry a() { return null; } }
}
namespace Dispatch
{
    internal class MapScaleService { public static MapScaleService a() { return null; } }
    internal class ChatUtility { }
    internal class UpgradeInfo { }
}
