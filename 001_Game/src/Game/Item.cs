/*
 * Builds an in-memory item catalog from the static data tables and answers lookups on it. LoadData
 * first wraps every base item row in an Item keyed by its ID. It then walks the equipment, gem,
 * pet-equipment, holy-equipment and skill-book tables, replacing each matching entry with a
 * subclass that carries both the base row and the extra row, and also indexing it in a per-kind
 * dictionary. The getters only read those dictionaries, so LoadData must run before any of them.
 * The type bytes are indexes into ClientConstant name arrays, which also build the localization
 * keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using log4net;
using Game.Common;
using Game.Msg;
using Game.Data;
using Game.Logic;

namespace Game
{
    //物品类型
    public class Item
    {
        /// <summary>
        /// Index of the item's type name in ClientConstant.ItemTypeName, as returned by
        /// GetItemTypeByName; the Is* checks below compare against these indexes.
        /// </summary>
        public byte ItemType { get; set; } //物品大类型
        /// <summary>
        /// The same base row reference is copied into every wrapper LoadData builds for this item.
        /// </summary>
        public DataItem Base { get; set; } //基本信息

        /// <summary>
        /// 3 is also what GetItemTypeByName returns for a name it cannot find, so items with an
        /// unknown type test true here.
        /// </summary>
        public bool IsOther()
        {
            return 3 == ItemType;
        }
        public bool IsEquip()
        {
            return 1 == ItemType;
        }
        public bool IsTask()
        {
            return 5 == ItemType;
        }
        public bool IsRestore()
        {
            return 4 == ItemType;
        }
        public bool IsGem()
        {
            return 2 == ItemType;
        }
        public bool IsMaterial()
        {
            return 7 == ItemType;
        }
        public bool IsPetEquip()
        {
            return 8 == ItemType;
        }
        public bool IsPetItem()
        {
            return 9 == ItemType;
        }
        public bool IsHolyEquip()
        {
            return 10 == ItemType;
        }
        public bool IsHolySkillBook()
        {
            return 11 == ItemType;
        }
        public bool IsPetEgg()
        {
            return 6 == ItemType;
        }
        //物品大类型名字
        public string GetItemTypeLocalName()
        {
            // Indexes ItemTypeName directly with ItemType, without the clamp GetEquipTypeLocalName
            // uses; for example index 1 looks up the key LocalName_item_ followed by
            // ItemTypeName[1].
            return Client.Instance.GetString(string.Format("LocalName_item_{0}", ClientConstant.ItemTypeName[ItemType]));
        }

        //带有品质颜色的物品名称
        public string GetColoredItemName()
        {
            // Without a base row there is no name to color, so an empty string is returned;
            // otherwise the color comes from Define.GetColorByQuality applied to this item.
            if (Base != null)
            {
                return Function.GetColoredString(Base.ItemName, Game.Data.Define.GetColorByQuality(this));
            }
            return string.Empty;
        }
    }

    //装备类型
    public partial class EquipItem : Item
    {
        /// <summary>
        /// Index into ClientConstant.EquipTypeName, or 255 when LoadData could not match the
        /// equipment row's type name.
        /// </summary>
        public byte EquipType { get; set; } //装备类型
        public DataEquip Equip { get; set; }  //基本信息

        //装备类型名称
        public string GetEquipTypeLocalName()
        {
            // Out-of-range types fall back to the last name in the array; for example an unmatched
            // type stored as 255 builds its key from EquipTypeName[Length - 1] instead of indexing
            // past the end.
            if (EquipType >= ClientConstant.EquipTypeName.Length)
            {
                return Client.Instance.GetString(string.Format("LocalName_equip_{0}", ClientConstant.EquipTypeName[ClientConstant.EquipTypeName.Length - 1]));
            }
            return Client.Instance.GetString(string.Format("LocalName_equip_{0}", ClientConstant.EquipTypeName[EquipType]));
        }
    }

    //宝石类型
    public class GemItem : Item
    {
        public DataGem Gem { get; set; }
    }

    //宠物装备类型
    public class PetEquipItem : Item
    {
        public DataPetequip Petequip { get; set; }
    }

    //圣器装备类型
    public class HolyEquipItem : Item
    {
        public DataHolyequip Holyequip { get; set; }
    }
    //圣技书类型
    public class HolySkillBookItem : Item
    {
        public DataHolyskillbook Holyskillbook { get; set; }
    }

    /// <summary>
    /// All six maps are keyed by the base item ID, and m_Items[id] and the per-kind map hold the
    /// same wrapper object when the item appears in only one extra table.
    /// </summary>
    public class ItemManager
    {
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(ItemManager));

        private static readonly ItemManager instance = new ItemManager();

        /// <summary>
        /// Every map stays null until LoadData runs, so calling any getter earlier throws on the
        /// null dictionary.
        /// </summary>
        private Dictionary<int, Item> m_Items = null;
        private Dictionary<int, EquipItem> m_Equips = null;
        private Dictionary<int, GemItem> m_Gems = null;
        private Dictionary<int, PetEquipItem> m_PetEquips = null;
        private Dictionary<int, HolyEquipItem> m_HolyEquips = null;
        private Dictionary<int, HolySkillBookItem> m_HolySkillBooks = null;


        public static ItemManager Instance
        {
            get
            {
                return instance;
            }
        }

        //读取物品表
        public bool LoadData()
        {
            // Calling LoadData again rebuilds every map from scratch and drops the earlier
            // wrappers.
            m_Items = new Dictionary<int, Item>();
            foreach(DataItem data in DataItemManager.Instance.DataList)
            {
                Item instance = new Item();
                // Names missing from ItemTypeName become type 3.
                instance.ItemType = GetItemTypeByName(data.ItemType);
                instance.Base = data;
                // Rows with ID 0 are never stored, and the later passes only look up stored
                // entries, so ID 0 never resolves through GetItem.
                if (instance.Base.ID != 0)
                {
                    m_Items[instance.Base.ID] = instance;
                }
            }

            //填充装备表
            m_Equips = new Dictionary<int,EquipItem>();
            // Must follow the base pass: each equipment row is joined to its base item through
            // ItemID, and the base item's type, not the equipment table, decides ItemType.
            foreach (DataEquip data in DataEquipManager.Instance.DataList)
            {
                Item instance = null;
                if (m_Items.TryGetValue(data.ItemID, out instance))
                {
                    if (instance != null)
                    {
                        // A type mismatch is only logged; the row is still wrapped and indexed as
                        // equipment.
                        if (!instance.IsEquip())
                        {
                            m_Log.Error("Item is not set to Equip type!");
                        }
                        EquipItem equip = new EquipItem();
                        equip.ItemType = instance.ItemType;
                        equip.Base = instance.Base;
                        equip.EquipType = GetEquipTypeByName(data.EquipType);
                        equip.Equip = data;

                        if (instance.Base.ID != 0)
                        {
                            // Replacing the m_Items entry makes GetItem return the EquipItem
                            // itself; a later pass matching the same ID would replace it again,
                            // copying its type and base row from this wrapper.
                            m_Items[instance.Base.ID] = equip;
                            m_Equips[instance.Base.ID] = equip;
                        }
                    }
                }
                else
                {
                    // Equipment rows without a base item are logged and skipped entirely.
                    m_Log.ErrorFormat("Can't find Equip Id {0} in Items", data.ItemID);
                }
            }

            //填充宝石表
            m_Gems = new Dictionary<int,GemItem>();
            foreach (DataGem data in DataGemManager.Instance.DataList)
            {
                Item instance = null;
                if (m_Items.TryGetValue(data.ItemID, out instance))
                {
                    if (instance != null)
                    {
                        if (!instance.IsGem())
                        {
                            m_Log.Error("Item is not set to Gem type!");
                        }
                        GemItem gem = new GemItem();
                        gem.ItemType = instance.ItemType;
                        gem.Base = instance.Base;
                        gem.Gem = data;
                        if (instance.Base.ID != 0)
                        {
                            m_Items[instance.Base.ID] = gem;
                            m_Gems[instance.Base.ID] = gem;
                        }
                    }
                }
                else
                {
                    m_Log.ErrorFormat("Can't find Gem Id {0} in Items", data.ItemID);
                }
            }
            //填充宠物装备表
            m_PetEquips = new Dictionary<int, PetEquipItem>();
            foreach (DataPetequip data in DataPetequipManager.Instance.DataList)
            {
                Item instance = null;
                // Pet-equipment rows are joined by their own ID rather than an ItemID column, so
                // that ID must equal the base item's ID.
                if (m_Items.TryGetValue(data.ID, out instance))
                {
                    if (instance != null)
                    {
                        if (!instance.IsPetEquip())
                        {
                            m_Log.Error("Item is not set to PetEquip type!");
                        }
                        PetEquipItem petequipitem = new PetEquipItem();
                        petequipitem.ItemType = instance.ItemType;
                        petequipitem.Base = instance.Base;
                        petequipitem.Petequip = data;

                        if (instance.Base.ID != 0)
                        {
                            m_Items[instance.Base.ID] = petequipitem;
                            m_PetEquips[instance.Base.ID] = petequipitem;
                        }
                    }
                }
                else
                {
                    m_Log.ErrorFormat("Can't find PetEquipItem Id {0} in Items", data.ID);
                }
            }

            //填充圣器表
            m_HolyEquips = new Dictionary<int, HolyEquipItem>();
            foreach (DataHolyequip data in DataHolyequipManager.Instance.DataList)
            {
                Item instance = null;
                // Joined by the row's own ID, as with pet equipment.
                if (m_Items.TryGetValue(data.ID, out instance))
                {
                    if (instance != null)
                    {
                        if (!instance.IsHolyEquip())
                        {
                            m_Log.Error("Item is not set to HolyEquip type!");
                        }
                        HolyEquipItem holyequip = new HolyEquipItem();
                        holyequip.ItemType = instance.ItemType;
                        holyequip.Base = instance.Base;
                        holyequip.Holyequip = data;

                        if (instance.Base.ID != 0)
                        {
                            m_Items[instance.Base.ID] = holyequip;
                            m_HolyEquips[instance.Base.ID] = holyequip;
                        }
                    }
                }
                else
                {
                    m_Log.ErrorFormat("Can't find HolyEquipItem Id {0} in Items", data.ID);
                }
            }

            //填充圣技书表
            m_HolySkillBooks = new Dictionary<int, HolySkillBookItem>();
            foreach (DataHolyskillbook data in DataHolyskillbookManager.Instance.DataList)
            {
                Item instance = null;
                // Skill books join through ItemID, like equipment and gems.
                if (m_Items.TryGetValue(data.ItemID, out instance))
                {
                    if (instance != null)
                    {
                        if (!instance.IsHolySkillBook())
                        {
                            m_Log.Error("Item is not set to HolySkillBook type!");
                        }
                        HolySkillBookItem holyskillbook = new HolySkillBookItem();
                        holyskillbook.ItemType = instance.ItemType;
                        holyskillbook.Base = instance.Base;
                        holyskillbook.Holyskillbook = data;

                        if (instance.Base.ID != 0)
                        {
                            m_Items[instance.Base.ID] = holyskillbook;
                            m_HolySkillBooks[instance.Base.ID] = holyskillbook;
                        }
                    }
                }
                else
                {
                    m_Log.ErrorFormat("Can't find HolySkillBookItem Id {0} in Items", data.ItemID);
                }
            }
            // Always reports success; missing or mistyped rows only produce log errors.
            return true;
        }

        /// <summary>
        /// Covers every loaded item; for items found in an extra table the returned object is that
        /// table's subclass.
        /// </summary>
        public Item GetItem(int id)
        {
            if (m_Items.ContainsKey(id))
            {
                return m_Items[id];
            }
            return null;
        }
        
        public PetEquipItem GetPetEquip(int id)
        {
            if (m_PetEquips.ContainsKey(id))
            {
                return m_PetEquips[id];
            }
            return null;
        }

        public HolyEquipItem GetHolyEquip(int id)
        {
            if (m_HolyEquips.ContainsKey(id))
            {
                return m_HolyEquips[id];
            }
            return null;
        }

        public HolySkillBookItem GetHolySkillBook(int id)
        {
            if (m_HolySkillBooks.ContainsKey(id))
            {
                return m_HolySkillBooks[id];
            }
            return null;
        }

        /// <summary>
        /// The cast wraps values above int.MaxValue in the default unchecked context, so 4294967295
        /// is looked up as -1.
        /// </summary>
        public Item GetItem(uint id)
        {
            return GetItem((int)id);
        }

        //通过装备id获取装备
        public EquipItem GetEquip(int id)
        {
            if (m_Equips.ContainsKey(id))
            {
                return m_Equips[id];
            }
            return null;
        }

        //通过宝石Id获取宝石
        public GemItem GetGem(int id)
        {
            if (m_Gems.ContainsKey(id))
            {
                return m_Gems[id];
            }
            return null;
        }

        /// <summary>
        /// Linear search; the returned position is the value the Is* checks compare against.
        /// </summary>
        private byte GetItemTypeByName(string name)
        {
            for (int i = 0; i < ClientConstant.ItemTypeName.Length; ++i)
            {
                if (name == ClientConstant.ItemTypeName[i])
                {
                    return (byte)i;
                }
            }
            // Fallback for unknown names; it equals the code IsOther tests for.
            return 3;
        }
        private byte GetEquipTypeByName(string name)
        {
            for (int i = 0; i < ClientConstant.EquipTypeName.Length;++i )
            {
                if (name == ClientConstant.EquipTypeName[i])
                {
                    return (byte)i;
                }
            }
            // 255 marks an unmatched equipment type; GetEquipTypeLocalName maps it to the last
            // name.
            return 255;
        }

        //通过装备Id获取装备对应的部位
        public int GetEquipPartByEquipId(int id)
        {
            // Repeats the name search on the raw table string instead of reading EquipType, so an
            // unmatched type gives -1 here where EquipType holds 255; a matched type gives the
            // same index in both.
            if (m_Equips.ContainsKey(id))
            {
                EquipItem instance = m_Equips[id];
                for (int index = 0; index < ClientConstant.EquipTypeName.Length; ++index)
                {
                    if (instance.Equip.EquipType == ClientConstant.EquipTypeName[index])
                    {
                        return index;
                    }
                }
            }
            return -1;
        }

        //钻通圣器ID来获取部位
        public int GetHolyEquipPartById(int id)
        {
            // The part is the position of the row's Type in RoleHolyEquip.HolyEquipTypeName;
            // unknown ids or unmatched types give -1.
            HolyEquipItem holyequip = GetHolyEquip(id);
            if (holyequip != null)
            {
                for (int index = 0; index < RoleHolyEquip.HolyEquipTypeName.Length; ++index)
                {
                    if (holyequip.Holyequip.Type == RoleHolyEquip.HolyEquipTypeName[index])
                    {
                        return index;
                    }
                }
            }
            return -1;
        }
    }
}
