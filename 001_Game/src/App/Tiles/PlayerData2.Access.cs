// The other names under which callers reach the bags (same instance, same lookups).
using System.Collections.Generic;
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
        public static PlayerData2 GetInstance() { return PlayerData2.instance; }
        public static PlayerData2 Current() { return PlayerData2.instance; }

        public EquipItem GetBagBody(byte bagType, ulong serverId) { return FindItemByServerId(bagType, (long)serverId); }
        public EquipItem GetBagBody(long serverId) { return FindItemInAnyBag(serverId); }
        public EquipItem GetItemByGUID(long serverId) { return FindItemInAnyBag(serverId); }
        public EquipItem GetItemByGUID(byte bagType, long serverId) { return FindItemByServerId(bagType, serverId); }
        public int GetItemCount(int itemId) { return CountItemsByDefinition(itemId); }
        // Free slots of the carried bag (DlgBuyBack refuses a buy-back into a full bag).
        public int GetItemCount() { return CountEmptyInFirstBag(); }
        // Equipping a bag item is its use request (RemoveItemByServerId finds and uses it).
        public void AutoEquipUpdate(long serverId) { RemoveItemByServerId(serverId); }

        // Currencies: TierA bag money, TierB storage money, TierC gold, TierD bound gold.
        public uint GetBagMoney() { return TierA(); }
        public uint GetBaseMoney() { return TierA(); }
        public uint GetMoney() { return TierA(); }
        public uint GetCoin() { return TierA(); }
        public uint GetCurrency() { return TierA(); }
        public uint Money { get { return TierA(); } }
        public uint m_Money { get { return TierA(); } }
        public uint GetStorageMoney() { return TierB(); }
        public uint GetGold() { return TierC(); }

        public EquipItem GetEquipByUid(long serverId) { return FindItemInAnyBag(serverId); }
        public EquipItem GetEquipByItemId(uint itemId) { return FindItemByDefinition(itemId); }
        public float GetItemCD(int itemId) { return GetCooldownRemaining(itemId); }
        public int GetStorageItemCount(byte bagType) { return SlotCapacity(bagType); }
        public int GetBagCapacity(byte bagType) { return SlotCapacity(bagType); }
        public EquipItem GetStorageItemInfoByIndex(byte bagType, byte slot) { return GetSlotItem(bagType, slot); }
        public EquipItem GetEquipInBag(byte bagType, int slot) { return GetSlotItem(bagType, (byte)slot); }
        // The carried bag (type 0, as GetBagItem reads it), where unworn equipment lies.
        public byte GetEquipBag() { return 0; }
        public void SortStorageItem() { RequestExpand(); }
        public List<BuyBackSlot> GetBuyBackList() { return PendingEntries(); }

        public void UseGridItemByBaseID(int itemId) { RemoveFromFirstBag(itemId); }

        // The bag item a dialog last released back to the player (DlgEquipSoul's pending soul binding).
        private long selectedItemUid;
        public void SetSelectedItem(long serverId) { selectedItemUid = serverId; }
    }
}
