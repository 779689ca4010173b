/*
 * Keeps the client's copy of the player's inventory and handles requests and replies to the game
 * server for it. Server messages fill or change one item array per pack type, and the lookup,
 * count and cooldown methods read those arrays. Use, sort, sell, unlock and return actions send
 * protocol packets and wait for a later server message to change the arrays. Update must be called
 * every frame: it shows queued item notices at a fixed rate and sends delayed item uses once their
 * casting time has passed. The file also defines three small holders that store a number XORed
 * with a random key.
 */
using System;
using System.Collections.Generic;
using Game.Common;
using Game.Data;
using Game.UI;
using client.protocol;
using UnityEngine;
using Game.Msg;

namespace Game.Logic
{
    /// <summary>
    /// Single shared instance through Instance; the constructor is private. Slot arrays,
    /// capacities, page indexes and unlock state are all indexed by pack type, from 0 to below
    /// PACKTYPE_MAXTYPE.
    /// </summary>
    internal sealed class RoleBag
    {
        #region item sign

        /// <summary>
        /// One pending timed use: the item, when it started, how long it takes in seconds and the
        /// count to send when it ends.
        /// </summary>
        public class ItemSingControl
        {
            public CItemData singItemData;
            public float fStartTime;
            public float fDuration;
            public int Count;
        }

        /// <summary>
        /// When the item's UseSingTime is positive, the send is held back. It is stored in
        /// itemSignControl, replacing any pending use, and true is returned so the caller sends
        /// nothing now. UpdateSignItem sends it later. Returns false when there is no casting time,
        /// and the caller then sends right away.
        /// </summary>
        bool SignItemUsed(CItemData item, Item t, int count)
        {
            if (t.Base.UseSingTime > 0)
            {
                itemSignControl = new ItemSingControl();
                itemSignControl.Count = count;
                itemSignControl.fDuration = t.Base.UseSingTime;
                itemSignControl.fStartTime = Time.time;
                itemSignControl.singItemData = item;
                return true;
            }

            return false;
        }


        /// <summary>
        /// Drops the pending timed use, so UpdateSignItem never sends it.
        /// </summary>
        public void StopSignItem()
        {
            itemSignControl = null;
        }

        /// <summary>
        /// Runs each frame from Update. The packet goes out only once more than fDuration seconds
        /// have passed. For example, with fStartTime 10.0 and fDuration 1.5 it sends on the first
        /// frame after Time.time 11.5. Returns true only on the frame it sends.
        /// </summary>
        public bool UpdateSignItem()
        {
            if(itemSignControl != null)
            {
                float now = Time.time;
                if(now - itemSignControl.fStartTime > itemSignControl.fDuration)
                {
                    CItemData item = itemSignControl.singItemData;
                    PtcC2GReq_UseItem p = new PtcC2GReq_UseItem();
                    p.m_btbagtype = item.m_oItemBase.m_btBagType;
                    p.m_btitemIndex = item.m_oItemBase.m_btBagIndex;
                    p.m_wusecount = (ushort)itemSignControl.Count;
                    // Cleared before sending, so the same pending use can't be sent twice.
                    itemSignControl = null;
                    Client.Instance.Network.Send(p);
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region bag page info

        /// <summary>
        /// Index into all per-pack arrays. Set it only to values below PACKTYPE_MAXTYPE, because
        /// CurPageIdxOfBag, NextPage and PrePage index with it unchecked.
        /// </summary>
        public byte CurrentPackType { get; set; }

        /// <summary>
        /// Fixed slot counts per pack type; 0 for any other type. Each value equals the matching
        /// MaxPageCount entry times 9 slots a page: 18×9=162, 6×9=54, 10×9=90.
        /// </summary>
        public int PageMaxItem()
        {
            // consumables: 162 + gameitem   54 + equip: 90
            if (CurrentPackType == (byte)EPACKTYPE.PACKTYPE_CONSUMEABLE)
            {
                return 162;
            }
            else if (CurrentPackType == (byte)EPACKTYPE.PACKTYPE_GAMEITEM)
            {
                return 54;
            }
            else if (CurrentPackType == (byte)EPACKTYPE.PACKTYPE_EQUIP)
            {
                return 90;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Page shown for the current pack. Each pack keeps its own page, so switching packs
        /// returns to the page last seen there.
        /// </summary>
        public int CurPageIdxOfBag
        {
            get { return m_CurPageIdxOfBag[CurrentPackType]; }
        }

        int[] m_CurPageIdxOfBag = new int[(int)EPACKTYPE.PACKTYPE_MAXTYPE];

        public int ItemPerPage { get; set; }
        public int ItemPerRow { get; set; }

        /// <summary>
        /// Page limits indexed by pack type, so only types 0 to 2 have an entry. NextPage stops at
        /// entry − 1; with 6 pages the last index is 5.
        /// </summary>
        public int[] MaxPageCount = { 18, 6, 10 };

        /// <summary>
        /// Moves one page forward in the current pack. Returns false without changing anything when
        /// already on the last page.
        /// </summary>
        public bool NextPage()
        {
            if (m_CurPageIdxOfBag[CurrentPackType] < MaxPageCount[CurrentPackType] - 1)
            {
                m_CurPageIdxOfBag[CurrentPackType]++;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Moves one page back. Returns false on page 0.
        /// </summary>
        public bool PrePage()
        {
            if (m_CurPageIdxOfBag[CurrentPackType] > 0)
            {
                m_CurPageIdxOfBag[CurrentPackType]--;
                return true;
            }
            else
                return false;
        }

        #endregion

        const int PackTypeSize = (int)EPACKTYPE.PACKTYPE_MAXTYPE;
        /// <summary>
        /// Slots the server currently allows per pack. The slot arrays can be longer, so loops that
        /// ask for free slots stop at the smaller of the two.
        /// </summary>
        int[] m_PackUnLockedSlots = new int[PackTypeSize];
        int[] m_PackCapacitys = new int[PackTypeSize];
        /// <summary>
        /// One slot array per pack type. A null entry is an empty slot, and the array index matches
        /// the item's m_btBagIndex.
        /// </summary>
        public CItemData[][] m_Packs = new CItemData[PackTypeSize][];

        /// <summary>
        /// Time.time of the last use, keyed by cooldown type, so all items that share a
        /// ColdDownType share one cooldown.
        /// </summary>
        Dictionary<int, float> m_UseItemLastTimes = new Dictionary<int, float>();

        #region init

        /// <summary>
        /// Every pack starts as an empty array rather than null, so lookups before the first server
        /// message find nothing instead of throwing.
        /// </summary>
        private RoleBag()
        {
            CurrentPackType = 0;            
            ItemPerPage = (3*3);
            ItemPerRow = 3;
            for (int i = 0; i < m_Packs.Length; ++i )
                m_Packs[i] = new CItemData[0];

            InvalidItem = new CItemData();
            EmptyItem = new CItemData();
        }

        /// <summary>
        /// Besides Reset, drops the grid price table so GetUnLockMoney rebuilds it the next time it
        /// runs.
        /// </summary>
        public void Release()
        {
            Reset();

            ItemMoney = null;
        }

        /// <summary>
        /// Clears slot arrays, page indexes, queued notices and unlock selection. Capacities,
        /// cooldown times and money values are left as they are.
        /// </summary>
        public void Reset()
        {
            CurrentPackType = 0;

            // A new outer array replaces the old one, so any code still holding the previous
            // m_Packs keeps the old contents.
            m_Packs = new CItemData[PackTypeSize][];
            for (int i = 0; i < m_Packs.Length; ++i)
            {
                m_Packs[i] = new CItemData[0];
                m_CurPageIdxOfBag[i] = 0;
            }

            m_NewItemInfoList.Clear();
            m_LastShowItemTime = 0;

            m_UnLockBagIdx = -1;
            m_UnLockBagType = -1;
        }
        #endregion

        public List<string> m_NewItemInfoList = new List<string> ();
        /// <summary>
        /// Per-frame driver for the two time-based queues: item notices and the pending timed use.
        /// </summary>
        public void Update()
        {
            UpdateGetNewItem();
            UpdateSignItem();
        }
        #region BAG
        public int EmptySlots()
        {
            return EmptySlots((byte)EPACKTYPE.PACKTYPE_CONSUMEABLE);
        }
        /// <summary>
        /// Counts null slots up to the smaller of capacity and array length. For example, capacity
        /// 20 with 3 items held gives 17. An unknown pack type gives 0.
        /// </summary>
        public int EmptySlots(byte packType)
        {
            if (packType >= (byte)EPACKTYPE.PACKTYPE_MAXTYPE)
                return 0;
            int n = 0;
            for (int i = 0; i < m_PackCapacitys[packType] && i < m_Packs[packType].Length; ++i)
            {
                if (m_Packs[packType][i] == null)
                    ++n;
            }
            return n;
        }

        //used to sort and get empty slot
        public int GetBagCapacity(byte packType)
        {
            if (packType < (byte)EPACKTYPE.PACKTYPE_MAXTYPE)
                return m_PackCapacitys[packType];
            return 0;
        }
        public int GetCurBagCapacity()
        {
            if (CurrentPackType < m_PackCapacitys.Length && CurrentPackType >=0)
                return m_PackCapacitys[CurrentPackType];
            return 0;
        }

        /// <summary>
        /// Returns null for an unknown pack type, an index past the array end, or an empty slot.
        /// </summary>
        public CItemData GetItemByIndex(byte packType, byte packIndex)
        {
            CItemData[] pack = null;
            if (packType < (byte)EPACKTYPE.PACKTYPE_MAXTYPE)
                pack = m_Packs[packType];

            if (pack != null && packIndex < pack.Length)
                return pack[packIndex];
            else
                return null;
        }
        public CItemData GetNormalItem(byte packIndex)
        {
            return GetItemByIndex((byte)EPACKTYPE.PACKTYPE_CONSUMEABLE, packIndex);
        }

#region bag item utils
        /// <summary>
        /// First filled slot in array order whose template id matches; null if none or the pack
        /// type is out of range.
        /// </summary>
        public CItemData GetFirstItemById(byte packType, uint id)
        {
            if (packType < 0 || packType >= (byte)EPACKTYPE.PACKTYPE_MAXTYPE)
                return null;
            foreach (CItemData itemdata in m_Packs[packType])
            {
                if (itemdata != null && id == itemdata.m_oItemBase.m_dwItemID)
                {
                    return itemdata;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the pack from the item template's type, so items found in other packs are ignored.
        /// Returns null when the template id is unknown.
        /// </summary>
        public CItemData GetFirstItemById(uint id)
        {
            Item baseItem = ItemManager.Instance.GetItem(id);
            if (baseItem != null)
            {
                byte packType = Define.ItemType2PackType(baseItem.ItemType);
                return GetFirstItemById(packType, id);
            }
            return null;
        }

        /// <summary>
        /// All stacks with this template id in one pack, in slot order. Always returns a list,
        /// empty when nothing matches.
        /// </summary>
        public List<CItemData> GetItemsById(byte packType, uint id)
        {
            List<CItemData> itemList = new List<CItemData>();
            if (packType < 0 || packType >= (byte)EPACKTYPE.PACKTYPE_MAXTYPE)
                return itemList;
            foreach (CItemData itemdata in m_Packs[packType])
            {
                if (itemdata != null && id == itemdata.m_oItemBase.m_dwItemID)
                {
                    itemList.Add(itemdata);
                }
            }
            return itemList;
        }

        /// <summary>
        /// Same as the pack version, but the pack comes from the template's item type. Unknown ids
        /// give an empty list.
        /// </summary>
        public List<CItemData> GetItemsById(uint id)
        {
            List<CItemData> itemList = new List<CItemData>();
            Item baseItem = ItemManager.Instance.GetItem(id);
            if (baseItem != null)
            {
                byte packType = Define.ItemType2PackType(baseItem.ItemType);
                itemList = GetItemsById(packType, id);
            }
            return itemList;
        }

        /// <summary>
        /// Looks up the unique per-item id (m_qwUniqID) rather than the template id, so at most one
        /// match is expected.
        /// </summary>
        public CItemData GetItemByOnlyId(byte packType, UInt64 id)
        {
            if (packType >= 0 && packType < (byte)EPACKTYPE.PACKTYPE_MAXTYPE)
            {
                foreach (CItemData itemdata in m_Packs[packType])
                {
                    if (itemdata != null && id == itemdata.m_oItemBase.m_qwUniqID)
                    {
                        return itemdata;
                    }
                }
            }
            return null;
        }
        // Every held item of every pack.
        public List<CItemData> GetItems()
        {
            List<CItemData> items = new List<CItemData>();
            foreach (CItemData[] pack in m_Packs)
            {
                foreach (CItemData itemdata in pack)
                {
                    if (itemdata != null)
                        items.Add(itemdata);
                }
            }
            return items;
        }
        //根据类型查找包中物品
        public List<CItemData> GetItemByType(EItemType type)
        {
            List<CItemData> itemdatalist = new List<CItemData>();
            byte packType = 0;
            switch (type)
            {
                case EItemType.WM_ITEM_TYPE_EQUIP:
                case EItemType.WM_ITEM_TYPE_HOLYEQUIP:
                    packType = 1;
                    break;
                case EItemType.WM_ITEM_TYPE_PETEQUIP:
                case EItemType.WM_ITEM_TYPE_PETITEM:
                    packType = 2;
                    break;
                default:
                    packType = 0;
                    break;
            }
            foreach (CItemData itemdata in m_Packs[packType])
            {
                if (itemdata != null)
                {
                    Item baseItem = ItemManager.Instance.GetItem(itemdata.m_oItemBase.m_dwItemID);
                    if (baseItem != null && baseItem.Base.ItemType == ClientConstant.ItemTypeName[(int)type])
                    {
                        itemdatalist.Add(itemdata);
                    }
                }
            }
            return itemdatalist;
        }
        /// <summary>
        /// Searches packs in index order and returns the first match.
        /// </summary>
        public CItemData GetItemByOnlyId(UInt64 id)
        {
            for (int i = 0; i < (byte)EPACKTYPE.PACKTYPE_MAXTYPE; ++i)
            {
                CItemData itemdata = GetItemByOnlyId((byte)i, id);
                if (itemdata != null)
                    return itemdata;
            }
            return null;
        }
        /// <summary>
        /// Total stack count over all slots of the template's pack. Returns 0 for unknown template
        /// ids.
        /// </summary>
        public int GetItemNum(int id)
        {
            Item baseItem = ItemManager.Instance.GetItem(id);
            if (baseItem != null)
            {
                byte packType = Define.ItemType2PackType(baseItem.ItemType);
                return GetItemNum(packType, id);
            }
            return 0;
        }

        /// <summary>
        /// A few ids map to currencies instead of bag items: the PK point id gives PKValue, the
        /// diamond id gives LockedGold and the money id gives Money. Any other id is counted
        /// through GetItemNum.
        /// </summary>
        public UInt64 GetItemNum_2(int id)
        {
            if (id == Define.PKPointItemID)
                return Instance.PKValue;
            else if (id == Define.DiamondItemID)
                return Instance.LockedGold;
            else if (id == Define.MoneyItemID)
                return Instance.Money;
            else
                return (UInt64) Instance.GetItemNum(id);
           
        }
        //获得绑定物品的数量
        public int GetItemNum(int id, bool bBind)
        {
            Item baseItem = ItemManager.Instance.GetItem(id);
            if (baseItem != null)
            {
                byte packType = Define.ItemType2PackType(baseItem.ItemType);
                return GetItemNum(packType, id, bBind);
            }
            return 0;
        }

        /// <summary>
        /// True when the ITEMST_NOT_BIND bit of m_btStatus is clear.
        /// </summary>
        public bool IsUnBind(CItemData item)
        {
            return ((byte)(item.m_oItemBase.m_btStatus & (byte)ITEM_STATUS.ITEMST_NOT_BIND) == 0x00);
        }
        /// <param name="id">物品ID</param>
        /// <param name="bBind">是否绑定</param>
        public int GetItemNum(byte packType, int id, bool bBind)
        {
            if (m_Packs == null || m_Packs[packType] == null)
            {
                return 0;
            }
            int num = 0;
            foreach (CItemData itemdata in m_Packs[packType])
            {
                if (itemdata != null && itemdata.m_oItemBase.m_dwItemID == id)
                {
                    if (bBind)
                    {
                        if ((byte)(itemdata.m_oItemBase.m_btStatus & (byte)ITEM_STATUS.ITEMST_NOT_BIND) != 0x00)
                            num += itemdata.m_oItemBase.m_wItemCount;
                    }
                    else
                    {
                        if ((byte)(itemdata.m_oItemBase.m_btStatus & (byte)ITEM_STATUS.ITEMST_NOT_BIND) == 0x00)
                            num += itemdata.m_oItemBase.m_wItemCount;
                    }
                }
            }
            return num;
        }
        /// <summary>
        /// Sums m_wItemCount over every matching stack. For example, stacks of 20 and 5 of the same
        /// id give 25.
        /// </summary>
        public int GetItemNum(byte packType, int id)
        {
            if (m_Packs == null || m_Packs[packType] == null)
            {
                return 0;
            }
            int num = 0;
            foreach (CItemData itemdata in m_Packs[packType])
            {
                if (itemdata != null && itemdata.m_oItemBase.m_dwItemID == id)
                {
                    num += itemdata.m_oItemBase.m_wItemCount;
                    
                }
            }
            return num;
        }
        /// <summary>
        /// Slot index of the first stack with this template id, or ErrorIndex (-1) if none or the
        /// pack type is invalid.
        /// </summary>
        public int GetItemFirstIndex(byte packType, int id)
        {
            if (packType >= (byte)EPACKTYPE.PACKTYPE_MAXTYPE)
                return ErrorIndex;
            for (int i = 0; i < m_Packs[packType].Length; ++i)
            {
                if (m_Packs[packType][i] != null && m_Packs[packType][i].m_oItemBase.m_dwItemID == id)
                {
                    return i;
                }
            }
            return ErrorIndex;
        }
        /// <summary>
        /// Slot index of the item with this unique id, or ErrorIndex.
        /// </summary>
        public int GetItemIndexByOnlyId(byte packType, UInt64 id)
        {
            if (packType >= (byte)EPACKTYPE.PACKTYPE_MAXTYPE)
                return ErrorIndex;
            for (int i = 0; i < m_Packs[packType].Length; ++i)
            {
                if (m_Packs[packType][i] != null && m_Packs[packType][i].m_oItemBase.m_qwUniqID == id)
                {
                    return i;
                }
            }
            return ErrorIndex;
        }



        /// <summary>
        /// Uses the first stack of the template id found in the pack. Does nothing when none is
        /// held.
        /// </summary>
        public void UseItemById(byte packType, int id, int count)
        {
            int i = GetItemFirstIndex(packType, id);
            if (i != ErrorIndex)
            {
                UseItemByIndex(packType, (byte)i, count);
            }
        }

        public void UseItemById(int id, int count)
        {
            UseItemById((byte)EPACKTYPE.PACKTYPE_CONSUMEABLE, id, count);
        }

        /// <summary>
        /// Uses the item's own stored bag type and index, so the search covers every pack.
        /// </summary>
        public void UseItemByOnlyId(UInt64 id, int count)
        {
            CItemData item = GetItemByOnlyId(id);
            if (item != null)
            {
                UseItemByIndex(item.m_oItemBase.m_btBagType, item.m_oItemBase.m_btBagIndex , count);
            }
        }

        /// <summary>
        /// Checks CanUse with messages shown, then records the cooldown start before either
        /// starting a timed use or sending the packet. A use is therefore on cooldown from the
        /// moment it is asked for, even while the timed use is pending. Returns false only for a
        /// null item.
        /// </summary>
        public bool UseItem(CItemData item, int count)
        {
            if (item == null)
                return false;

            if (item != null && CanUse(item, true))
            {
                Item baseItem = ItemManager.Instance.GetItem(item.m_oItemBase.m_dwItemID);
                if (baseItem != null)
                {
                    m_UseItemLastTimes[baseItem.Base.ColdDownType] = Time.time;
                }

                if (SignItemUsed(item, baseItem, count))
                    return true;


                PtcC2GReq_UseItem p = new PtcC2GReq_UseItem();
                p.m_btbagtype = item.m_oItemBase.m_btBagType;
                p.m_btitemIndex = item.m_oItemBase.m_btBagIndex;
                p.m_wusecount = (ushort)count;
                Client.Instance.Network.Send(p);
            }

            return true;
        }
        /// <summary>
        /// Same steps as UseItem, for a slot given by pack and index. Empty slots and failed checks
        /// send nothing.
        /// </summary>
        public void UseItemByIndex(byte packType, byte packIndex, int count) 
        {
            CItemData item = GetItemByIndex(packType, packIndex);
            if (item != null && CanUse(item, true))
            {
                Item baseItem = ItemManager.Instance.GetItem(item.m_oItemBase.m_dwItemID);
                if (baseItem != null)
                {
                    m_UseItemLastTimes[baseItem.Base.ColdDownType] = Time.time;
                }

                if (SignItemUsed(item, baseItem, count))
                    return;

                PtcC2GReq_UseItem p = new PtcC2GReq_UseItem();
                p.m_btbagtype = item.m_oItemBase.m_btBagType;
                p.m_btitemIndex = item.m_oItemBase.m_btBagIndex;
                p.m_wusecount = (ushort)count;
                Client.Instance.Network.Send(p);
            }
        }
        /// <summary>
        /// Share of the cooldown still left, from 1 just after use down to 0. ColdDownTime is in
        /// milliseconds and is scaled by 0.001 to match Time.time seconds. For example, 5000 gives
        /// cd 5; used 2 s ago, 3 s remain, so the result is 0.6. A zero cooldown or an unused type
        /// gives 0.
        /// </summary>
        public float GetCDProgress(int id)
        {
            Item baseItem = ItemManager.Instance.GetItem(id);
            if (baseItem == null)
                return 0;

            float lastTime = 0;
            float progress = 0;
            if (m_UseItemLastTimes.TryGetValue(baseItem.Base.ColdDownType, out lastTime))
            {
                float curTime = Time.time;
                float time = curTime - lastTime;
                float cd = baseItem.Base.ColdDownTime * 0.001f;
                progress = (time > cd ? 0 : cd - time);
                if (cd != 0)
                    progress /= cd;
            }
            return progress;
        }
        /// <summary>
        /// Seconds of cooldown left, without dividing by cd: in the example above, 3. Returns 0
        /// once more than cd has passed or when the type was never used.
        /// </summary>
        public float GetCD(int id)
        {
            Item baseItem = ItemManager.Instance.GetItem(id);
            if (baseItem == null)
                return 0;

            float lastTime = 0;
            if (m_UseItemLastTimes.TryGetValue(baseItem.Base.ColdDownType, out lastTime))
            {
                float curTime = Time.time;
                float time = curTime - lastTime;
                float cd = baseItem.Base.ColdDownTime * 0.001f;
                return time > cd ? 0 : cd - time;
            }
            return 0;
        }
        /// <summary>
        /// True when ready: no use recorded for this cooldown type, or more than cd seconds have
        /// passed. Returns false for an unknown template id, so CanUse reports a cooldown error for
        /// it.
        /// </summary>
        public bool CheckCD(int id)
        {
            Item baseItem = ItemManager.Instance.GetItem(id);
            if (baseItem == null)
                return false;

            float lastTime = 0;
            if (m_UseItemLastTimes.TryGetValue(baseItem.Base.ColdDownType, out lastTime))
            {
                float curTime = Time.time;
                float time = curTime - lastTime;

                float cd = baseItem.Base.ColdDownTime * 0.001f;
                return time > cd;
            }
            return true;
        }

        public bool CanUse(CItemData itemData)
        {
            return CanUse(itemData, false);
        }

        /// <summary>
        /// Checks run in this order: cooldown, template exists, item level not above the player
        /// level. When info is true, the cooldown and level failures each show a fly-text message.
        /// </summary>
        public bool CanUse(CItemData itemData, bool info)
        {
            if (itemData == null)
                return false;
            if (!CheckCD((int)itemData.m_oItemBase.m_dwItemID))
            {
                if (info)
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("Item_CDError"));
                return false;
            }

            Item item = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
            if (item == null)
                return false;

            if (item.Base.ItemLevel > PlayerRole.Instance.Level)
            {
                if (info)
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("ItemUse_ErrorLevel"));
                return false;
            }

            return true;
        }
        /// <summary>
        /// Time.time when the last queued notice was shown; UpdateGetNewItem spaces notices
        /// ShowItemInterval apart from it.
        /// </summary>
        public float m_LastShowItemTime = 0f;// 上次更新物品提示时间
        public const int ErrorIndex = -1;
        public const float ShowItemInterval = 0.17f;// 显示物品提示间隔

        public CItemData InvalidItem;
        public CItemData EmptyItem;


        #region send msg
        /// <summary>
        /// Realtime stamp of the last sort request. Because it starts at 0, sorting is refused
        /// until 5 s after startup.
        /// </summary>
        float m_LastTimeSortBag = 0;
        /// <summary>
        /// Sends a sort for the current pack at most once every 5 real seconds.
        /// realtimeSinceStartup is used, so time scaling does not affect the limit. Calls inside
        /// the limit show a warning instead.
        /// </summary>
        public void SendMsgSortCurrentBag()
        {
            if (Time.realtimeSinceStartup > m_LastTimeSortBag + 5f)
            {
                m_LastTimeSortBag = Time.realtimeSinceStartup;
                PtcC2GReq_SortBag ptc = new PtcC2GReq_SortBag();
                ptc.m_btBagType = CurrentPackType;
                Client.Instance.Network.Send(ptc);
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("RoleBag_SortItemTooFast"));
            }
        }

        /// <summary>
        /// Sends only the slot position; the server decides the outcome, and the arrays change only
        /// when a later item-change message arrives.
        /// </summary>
        public void SendMsgSellItem(byte packType, byte packIndex)
        {
            PtcC2GReq_ItemSell ptc = new PtcC2GReq_ItemSell();
            ptc.m_btbagtype = packType;
            ptc.m_btitemIndex = packIndex;
            Client.Instance.Network.Send(ptc);
        }
        #endregion

        #region res msg
        /// <summary>
        /// Sets the new capacity and copies slots into a new array of that size, keeping only
        /// indexes that fit. Growing from 20 to 30 keeps all 20 items; shrinking from 30 to 20
        /// drops slots 20 to 29.
        /// </summary>
        public void OnMsgServerBagSizeChanged(PtcG2CRes_BagSizeChange msg)
        {
            int type = msg.m_btbagType;
            if (type < 0 || type >= m_Packs.Length)
                return;

            int size = msg.m_wbagSize;
            m_PackCapacitys[type] = size;

            CItemData[] pack = new CItemData[size];
            if (m_Packs != null && m_Packs[type] != null)
            {
                for (int i = 0; i < m_Packs[type].Length && i < pack.Length; ++i)
                    pack[i] = m_Packs[type][i];
            }

            m_Packs[type] = pack;
            DlgBase<DlgBag, DlgBagBehaviour>.singleton.RefreshItemInfo();
        }

        /// <summary>
        /// Full sync: each pack listed in m_oVecCurEnabled gets its capacity and a new empty array
        /// of that length. Each item is then placed at its own bag type and index. Packs missing
        /// from the list keep their old arrays.
        /// </summary>
        public void OnMsgServerAllBagItem(PtcG2CRes_PlayerBag msg)
        {
            List<ushort> sizeList = msg.m_oPlayerBag.m_oVecCurEnabled;
            for (int i = 0; i < sizeList.Count && i < m_Packs.Length; ++i)
            {
                m_PackCapacitys[i] = sizeList[i];
                m_Packs[i] = new CItemData[sizeList[i]];
            }

            foreach (CItemData itemData in msg.m_oPlayerBag.m_oVecPackItems)
            {
                m_Packs[itemData.m_oItemBase.m_btBagType][itemData.m_oItemBase.m_btBagIndex] = itemData;                                
            }
            
            DlgBase<DlgBag, DlgBagBehaviour>.singleton.RefreshItemInfo();
        }

        /// <summary>
        /// The sort reply holds the whole sorted pack. The pack named by the first item is cleared,
        /// and all items are written back at their new indexes. An empty reply clears nothing.
        /// </summary>
        public void OnMsgServerSortBag(PtcG2CRes_SortItem msg)
        {
            //clear the pack first
            if (msg.m_oVecitemchange.Count > 0)
            {
                int packType = msg.m_oVecitemchange[0].m_oItemBase.m_btBagType;
                if (packType >= 0 && packType < m_Packs.Length)
                {
                    for(int i = 0; i < m_Packs[packType].Length; ++i)
                    {
                        m_Packs[packType][i] = null;
                    }
                }
            }

            foreach (CItemData itemData in msg.m_oVecitemchange)
            {
                m_Packs[itemData.m_oItemBase.m_btBagType][itemData.m_oItemBase.m_btBagIndex] = itemData;
            }

            DlgBase<DlgBag, DlgBagBehaviour>.singleton.RefreshItemInfo();
        }

        /// <summary>
        /// Writes each changed item to its slot when the type and index are in range. Each item is
        /// also passed to the equipment dialog, even one out of range. The bag dialog refreshes
        /// once, at the end, and only if a changed slot in the current pack falls in the rows
        /// checked near FirtDataRow.
        /// </summary>
        public void OnMsgServerItemChange(PtcG2CReq_ItemChange msg)
        {
            bool refreshBag = false;
            foreach (CItemData itemData in msg.m_oVecitemchange)
            {
                byte packtype = itemData.m_oItemBase.m_btBagType;
                byte packindex = itemData.m_oItemBase.m_btBagIndex;
                if (packtype < (byte)EPACKTYPE.PACKTYPE_MAXTYPE && packindex < m_Packs[packtype].Length)
                {
                    m_Packs[itemData.m_oItemBase.m_btBagType][itemData.m_oItemBase.m_btBagIndex] = itemData;

                    // For example, with ItemPerRow 3, slot 10 is row 3. With FirtDataRow 1 the
                    // checked rows are 1 to 4, so the bag refreshes.
                    int row = packindex / ItemPerRow;
                    if (DlgBase<DlgBag, DlgBagBehaviour>.singleton.IsVisible() && 
                        packtype == CurrentPackType &&
                        row >= DlgBase<DlgBag, DlgBagBehaviour>.singleton.FirtDataRow &&
                        row <= DlgBase<DlgBag, DlgBagBehaviour>.singleton.FirtDataRow + ItemPerRow)
                    {
                        refreshBag = true;
                    }
                }
                DlgBase<DlgEquipFunction, DlgEquipFunctionBehaviour>.singleton.CheckChangeEquipInfo(itemData, true);
            }

            if (refreshBag)
                DlgBase<DlgBag, DlgBagBehaviour>.singleton.RefreshItemInfo();

            // update decoration gui
            // refresh equip gui and DlgEquipFunction gui
            RoleEquip.Instance.NotifyBagChanged();

            RolePetNew.Instance.NotifyBagChanged();
            DlgBase<DlgPetEquip, DlgPetEquipBehaviour>.singleton.RefreshBagItemCount();
            // notify where equip state is changed!
            if (DlgBase<DlgDevilManFunction, DlgDevilManFunctionBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgDevilManFunction, DlgDevilManFunctionBehaviour>.singleton.Refresh();
            }

            // notify upgrade gui when get upgrade gems...
            if (DlgBase<DlgDevilPetLevelEx, DlgDevilPetLevelExBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgDevilPetLevelEx, DlgDevilPetLevelExBehaviour>.singleton.RefreshItem();
            }

            NotifyCenter.Instance.CheckNotifyItems();
        }
        #endregion
        #endregion
        #endregion

        #region extend pack
        /// <summary>
        /// Last slot index chosen to unlock and its pack type; -1 means no choice. GetUnLockMoney
        /// and SendUnLockReq read both.
        /// </summary>
        public int m_UnLockBagIdx = -1;
        public int m_UnLockBagType = -1;
        public void CancelUnLock()
        {
            m_UnLockBagIdx = -1;
            m_UnLockBagType = -1;
        }
        /// <summary>
        /// Records the unlock choice only for an index at or past the current pack's capacity,
        /// which is a locked slot, and returns that index. Indexes inside the unlocked range return
        /// 0 and leave any earlier choice unchanged.
        /// </summary>
        public int SetUnLockItemIdx(int realIdx)
        {
            if (m_PackCapacitys == null)
                return 0;
            if (CurrentPackType >= (byte)EPACKTYPE.PACKTYPE_MAXTYPE)
                return 0;
            if (realIdx < m_PackCapacitys[CurrentPackType])
                return 0;
            m_UnLockBagType = CurrentPackType;
            m_UnLockBagIdx = realIdx;
            return m_UnLockBagIdx;
        }

        /// <summary>
        /// Builds per-pack price tables from DataBuybag rows. The pack at array index i reads kind
        /// i + 1, and each row is stored at its own Index. Rows with an Index outside the list's
        /// count are skipped, and positions without a row stay null.
        /// </summary>
        public void InitItemMoney()
        {
            
            ItemMoney = new BagGridBuy[(int)EPACKTYPE.PACKTYPE_MAXTYPE][];
            for (int i = 0; i < (int)EPACKTYPE.PACKTYPE_MAXTYPE; ++i)
            {
                // kind start at 1
                List<DataBuybag> DataBuybagList = DataBuybagManager.Instance.GetDataListByKind(i + 1);
                ItemMoney[i] = new BagGridBuy[DataBuybagList.Count];

                int index;
                foreach (DataBuybag tmpDataBuybag in DataBuybagList)
                {
                    index = tmpDataBuybag.Index;
                    if (index < 0 || index >= ItemMoney[i].Length)
                        continue;

                    ItemMoney[i][index] = new BagGridBuy();
                    ItemMoney[i][index].price = tmpDataBuybag.Price;
                    ItemMoney[i][index].Type = tmpDataBuybag.Type;
                }
            }
        }
        public const int PageItemCount = 9;

        /// <summary>
        /// Price type of grid j in pack i, or 0 when either index is out of range.
        /// </summary>
        public int GetBagBuyType(int i, int j)
        {
            if (i >= 0 && i < ItemMoney.Length && j >= 0 && j < ItemMoney[i].Length)
                return ItemMoney[i][j].Type;
            return 0;
        }
        /// <summary>
        /// Price of grid j in pack i, or 0 when out of range.
        /// </summary>
        public int GetMoney(int i, int j)
        {
            if (i >= 0 && i < ItemMoney.Length && j >= 0 && j < ItemMoney[i].Length)
            {
                return ItemMoney[i][j].price;
            }
            return 0;
        }

        /// <summary>
        /// Adds the cost of every grid from the current capacity up to the chosen index, inclusive,
        /// to the matching currency. With capacity 20 and index 22, grids 20, 21 and 22 are summed.
        /// The ref values are added to, not overwritten, so callers pass zeros. SetUnLockItemIdx
        /// must have set m_UnLockBagType first, since it is used as an array index.
        /// </summary>
        public bool GetUnLockMoney(ref int gold, ref int reddiamond, ref int bluediamond)
        {
            if (ItemMoney == null)
                InitItemMoney();
            for (int i = m_PackCapacitys[m_UnLockBagType]; i <= m_UnLockBagIdx; ++i)
            {
                int type = GetBagBuyType(m_UnLockBagType, i);
                int price = GetMoney(m_UnLockBagType, i);
                switch ((BagPriceType)type)
                {
                    case BagPriceType.BlueDiamond:
                        bluediamond += price;
                        break;
                    case BagPriceType.RedDiamond:
                        reddiamond += price;
                        break;
                    case BagPriceType.Gold:
                        gold += price;
                        break;
                    default:
                        break;
                }
            }
            return true;
        }
        /// <summary>
        /// Sends the recorded choice; the new capacity is applied when the size-change message
        /// arrives.
        /// </summary>
        public void SendUnLockReq()
        {
            PtcC2GReq_BuyBag ptc = new PtcC2GReq_BuyBag();
            ptc.m_btbagIndex = (byte)m_UnLockBagIdx;
            ptc.m_btbagType = (byte)m_UnLockBagType;
            Client.Instance.Network.Send(ptc);
        }
        #endregion

        #region getNewItems
        /// <summary>
        /// The tip always goes to chat. On-screen display is skipped while the black market or item
        /// box dialog is open, or within 1 s of an equipment operation. Otherwise the decoded text
        /// goes to the first open dialog among plunder award, turn table and lottery. The lottery
        /// case queues it for UpdateGetNewItem; with none of them open it shows as fly text at
        /// once.
        /// </summary>
        public void OnMsgServerGetNewItem(PtcG2CRes_Tip msg)
        {
            Chat.Instance.OnAddItem(msg.m_strtip);

            //以下的界面不输出
            if (DlgBase<DlgBlackMarket, DlgBlackMarketBehaviour>.singleton.IsVisible())
                return; 
            if (DlgBase<DlgItemBoxMain, DlgItemBoxMainBehaviour>.singleton.IsVisible())
                return;
            if (Time.time - RoleEquip.Instance.m_fEquipOperateTime < 1)
                return;

            string info = string.Empty;
            Data.Define.GetStringFromOctets(msg.m_strtip, ref info);
            if (DlgBase<DlgPlunderAward, DlgPlunderAwardBehaviour>.singleton.IsVisible())
                DlgBase<DlgPlunderAward, DlgPlunderAwardBehaviour>.singleton.AddAwardList(info);
            else if (DlgBase<DlgTurnTable, DlgTurnTableBehaviour>.singleton.IsVisible())
                DlgBase<DlgTurnTable, DlgTurnTableBehaviour>.singleton.m_SystemInfo = info;
            else if (DlgBase<DlgLottery, DlgLotteryBehaviour>.singleton.IsVisible())
            {
                m_NewItemInfoList.Add(info);
            }
            else
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(info);
        }

        // time speed up show item notify gui
        public void UpdateGetNewItem()
        {
            if (m_NewItemInfoList.Count > 0)
            {
                if(Time.time - m_LastShowItemTime >= ShowItemInterval)
                {
                    if(!DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.GetVisible)
                    {
                        m_LastShowItemTime = Time.time;
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(m_NewItemInfoList[0]);
                        m_NewItemInfoList.RemoveAt(0);
                    }
                }
                
                
            }
        }

        /// <summary>
        /// Shows the new item on the joystick panel only when TipManager allows a shortcut for it.
        /// </summary>
        public void OnMsgServerNotifyNewItem(PtcG2CNtf_GetNewItem msg)
        {
            if (Common.Singleton<TipManager>.singleton.CanShowShortCut(msg.m_oitem))
            {
                DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.ShowNewItem(msg.m_oitem);
            }
        }
        #endregion

        #region other item return
        /// <summary>
        /// Sends the unique item id and count. The result comes back through
        /// OnMsgServerResOtherItemReturn.
        /// </summary>
        public void SendMsgReqOtherItemReturn(UInt64 itemguid, UInt16 itemCount)
        {
            MyDebuger.Log("SendMsgReqOtherItemReturn");

            PtcC2GReq_OtherItemReturn ptcC2G = new PtcC2GReq_OtherItemReturn();
            ptcC2G.m_qwItemGUID = itemguid;
            ptcC2G.m_dwCount = itemCount;
            Client.Instance.Network.Send(ptcC2G);
        }


        /// <summary>
        /// Maps the result code to a localized fly-text message, with a generic unknown-error text
        /// for any other code.
        /// </summary>
        public void OnMsgServerResOtherItemReturn(client.protocol.PtcG2CRes_OtherItemReturn msg)
        {
            MyDebuger.Log("OnMsgServerResOtherItemReturn:" + msg.m_wResult);

            switch (msg.m_wResult)
            {
                case (int)EErrorCode.ERROR_SUCCESS:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("ItemOther_Return_Success"));
                    break;
                case (int)EErrorCode.ERROR_BAGFULL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("BagIsFull"));
                    break;
                case (int)EErrorCode.ERROR_ITEMOTHER_RETURN_NOTSUPPORT:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("ItemOther_CantReturn"));
                    break;
                default:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    break;
            }
        }
        #endregion

        #region public attr

        /// <summary>
        /// Each setter replaces the holder with a new one and then stores the value; the getter
        /// reads from the current holder.
        /// </summary>
        public ulong Money
        {
            get { return m_PlayerMoneyInfo.Money; }
            set
            {
                m_PlayerMoneyInfo = new PlayerMoneyInfo();
                m_PlayerMoneyInfo.Money = value;
            }
        }

        public uint Gold
        {
            get { return m_PlayerGoldInfo.Gold; }
            set
            {
                m_PlayerGoldInfo = new PlayerGoldInfo();
                m_PlayerGoldInfo.Gold = value;
            }
        }

        public uint LockedGold
        {
            get { return m_PlayerLockedGoldInfo.LockedGold; }
            set
            {
                m_PlayerLockedGoldInfo = new PlayerLockedGoldInfo();
                m_PlayerLockedGoldInfo.LockedGold = value;
            }
        }

        // The given (present) diamonds are the locked gold.
        public uint Give
        {
            get { return LockedGold; }
        }

        public uint PKValue
        {
            get { return m_PlayerPKValueInfo.PKValue; }
            set
            {
                m_PlayerPKValueInfo = new PlayerPKValueInfo();
                m_PlayerPKValueInfo.PKValue = value;
            }
        }

        private PlayerMoneyInfo m_PlayerMoneyInfo = new PlayerMoneyInfo();
        private PlayerGoldInfo m_PlayerGoldInfo = new PlayerGoldInfo();
        private PlayerLockedGoldInfo m_PlayerLockedGoldInfo = new PlayerLockedGoldInfo();
        private PlayerPKValueInfo m_PlayerPKValueInfo = new PlayerPKValueInfo();

        /// <summary>
        /// Created once when the class is first used; Instance always returns this object.
        /// </summary>
        static readonly RoleBag m_Instance = new RoleBag();
        public static RoleBag Instance
        {
            get { return RoleBag.m_Instance; }
        }

        /// <summary>
        /// Pending timed use, or null when none. Only SignItemUsed sets it; StopSignItem and
        /// UpdateSignItem clear it.
        /// </summary>
        ItemSingControl itemSignControl;
        #endregion

        /// <summary>
        /// Grid prices per pack, indexed [pack type][grid index]. It is null until InitItemMoney
        /// runs and again after Release.
        /// </summary>
        public BagGridBuy[][] ItemMoney;
    }

    //货币与物品numeric相关操作
    public class UIntVal
    {
        private uint m_nVal;
        private uint m_nKey = TowerStatics.GetRandmUint();
        public UIntVal()
        {
            m_nKey += 560012;
            val = 0;
        }
        public uint val
        {
            get { return m_nVal ^ m_nKey; }
            set { m_nVal = value ^ m_nKey; }
        }
    }

    /// <summary>
    /// Signed version of UIntVal: the key comes from TowerStatics.GetRandm, and the same XOR on
    /// both get and set gives back the value that was set.
    /// </summary>
    public class IntVal
    {
        private int m_nVal;
        private int m_nKey = TowerStatics.GetRandm();
        public IntVal()
        {
            m_nKey += 560012;
            val = 0;
        }
        public int val
        {
            get { return m_nVal ^ m_nKey; }
            set { m_nVal = value ^ m_nKey; }
        }
    }

    /// <summary>
    /// Stores the float's 64-bit double bit pattern XORed with a 64-bit key. The getter reverses
    /// the XOR and converts back. Widening a float to double is exact, so the value read equals the
    /// value set.
    /// </summary>
    public class FloatVal
    {
        private Int64 m_lnVal;
        private Int64 m_lnKey = TowerStatics.GetRandmL();
        public FloatVal()
        {
            m_lnKey += 560012;
            val = 0;
        }
        public float val
        {
            get { return (float)BitConverter.Int64BitsToDouble(m_lnVal ^ m_lnKey); }
            set
            {
                Int64 l = BitConverter.DoubleToInt64Bits(value);
                m_lnVal = l ^ m_lnKey;
            }
        }
    }
}
