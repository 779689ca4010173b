// The other names under which callers reach the bags (same instance, same lookups).
using Gameplay;
using Gameplay2;
using Catalog;
using App.Configuration;
using Flags;
using Localization;
using Payloads;
using k;
using L;
using f;
using Game.UI;
using UnityEngine;

namespace App.Tiles
{
    internal sealed partial class PlayerData2
    {
        public static PlayerData2 Get() { return PlayerData2.instance; }
        public static PlayerData2 get() { return PlayerData2.instance; }
        public static PlayerData2 GetInstance() { return PlayerData2.instance; }
        public static PlayerData2 Current() { return PlayerData2.instance; }

        public EquipItem GetBagBody(byte bagType, ulong serverId) { return FindItemByServerId(bagType, (long)serverId); }
        public EquipItem GetBagBody(long serverId) { return FindItemInAnyBag(serverId); }
        public EquipItem GetItemByGUID(long serverId) { return FindItemInAnyBag(serverId); }
        public EquipItem GetItemByGUID(byte bagType, long serverId) { return FindItemByServerId(bagType, serverId); }
        public int GetItemCount(int itemId) { return CountItemsByDefinition(itemId); }
    }
}
