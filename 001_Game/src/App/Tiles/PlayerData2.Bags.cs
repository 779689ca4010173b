/*
 * Reads the player's four slot arrays, views over the program's bag (Game.Logic.RoleBag), in one
 * shared instance, and turns UI actions into requests. Bag types 0 to 3 index two parallel arrays,
 * one of slot capacities and one of item arrays; lookups scan these by item id, server id or slot,
 * and counts add up stack sizes. Using an item runs a chain of checks and a cooldown table before a
 * request is sent, and sort requests are limited by a time window.
 */
using System;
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
    /// <summary>
    /// Reached only through Instance(), because the constructor is private, so every caller reads
    /// and changes the same bags, currencies and cooldown table.
    /// </summary>
    internal sealed partial class PlayerData2
    {
        public const int NoSlot = -1;
        /// <summary>
        /// Upper bound for bag types: every lookup that checks its type argument compares it
        /// against this value, so types 4 and above read as empty or missing.
        /// </summary>
        private const int BagCount = 4;
        /// <summary>
        /// Time from Time.realtimeSinceStartup when the last sort request for the active bag was
        /// sent; RequestSort compares against it.
        /// </summary>
        private float lastSortTime;
        /// <summary>
        /// Separate timestamp for the bag-type-2 sort request sent by RequestExpand, so that
        /// request and RequestSort each have their own window.
        /// </summary>
        private float lastStorageSortTime;
        private static readonly PlayerData2 instance = new PlayerData2();
        /// <summary>
        /// Each value has an overloaded getter and setter pair instead of a property; the Tier
        /// setters are called from the matching server handlers below.
        /// </summary>
        public byte ActiveBagType() { return this.activeBagType; }
        public void ActiveBagType(byte value) { this.activeBagType = value; }
        private byte activeBagType;
        // The bag money is the program's (Game.Logic.RoleBag).
        public uint TierA() { return (uint)System.Math.Min(uint.MaxValue, Game.Logic.RoleBag.Instance.Money); }
        public void TierA(uint value) { this.tierA = value; }
        private uint tierA;
        public uint TierB() { return this.tierB; }
        public void TierB(uint value) { this.tierB = value; }
        private uint tierB;
        public uint TierC() { return this.tierC; }
        public void TierC(uint value) { this.tierC = value; }
        private uint tierC;
        public uint TierD() { return this.tierD; }
        public void TierD(uint value) { this.tierD = value; }
        private uint tierD;
        /// <summary>
        /// Stays null until the first buy-back list arrives and after ResetBags, so callers must
        /// handle null.
        /// </summary>
        public List<BuyBackSlot> PendingEntries() { return this.pendingEntries; }
        private void SetPendingEntries(List<BuyBackSlot> value) { this.pendingEntries = value; }
        private List<BuyBackSlot> pendingEntries;
        public static PlayerData2 Instance() { return PlayerData2.instance; }
        /// <summary>
        /// Capacity per bag type. The bags are the program's (Game.Logic.RoleBag, whose pack types are these bag
        /// types; type 3 is empty): these are views over them, as App.Tiles.AuctionManager's lists are over Auction's,
        /// and what the handlers below write into them is dropped.
        /// </summary>
        private int[] bagSizes
        {
            get
            {
                int[] sizes = new int[BagCount];
                for (byte i = 0; i < BagCount; i++)
                {
                    sizes[i] = Game.Logic.RoleBag.Instance.GetBagCapacity(i);
                }
                return sizes;
            }
        }
        /// <summary>
        /// One item array per bag type, indexed by slot; a null entry is an empty slot.
        /// </summary>
        private EquipItem[][] bags
        {
            get
            {
                EquipItem[][] views = new EquipItem[BagCount][];
                for (byte i = 0; i < BagCount; i++)
                {
                    views[i] = new EquipItem[Game.Logic.RoleBag.Instance.GetBagCapacity(i)];
                    for (int slot = 0; slot < views[i].Length; slot++)
                    {
                        client.protocol.CItemData data = Game.Logic.RoleBag.Instance.GetItemByIndex(i, (byte)slot);
                        views[i][slot] = data == null || data.m_oItemBase.m_wItemCount == 0 ? null : EquipItem.Of(data);
                    }
                }
                return views;
            }
            set { }
        }
        /// <summary>
        /// Last use time, from Time.time, keyed by the catalog value Source().GetCoolDownGroup() rather than by
        /// item id, so all items with the same key share one cooldown.
        /// </summary>
        private Dictionary<int, float> lastUseTimes = new Dictionary<int, float>();
        private PlayerData2()
        {
            this.ActiveBagType(0);
            this.SetPendingEntries(null);

            // Empty arrays instead of nulls let lookups index bags[bagType] before any server data
            // has arrived.
            for (int index = 0; index < this.bags.Length; index++)
            {
                this.bags[index] = new EquipItem[0];
            }
        }
        /// <summary>
        /// Must be called once before the server sends inventory data; until then the arrays stay
        /// empty and every update goes unseen.
        /// </summary>
        public void RegisterHandlers()
        {
            NetConnect.Instance().Register(261, this.OnBagList);
            NetConnect.Instance().Register(517, this.OnSlotUpdate);
            NetConnect.Instance().Register(773, this.OnItemsObtained);
            NetConnect.Instance().Register(1543, this.OnTierAUpdate);
            NetConnect.Instance().Register(1799, this.OnTierBUpdate);
            NetConnect.Instance().Register(2055, this.OnTierCUpdate);
            NetConnect.Instance().Register(2311, this.OnTierDUpdate);
            NetConnect.Instance().Register(5381, this.OnItemObtainedNotice);
            NetConnect.Instance().Register(4357, this.OnBagError);
            NetConnect.Instance().Register(5125, this.OnBuyBackList);
            NetConnect.Instance().Register(4869, this.OnBagActionError);
            NetConnect.Instance().Register(6917, this.OnBagCapacity);
        }
        public void OnEnter()
        {
        }
        /// <summary>
        /// Drops the buy-back list (the arrays are views over RoleBag, so they stay) and leaves
        /// lastUseTimes and the Tier values unchanged.
        /// </summary>
        public void ResetBags()
        {
            this.ActiveBagType(0);
            this.bags = new EquipItem[4][];
            for (int index = 0; index < this.bags.Length; index++)
            {
                this.bags[index] = new EquipItem[0];
            }
            this.SetPendingEntries(null);
        }
        public void OnExit()
        {
        }
        public int CountEmptyInFirstBag()
        {
            return this.CountEmptySlots(0);
        }
        /// <summary>
        /// Counts null entries up to the smaller of the stored capacity and the array length.
        /// Example: capacity 20 with 17 items filled returns 3, and an out-of-range type returns 0.
        /// </summary>
        public int CountEmptySlots(byte bagType)
        {
            if (bagType >= BagCount)
            {
                return 0;
            }

            int count = 0;

            for (int index = 0; index < this.bagSizes[bagType] && index < this.bags[bagType].Length; index++)
            {
                if (this.bags[bagType][index] == null)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// 根据背包类型，返回背乎大小
        /// </summary>
        public int SlotCapacity(byte type)
        {
            if (type < BagCount)
            {
                return this.bagSizes[type];
            }

            return 0;
        }

        /// <summary>
        /// Returns null for a bag type of 4 or above, for a slot past the array end, and for an
        /// empty slot, so callers only need one null check.
        /// </summary>
        public EquipItem GetSlotItem(byte bagType, byte slot)
        {
            EquipItem[] items = null;
            if (bagType < BagCount)
            {
                items = this.bags[bagType];
            }

            if (items != null && slot < items.Length)
            {
                return items[slot];
            }

            return null;
        }
        public EquipItem GetBagItem(byte slot)
        {
            return this.GetSlotItem(0, slot);
        }
        public EquipItem GetStorageItem(byte slot)
        {
            return this.GetSlotItem(1, slot);
        }
        public EquipItem GetCapsuleItem(byte slot)
        {
            return this.GetSlotItem(3, slot);
        }
        /// <summary>
        /// Returns the first slot, in slot order, whose Entry.ItemId matches; later stacks of the same
        /// id are not returned.
        /// </summary>
        public EquipItem FindItemById(byte bagType, uint itemId)
        {
            if (bagType >= BagCount)
            {
                return null;
            }

            foreach (EquipItem current in this.bags[bagType])
            {
                if (current != null)
                {
                    if (itemId == current.Entry.ItemId)
                    {
                        return current;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The catalog entry decides which bag type to search, through AttributeFormatter.GetPackType; an id
        /// the catalog does not know returns null without scanning.
        /// </summary>
        public EquipItem FindItemByDefinition(uint itemId)
        {
            Catalog.ItemData data = Catalog.ItemManager.Instance().Find(itemId);
            if (data != null)
            {
                byte bagType = AttributeFormatter.GetPackType(data.Value());
                return this.FindItemById(bagType, itemId);
            }
            return null;
        }
        /// <summary>
        /// Returns an empty list rather than null when the bag type is out of range or nothing
        /// matches, so callers can iterate the result directly.
        /// </summary>
        public List<EquipItem> FindAllItemsById(byte bagType, uint itemId)
        {
            List<EquipItem> list = new List<EquipItem>();
            if (bagType >= BagCount)
            {
                return list;
            }
            foreach (EquipItem current in this.bags[bagType])
            {
                if (current != null)
                {
                    if (itemId == current.Entry.ItemId)
                    {
                        list.Add(current);
                    }
                }
            }
            return list;
        }
        public List<EquipItem> FindAllItemsByDefinition(uint itemId)
        {
            List<EquipItem> result = new List<EquipItem>();
            Catalog.ItemData data = Catalog.ItemManager.Instance().Find(itemId);
            if (data != null)
            {
                byte bagType = AttributeFormatter.GetPackType(data.Value());
                result = this.FindAllItemsById(bagType, itemId);
            }
            return result;
        }
        /// <summary>
        /// Matches on Entry.Guid, which is unique to one item, unlike Entry.ItemId, which several stacks
        /// can share.
        /// </summary>
        public EquipItem FindItemByServerId(byte bagType, long serverId)
        {
            if (bagType < BagCount)
            {
                foreach (EquipItem current in this.bags[bagType])
                {
                    if (current != null && serverId == current.Entry.Guid)
                    {
                        return current;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Category Value2 searches bag type 1, and every other category searches bag type 0. An
        /// item matches when its catalog Source().a() equals the ElementTypes.RoleAttrs entry at the
        /// category's index.
        /// </summary>
        public List<EquipItem> FindItemsByCategory(Resource category)
        {
            List<EquipItem> list = new List<EquipItem>();
            byte bagType = (category == Resource.Value2) ? (byte)1 : (byte)0;
            EquipItem[] array = this.bags[bagType];
            for (int i = 0; i < array.Length; i++)
            {
                EquipItem item = array[i];
                if (item != null)
                {
                    Catalog.ItemData data = Catalog.ItemManager.Instance().Find(item.Entry.ItemId);
                    if (data != null && data.Source().a() == ElementTypes.RoleAttrs[(int)category])
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Searches only bag types 0, 1 and 2 in that order, so an item in bag type 3 is not found
        /// and the earliest bag wins.
        /// </summary>
        public EquipItem FindItemInAnyBag(long serverId)
        {
            for (byte bagType = 0; bagType < 3; bagType += 1)
            {
                EquipItem item = this.FindItemByServerId(bagType, serverId);
                if (item != null)
                {
                    return item;
                }
            }
            return null;
        }
        public int CountItemsByDefinition(int itemId)
        {
            Catalog.ItemData data = Catalog.ItemManager.Instance().Find(itemId);
            if (data != null)
            {
                byte bagType = AttributeFormatter.GetPackType(data.Value());
                return this.CountItemsById(bagType, itemId);
            }
            return 0;
        }
        /// <summary>
        /// Adds up the stack counts in Entry.Count, not the number of slots. Example: stacks of 5 and 3
        /// with the same id give 8. The id is widened to long on both sides so that a negative
        /// itemId never matches.
        /// </summary>
        public int CountItemsById(byte bagType, int itemId)
        {
            if (this.bags == null || this.bags[bagType] == null)
            {
                return 0;
            }
            int count = 0;
            EquipItem[] array = this.bags[bagType];
            for (int i = 0; i < array.Length; i++)
            {
                EquipItem item = array[i];
                if (item != null && (long)((ulong)item.Entry.ItemId) == itemId)
                {
                    count += (int)item.Entry.Count;
                }
            }
            return count;
        }
        /// <summary>
        /// Returns the index of the first matching slot, which is what RemoveItemById passes on as
        /// the slot to use.
        /// </summary>
        public int IndexOfItemById(byte bagType, int itemId)
        {
            if (bagType >= BagCount)
            {
                return -1;
            }
            for (int i = 0; i < this.bags[bagType].Length; i++)
            {
                if (this.bags[bagType][i] != null && (long)((ulong)this.bags[bagType][i].Entry.ItemId) == itemId)
                {
                    return i;
                }
            }
            return -1;
        }
        public int IndexOfItemByServerId(byte bagType, long serverId)
        {
            if (bagType >= BagCount)
            {
                return -1;
            }
            for (int i = 0; i < this.bags[bagType].Length; i++)
            {
                if (this.bags[bagType][i] != null && this.bags[bagType][i].Entry.Guid == serverId)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Nothing is removed locally; it sends a use request for the first matching slot, and the
        /// slot changes only when the server replies.
        /// </summary>
        public void RemoveItemById(byte bagType, int itemId)
        {
            int index = this.IndexOfItemById(bagType, itemId);
            if (index != -1)
            {
                this.UseItem(bagType, (byte)index);
            }
        }
        public void RemoveFromFirstBag(int itemId)
        {
            this.RemoveItemById(0, itemId);
        }
        /// <summary>
        /// The item's own Entry.BagType and Entry.Slot give the bag type and slot, so no extra index search is
        /// needed.
        /// </summary>
        public void RemoveItemByServerId(long serverId)
        {
            EquipItem item = this.FindItemInAnyBag(serverId);
            if (item != null)
            {
                this.UseItem(item.Entry.BagType, item.Entry.Slot);
            }
        }
        /// <summary>
        /// The cooldown timestamp is written before the request is sent, so a second tap within the
        /// cooldown is blocked even if the server has not yet answered.
        /// </summary>
        public void UseItem(byte bagType, byte slot)
        {
            EquipItem item = this.GetSlotItem(bagType, slot);
            if (item != null && this.CanUseItemAndNotify(item, true))
            {
                if (!this.IsCooldownReady((int)item.Entry.ItemId))
                {
                    return;
                }
                Catalog.ItemData data = Catalog.ItemManager.Instance().Find(item.Entry.ItemId);
                if (data != null)
                {
                    // The key is Source().GetCoolDownGroup(), so the use starts the shared cooldown of every item
                    // with that key.
                    this.lastUseTimes[data.Source().GetCoolDownGroup()] = Time.time;
                }
                UseItemRequest request = new UseItemRequest();
                request.itemId = item.Entry.BagType;
                request.slot = item.Entry.Slot;
                request.targetId = 0u;
                NetworkManager.GetInstance().GetConnection().SendMessage(request);
            }
        }
        /// <summary>
        /// The cooldown is Source().H() scaled by 0.001 into seconds. Example: H() of 3000 used 1 s
        /// ago gives 3 - 1 = 2 s left. Once elapsed time passes the cooldown, or when there is no
        /// record or catalog entry, it returns 0.
        /// </summary>
        public float GetCooldownRemaining(int itemId)
        {
            Catalog.ItemData data = Catalog.ItemManager.Instance().Find(itemId);
            if (data == null)
            {
                return 0f;
            }
            float lastUse = 0f;
            if (this.lastUseTimes.TryGetValue(data.Source().GetCoolDownGroup(), out lastUse))
            {
                float elapsed = Time.time - lastUse;
                float cooldown = (float)data.Source().H() * 0.001f;
                if (elapsed > cooldown)
                {
                    return 0f;
                }
                return cooldown - elapsed;
            }
            return 0f;
        }
        /// <summary>
        /// An unknown item is never ready, while an item with no recorded use is always ready.
        /// Readiness needs elapsed time strictly greater than the cooldown, the same comparison
        /// GetCooldownRemaining uses.
        /// </summary>
        public bool IsCooldownReady(int itemId)
        {
            Catalog.ItemData data = Catalog.ItemManager.Instance().Find(itemId);
            if (data == null)
            {
                return false;
            }
            float lastUse = 0f;
            return !this.lastUseTimes.TryGetValue(data.Source().GetCoolDownGroup(), out lastUse) || Time.time - lastUse > (float)data.Source().H() * 0.001f;
        }
        public bool CanUseItem(EquipItem item)
        {
            return this.CanUseItemAndNotify(item, false);
        }
        /// <summary>
        /// Checks run in a fixed order and the first failure returns false, so at most one message
        /// is shown. With notify false the same checks run silently, which is how CanUseItem and
        /// OnItemsObtained use it.
        /// </summary>
        public bool CanUseItemAndNotify(EquipItem item, bool notify)
        {
            if (item == null)
            {
                return false;
            }
            if (!this.IsCooldownReady((int)item.Entry.ItemId))
            {
                if (notify)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.GetInstance().A(StringTable.GetString760()));
                }
                return false;
            }

            Catalog.ItemData data = Catalog.ItemManager.Instance().Find(item.Entry.ItemId);
            if (data == null)
            {
                return false;
            }
            // The required value Source().GetNeedLevel() must not exceed the local player's H(); a higher
            // requirement blocks use.
            if (data.Source().GetNeedLevel() > Flags.GameContext.GetInstance().H())
            {
                if (notify)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString761()));
                }
                return false;
            }
            if (data.IsThree() && Flags.GameContext.GetInstance().ab())
            {
                if (notify)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString762()));
                }
                return false;
            }
            // The extra checks apply only to entries that answer IsOne and cast to ItemCategory;
            // an IsOne entry that fails the cast is refused silently, even when notify is true.
            if (data.IsOne())
            {
                ItemCategory category = data as ItemCategory;
                if (category == null)
                {
                    return false;
                }
                if (category.Source().b() > Flags.GameContext.GetInstance().H())
                {
                    if (notify)
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.GetInstance().A(StringTable.GetString763()));
                    }
                    return false;
                }
                // A c() of 0 puts no limit here; any other value must equal the player's K().
                if (category.Source().c() != 0 && category.Source().c() != Flags.GameContext.GetInstance().K())
                {
                    if (notify)
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.GetInstance().A(StringTable.GetString764()));
                    }
                    return false;
                }
                // Here -1 in GetNeedGender() puts no limit; any other value must equal the player's k().
                if (category.Source().GetNeedGender() != -1 && category.Source().GetNeedGender() != Flags.GameContext.GetInstance().k())
                {
                    if (notify)
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(NetworkManager.GetInstance().A(StringTable.GetString765()));
                    }
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Allows one sort request for the active bag type per 5 s of real time. Example: a sort
        /// sent at 100 s blocks further sorts, with a message, until after 105 s.
        /// </summary>
        public void RequestSort()
        {
            if (Time.realtimeSinceStartup > this.lastSortTime + 5f)
            {
                this.lastSortTime = Time.realtimeSinceStartup;
                SortRequest request = new SortRequest();
                request.bagType = this.ActiveBagType();
                NetworkManager.GetInstance().GetConnection().SendMessage(request);
                return;
            }
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString766()));
        }
        /// <summary>
        /// Sends a sort request fixed to bag type 2, with its own 5 s window so it does not block
        /// RequestSort.
        /// </summary>
        public void RequestExpand()
        {
            if (Time.realtimeSinceStartup > this.lastStorageSortTime + 5f)
            {
                this.lastStorageSortTime = Time.realtimeSinceStartup;
                SortRequest request = new SortRequest();
                request.bagType = 2;
                NetworkManager.GetInstance().GetConnection().SendMessage(request);
                return;
            }
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString767()));
        }
        /// <summary>
        /// Identifies the item to the server by its Entry.Guid id, not by slot; an empty or
        /// out-of-range slot sends nothing.
        /// </summary>
        public void SendItemAction(byte bagType, byte slot, byte action)
        {
            EquipItem item = this.GetSlotItem(bagType, slot);
            if (item != null)
            {
                ItemActionRequest request = new ItemActionRequest();
                request.bagType = bagType;
                request.itemGuid = (ulong)item.Entry.Guid;
                request.action = action;
                NetworkManager.GetInstance().GetConnection().SendMessage(request);
            }
        }
        /// <summary>
        /// Finds the item's current slot by Entry.Guid in the given bag, so a stale reference whose
        /// item has moved to another bag sends nothing. The whole stack count from Entry.Count goes
        /// into the request.
        /// </summary>
        public void SendItemMove(EquipItem item, byte bagType, byte target)
        {
            if (item == null)
            {
                return;
            }
            int index = this.IndexOfItemByServerId(bagType, item.Entry.Guid);
            if (-1 == index)
            {
                return;
            }
            ItemSlotMoveRequest request = new ItemSlotMoveRequest();
            request.fromBag = bagType;
            request.fromSlot = (byte)index;
            request.toBag = target;
            request.toSlot = 255;
            request.count = (byte)item.Entry.Count;
            NetworkManager.GetInstance().GetConnection().SendMessage(request);
        }
        public void SendSlotSwap(byte bagType, byte slot)
        {
            SlotSwapRequest request = new SlotSwapRequest();
            request.bagType = bagType;
            request.slot = slot;
            NetworkManager.GetInstance().GetConnection().SendMessage(request);
        }

        /// <summary>
        /// Builds each bag from scratch: each listed size becomes a new array of nulls, dropping
        /// all earlier items, and then each item is placed at the bag type and slot it carries. No
        /// dialog is refreshed here.
        /// </summary>
        private void OnBagList(EquipSoulData packet)
        {
            BagListResponse response = new BagListResponse();
            response.ReadFields(packet);
            byte[] bagArray = response.bagSizes;

            for (int i = 0; i < bagArray.Length && i < this.bags.Length; i++)
            {
                this.bagSizes[i] = bagArray[i];
                this.bags[i] = new EquipItem[bagArray[i]];

                // The first bag's size is copied into PlayerContext only while that value is still
                // 0, so later lists do not overwrite it.
                if (i == 0 && PlayerContext.Instance().GetBagCapacity() == 0u)
                {
                    PlayerContext.Instance().SetBagCapacity(bagArray[i]);
                }
            }

            foreach (EquipItem item in response.items)
            {
                this.bags[item.Entry.BagType][item.Entry.Slot] = item;
            }
        }
        /// <summary>
        /// A count of 0 in count means the slot was emptied; any other value updates the stack count
        /// of the item already there. A count for an empty slot does nothing, because there is no
        /// object to update.
        /// </summary>
        private void OnSlotUpdate(EquipSoulData packet)
        {
            SlotUpdateResponse response = new SlotUpdateResponse();
            response.ReadFields(packet);

            byte bagType = response.bagType;
            byte slot = response.slot;

            if (response.count == 0)
            {
                if (bagType < 4 && slot < this.bags[bagType].Length)
                {
                    this.bags[bagType][slot] = null;
                }
            }
            else
            {
                EquipItem item = this.GetSlotItem(bagType, slot);
                if (item != null)
                {
                    item.Entry.Count = response.count;
                }
            }

            DlgBase<DlgBag, DlgBagBehaviour>.singleton.Refresh();
            DlgBase<DlgStorage, DlgStorageBehaviour>.singleton.Refresh();
            DlgBase<DlgCapsuleBag, DlgCapsuleBagBehaviour>.singleton.Refresh();
        }
        /// <summary>
        /// Each item goes into the slot it names when that slot is in range; a stack count of 0
        /// clears the slot instead. Items aimed at unsized or out-of-range slots are skipped
        /// silently.
        /// </summary>
        private void OnItemsObtained(EquipSoulData packet)
        {
            ItemsObtainedResponse response = new ItemsObtainedResponse();
            response.ReadFields(packet);

            foreach (EquipItem current in response.items)
            {
                if (current != null)
                {
                    byte bagType = current.Entry.BagType;
                    byte slot = current.Entry.Slot;
                    if (bagType < 4 && slot < this.bags[bagType].Length)
                    {
                        if (current.Entry.Count != 0)
                        {
                            this.bags[current.Entry.BagType][current.Entry.Slot] = current;
                            Catalog.ItemData data = Catalog.ItemManager.Instance().Find(current.Entry.ItemId);
                            if (data != null)
                            {
                                // For entries where Source().IsQuickUse() is true, the shortcut button's
                                // key is set to this item's Entry.Guid. An IsOne entry also makes the
                                // button visible, but only when the item is usable now and scores
                                // higher than what EquipManager reports for its category, or that
                                // slot is empty.
                                if (data.Source().IsQuickUse())
                                {
                                    if (data.IsOne())
                                    {
                                        ItemCategory category = data as ItemCategory;
                                        if (category != null && this.CanUseItem(current))
                                        {
                                            EquipItemInfo equipped = EquipManager.B().a(category.Value());
                                            if (equipped == null || (Catalog.ItemManager.Instance().ComputeScore(equipped.cacheData) < Catalog.ItemManager.Instance().ComputeScore(current)))
                                            {
                                                DlgDynamicBase<DlgShortcutButtonDynamic, IDlgShortcutButtonDynamic>.Instance.SetKeyCode((ulong)current.Entry.Guid);
                                                DlgDynamicBase<DlgShortcutButtonDynamic, IDlgShortcutButtonDynamic>.Instance.SetVisible(true);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Other kinds only set the key and do not change the
                                        // button's visibility.
                                        DlgDynamicBase<DlgShortcutButtonDynamic, IDlgShortcutButtonDynamic>.Instance.SetKeyCode((ulong)current.Entry.Guid);
                                    }
                                }
                            }
                        }
                        else
                        {
                            this.bags[current.Entry.BagType][current.Entry.Slot] = null;
                        }
                    }
                }
            }
            DlgBase<DlgBag, DlgBagBehaviour>.singleton.Refresh();
            DlgBase<DlgStorage, DlgStorageBehaviour>.singleton.Refresh();
            DlgBase<DlgMagicBox, DlgMagicBoxBehaviour>.singleton.Refresh();
            DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton.Refresh();
            DlgBase<DlgCapsuleBag, DlgCapsuleBagBehaviour>.singleton.Refresh();
        }
        /// <summary>
        /// Shows a gain message only when every condition on this line holds: the catalog flag IsGainAnnounced(),
        /// a notice type outside the listed values, the gain's announce flag, and a context value other
        /// than 8000.
        /// </summary>
        private void OnItemObtainedNotice(EquipSoulData packet)
        {
            ItemObtainedNotice notice = new ItemObtainedNotice();
            notice.ReadFields(packet);

            foreach (ItemGain gain in notice.items)
            {
                Catalog.ItemData data = Catalog.ItemManager.Instance().Find(gain.itemId);
                if (data != null)
                {
                    var source = data.Source();
                    if (source.IsGainAnnounced() && notice.source != 1 && notice.source != 17 && notice.source != 14 && notice.source != 28 && notice.source != 55 && gain.announce &&
                        Session.GameContext.Instance().GetMapId() != 8000)
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(string.Format(TextLocalizer.GetInstance().GetText(StringTable.GetString768()), source.B(), gain.count));

                        if (source.HasSeniorEquipNotice())
                        {
                            DlgBase<DlgGetSeniorEquip, DlgGetSeniorEquipBehaviour>.singleton.Show((uint)source.A());
                        }

                        // For IsTwo items it looks for a task entry that lists this item and whose
                        // required amount b()[i] is at least the count held in bag type 1, then
                        // shows progress as that count plus gain.count.
                        if (data.IsTwo())
                        {
                            foreach (f.TaskProgress task in ItemManager.Instance().GetAcceptedTaskData())
                            {
                                if (task != null)
                                {
                                    RedDotNode node = TaskDataProvider.Instance().GetTask(task.euz);
                                    if (node != null)
                                    {
                                        for (int i = 0; i < node.Goal().ItemCounts().Length && i < node.Goal().ItemIds().Length; i++)
                                        {
                                            int count = this.CountItemsById(1, source.A());
                                            if ((long)((ulong)node.Goal().ItemIds()[i]) == source.A() && node.Goal().ItemCounts()[i] >= count)
                                            {
                                                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(string.Format(TextLocalizer.GetInstance().GetText(StringTable.GetString769()), source.B(), count + gain.count, node.Goal().ItemCounts()[i]));
                                                // This return leaves the whole handler, so any later
                                                // gains in the same notice get no message.
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the new value and refreshes the bag and both auction money views, so those
        /// screens read it back through TierA().
        /// </summary>
        private void OnTierAUpdate(EquipSoulData packet)
        {
            AuctionItemsResponse response = new AuctionItemsResponse();
            response.ReadFields(packet);
            this.TierA(response.money);
            // 刷新界面显示
            DlgBase<DlgBag, DlgBagBehaviour>.singleton.Refresh();
            DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.RefreshMoney();
            DlgBase<DlgAuctionMoney, DlgAuctionMoneyBehaviour>.singleton.RefreshMoney();
        }
        private void OnTierBUpdate(EquipSoulData packet)
        {
            // Uses a different payload type and reader than the TierA handler; the value is stored
            // before the storage money view is refreshed.
            UintPayload response = new UintPayload();
            response.ReadFields(packet);
            this.TierB(response.Counter);
            // 刷新界面显示
            DlgBase<DlgStorage, DlgStorageBehaviour>.singleton.RefreshMoney();
            GrailNetwork.GetNetworkClient().a(StringTable.GetString770());
        }
        /// <summary>
        /// TierC appears on more screens than the other values, so five views are refreshed,
        /// including the shop and roulette.
        /// </summary>
        private void OnTierCUpdate(EquipSoulData packet)
        {
            CounterPayload response = new CounterPayload();
            response.ReadFields(packet);
            this.TierC(response.Counter);
            DlgBase<DlgBag, DlgBagBehaviour>.singleton.Refresh();
            DlgBase<DlgShop, DlgShopBehaviour>.singleton.Refresh();
            DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.RefreshMoney();
            DlgBase<DlgAuctionMoney, DlgAuctionMoneyBehaviour>.singleton.RefreshMoney();

            DlgBase<DlgRoulette, DlgRouletteBehaviour>.singleton.Refresh();

            GrailNetwork.GetNetworkClient().a(StringTable.GetString771());
        }
        private void OnTierDUpdate(EquipSoulData packet)
        {
            ShopSellResponse response = new ShopSellResponse();
            response.ReadFields(packet);
            this.TierD(response.boundGold);
            // 刷新界面显示
            DlgBase<DlgBag, DlgBagBehaviour>.singleton.Refresh();
            DlgBase<DlgShop, DlgShopBehaviour>.singleton.Refresh();

            GrailNetwork.GetNetworkClient().a(StringTable.GetString772());
        }
        /// <summary>
        /// Every error code other than 3 is ignored without feedback.
        /// </summary>
        private void OnBagError(EquipSoulData packet)
        {
            BagErrorResponse response = new BagErrorResponse();
            response.ReadFields(packet);
            byte errorCode = response.errorCode;
            if (errorCode != 3)
            {
                return;
            }
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString773()));
        }
        /// <summary>
        /// The list reference is replaced, not merged, so the buy-back dialog always shows exactly
        /// the latest server list.
        /// </summary>
        private void OnBuyBackList(EquipSoulData packet)
        {
            BuyBackListResponse response = new BuyBackListResponse();
            response.ReadFields(packet);
            this.SetPendingEntries(response.slots);
            DlgBase<DlgBuyBack, DlgBuyBackBehaviour>.singleton.Refresh();
        }
        /// <summary>
        /// Only error code 1 shows a message; other codes are ignored.
        /// </summary>
        private void OnBagActionError(EquipSoulData packet)
        {
            BagActionError response = new BagActionError();
            response.ReadFields(packet);
            byte errorCode = response.errorCode;
            if (errorCode != 1)
            {
                return;
            }
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString774()));

        }

        /// <summary>
        /// Result 0 means the new size applies: the array is rebuilt at the new length with
        /// existing items kept in their slots. Example: bag 0 with 20 slots and capacity 30 gets slots 0
        /// to 19 copied and 20 to 29 empty. Results 1 and 2 only show messages, and other values do
        /// nothing.
        /// </summary>
        private void OnBagCapacity(EquipSoulData packet)
        {
            BagCapacityResponse response = new BagCapacityResponse();
            response.ReadFields(packet);
            switch (response.code)
            {
                case 0:
                    if (response.bagType < BagCount)
                    {
                        this.bagSizes[response.bagType] = (int)response.capacity;
                        EquipItem[] array = new EquipItem[(int)response.capacity];
                        for (int i = 0; i < this.bags[response.bagType].Length; i++)
                        {
                            array[i] = this.bags[response.bagType][i];
                        }
                        this.bags[response.bagType] = array;
                        // Bag type 1 has no case, so its capacity changes without a refresh.
                        switch (response.bagType)
                        {
                            case 0:
                                DlgBase<DlgBag, DlgBagBehaviour>.singleton.Refresh();
                                // As in OnBagList, PlayerContext takes the size only if its value
                                // is still 0.
                                if (PlayerContext.Instance().GetBagCapacity() == 0u)
                                {
                                    PlayerContext.Instance().SetBagCapacity(response.capacity);
                                }
                                break;

                            case 2:
                                DlgBase<DlgStorage, DlgStorageBehaviour>.singleton.Refresh();
                                break;
                            case 3:
                                DlgBase<DlgCapsuleBag, DlgCapsuleBagBehaviour>.singleton.Refresh();
                                break;
                        }
                    }
                    // Shown for any result 0, even when bagType is out of range and no bag changed.
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString775()));
                    return;
                case 2:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString776()));
                    return;
                case 1:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.GetString777()));
                    return;
            }
        }
    }
}
