/*
 * Builds and drives the item tip panel. Each entry method records what to show in shared fields
 * (m_Type, m_Data, m_Data_Compare, the generators and flags) and then calls ShowTip. ShowTip sends
 * holy equipment to DlgHolyTip, builds the coloured name header, resolves m_Item and makes DlgTip
 * visible. The public Generate* methods read the same fields to stream text lines, buttons, stars,
 * gems and boost lines through callbacks, so they only give meaningful output after an entry
 * method has run. Button handlers act on m_Data and usually close the tip, and confirmation
 * callbacks read m_Data again when the answer arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Data;
using Game.UI.UICommon;
using Game.Logic;
using Game.Common;
using client.protocol;
using Game.Msg;
using Game.UI;

namespace Game
{
    /// <summary>
    /// One shared instance holds the state of a single tip at a time. Every entry method overwrites
    /// m_Type, m_Data and m_Data_Compare, so a second tip replaces the first, and any pending
    /// confirmation box then acts on the new m_Data.
    /// </summary>
    public class TipManager : Singleton<TipManager>
    {
        /// <summary>
        /// Stored in EShowTipType to record how a tip was requested. None is used by most CItemData
        /// and template entry points, Default by the overloads that take an IXUIObject to align to,
        /// ListItem by list clicks and Url by the ShowTipOnUrl overloads.
        /// </summary>
        public enum enumShowTip
        {
            None = 0,
            Default,
            ListItem,
            Url,
            ShortCut,
        }

        #region Private Field
        /// <summary>
        /// Written by ItemDataSpecialButton while buttons are being built and read later by
        /// ButtonClickExchange when the button is clicked. The click therefore uses the exchange
        /// sub-type of the last tip whose buttons were generated. The starting value is Equip,
        /// which is also what "exchange" and "exchange1" set.
        /// </summary>
        ExchangeType m_ExchangeType = ExchangeType.Equip;

        /// <summary>
        /// The index order here is the slot layout of every eight-entry attrs array in this class:
        /// 0 MaxHP, 1 Attack, 2 Destroy, 3 Defense, 4 Hit, 5 Dodge, 6 CriticalOdds, 7
        /// CriticalOddsSub. The switch blocks that fill attrs, GetStringByAttrType and the
        /// random-attribute index in GetEquipFightPower all depend on it. Reordering this array
        /// would print values under the wrong attribute names.
        /// </summary>
        public string[] sAttrTypeArray = new string[]
        {
            "MaxHP", "Attack", "Destroy", "Defense", "Hit", "Dodge", "CriticalOdds", "CriticalOddsSub"
        };
        #endregion

        #region For Lua
        /// <summary>
        /// Zero means the last use was a single, confirmed use. The use-all path stores Time.time
        /// here. OnMsgServerNtfUseItemOver checks for a non-zero value to decide whether to open
        /// the pet star dialog, and then sets it back to zero.
        /// </summary>
        public float m_fBatchUseItemTime;
        #endregion

        #region Public Field
        /// <summary>
        /// The template of the item currently shown. SetTipShow fills it from m_Data, and every
        /// ShowTip(false) sets it back to null, whether or not the tip was visible.
        /// CanGenerateEquipSetAttrInfo reads it, so that check is only meaningful while a tip is
        /// open.
        /// </summary>
        public Item m_Item;
        /// <summary>
        /// Optional callback whose lines GenerateTips appends after the built-in ones. Only the
        /// three-argument OnListClickShowTips sets it, and Reset clears it.
        /// </summary>
        AppendTips m_TipGenerator;
        /// <summary>
        /// When this is non-null, GenerateButtons uses it instead of the built-in button sets. It
        /// is set by the three-argument OnListClickShowTips and by the AppendButtons overload of
        /// ShowTipForCItemData. Other entry points leave it untouched, so it stays in force until
        /// Reset runs on a visible tip's close.
        /// </summary>
        AppendButtons m_ButtonGenerator;
        #endregion

        #region Property
        /// <summary>
        /// Each public entry point assigns this. The private setter means outside code can read how
        /// the tip was requested but cannot change it.
        /// </summary>
        public enumShowTip EShowTipType { get; private set; }
        /// <summary>
        /// Stored only by the five-argument ShowTipOnUrl. The two-argument overload keeps whatever
        /// position and size the last call left here.
        /// </summary>
        public Vector2 UrlLocalPos { get; set; }
        public Vector2 UrlLocalSize { get; set; }
        /// <summary>
        /// The two-argument ShowTipOnUrl returns without doing anything unless an earlier
        /// five-argument call stored an object here. Reset clears it when a visible tip closes.
        /// </summary>
        public GameObject TipGameObj { get; set; }
        /// <summary>
        /// Alignment target given by the align overloads and by both ShowTip overloads that take an
        /// IXUIObject; Reset clears it.
        /// </summary>
        public IXUIObject TipXUIObject { get; set; }

        /// <summary>
        /// Holds an enumDataType value as an int. It selects the branch in GenerateTipHead,
        /// SetTipShow, GenerateTips, GenerateButtons and the star and gem generators. The entry
        /// points pass 0 != m_Type to ShowTip, so a type of 0 closes the tip instead of showing
        /// one.
        /// </summary>
        public int m_Type;
        /// <summary>
        /// The item behind the tip: an Item for ITEM, a CItemData for the item-data types and a
        /// DataRoulette for ROULETTE. Reset never clears it, which is why confirmation handlers can
        /// still read it after the tip has closed.
        /// </summary>
        public object m_Data;
        /// <summary>
        /// True for any m_Data that RoleEquip does not report as worn. Button choice and the
        /// equipment function dialog use it to pick between bag-side and worn-side actions.
        /// </summary>
        public bool IsInBag
        {
            get
            {
                return !RoleEquip.Instance.IsRoleEquip(m_Data);
            }
        }

        /// <summary>
        /// Header text in the form "[colour]name[-]", with "[colour] +N[-]" added when the
        /// equipment is boosted. ButtonClickItemDisplay also puts it into the chat link.
        /// </summary>
        public string Name { get; private set; }
        public Color NameColor { get; private set; }
        /// <summary>
        /// Localised equipment-slot or item-type name. It is left empty for types whose header
        /// branch does not set it, such as BAG non-equipment, DEVIL and other types.
        /// </summary>
        public string TypeName { get; private set; }
        /// <summary>
        /// GenerateTipHead() sets this back to false on every call; only the BAG branch and the
        /// two-item compare overload set it to true.
        /// </summary>
        public bool ShowEquipTag { get; private set; }

        /// <summary>
        /// The list entry that opened the tip. It is handed back to both generators and is null
        /// after Reset or after a non-list entry that clears it.
        /// </summary>
        IXUIListItem m_uiListItem;
        public IXUIListItem UIListItem
        {
            get { return m_uiListItem; }
        }

        /// <summary>
        /// Coloured name of the comparison item, filled by GenerateCompareTipHead or by the
        /// two-item compare overload.
        /// </summary>
        public string Name_Compare { get; private set; }
        public bool ShowCompareEquipTag { get; private set; }
        /// <summary>
        /// True exactly when m_Data_Compare is non-null. GenerateTipHead reads it right after
        /// GenerateCompareTipHead, which is the method that fills m_Data_Compare.
        /// </summary>
        public bool CanGenerateCompareTip
        {
            get { return !(null == m_Data_Compare); }
        }
        /// <summary>
        /// Entry points that allow buttons set this to true: both list-click overloads with
        /// buttons, the shortcut entry, the AppendButtons overload and the four-argument ShowTip.
        /// All the others set it to false.
        /// </summary>
        public bool CanGenerateButtons { get; private set; }
        /// <summary>
        /// Only the shortcut entry sets this, and only Reset clears it. While it is set,
        /// GenerateCompareTipHead builds a comparison even when the bag and auction dialogs are
        /// closed.
        /// </summary>
        bool m_ShowShortCut = false;
        /// <summary>
        /// The worn item in the same equipment slot, found by GenerateCompareTipHead, or the first
        /// argument of the two-item compare overload. Every other entry point clears it before
        /// showing.
        /// </summary>
        object m_Data_Compare;
        /// <summary>
        /// Unlike ShowEquipTag, which GenerateTipHead fixes per data type, this asks RoleEquip live
        /// each time it is read.
        /// </summary>
        public bool CanShowEquipTag
        {
            get
            {
                return RoleEquip.Instance.IsRoleEquip(m_Data);
            }
        }

        public bool CanShowCompareEquipTag
        {
            get
            {
                return RoleEquip.Instance.IsRoleEquip(m_Data_Compare);
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Case-sensitive exact match on the same eight names as sAttrTypeArray. For example,
        /// "Destroy" gives WM_ATTR_TYPE_BREAK. Any other text, including null, falls to the default
        /// branch and yields WM_ATTR_TYPE_MAX.
        /// </summary>
        public static eAttrType GetAttrTypeByString(string strType)
        {
            switch (strType)
            {
                case "MaxHP":
                    return eAttrType.WM_ATTR_TYPE_MAXHP;
                case "Attack":
                    return eAttrType.WM_ATTR_TYPE_ATTACK;
                case "Destroy":
                    return eAttrType.WM_ATTR_TYPE_BREAK;
                case "Defense":
                    return eAttrType.WM_ATTR_TYPE_DEFENSE;
                case "Hit":
                    return eAttrType.WM_ATTR_TYPE_HIT;
                case "Dodge":
                    return eAttrType.WM_ATTR_TYPE_DODGE;
                case "CriticalOdds":
                    return eAttrType.WM_ATTR_TYPE_CRIT;
                case "CriticalOddsSub":
                    return eAttrType.WM_ATTR_TYPE_CRITSUB;
                default:
                    return eAttrType.WM_ATTR_TYPE_MAX;
            }
        }

        /// <summary>
        /// Reverse of the array order: 1 gives "Attack" and 7 gives "CriticalOddsSub". A type of 8
        /// or more returns the literal text "null", which callers then pass on as an attribute name
        /// that matches nothing.
        /// </summary>
        public string GetStringByAttrType(int type)
        {
            if (type < sAttrTypeArray.Length)
            {
                return sAttrTypeArray[type];
            }
            else
            {
                return "null";
            }
        }
        /// <summary>
        /// Clears presentation state and both generators, but keeps m_Type, m_Data, m_Item,
        /// EShowTipType, the tag flags and CanGenerateButtons. Handlers that run after the tip
        /// closes depend on m_Data still being there.
        /// </summary>
        void Reset()
        {
            m_ShowShortCut = false;
            m_uiListItem = null;
            m_TipGenerator = null;
            m_ButtonGenerator = null;
            m_Data_Compare = null;
            Name = string.Empty;
            NameColor = Color.white;
            TypeName = string.Empty;
            Name_Compare = string.Empty;
            TipXUIObject = null;
            TipGameObj = null;
        }

        /// <summary>
        /// Plain tip for an owned item: no buttons and no preset comparison. It returns false only
        /// for null input. GenerateTipHead may still fill m_Data_Compare if a worn item in the same
        /// slot qualifies.
        /// </summary>
        public bool ShowTipForCItemData(CItemData itemData)
        {
            if (null == itemData)
            {
                return false;
            }

            EShowTipType = enumShowTip.None;
            m_Type = (int)enumDataType.CITEMDATA;
            m_Data = itemData;
            CanGenerateButtons = false;
            m_Data_Compare = null;
            m_uiListItem = null;
            ShowEquipTag = false;

            ShowTip(true);
            return true;
        }

        /// <summary>
        /// Tip opened from the quick-use shortcut. Holy equipment goes straight to DlgHolyTip with
        /// source Bag and returns true without touching any shared state.
        /// </summary>
        public bool ShowTipForCItemDataForShortCut(CItemData itemData)
        {
            if (null == itemData)
            {
                return false;
            }
            if (RoleHolyEquip.Instance.IsHolyEquip(itemData))
            {
                DlgHolyTip.singleton.ShowTip(itemData, TipSourceEnum.Bag);
                return true;
            }
            // This must be set before ShowTip so that GenerateCompareTipHead, which checks it,
            // compares against worn gear even with the bag dialog closed.
            m_ShowShortCut = true;
            EShowTipType = enumShowTip.None;
            m_Type = (int)enumDataType.CITEMDATA;
            m_Data = itemData;
            CanGenerateButtons = true;
            m_Data_Compare = null;
            m_uiListItem = null;
            ShowEquipTag = false;

            ShowTip(true);
            return true;
        }

        /// <summary>
        /// Same as the single-argument overload, except it records alignObj as TipXUIObject and
        /// sets the Default request type.
        /// </summary>
        public bool ShowTipForCItemData(CItemData itemData, IXUIObject alignObj)
        {
            if (null == itemData)
            {
                return false;
            }

            EShowTipType = enumShowTip.Default;
            TipXUIObject = alignObj;
            m_Type = (int)enumDataType.CITEMDATA;
            m_Data = itemData;
            CanGenerateButtons = false;
            m_Data_Compare = null;
            m_uiListItem = null;
            ShowEquipTag = false;

            ShowTip(true);
            return true;
        }

        /// <summary>
        /// 装备比较
        /// </summary>
        public bool ShowTipForCItemData(CItemData itemData1, CItemData itemData2)
        {
            if (null == itemData1 || null == itemData2)
            {
                return false;
            }
            EShowTipType = enumShowTip.None;
            m_Type = (int)enumDataType.CITEMDATA;
            ShowEquipTag = true;
            ShowCompareEquipTag = false;
            CanGenerateButtons = false;

            // m_Data is assigned before the header is built, because GenerateTipHead(Item) reads
            // m_Data as CItemData to add the boost suffix for the CITEMDATA type.
            m_Data = itemData2;
            Item itemCsv = ItemManager.Instance.GetItem((int)itemData2.m_oItemBase.m_dwItemID);
            GenerateTipHead(itemCsv);

            m_Data_Compare = itemData1;
            // GetNameByItemData adds the boost suffix for boosted equipment, so both headers show
            // the same kind of text.
            Name_Compare = GetNameByItemData(itemData1);

            SetTipShow();
            return true;
        }
        /// <summary>
        /// If the item table has no entry for the ID, ShowTipForItemCsv receives null and returns
        /// false.
        /// </summary>
        public bool ShowTipForItemID(int id)
        {
            return ShowTipForItemCsv(ItemManager.Instance.GetItem(id));
        }
        /// <summary>
        /// Template-only tip (ITEM) with no owned instance, so no boost suffix, comparison or
        /// buttons. Holy templates are still sent to DlgHolyTip by ShowTip.
        /// </summary>
        public bool ShowTipForItemCsv(Item item)
        {
            if (null == item)
            {
                return false;
            }

            EShowTipType = enumShowTip.None;
            m_Type = (int)enumDataType.ITEM;
            m_Data = item;
            ShowEquipTag = false;
            ShowCompareEquipTag = false;
            CanGenerateButtons = false;
            m_Data_Compare = null;

            ShowTip(true);
            return true;
        }

        /// <summary>
        /// Installs appendButtons so that GenerateButtons uses it instead of the built-in sets. It
        /// always returns true, and m_uiListItem keeps whatever value it last had, which is null
        /// after a Reset.
        /// </summary>
        public bool ShowTipForCItemData(CItemData itemData, AppendButtons appendButtons)
        {
            m_Type = (int)enumDataType.CITEMDATA;
            EShowTipType = enumShowTip.None;
            m_Data = itemData;
            m_Data_Compare = null;
            m_ButtonGenerator = appendButtons;
            CanGenerateButtons = true;
            ShowEquipTag = false;

            ShowTip(true);
            return true;
        }
        #endregion

        #region For ListItem
        /// <summary>
        /// Wraps the item name in quality-colour markup, for example "[c]Potion[-]" where c is the
        /// colour Define.GetColorByQuality returns. Null input gives an empty string.
        /// </summary>
        public String GetNameByItemCsv(Item item)
        {
            if (null != item)
            {
                string qualityColor = Define.GetColorByQuality(item);
                return string.Format("[{0}]{1}[-]", qualityColor, item.Base.ItemName);
            }
            return string.Empty;
        }

        /// <summary>
        /// With bContainQuality the name is coloured through GetNameByItemCsv; without it the raw
        /// name is returned. An ID with no table entry gives an empty string.
        /// </summary>
        public string GetNameByItemID(int itemID, bool bContainQuality)
        {
            Item item = ItemManager.Instance.GetItem(itemID);
            if (null != item)
            {
                if (bContainQuality)
                {
                    return GetNameByItemCsv(item);
                }
                else
                {
                    return item.Base.ItemName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Looks up the template from the owned item and builds the coloured name. For boosted
        /// equipment it adds a suffix: boost level 5 gives "[c]Sword[-][c] +5[-]". It returns an
        /// empty string when the data is null or the template is missing.
        /// </summary>
        public string GetNameByItemData(CItemData itemData)
        {
            if (null == itemData)
            {
                return string.Empty;
            }
            string strName = string.Empty;

            Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);

            if (null != itemCsv)
            {
                string qualityColor = Define.GetColorByQuality(itemCsv);
                strName = string.Format("[{0}]{1}[-]", qualityColor, itemCsv.Base.ItemName);

                if(itemCsv.IsEquip())
                {
                    ItemDetail_Equip detailEquip = itemData.m_oItemDetail as ItemDetail_Equip;
                    if (null != detailEquip && detailEquip.m_btBoostLvl != 0)
                    {
                        strName += string.Format("[{0}] +{1}[-]", qualityColor, detailEquip.m_btBoostLvl);
                    }
                }
            }

            return strName;
        }
        #endregion

        #region For Lua
        /// <summary>
        /// Installs both generators before delegating. Even when the inner call returns false for a
        /// null list item, this returns true and leaves the generators installed.
        /// </summary>
        public bool OnListClickShowTips(IXUIListItem uiListItem, AppendTips appendTips, AppendButtons appendButtons)
        {
            m_TipGenerator = appendTips;
            m_ButtonGenerator = appendButtons;
            OnListClickShowTips(uiListItem);

            return true;
        }

        /// <summary>
        /// Shows a tip for a clicked list entry, taking type and data from the entry and allowing
        /// buttons. It returns false only when uiListItem is null.
        /// </summary>
        public bool OnListClickShowTips(IXUIListItem uiListItem)
        {
            if (null == uiListItem)
            {
                return false;
            }
            EShowTipType = enumShowTip.ListItem;
            m_uiListItem = uiListItem;
            m_Type = uiListItem.DataType;
            m_Data = uiListItem.Data;
            m_Data_Compare = null;
            CanGenerateButtons = true;
            // When the entry's data type is 2 and its data is holy equipment, DlgHolyTip with
            // source None handles it instead, and the shared state set above stays as assigned.
            if (m_Type == 2)
            {
                CItemData data = m_Data as CItemData;
                if (data != null && RoleHolyEquip.Instance.IsHolyEquip(data))
                {
                    DlgHolyTip.singleton.ShowTip(data, TipSourceEnum.None);
                    return true;
                }
            }
            // A list entry with data type 0 closes any open tip instead of showing one.
            ShowTip(0 != m_Type);
            return true;
        }

        /// <summary>
        /// Same flow as OnListClickShowTips but with CanGenerateButtons false. It leaves the
        /// generators as they were, so generators installed by an earlier three-argument call still
        /// apply.
        /// </summary>
        public bool OnListClickShowTipsWithoutButtons(IXUIListItem uiListItem)
        {
            if (null == uiListItem)
            {
                return false;
            }

            EShowTipType = enumShowTip.ListItem;
            m_uiListItem = uiListItem;
            m_Type = uiListItem.DataType;
            m_Data = uiListItem.Data;
            m_Data_Compare = null;
            CanGenerateButtons = false;
            if (m_Type == 2)
            {
                CItemData data = m_Data as CItemData;
                if (data != null && RoleHolyEquip.Instance.IsHolyEquip(data))
                {
                    DlgHolyTip.singleton.ShowTip(data, TipSourceEnum.None);
                    return true;
                }
            }
            ShowTip(0 != m_Type);
            return true;
        }

        /// <summary>
        /// Tip for a link in text. It stores the host object and the local rectangle for placement;
        /// a null host object makes the call do nothing.
        /// </summary>
        public void ShowTipOnUrl(int type, object data, GameObject obj, Vector2 localPos, Vector2 localSize)
        {
            if (null == obj)
            {
                return;
            }

            EShowTipType = enumShowTip.Url;
            m_Type = type;
            m_Data = data;
            m_Data_Compare = null;
            CanGenerateButtons = false;
            TipGameObj = obj;
            UrlLocalPos = localPos;
            UrlLocalSize = localSize;
            ShowTip(0 != m_Type);
        }

        /// <summary>
        /// Reuses the host object, position and size stored by the last five-argument call. It does
        /// nothing if no host object has been stored yet.
        /// </summary>
        public void ShowTipOnUrl(int type, object data)
        {
            if (null == TipGameObj)
            {
                return;
            }
            EShowTipType = enumShowTip.Url;
            m_Type = type;
            m_Data = data;
            m_Data_Compare = null;
            CanGenerateButtons = false;
            ShowTip(0 != m_Type);
        }

        /// <summary>
        /// General entry that lets the caller choose the request type. Buttons are allowed, and any
        /// earlier list item is dropped.
        /// </summary>
        public void ShowTip(enumShowTip type, enumDataType dataType, object data, IXUIObject tipXUIObject)
        {
            EShowTipType = type;
            m_uiListItem = null;
            m_Type = (int)dataType;
            m_Data = data;
            TipXUIObject = tipXUIObject;
            m_Data_Compare = null;
            CanGenerateButtons = true;
            ShowTip(0 != m_Type);
        }

        /// <summary>
        /// Like the four-argument form but fixed to Default and without buttons.
        /// </summary>
        public void ShowTip(enumDataType dataType, object data, IXUIObject tipXUIObject)
        {
            EShowTipType = enumShowTip.Default;
            m_uiListItem = null;
            m_Type = (int)dataType;
            m_Data = data;
            TipXUIObject = tipXUIObject;
            m_Data_Compare = null;
            CanGenerateButtons = false;
            ShowTip(0 != m_Type);
        }

        private void ShowTip(int type, object data)
        {
            m_Type = type;
            m_Data = data;
            m_Data_Compare = null;

            ShowTip(0 != m_Type);
        }

        /// <summary>
        /// With false, DlgTip is closed and Reset runs only if the tip was visible; m_Item is
        /// cleared in both cases. With true, holy templates are redirected, nothing is shown while
        /// the number-input dialog is open, and otherwise the header is built and DlgTip is made
        /// visible.
        /// </summary>
        public void ShowTip(bool show)
        {
            if (show == false)
            {
                if (DlgTip.singleton.IsVisible())
                {
                    DlgTip.singleton.CloseTip();
                    Reset();
                }
                m_Item = null;
                return;
            }
            //神器tip单独处理
            if (m_Type == (int)enumDataType.ITEM)
            {
                // Only templates (ITEM) are checked here; owned holy items are redirected earlier
                // by the list-click and shortcut entry points. Reset runs afterwards so that no
                // half-built DlgTip state stays behind.
                Item item = m_Data as Item;
                if (item != null && item.IsHolyEquip())
                {
                    DlgHolyTip.singleton.ShowTipForItemCsv(item as HolyEquipItem);
                    Reset();
                    return;
                }
            }
            //为了当数量太大，需要弹出数量输入框时，此时不应该显示tip。
            if (DlgInputNumber.singleton.IsVisible())
            {
                // The fields set by the caller stay assigned even though nothing is shown, so a
                // later Generate* call would still read them.
                return;
            }

            // The header result is not checked, so SetTipShow runs and DlgTip becomes visible even
            // when the header could not be built.
            GenerateTipHead();

            SetTipShow();
        }

        /// <summary>
        /// Resolves m_Item: directly for ITEM, and through the item table for CITEMDATA, BAG and
        /// DEVIL. For EQUIP, Holy and all other types m_Item stays null, so
        /// CanGenerateEquipSetAttrInfo reports false for them.
        /// </summary>
        private void SetTipShow()
        {
            m_Item = null;
            switch (m_Type)
            {
                case (int)enumDataType.ITEM:
                    m_Item = m_Data as Item;
                    break;
                case (int)enumDataType.CITEMDATA:
                case (int)enumDataType.BAG:
                case (int)enumDataType.DEVIL:
                    {
                        CItemData itemData = m_Data as CItemData;
                        if (null != itemData)
                        {
                            m_Item = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);
                        }
                    }
                    break;
            }
            DlgTip.singleton.SetVisible(true);
        }

        /// <summary>
        /// Builds Name, TypeName and the two tag flags for the current m_Type. It returns false
        /// when the data does not have the expected class, and true otherwise, including for types
        /// with no branch here.
        /// </summary>
        private bool GenerateTipHead()
        {
            ShowEquipTag = false;
            ShowCompareEquipTag = false;
            switch (m_Type)
            {
                case (int)enumDataType.ITEM:
                    {
                        Item itemCsv = m_Data as Item;
                        GenerateTipHead(itemCsv);
                        break;
                    }
                case (int)enumDataType.CITEMDATA:
                case (int)enumDataType.EQUIP:
                case (int)enumDataType.Holy:
                    {
                        CItemData itemData = m_Data as CItemData;
                        if (null == itemData)
                        {
                            return false;
                        }
                        Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);
                        GenerateTipHead(itemCsv);
                        // The order matters: GenerateCompareTipHead fills m_Data_Compare, and
                        // CanGenerateCompareTip reads it afterwards. The && also stops
                        // CanGenerateCompareTip from being read when no comparison was built.
                        ShowCompareEquipTag = GenerateCompareTipHead() && CanGenerateCompareTip;
                    }
                    break;
                case (int)enumDataType.BAG:
                    {
                        CItemData itemData = m_Data as CItemData;
                        if (null == itemData)
                        {
                            return false;
                        }
                        Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);
                        GenerateTipHead(itemCsv);
                        // The bag-slot type always shows the equipped tag, whatever RoleEquip
                        // reports.
                        ShowEquipTag = true;
                    }
                    break;
                case (int)enumDataType.DEVIL:
                    {
                        CItemData itemData = m_Data as CItemData;
                        if (itemData == null)
                        {
                            return false;
                        }
                        // The devil type needs an equipment detail block; without it no header is
                        // built and the method returns false.
                        ItemDetail_Equip detailEquip = itemData.m_oItemDetail as ItemDetail_Equip;
                        if (null == detailEquip)
                        {
                            return false;
                        }
                        Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);
                        GenerateTipHead(itemCsv);
                        // The suffix is added here because GenerateTipHead(Item) has no DEVIL case
                        // and so never appends the boost for this type.
                        if (detailEquip.m_btBoostLvl != 0)
                        {
                            Name += string.Format("[{0}] +{1}[-]", Define.GetColorByQuality(itemCsv), detailEquip.m_btBoostLvl);
                        }
                        ShowCompareEquipTag = GenerateCompareTipHead() && CanGenerateCompareTip;
                    }
                    break;

                case (int)enumDataType.ROULETTE:
                    {
                        // Roulette entries take their name and type line straight from
                        // DataRoulette, with no quality colour. A null data object leaves the
                        // earlier Name and TypeName in place.
                        DataRoulette data = m_Data as DataRoulette;
                        if (null != data)
                        {
                            Name = data.Name;
                            TypeName = data.Tip;
                        }
                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// Does not depend on m_Type or m_Data; it returns the coloured name and boost suffix for
        /// any owned item. It also overwrites TypeName as a side effect: the slot name for
        /// equipment, empty otherwise.
        /// </summary>
        public string GenerateTipHead(CItemData itemData)
        {
            string strName = "";
            if (null != itemData)
            {
                Item itemCsv = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
                string qualityColor = Define.GetColorByQuality(itemCsv);
                strName = string.Format("[{0}]{1}[-]", qualityColor, itemCsv.Base.ItemName);
                TypeName = string.Empty;

                if (itemCsv.IsEquip())
                {
                    EquipItem equipItem = itemCsv as EquipItem;
                    if (equipItem != null)
                    {
                        TypeName = equipItem.GetEquipTypeLocalName();

                        ItemDetail_Equip detailEquip = itemData.m_oItemDetail as ItemDetail_Equip;
                        if (null != detailEquip && detailEquip.m_btBoostLvl != 0)
                        {
                            strName += string.Format("[{0}] +{1}[-]", qualityColor, detailEquip.m_btBoostLvl);
                        }
                    }
                }
            }
            return strName;
        }

        /// <summary>
        /// Sets Name from the template and clears TypeName, then refines both by m_Type. It reads
        /// m_Data as CItemData to find the boost level, so m_Data must already hold the item before
        /// this is called.
        /// </summary>
        private bool GenerateTipHead(Item itemCsv)
        {
            if (null == itemCsv)
            {
                return false;
            }
            string qualityColor = Define.GetColorByQuality(itemCsv);
            Name = string.Format("[{0}]{1}[-]", qualityColor, itemCsv.Base.ItemName);
            TypeName = string.Empty;

            // The boost suffix is only added when m_Data is a CItemData with a non-zero boost
            // level. For the ITEM type m_Data is a template, so no suffix appears.
            switch (m_Type)
            {
                case (int)enumDataType.ITEM:
                case (int)enumDataType.CITEMDATA:
                case (int)enumDataType.MAIL:
                case (int)enumDataType.EQUIP:
                case (int)enumDataType.Holy:
                    {
                        if (itemCsv.IsEquip())
                        {
                            EquipItem equipItem = itemCsv as EquipItem;
                            if (equipItem != null)
                            {
                                TypeName = equipItem.GetEquipTypeLocalName();

                                CItemData itemData = m_Data as CItemData;
                                if (null != itemData)
                                {
                                    ItemDetail_Equip detailEquip = itemData.m_oItemDetail as ItemDetail_Equip;
                                    if (null != detailEquip && detailEquip.m_btBoostLvl != 0)
                                    {
                                        Name += string.Format("[{0}] +{1}[-]", qualityColor, detailEquip.m_btBoostLvl);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Non-equipment of these types shows its item-type name; BAG
                            // non-equipment keeps an empty TypeName.
                            TypeName = itemCsv.GetItemTypeLocalName();
                        }
                        break;
                    }
                case (int)enumDataType.BAG:
                    {
                        if(itemCsv.IsEquip())
                        {
                            EquipItem equipItem = itemCsv as EquipItem;
                            if (equipItem != null)
                            {
                                TypeName = equipItem.GetEquipTypeLocalName();

                                CItemData itemData = m_Data as CItemData;
                                if (null != itemData)
                                {
                                    ItemDetail_Equip detailEquip = itemData.m_oItemDetail as ItemDetail_Equip;
                                    if (detailEquip.m_btBoostLvl != 0)
                                    {
                                        Name += string.Format("[{0}] +{1}[-]", qualityColor, detailEquip.m_btBoostLvl);
                                    }
                                }
                            }
                        }
                    }
                    break;
            }

            return true;
        }
        #endregion

        #region For Lua
        /// <summary>
        /// Streams the body lines for the current m_Type to action. The built-in lines come first,
        /// then any lines from m_TipGenerator when it returns true. Types with no branch produce
        /// only generator lines. It always returns true.
        /// </summary>
        public bool GenerateTips(System.Action<string> action)
        {
            switch (m_Type)
            {
                case (int)enumDataType.ITEM: ItemCsvTip(action); break;
                case (int)enumDataType.CITEMDATA:
                case (int)enumDataType.EQUIP:
                case (int)enumDataType.Holy: ItemDataTip(action); break;
                case (int)enumDataType.MAIL: MailItemDataTip(action); break;
                case (int)enumDataType.BAG:
                case (int)enumDataType.DEVIL: EquipPartTip(action); break;
                case (int)enumDataType.SKILL: SkillTip(action); break;
            }
            // The generator receives the list entry that opened the tip, which is null for
            // non-list entry points.
            if(m_TipGenerator != null)
            {
                List<string> outList = null;
                if(m_TipGenerator.Invoke(m_uiListItem, out outList))
                {
                    foreach(var i in outList)
                    {
                        action(i);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Finds the worn item in the same slot as the shown equipment, sets Name_Compare and
        /// m_Data_Compare, and returns true. Only CITEMDATA and DEVIL can succeed; EQUIP, Holy and
        /// every other type return false.
        /// </summary>
        private bool GenerateCompareTipHead()
        {
            // A comparison is built only while the bag or auction dialog is open, or when the tip
            // came from the shortcut entry.
            if (DlgBag.singleton.IsVisible() == false &&
                DlgAuction.singleton.IsVisible() == false &&
                m_ShowShortCut == false)
            {
                return false;
            }

            // While gems are being inlaid, the comparison is suppressed, matching EquipPartTip
            // showing only gem lines in that state.
            if (DlgGemInlay.singleton.IsVisible())
            {
                return false;
            }

            if (m_Type == (int)enumDataType.CITEMDATA && null != m_Data)
            {
                CItemData itemData = m_Data as CItemData;
                if (null == itemData)
                {
                    return false;
                }
                Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);
                if ( null == itemCsv || !itemCsv.IsEquip())
                {
                    return false;
                }

                EquipItem equipCsv = ItemManager.Instance.GetEquip(itemCsv.Base.ID);
                if (null == equipCsv)
                {
                    return false;
                }
                // If nothing is worn in the slot, no comparison is made and m_Data_Compare stays
                // null.
                CItemData itemDataRole = RoleEquip.Instance.GetEquip(equipCsv.EquipType);
                if (null == itemDataRole)
                {
                    return false;
                }

                Item itemCsvRole = ItemManager.Instance.GetItem(itemDataRole.m_oItemBase.m_dwItemID);
                string qualityColor = Define.GetColorByQuality(itemCsvRole);
                Name_Compare = string.Format("[{0}]{1}[-]", qualityColor, itemCsvRole.Base.ItemName);
                ItemDetail_Equip detailEquipRole = itemDataRole.m_oItemDetail as ItemDetail_Equip;
                if (null != detailEquipRole && detailEquipRole.m_btBoostLvl != 0)
                {
                    Name_Compare += string.Format("[{0}] +{1}[-]", qualityColor, detailEquipRole.m_btBoostLvl);
                }

                // Storing the worn item here is what makes CanGenerateCompareTip true and lets
                // GenerateCompareTips and the compare star and gem generators run.
                m_Data_Compare = itemDataRole;
                return true;
            }
            else if (m_Type == (int)enumDataType.DEVIL && null != m_Data)
            {
                // The devil branch looks up equipment directly by item ID and does not test
                // IsEquip first. A missing equipment template returns false.
                CItemData itemData = m_Data as CItemData;
                if (null == itemData)
                {
                    return false;
                }
                EquipItem equipCsv = ItemManager.Instance.GetEquip((int)itemData.m_oItemBase.m_dwItemID);
                if (null == equipCsv)
                {
                    return false;
                }
                CItemData itemDataRole = RoleEquip.Instance.GetEquip(equipCsv.EquipType);
                if (null == itemDataRole)
                {
                    return false;
                }

                ItemDetail_Equip detailEquipRole = itemDataRole.m_oItemDetail as ItemDetail_Equip;

                Item itemCsvRole = ItemManager.Instance.GetItem(itemDataRole.m_oItemBase.m_dwItemID);
                string qualityColor = Define.GetColorByQuality(itemCsvRole);
                Name_Compare = string.Format("[{0}]{1}[-]", qualityColor, itemCsvRole.Base.ItemName);
                if (detailEquipRole.m_btBoostLvl != 0)
                {
                    Name_Compare += string.Format("[{0}] +{1}[-]", qualityColor, detailEquipRole.m_btBoostLvl);
                }

                m_Data_Compare = itemDataRole;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the comparison column from m_Data_Compare. The icon, fight power, base info and
        /// prefix lines go to DlgTip's compare slots, the attribute lines to action and the set
        /// lines to AddCompareEquipSetString. Non-equipment comparison data shows nothing but still
        /// returns true.
        /// </summary>
        public bool GenerateCompareTips(System.Action<string> action)
        {
            CItemData itemData = m_Data_Compare as CItemData;
            if (null == itemData)
            {
                return false;
            }
            Item itemCsv = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
            if (null == itemCsv)
            {
                return false;
            }

            if (itemCsv.IsEquip())
            {
                EquipItem equipCsv = ItemManager.Instance.GetEquip(itemCsv.Base.ID);
                if (null == equipCsv)
                {
                    return false;
                }

                CItemData itemDataRole = itemData;
                if (null != itemDataRole)
                {
                    // The calculator is reset first because ShowEquipWhiteAttrInfo adds each base
                    // value to it; without the reset, the main tip's totals would carry into the
                    // comparison.
                    FightPowerCalculator.Instance.Reset();

                    // 当前装备
                    DlgTip.singleton.SetCompareItemIcon(itemCsv);
                    DlgTip.singleton.ShowCompareFightPower(itemDataRole);
                    DlgTip.singleton.ShowCompareBaseInfo(itemDataRole);
                    ShowPrefixInfo(itemDataRole, DlgTip.singleton.AddTrifleInfoInCompareTip, false);
                    ShowEquipWhiteAttrInfo(itemDataRole, action);
                    ShowEquipRandomAttrInfo(itemDataRole, action);
                    ShowEquipStarAttrInfo(itemDataRole, action);
                    ShowEquipGemAttrInfo(itemDataRole, action);
                    ShowItemExpireTime(itemDataRole, action);
                    ShowEquipSetAttrInfo(itemDataRole, DlgTip.singleton.AddCompareEquipSetString);
                }
            }

            return true;
        }

        /// <summary>
        /// Body for a template-only item. DlgTip receives the icon, fight power and base info, then
        /// the description or attribute lines, the suffix and the set bonuses. It returns false
        /// when m_Data is not an Item.
        /// </summary>
        private bool ItemCsvTip(System.Action<string> action)
        {
            Item itemCsv = m_Data as Item;
            if (null == itemCsv)
            {
                return false;
            }

            DlgTip.singleton.SetItemIcon(itemCsv);
            DlgTip.singleton.ShowFightPower(itemCsv);
            DlgTip.singleton.ShowBaseInfo(itemCsv);
            ShowBaseAttrInfoIfNeed(itemCsv, action);
            ShowItemCsvSuffix(itemCsv, action);
            ShowEquipSetInfo(itemCsv, DlgTip.singleton.AddEquipSetString);

            return true;
        }

        /// <summary>
        /// Lists the set bonuses for a template. The worn count is fixed at 1 because no owned
        /// instance exists. It returns false for null input, non-equipment, a missing equipment
        /// template or a set ID of 0.
        /// </summary>
        public bool ShowEquipSetInfo(Item item, System.Action<string> action)
        {
            if (null == item)
            {
                return false;
            }

            if (!item.IsEquip())
            {
                return false;
            }

            EquipItem itemCsv = ItemManager.Instance.GetEquip(item.Base.ID);
            if (null == itemCsv)
            {
                return false;
            }

            if(itemCsv.Equip.SetID == 0)
            {
                return false;
            }

            List<DataEquipset> array = DataEquipsetManager.Instance.GetDataListBySetID(itemCsv.Equip.SetID);
            if (array.Count > 0)
            {
                // 首先显示套装名称
                int num = 1;
                // First the set name with count over set size: a set of 4 shows "Name (1/4)".
                action.Invoke(Function.GetColoredString(string.Format("{0} ({1}/{2})", array[0].SetName, num, array[0].SetNum), "00ff00"));

                // 显示每一条属性加成
                for (int i = 0; i < array.Count; i++)
                {
                    string strColor = "9c9379";
                    // A bonus row is coloured "00ff00" once num reaches its NeedSetNum and
                    // "9c9379" otherwise. With num fixed at 1, only rows that need one piece get
                    // the first colour.
                    if (num >= array[i].NeedSetNum)
                    {
                        strColor = "00ff00";
                    }

                    string strDescrip = string.Empty;
                    // Percentage attributes store hundredths, so a stored 250 is shown as "+2.5%";
                    // other attributes are shown as stored.
                    if (Define.NeedShowPercentValue(array[i].Attr))
                    {
                        strDescrip = string.Format("    {0} +{1}%{2}", Define.GetAttrLocalName(array[i].Attr), array[i].AttrValue * 0.01f, string.Format(LocalString.Instance.Get("EquipSet_Activate_NeedCount"), array[i].NeedSetNum));
                    }
                    else
                    {
                        strDescrip = string.Format("    {0} +{1}{2}", Define.GetAttrLocalName(array[i].Attr), array[i].AttrValue, string.Format(LocalString.Instance.Get("EquipSet_Activate_NeedCount"), array[i].NeedSetNum));
                    }

                    action.Invoke(Function.GetColoredString(strDescrip, strColor));
                }
            }
            
            return true;
        }

        /// <summary>
        /// Owned item body. Equipment goes to EquipPartTip; other items get icon, fight power, base
        /// info, description or attributes, the suffix and the expiry line.
        /// </summary>
        private bool ItemDataTip(System.Action<string> action)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return false;
            }

            Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);

            if (null == itemCsv)
            {
                return false;
            }

            if (itemCsv.IsEquip())
            {
                return EquipPartTip(action);
            }
            else
            {
                DlgTip.singleton.SetItemIcon(itemCsv);
                DlgTip.singleton.ShowFightPower(itemData);
                DlgTip.singleton.ShowBaseInfo(itemData);
                ShowBaseAttrInfoIfNeed(itemCsv, action);
                ShowBlueAttrInfoIfNeed(itemData, action);
                ShowItemCsvSuffix(itemCsv, action);
                ShowItemExpireTime(itemData, action);
            }

            return true;
        }
        private bool MailItemDataTip(System.Action<string> action)
        {
            return true;
        }

        /// <summary>
        /// Full body for owned equipment. It resets the fight power calculator and then adds base,
        /// random, star and gem attributes, the expiry time and set bonuses. It returns false when
        /// m_Data is not a CItemData or has no equipment template.
        /// </summary>
        private bool EquipPartTip(System.Action<string> action)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return false;
            }

            EquipItem itemCsv = ItemManager.Instance.GetEquip((int)itemData.m_oItemBase.m_dwItemID);
            if (null == itemCsv)
            {
                return false;
            }

            FightPowerCalculator.Instance.Reset();
            DlgTip.singleton.SetItemIcon(itemCsv);
            DlgTip.singleton.ShowFightPower(itemData);
            DlgTip.singleton.ShowBaseInfo(itemData);
            // With the gem inlay dialog open, only the gem section is shown, which keeps the tip
            // focused on inlay.
            if (DlgGemInlay.singleton.IsVisible())
            {
                ShowEquipGemAttrInfo(itemData, action);
            }
            else
            {
                ShowEquipWhiteAttrInfo(itemData, action);
                ShowEquipRandomAttrInfo(itemData, action);
                ShowEquipStarAttrInfo(itemData, action);
                ShowEquipGemAttrInfo(itemData, action);
                ShowItemExpireTime(itemData, action);
                ShowEquipSetAttrInfo(itemData, DlgTip.singleton.AddEquipSetString);
            }

            return true;
        }

        /// <summary>
        /// True when the shown template is equipment that belongs to a set (SetID not 0). It
        /// depends on m_Item, so it is false after the tip closes or for types that SetTipShow does
        /// not resolve.
        /// </summary>
        public bool CanGenerateEquipSetAttrInfo()
        {
            if (null != m_Item && m_Item.IsEquip())
            {
                EquipItem itemCsv = ItemManager.Instance.GetEquip(m_Item.Base.ID);
                if (null != itemCsv)
                {
                    return !(itemCsv.Equip.SetID == 0);
                }
            }
            return false;
        }

        /// <summary>
        /// Same set test for the comparison item, looked up directly from m_Data_Compare rather
        /// than through m_Item.
        /// </summary>
        public bool CanGenerateCompareEquipSetAttrInfo()
        {
            if(null != m_Data_Compare)
            {
                CItemData data = m_Data_Compare as CItemData;
                if(null != data)
                {
                    EquipItem itemCsv = ItemManager.Instance.GetEquip((int)data.m_oItemBase.m_dwItemID);
                    if (null != itemCsv && itemCsv.Equip.SetID != 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the lines shown at the top of a comparison column: tradability, then either the
        /// equipment grade, level and profession lines or, for other items, a level line. Level and
        /// profession lines use "ff6363" when the player does not qualify and "ffffff" when they
        /// do.
        /// </summary>
        private bool ShowPrefixInfo(CItemData itemData, System.Action<string> action, bool isCompareTip)
        {
            Item itemCsv = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
            if (null == itemCsv)
            {
                MyDebuger.Log("Item Id {0} info can't finded!");
                return false;
            }

            // 是否可交易
            bool canDeal = ((itemData.m_oItemBase.m_btStatus & (uint)EnumItemBindStatus.EITEMBIND_ONLY_BINDROLE) == 0);
            // An item counts as tradable only when the bind-to-role bit of m_btStatus is clear.
            if (canDeal)
            {
                action.Invoke(string.Format("[{0}]{1}[-]", "00bfff", Client.Instance.GetString("DlgTip_CanDeal")));
            }
            else
            {
                action.Invoke(string.Format("[{0}]{1}[-]", "00bfff", Client.Instance.GetString("DlgTip_CannotDeal")));
            }

            if (itemCsv.IsEquip())
            {
                // 装备评级
                DlgTip.singleton.IsEquipGradeTip = true;
                // The grade line always shows 0, and the IsEquipGradeTip flag on DlgTip is set
                // before it.
                action.Invoke(string.Format("[{0}]{1}:{2}", "00ff00", Client.Instance.GetString("DlgTip_EquipGrade"), 0));

                // 穿戴等级
                EquipItem itemCsvEquip = ItemManager.Instance.GetEquip((int)itemData.m_oItemBase.m_dwItemID);
                if (null == itemCsvEquip)
                {
                    return false;
                }

                string useLevel = string.Format(Client.Instance.GetString("DlgTip_EquipLevel"), itemCsvEquip.Equip.LevelNeed);
                // Example: LevelNeed 30 with the player at level 28 prints the level line in
                // "ff6363"; at level 30 or higher it prints in "ffffff".
                if (PlayerRole.Instance.Level >= itemCsvEquip.Equip.LevelNeed)
                {
                    action.Invoke(string.Format("[{0}]{1}[-]", "ffffff", useLevel));
                }
                else
                {
                    action.Invoke(string.Format("[{0}]{1}[-]", "ff6363", useLevel));
                }

                //穿戴职业
                string useProfession = string.Empty;
                bool showAllProfession = false;
                // Only the four listed professions are named. Any other value counts as usable by
                // all and is always printed in "ffffff".
                switch (itemCsvEquip.Equip.ProfessionalNeed)
                {
                    case (int)Define.EnumProfession.Warrior:
                    case (int)Define.EnumProfession.Warlock:
                    case (int)Define.EnumProfession.Shooter:
                    case (int)Define.EnumProfession.Lancer:
                        useProfession = string.Format(Client.Instance.GetString("DlgTip_EquipProfession"), Define.GetProfessionLocalName((ushort)itemCsvEquip.Equip.ProfessionalNeed));
                        break;
                    default:
                        useProfession = string.Format(Client.Instance.GetString("DlgTip_EquipProfession"), Client.Instance.GetString("DlgTip_EquipAllProfession"));
                        showAllProfession = true;
                        break;
                }
                if (!string.IsNullOrEmpty(useProfession))
                {
                    if (PlayerRole.Instance.Profession == (ushort)itemCsvEquip.Equip.ProfessionalNeed || showAllProfession == true)
                    {
                        action.Invoke(string.Format("[{0}]{1}[-]", "ffffff", useProfession));
                    }
                    else
                    {
                        action.Invoke(string.Format("[{0}]{1}[-]", "ff6363", useProfession));
                    }
                }
            }
            else
            {
                // Non-equipment shows a level line only when its ItemLevel is above 1, so level-1
                // items show only the tradability line.
                if (itemCsv.Base.ItemLevel > 1)
                {
                    string useLevel = string.Format(Client.Instance.GetString("DlgTip_UseLevel"), itemCsv.Base.ItemLevel);
                    if (PlayerRole.Instance.Level >= itemCsv.Base.ItemLevel)
                    {
                        action.Invoke(string.Format("[{0}]{1}[-]", "ffffff", useLevel));
                    }
                    else
                    {
                        action.Invoke(string.Format("[{0}]{1}[-]", "ff6363", useLevel));
                    }
                }
            }

            return true;
        }

        private bool ShowPrefixInfo(Item itemCsv, System.Action<string> action)
        {
            if (itemCsv.Base.ItemLevel > 1)
            {
                string useLevel = string.Format(Client.Instance.GetString("DlgTip_UseLevel"), itemCsv.Base.ItemLevel);
                if (PlayerRole.Instance.Level >= itemCsv.Base.ItemLevel)
                {
                    action.Invoke(string.Format("[{0}]{1}[-]", "ffffff", useLevel));
                }
                else
                {
                    action.Invoke(string.Format("[{0}]{1}[-]", "ff6363", useLevel));
                }
            }

            return true;
        }

        /// <summary>
        /// Chooses the order of description and attribute lines by item type. Gems show the
        /// description first, pet equipment last, equipment shows no description here
        /// (ShowItemCsvSuffix adds it) and every other type shows only the description.
        /// </summary>
        private bool ShowBaseAttrInfoIfNeed(Item itemCsv, System.Action<string> action)
        {
        
            switch (itemCsv.ItemType)
            {
                case (int)enumItemType.EquipItemType:
                    ShowBaseAttrInfo(itemCsv, action);
                    break;
                case (int)enumItemType.GemItemType:
                    {
                        action.Invoke(itemCsv.Base.Description);
                        ShowBaseAttrInfo(itemCsv, action);
                    }
                    break;
                case (int)enumItemType.PetEquipItemType:
                    ShowBaseAttrInfo(itemCsv, action);
                    action.Invoke(itemCsv.Base.Description);
                    break;
                default:
                    action.Invoke(itemCsv.Base.Description);
                    break;
            }
            return true;
        }

        private bool ShowBlueAttrInfoIfNeed(CItemData itemData, System.Action<string> action)
        {
            ushort itemType = itemData.m_oItemBase.m_wItemType;
            switch (itemType)
            {
                case (ushort)enumItemType.EquipItemType:
                    ShowBlueAttrInfo(itemData, action, false);
                    break;
                case (ushort)enumItemType.GemItemType:
                    break;
                case (ushort)enumItemType.PetEquipItemType:
                    break;
            }

            return true;
        }

        #region For EquipAttr
        /// <summary>
        /// Prints the equipment's base attributes with their boost bonus and adds the boosted
        /// totals to FightPowerCalculator. Callers reset the calculator first. The title is printed
        /// once, just before the first attribute line, so equipment with no positive base values
        /// prints no title.
        /// </summary>
        private bool ShowEquipWhiteAttrInfo(CItemData equipInfo, System.Action<string> action)
        {
            string title = string.Format("{0}:", LocalString.Instance.Get("DlgTip_BaseAttr"));
            bool bFirst = false;

            EquipItem itemCsv = ItemManager.Instance.GetEquip((int)equipInfo.m_oItemBase.m_dwItemID);
            ItemDetail_Equip equipDetail = equipInfo.m_oItemDetail as ItemDetail_Equip;
            if (null != itemCsv && null != equipDetail)
            {
                // The boost percentage comes from the boost table for the item's boost level. A
                // level of 0 or a missing table row leaves it at 0, so no bonus text appears.
                int boostValue = 0;
                if (equipDetail.m_btBoostLvl != 0)
                {
                    DataBoost dataBoost = DataBoostManager.Instance.GetDataByBoostLv(equipDetail.m_btBoostLvl);
                    if (dataBoost != null)
                    {
                        boostValue = dataBoost.BoostAttr;
                    }
                }
                
                string strValue = string.Empty;
                string strContent = string.Empty;
                
                if (itemCsv.Equip.Attack > 0)
                {
                    strValue = string.Empty;
                    if (boostValue != 0)
                    {
                        // Integer arithmetic: Attack 153 at 20% gives 20*153/100 = 30, shown as
                        // "+30(20%)". The calculator then receives 153+30 = 183.
                        strValue = string.Format("+{0}({1}%)", boostValue * itemCsv.Equip.Attack / 100, boostValue);
                    }
                    if (!bFirst)
                    {
                        action.Invoke(title);
                        bFirst = true;
                    }
                    strContent = string.Format("{0}:{1} {2}", Define.GetAttrLocalName("Attack"), itemCsv.Equip.Attack, strValue);
                    action.Invoke(strContent);

                    FightPowerCalculator.Instance.AddAttack(itemCsv.Equip.Attack + boostValue * itemCsv.Equip.Attack / 100);
                }

                if (itemCsv.Equip.Defense > 0)
                {
                    strValue = string.Empty;
                    if (boostValue != 0)
                    {
                        strValue = string.Format("+{0}({1}%)", boostValue * itemCsv.Equip.Defense / 100, boostValue);
                    }
                    if (!bFirst)
                    {
                        action.Invoke(title);
                        bFirst = true;
                    }
                    strContent = string.Format("{0}:{1} {2}", Define.GetAttrLocalName("Defense"), itemCsv.Equip.Defense, strValue);
                    action.Invoke(strContent);

                    FightPowerCalculator.Instance.AddDefence(itemCsv.Equip.Defense + boostValue * itemCsv.Equip.Defense / 100);
                }

                if (itemCsv.Equip.MaxHP > 0)
                {
                    strValue = string.Empty;
                    if (boostValue != 0)
                    {
                        strValue = string.Format("+{0}({1}%)", boostValue * itemCsv.Equip.MaxHP / 100, boostValue);
                    }
                    if (!bFirst)
                    {
                        action.Invoke(title);
                        bFirst = true;
                    }
                    strContent = string.Format("{0}:{1} {2}", Define.GetAttrLocalName("MaxHP"), itemCsv.Equip.MaxHP, strValue);
                    action.Invoke(strContent);

                    FightPowerCalculator.Instance.AddMaxHp(itemCsv.Equip.MaxHP + boostValue * itemCsv.Equip.MaxHP / 100);
                }

                if (itemCsv.Equip.Destroy > 0)
                {
                    strValue = string.Empty;
                    if (boostValue != 0)
                    {
                        strValue = string.Format("+{0}({1}%)", boostValue * itemCsv.Equip.Destroy / 100, boostValue);
                    }
                    if (!bFirst)
                    {
                        action.Invoke(title);
                        bFirst = true;
                    }
                    strContent = string.Format("{0}:{1} {2}", Define.GetAttrLocalName("Destroy"), itemCsv.Equip.Destroy, strValue);
                    action.Invoke(strContent);

                    FightPowerCalculator.Instance.AddBreak(itemCsv.Equip.Destroy + boostValue * itemCsv.Equip.Destroy / 100);
                }

                if (itemCsv.Equip.Hit > 0)
                {
                    strValue = string.Empty;
                    if (boostValue != 0)
                    {
                        strValue = string.Format("+{0}({1}%)", boostValue * itemCsv.Equip.Hit / 100, boostValue);
                    }
                    if (!bFirst)
                    {
                        action.Invoke(title);
                        bFirst = true;
                    }
                    strContent = string.Format("{0}:{1} {2}", Define.GetAttrLocalName("Hit"), itemCsv.Equip.Hit, strValue);
                    action.Invoke(strContent);

                    FightPowerCalculator.Instance.AddHit(itemCsv.Equip.Hit + boostValue * itemCsv.Equip.Hit / 100);
                }

                if (itemCsv.Equip.Dodge > 0)
                {
                    strValue = string.Empty;
                    if (boostValue != 0)
                    {
                        strValue = string.Format("+{0}({1}%)", boostValue * itemCsv.Equip.Dodge / 100, boostValue);
                    }
                    if (!bFirst)
                    {
                        action.Invoke(title);
                        bFirst = true;
                    }
                    strContent = string.Format("{0}:{1} {2}", Define.GetAttrLocalName("Dodge"), itemCsv.Equip.Dodge, strValue);
                    action.Invoke(strContent);

                    FightPowerCalculator.Instance.AddDodge(itemCsv.Equip.Dodge + boostValue * itemCsv.Equip.Dodge / 100);
                }

                //显示追加技能时，天生技能处理，染色
                if (itemCsv.Equip.AddSkill != "0" && !string.IsNullOrEmpty(itemCsv.Equip.AddSkill))
                {
                    // AddSkill is a semicolon-separated list of skill IDs; "0" or an empty string
                    // means there is none. Each piece must be a decimal integer, because
                    // Convert.ToInt32 throws on any other text.
                    string[] skillStrArray = itemCsv.Equip.AddSkill.Split(';');
                    foreach (string addSkillStr in skillStrArray)
                    {
                        int skillId = Convert.ToInt32(addSkillStr);
                        if (skillId != 0)
                        {
                            // Each ID is tried first as an active skill at level 1 and then as a
                            // passive skill at level 1. An ID found in neither table prints
                            // nothing.
                            Skill skill = SkillManager.Instance.GetSkill(skillId, 1);
                            if (null != skill)
                            {
                                action.Invoke(Function.GetColoredString(skill.Data.SkillName, "ff6363"));
                            }
                            else
                            {
                                PassiveSkill psskill = SkillManager.Instance.GetPassiveSkill(skillId, 1);
                                if (null != psskill)
                                {
                                    action.Invoke(Function.GetColoredString(psskill.Data.SkillName, "ff6363"));
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Prints two groups under one title. First come the attributes rolled on this item, each
        /// with the highest value its random quality allows. Then come the template's fixed extra
        /// attributes with non-zero values, each with its own value as the maximum. It returns true
        /// even when nothing was printed.
        /// </summary>
        private bool ShowEquipRandomAttrInfo(CItemData equipData, System.Action<string> action)
        {
            string title = string.Format("{0}:", LocalString.Instance.Get("DlgTip_RandomAttr"));
            bool bFirst = false;

            ItemDetail_Equip equipDetail = equipData.m_oItemDetail as ItemDetail_Equip;
            EquipItem itemCsv = ItemManager.Instance.GetEquip((int)equipData.m_oItemBase.m_dwItemID);

            if (null != itemCsv)
            {
                if (null != equipDetail)
                {
                    foreach (Attr attr in equipDetail.m_oVecRandAttr)
                    {
                        if (!bFirst)
                        {
                            action.Invoke(title);
                            bFirst = true;
                        }
                        // The rolled type is an index into sAttrTypeArray, so 3 becomes "Defense".
                        // The maximum is then looked up by that name in the random-attribute
                        // table.
                        string strAttrType = GetStringByAttrType(attr.m_btAttrType);
                        action.Invoke(GenerateRandomString(strAttrType, (int)attr.m_dwAttrValue) + GetRandomAttrMaxString(itemCsv, strAttrType));
                    }
                }

                for (int i = 0; i < itemCsv.Equip.Attr.Count; i++)
                {
                    if (0 != itemCsv.Equip.AttrValue[i])
                    {
                        if (!bFirst)
                        {
                            action.Invoke(title);
                            bFirst = true;
                        }
                        action.Invoke(GenerateRandomString(itemCsv.Equip.Attr[i], itemCsv.Equip.AttrValue[i]) + GetRandomMaxString(itemCsv.Equip.Attr[i], itemCsv.Equip.AttrValue[i]));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 生成随机属性文字
        /// </summary>
        public string GenerateRandomString(string attrType, int value)
        {
            // Formats the attribute through Function.GetAttrString and colours it "ff8800". The
            // maximum text from GetRandomMaxString or GetRandomAttrMaxString is appended by the
            // caller.
            return Function.GetColoredString(Function.GetAttrString(attrType, value), "ff8800");
        }

        /// <summary>
        /// Percentage attributes are stored in hundredths, so a stored 150 is passed to the format
        /// as 1.5; others are passed as stored.
        /// </summary>
        public string GetRandomMaxString(string attrType, int value)
        {
            if (Define.NeedShowPercentValue(attrType))
            {
                return string.Format(LocalString.Instance.Get("Equip_RandomAttr_MaxValue1"), value * 0.01f);
            }
            return string.Format(LocalString.Instance.Get("Equip_RandomAttr_MaxValue"), value);
        }

        /// <summary>
        /// Returns the maximum text of the first random-attribute entry for the equipment's
        /// RandQuality whose type matches. It returns an empty string when none matches.
        /// </summary>
        public string GetRandomAttrMaxString(EquipItem equipItem, string attrType)
        {
            List<DataRandattr> listRandAttr = DataRandattrManager.Instance.GetDataListByRandQuality(equipItem.Equip.RandQuality);
            foreach (var randAttr in listRandAttr)
            {
                if (randAttr.AttrType == attrType)
                {
                    return GetRandomMaxString(attrType, randAttr.MaxValue);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Prints star-up attributes for an item with a star level above 0. It returns false
        /// without printing when the template or detail is missing or the item has no stars.
        /// </summary>
        private bool ShowEquipStarAttrInfo(CItemData equipData, System.Action<string> action)
        {
            string title = string.Format("{0}:", LocalString.Instance.Get("DlgTip_StarUpAttr"));
            bool bFirst = false;
            EquipItem itemCsv = ItemManager.Instance.GetEquip((int)equipData.m_oItemBase.m_dwItemID);
            if (null == itemCsv)
            {
                return false;
            }
            ItemDetail_Equip itemDetail = equipData.m_oItemDetail as ItemDetail_Equip;
            if (null == itemDetail)
            {
                return false;
            }
            int starLevel = itemDetail.m_btStarlvl;
            if (starLevel <= 0)
            {
                return false;
            }

            string strAttr = string.Empty;
            List<DataStarupattr> listStarAttr = StarUpAttrManager.Instance.GetStarUpAttr(itemCsv.Equip.StarUpAttr);
            if (listStarAttr != null)
            {
                foreach (var i in listStarAttr)
                {
                    if (starLevel >= i.AppearStar)
                    {
                        // Example: InitValue 10, UpValue 5, star level 3 and AppearStar 2 give
                        // 10+3*5 = 25. At star level 1 the row would not be shown yet, and a
                        // result of 0 or less is never shown.
                        int iValue = i.InitValue + starLevel * i.UpValue;
                        if (iValue > 0)
                        {
                            if (!bFirst)
                            {
                                action.Invoke(title);
                                bFirst = true;
                            }
                            strAttr = Function.GetColoredString(Function.GetAttrString(i.AttrType, iValue), "00bfff");
                            action.Invoke(strAttr);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds up every inlaid gem's attributes by slot and prints each non-zero total once, in
        /// sAttrTypeArray order. Two gems with Attack 20 and Attack 15 produce one line with Attack
        /// 35. Gem attributes with names outside the eight slots are ignored.
        /// </summary>
        private bool ShowEquipGemAttrInfo(CItemData equipData, System.Action<string> action)
        {
            string title = string.Format("{0}:", LocalString.Instance.Get("DlgTip_GemAttr"));
            bool bFirst = false;

            ItemDetail_Equip equipDetail = equipData.m_oItemDetail as ItemDetail_Equip;
            if (null == equipDetail)
            {
                return false;
            }
            if (null == equipDetail.m_oVecGemID)
            {
                return false;
            }
            int[] attrs = new int[8];
            foreach (uint ui in equipDetail.m_oVecGemID)
            {
                GemItem gemCsv = ItemManager.Instance.GetGem((int)ui);
                if (null != gemCsv)
                {
                    for (int i = 0; i < gemCsv.Gem.Attr.Count; i++)
                    {
                        switch (gemCsv.Gem.Attr[i])
                        {
                            case "Attack":
                                attrs[1] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "Defense":
                                attrs[3] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "MaxHP":
                                attrs[0] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "Destroy":
                                attrs[2] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "Hit":
                                attrs[4] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "Dodge":
                                attrs[5] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "CriticalOdds":
                                attrs[6] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "CriticalOddsSub":
                                attrs[7] += gemCsv.Gem.AttrValue[i];
                                break;
                        }
                    }
                }
            }
            for (int i = 0; i < attrs.Length; i++)
            {
                if (attrs[i] != 0)
                {
                    if (!bFirst)
                    {
                        action.Invoke(title);
                        bFirst = true;
                    }
                    string attr = Function.GetColoredString(Function.GetAttrString(sAttrTypeArray[i], attrs[i]), "00ff00");
                    action.Invoke(attr);
                }
            }
            // While the inlay dialog is open, an item with no gem bonuses still shows the title
            // and a no-gem line, so the section is never blank there.
            if (DlgGemInlay.singleton.IsVisible() && !bFirst)
            {
                action.Invoke(title);
                action.Invoke(LocalString.Instance.Get("Equip_No_Gem"));
            }
            return true;
        }
        #endregion

        #region EquipSet
        /// <summary>
        /// Lists the set bonuses of an owned item, with active rows coloured by the wearer's real
        /// piece count. It returns false for null data, a missing equipment template or a set ID of
        /// 0.
        /// </summary>
        private bool ShowEquipSetAttrInfo(CItemData equipData, System.Action<string> action)
        {
            if (null == equipData)
            {
                return false;
            }
            EquipItem itemCsv = ItemManager.Instance.GetEquip((int)equipData.m_oItemBase.m_dwItemID);
            if(null == itemCsv)
            {
                return false;
            }

            if(itemCsv.Equip.SetID == 0)
            {
                return false;
            }

            List<DataEquipset> array = DataEquipsetManager.Instance.GetDataListBySetID(itemCsv.Equip.SetID);
            if (array.Count > 0)
            {
                // 获取穿戴数量
                int num = 1;
                // The count comes from the player's own worn gear when the item is worn, or from
                // the inspected player while that view is open and the item is theirs. Otherwise
                // it stays at 1.
                if (RoleEquip.Instance.IsRoleEquip(equipData))
                {
                    num = RoleEquip.Instance.GetEquipNumBySetID(itemCsv.Equip.SetID);
                }
                else if (DlgSeePlayer.singleton.IsVisible() &&
                    RoleRelation.Instance.IsSeePlayerEquip(equipData))
                {
                    num = RoleRelation.Instance.GetEquipNumBySetID(itemCsv.Equip.SetID);
                }

                // 首先显示套装名称
                action.Invoke(Function.GetColoredString(string.Format("{0} ({1}/{2})", array[0].SetName, num, array[0].SetNum), "00ff00"));

                // 显示每一条属性加成
                for (int i = 0; i < array.Count; i++)
                {
                    string strColor = "9c9379";
                    // Example: with 3 set pieces worn, rows that need 2 or 3 pieces use "00ff00"
                    // and a row that needs 4 uses "9c9379".
                    if (num >= array[i].NeedSetNum)
                    {
                        strColor = "00ff00";
                    }

                    string strDescrip = string.Empty;
                    if (Define.NeedShowPercentValue(array[i].Attr))
                    {
                        strDescrip = string.Format("    {0} +{1}%{2}", Define.GetAttrLocalName(array[i].Attr), array[i].AttrValue * 0.01f, string.Format(LocalString.Instance.Get("EquipSet_Activate_NeedCount"), array[i].NeedSetNum));
                    }
                    else
                    {
                        strDescrip = string.Format("    {0} +{1}{2}", Define.GetAttrLocalName(array[i].Attr), array[i].AttrValue, string.Format(LocalString.Instance.Get("EquipSet_Activate_NeedCount"), array[i].NeedSetNum));
                    }
                    
                    action.Invoke(Function.GetColoredString(strDescrip, strColor));
                }
            }

            return true;
        }
        #endregion

        #region CommonItem
        /// <summary>
        /// Prints template attributes by item kind. Gems get summed attributes plus insert level
        /// and allowed slots. Pet equipment gets four base values. Equipment gets its six base
        /// values, summed extra attributes and added skills. It returns false only when the
        /// equipment template is missing.
        /// </summary>
        private bool ShowBaseAttrInfo(Item itemCsv, System.Action<string> action)
        {
            if (itemCsv.IsGem())
            {
                // Same slot summing as the owned-gem section, but for this single gem's own
                // attributes.
                int[] attrs = new int[8];
                GemItem gemItem = ItemManager.Instance.GetGem(itemCsv.Base.ID);
                if (null != gemItem)
                {
                    for (int i = 0; i < gemItem.Gem.Attr.Count; i++)
                    {
                        switch (gemItem.Gem.Attr[i])
                        {
                            case "Attack":
                                attrs[1] += gemItem.Gem.AttrValue[i];
                                break;
                            case "Defense":
                                attrs[3] += gemItem.Gem.AttrValue[i];
                                break;
                            case "MaxHP":
                                attrs[0] += gemItem.Gem.AttrValue[i];
                                break;
                            case "Destroy":
                                attrs[2] += gemItem.Gem.AttrValue[i];
                                break;
                            case "Hit":
                                attrs[4] += gemItem.Gem.AttrValue[i];
                                break;
                            case "Dodge":
                                attrs[5] += gemItem.Gem.AttrValue[i];
                                break;
                            case "CriticalOdds":
                                attrs[6] += gemItem.Gem.AttrValue[i];
                                break;
                            case "CriticalOddsSub":
                                attrs[7] += gemItem.Gem.AttrValue[i];
                                break;
                        }
                    }
                }
                for (int i = 0; i < attrs.Length; i++)
                {
                    if (attrs[i] != 0)
                    {
                        string attr = Function.GetColoredString(Function.GetAttrString(sAttrTypeArray[i], attrs[i]), "00ff00");
                        action.Invoke(attr);
                    }
                }

                // 宝石限制插入等级和部位
                if (null != gemItem)
                {
                    string strLevel = gemItem.Gem.InsertLevel.ToString();
                    // The insert level is coloured "ff6363" when the player is below it, otherwise
                    // it is printed plain inside the localised text.
                    if (PlayerRole.Instance.Level < gemItem.Gem.InsertLevel)
                    {
                        strLevel = Function.GetColoredString(strLevel, "ff6363");
                    }
                    action.Invoke(string.Format(LocalString.Instance.Get("GemInsert_LevelInfo"), strLevel));

                    string strPart = string.Empty;
                    // A negative first insert position means the gem fits every slot. Otherwise
                    // each position indexes ClientConstant.EquipTypeName, and the localised slot
                    // names are joined with commas.
                    if (gemItem.Gem.InsertPos.Count > 0 && gemItem.Gem.InsertPos[0] < 0)
                    {
                        strPart = LocalString.Instance.Get("GemInsert_AllPart");
                    }
                    else
                    {
                        for(int i = 0; i < gemItem.Gem.InsertPos.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(strPart))
                            {
                                strPart += ",";
                            }
                            strPart += Client.Instance.GetString(string.Format("LocalName_equip_{0}", ClientConstant.EquipTypeName[gemItem.Gem.InsertPos[i]]));
                        }
                    }
                    action.Invoke(string.Format(LocalString.Instance.Get("GemInsert_PartInfo"), strPart));
                }
            }
            else if (itemCsv.IsPetEquip())
            {
                // Pet equipment shows only its non-zero Attack, Defense, MaxHP and Destroy values,
                // all coloured "00ff00".
                PetEquipItem petEquip = ItemManager.Instance.GetPetEquip(itemCsv.Base.ID);
                if (petEquip != null)
                {
                    if (petEquip.Petequip.Attack != 0)
                    {
                        action.Invoke(Function.GetColoredString(Function.GetAttrString("Attack", petEquip.Petequip.Attack), "00ff00"));
                    }
                    if (petEquip.Petequip.Defense != 0)
                    {
                        action.Invoke(Function.GetColoredString(Function.GetAttrString("Defense", petEquip.Petequip.Defense), "00ff00"));
                    }
                    if (petEquip.Petequip.MaxHP != 0)
                    {
                        action.Invoke(Function.GetColoredString(Function.GetAttrString("MaxHP", petEquip.Petequip.MaxHP), "00ff00"));
                    }
                    if (petEquip.Petequip.Destroy != 0)
                    {
                        action.Invoke(Function.GetColoredString(Function.GetAttrString("Destroy", petEquip.Petequip.Destroy), "00ff00"));
                    }
                }
            }
            else if (itemCsv.IsEquip())
            {
                EquipItem equipItem = ItemManager.Instance.GetEquip(itemCsv.Base.ID);
                if (null == equipItem)
                {
                    return false;
                }

                // Base values are printed uncoloured with a "+", for example "Attack +120", and
                // only when they are non-zero.
                if (equipItem.Equip.Attack != 0)
                {
                    string strAttack = string.Format("{0} +{1}", Define.GetAttrLocalName("Attack"), equipItem.Equip.Attack);
                    action.Invoke(strAttack);
                }
                if (equipItem.Equip.Defense != 0)
                {
                    string strDefence = string.Format("{0} +{1}", Define.GetAttrLocalName("Defense"), equipItem.Equip.Defense);
                    action.Invoke(strDefence);
                }
                if (equipItem.Equip.MaxHP != 0)
                {
                    string strMaxHP = string.Format("{0} +{1}", Define.GetAttrLocalName("MaxHP"), equipItem.Equip.MaxHP);
                    action.Invoke(strMaxHP);
                }
                if (equipItem.Equip.Destroy != 0)
                {
                    string strDestroy = string.Format("{0} +{1}", Define.GetAttrLocalName("Destroy"), equipItem.Equip.Destroy);
                    action.Invoke(strDestroy);
                }
                if (equipItem.Equip.Hit != 0)
                {
                    string strHit = string.Format("{0} +{1}", Define.GetAttrLocalName("Hit"), equipItem.Equip.Hit);
                    action.Invoke(strHit);
                }
                if (equipItem.Equip.Dodge != 0)
                {
                    string strDodge = string.Format("{0} +{1}", Define.GetAttrLocalName("Dodge"), equipItem.Equip.Dodge);
                    action.Invoke(strDodge);
                }

                // The template's extra attributes are summed by slot so that repeated names print
                // once, coloured "ff8800".
                int[] attrs = new int[8];
                for (int i = 0; i < equipItem.Equip.Attr.Count; i++)
                {
                    switch (equipItem.Equip.Attr[i])
                    {
                        case "Attack":
                            attrs[1] += equipItem.Equip.AttrValue[i];
                            break;
                        case "Defense":
                            attrs[3] += equipItem.Equip.AttrValue[i];
                            break;
                        case "MaxHP":
                            attrs[0] += equipItem.Equip.AttrValue[i];
                            break;
                        case "Destroy":
                            attrs[2] += equipItem.Equip.AttrValue[i];
                            break;
                        case "Hit":
                            attrs[4] += equipItem.Equip.AttrValue[i];
                            break;
                        case "Dodge":
                            attrs[5] += equipItem.Equip.AttrValue[i];
                            break;
                        case "CriticalOdds":
                            attrs[6] += equipItem.Equip.AttrValue[i];
                            break;
                        case "CriticalOddsSub":
                            attrs[7] += equipItem.Equip.AttrValue[i];
                            break;
                    }
                }
                for (int i = 0; i < attrs.Length; i++)
                {
                    if (attrs[i] != 0)
                    {
                        string attr = Function.GetColoredString(Function.GetAttrString(sAttrTypeArray[i], attrs[i]), "ff8800");
                        action.Invoke(attr);
                    }
                }

                //显示追加技能时，天生技能处理
                if (null != equipItem
                    && equipItem.Equip.AddSkill != "0" && !string.IsNullOrEmpty(equipItem.Equip.AddSkill))
                {
                    // Same skill-list parsing as the owned-equipment section: semicolon-separated
                    // IDs, active skill first and then passive, at level 1.
                    string[] skillStrArray = equipItem.Equip.AddSkill.Split(';');
                    foreach (string addSkillStr in skillStrArray)
                    {
                        int skillId = Convert.ToInt32(addSkillStr);
                        if (skillId != 0)
                        {
                            Skill skill = SkillManager.Instance.GetSkill(skillId, 1);
                            if (null != skill)
                            {
                                action.Invoke(Function.GetColoredString(skill.Data.SkillName, "ff6363"));
                            }
                            else
                            {
                                PassiveSkill psskill = SkillManager.Instance.GetPassiveSkill(skillId, 1);
                                if (null != psskill)
                                {
                                    action.Invoke(Function.GetColoredString(psskill.Data.SkillName, "ff6363"));
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        private bool ShowBlueAttrInfo(CItemData itemData, System.Action<string> action, bool needBoost)
        {
            return true;
        }

        /// <summary>
        /// Equipment ends with its description. Every other type ends with a "cannot sell" line in
        /// "ff6363" only when CanSold is false, and with nothing otherwise.
        /// </summary>
        private bool ShowItemCsvSuffix(Item itemCsv, System.Action<string> action)
        {
            byte itemType = itemCsv.ItemType;
            switch (itemType)
            {
                case (int)enumItemType.EquipItemType:
                    action.Invoke(itemCsv.Base.Description);
                    break;
                default:
                    {
                        string strSuffix = string.Empty;

                        if (false == itemCsv.Base.CanSold)
                        {
                            strSuffix = LocalString.Instance.Get("DlgTip_CannotSell");
                            action.Invoke(Function.GetColoredString(strSuffix, "ff6363"));
                        }
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// m_dwUseTime is read as seconds since 1970-01-01 UTC and printed in local time. A value
        /// of 86400 is 1970-01-02 00:00 UTC before conversion. A value of 0 means the item does not
        /// expire and prints nothing.
        /// </summary>
        private void ShowItemExpireTime(CItemData itemData, System.Action<string> action)
        {
            if (null != itemData && itemData.m_oItemBase.m_dwUseTime > 0)
            {
                DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                DateTime dtEnd = dtStart.AddSeconds(itemData.m_oItemBase.m_dwUseTime);
                DateTime dt = dtEnd.ToLocalTime();

                string expireTime = string.Format(LocalString.Instance.Get("DlgTip_ExpireTime"), dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);
                action.Invoke(string.Format("[{0}]{1}[-]", DataColor.MsgColor[EnumMsgType.ItemExpireTime], expireTime));
            }
        }
        #endregion

        #region Skill
        private bool SkillTip(System.Action<string> action)
        {
            return false;
        }
        #endregion
        #endregion

        #region Buttons
        /// <summary>
        /// 如果成功，添加button，并返回true
        /// </summary>
        public bool GenerateButtons(System.Action<TipButtonData> action)
        {
            // A custom button generator replaces all built-in buttons. Its list is added only when
            // it returns true, and this method reports true in either case.
            if (null != m_ButtonGenerator)
            {
                List<TipButtonData> outList = null;
                if(m_ButtonGenerator.Invoke(m_uiListItem, out outList))
                {
                    foreach(var i in outList)
                    {
                        action.Invoke(i);
                    }
                }
                return true;
            }

            // Without a generator, item-data types get buttons by item type and the bag-slot type
            // gets equipment buttons; every other type gets none.
            switch (m_Type)
            {
                case (int)enumDataType.CITEMDATA:
                case (int)enumDataType.EQUIP:
                case (int)enumDataType.Holy: return ItemDataButton(action);
                case (int)enumDataType.BAG: return EquipPartButton(action);
            }

            return false;
        }

        /// <summary>
        /// Emits the buttons for an owned item according to its template type. Most sets end with
        /// the display button and put promote before return or sell. It returns false when the data
        /// or template is missing.
        /// </summary>
        private bool ItemDataButton(System.Action<TipButtonData> action)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return false;
            }

            Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);

            if (null == itemCsv)
            {
                return false;
            }

            switch (itemCsv.ItemType)
            {
                case (int)enumItemType.EquipItemType:
                    return EquipPartButton(action);
                case (int)enumItemType.GemItemType:
                    {
                        GemItem gemCsv = itemCsv as GemItem;
                        if (null != gemCsv)
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_GemCompose", ButtonClickGemCompose));
                            action.Invoke(new TipButtonData("DlgTipButton_GemInlay", ButtonClickGemInlay));
                            action.Invoke(new TipButtonData(Localization.StringTable.CachedString3355(), ButtonClickMagicBox));
                            // The unbind button appears only for a bound gem, with the
                            // bind-to-role bit set, whose UnbandGold is non-zero.
                            bool canDeal = ((itemData.m_oItemBase.m_btStatus & (uint)EnumItemBindStatus.EITEMBIND_ONLY_BINDROLE) == 0);
                            if (false == canDeal && gemCsv.Gem.UnbandGold != 0)
                            {
                                action.Invoke(new TipButtonData("DlgTipButton_GemUnband", ButtonClickGemUnband));
                            }
                            if (CanPromote())
                            {
                                action.Invoke(new TipButtonData("DlgTipButton_ItemPromote", ButtonClickItemPromote));
                            }
                            if (itemCsv.Base.CanSold)
                            {
                                action.Invoke(new TipButtonData("DlgTipButton_ItemSell", ButtonClickItemSell));
                            }
                            action.Invoke(new TipButtonData("DlgTipButton_ItemDisplay", ButtonClickItemDisplay));
                        }
                    }
                    break;
                case (int)enumItemType.PetLotteryTicket:
                    {
                        // The special sub-type button is added when one exists, but the result is
                        // not used, so the ticket gets no use button either way.
                        ItemDataSpecialButton(action, itemCsv);
                        if (CanPromote())
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_ItemPromote", ButtonClickItemPromote));
                        }
                        if (itemCsv.Base.OtherCanReturn)
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_EquipReturn", ButtonClickOtherItemReturn));
                            // The return-all button is offered only when more than one is stacked.
                            // Return replaces sell: sell appears only when return is not allowed.
                            if (itemData.m_oItemBase.m_wItemCount > 1)
                            {
                                action.Invoke(new TipButtonData("DlgTipButton_EquipAllReturn", ButtonClickAllOtherItemReturn));
                            }
                        }
                        else if (itemCsv.Base.CanSold)
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_ItemSell", ButtonClickItemSell));
                        }
                        action.Invoke(new TipButtonData("DlgTipButton_ItemDisplay", ButtonClickItemDisplay));
                    }
                    break;
                case (int)enumItemType.VoucherItemType:
                    {
                        // Vouchers get exactly one use button: use-all for a stack of more than
                        // one, single use otherwise.
                        if (itemData.m_oItemBase.m_wItemCount > 1)
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_ItemAllUse", ButtonClickItemAllUse));
                        }
                        else
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_ItemUse", ButtonClickItemUse));
                        }
                        if (CanPromote())
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_ItemPromote", ButtonClickItemPromote));
                        }
                        if (itemCsv.Base.CanSold)
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_ItemSell", ButtonClickItemSell));
                        }
                        action.Invoke(new TipButtonData("DlgTipButton_ItemDisplay", ButtonClickItemDisplay));
                    }
                    break;
                case (int)enumItemType.CommonItemType:
                    {
                        // A special sub-type button replaces the use buttons. Without one, a stack
                        // of more than one gets both use-all and single use.
                        if (!ItemDataSpecialButton(action, itemCsv))
                        {
                            if (itemData.m_oItemBase.m_wItemCount > 1)
                            {
                                action.Invoke(new TipButtonData("DlgTipButton_ItemAllUse", ButtonClickItemAllUse));
                            }
                            action.Invoke(new TipButtonData("DlgTipButton_ItemUse", ButtonClickItemUse));
                        }
                        if (CanPromote())
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_ItemPromote", ButtonClickItemPromote));
                        }
                        if(itemCsv.Base.OtherCanReturn)
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_EquipReturn", ButtonClickOtherItemReturn));
                            if (itemData.m_oItemBase.m_wItemCount > 1)
                            {
                                action.Invoke(new TipButtonData("DlgTipButton_EquipAllReturn", ButtonClickAllOtherItemReturn));
                            }
                        }
                        else if (itemCsv.Base.CanSold)
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_ItemSell", ButtonClickItemSell));
                        }
                        action.Invoke(new TipButtonData("DlgTipButton_ItemDisplay", ButtonClickItemDisplay));
                     }
                    break;
                case (int)enumItemType.PetEquipItemType:
                    // Pet equipment always offers equip and return. Return-all is added for a
                    // stack of more than one.
                    action.Invoke(new TipButtonData("DlgTipButton_Equip", ButtonClickPetEquipEquip));
                    if (CanPromote())
                    {
                        action.Invoke(new TipButtonData("DlgTipButton_ItemPromote", ButtonClickItemPromote));
                    }
                    action.Invoke(new TipButtonData("DlgTipButton_EquipReturn", ButtonClickPetEquipReturn));
                    if (itemData.m_oItemBase.m_wItemCount > 1)
                    {
                        action.Invoke(new TipButtonData("DlgTipButton_EquipAllReturn", ButtonClickPetEquipAllReturn));
                    }
                    action.Invoke(new TipButtonData("DlgTipButton_ItemDisplay", ButtonClickItemDisplay));
                    break;
                case (int)enumItemType.FashionType:
                    {
                        if (CanPromote())
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_ItemPromote", ButtonClickItemPromote));
                        }
                        action.Invoke(new TipButtonData("DlgTipButton_ItemDisplay", ButtonClickItemDisplay));
                    }
                    break;
                case (int)enumItemType.HolyEquipType:
                    {
                        // Holy equipment starts with the enchant button and then follows the
                        // common promote, return-or-sell and display order.
                        action.Invoke(new TipButtonData("DlgTipButton_HolyEnchant", ButtonClickHolyEnchant));

                        if (CanPromote())
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_ItemPromote", ButtonClickItemPromote));
                        }
                        if (itemCsv.Base.OtherCanReturn)
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_EquipReturn", ButtonClickOtherItemReturn));
                            if (itemData.m_oItemBase.m_wItemCount > 1)
                            {
                                action.Invoke(new TipButtonData("DlgTipButton_EquipAllReturn", ButtonClickAllOtherItemReturn));
                            }
                        }
                        else if (itemCsv.Base.CanSold)
                        {
                            action.Invoke(new TipButtonData("DlgTipButton_ItemSell", ButtonClickItemSell));
                        }
                        action.Invoke(new TipButtonData("DlgTipButton_ItemDisplay", ButtonClickItemDisplay));
                    }
                    break;
                default:
                    // Any other type gets the same single-or-all use choice as vouchers, then
                    // promote, sell and display.
                    if (itemData.m_oItemBase.m_wItemCount > 1)
                    {
                        action.Invoke(new TipButtonData("DlgTipButton_ItemAllUse", ButtonClickItemAllUse));
                    }
                    else
                    {
                        action.Invoke(new TipButtonData("DlgTipButton_ItemUse", ButtonClickItemUse));
                    }
                    if (CanPromote())
                    {
                        action.Invoke(new TipButtonData("DlgTipButton_ItemPromote", ButtonClickItemPromote));
                    }
                    if (itemCsv.Base.CanSold)
                    {
                        action.Invoke(new TipButtonData("DlgTipButton_ItemSell", ButtonClickItemSell));
                    }
                    action.Invoke(new TipButtonData("DlgTipButton_ItemDisplay", ButtonClickItemDisplay));
                    break;
            }

            return false;
        }
        /// <summary>
        /// Adds one button chosen by the template's ItemSubType text and returns true when the
        /// sub-type is known. "nouse" adds nothing but still returns true, which suppresses the use
        /// buttons in ItemDataButton. Unknown sub-types return false.
        /// </summary>
        private bool ItemDataSpecialButton(System.Action<TipButtonData> action, Item itemCsv)
        {
            switch (itemCsv.Base.ItemSubType)
            {
                case "equipboost":
                    action.Invoke(new TipButtonData("DlgTipButton_EquipBoost", ButtonClickEquipBoost));
                    return true;
                case "equipstar":
                    action.Invoke(new TipButtonData("DlgTipButton_EquipRisingStar", ButtonClickEquipStar));
                    return true;
                case "petlevelup":
                    action.Invoke(new TipButtonData("DlgTipButton_PetLevelup", ButtonClickPetlevelup));
                    return true;
                case "callboss":
                    action.Invoke(new TipButtonData("DlgTipButton_ItemCallBoss", ButtonClickCallBoss));
                    return true;
                case "devilboost":
                    action.Invoke(new TipButtonData("DlgTipButton_ItemDevilBoost", ButtonClickDevilBoost));
                    return true;
                case "exchange":
                case "exchange1":
                    // Each exchange sub-type records which market page ButtonClickExchange will
                    // open when this button is clicked.
                    m_ExchangeType = ExchangeType.Equip;
                    action.Invoke(new TipButtonData("DlgTipButton_Exchange", ButtonClickExchange));
                    return true;
                case "exchange2":
                    m_ExchangeType = ExchangeType.PKPoint;
                    action.Invoke(new TipButtonData("DlgTipButton_Exchange", ButtonClickExchange));
                    return true;
                case "exchange3":
                    m_ExchangeType = ExchangeType.Pet;
                    action.Invoke(new TipButtonData("DlgTipButton_Exchange", ButtonClickExchange));
                    return true;
                case "devillevelup":
                    action.Invoke(new TipButtonData("DlgTipButton_DevilLevelup", ButtonClickDevilLevelup));
                    return true;
                case "chest":
                    action.Invoke(new TipButtonData("DlgTipButton_ItemUse", OnClickChestUse));
                    return true;
                case "namechange":
                    action.Invoke(new TipButtonData("DlgTipButton_ChangeName", ButtonClickChangeName));
                    return true;
                case "holyboost":
                    action.Invoke(new TipButtonData("DlgTipButton_HolyBoost", ButtonClickHolyBoost));
                    return true;
                case "holyrecast":
                    action.Invoke(new TipButtonData("DlgTipButton_HolyRecast", ButtonClickHolyRecast));
                    return true;
                case "devilreborncolumn":
                    action.Invoke(new TipButtonData("DlgTipButton_devilreborncolumn", ButtonClickDevilreborncolumn));
                    return true;
                case "devilrebornattr":
                    action.Invoke(new TipButtonData("DlgTipButton_devilrebornattr", ButtonClickDevilrebornattr));
                    return true;
                case "devilrebornstage":
                    action.Invoke(new TipButtonData("DlgTipButton_devilrebornstage", ButtonClickDevilrebornstage));
                    return true;
                case "petawake":
                    action.Invoke(new TipButtonData("DlgTipButton_petawake", ButtonClickPetawake));
                    return true;
                case "nouse":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Opens the item box dialog for m_Data and closes the tip.
        /// </summary>
        private bool OnClickChestUse(IXUIButton iXUIButton)
        {
            CItemData data = m_Data as CItemData;
            DlgItemBoxMain.singleton.ShowDlg(data);
            ShowTip(false);
            return true;
        }
        /// <summary>
        /// Buttons for equipment. Inherit is offered only when a comparison item exists and this
        /// one is not worn. Equip or unequip is chosen from IsInBag, followed by forge, promote,
        /// display and return.
        /// </summary>
        private bool EquipPartButton(System.Action<TipButtonData> action)
        {
            if (CanGenerateCompareTip && IsInBag)
            {
                action.Invoke(new TipButtonData("DlgTipButton_EquipInherit", ButtonClickEquipInherit));
            }

            if (IsInBag)
            {
                action.Invoke(new TipButtonData("DlgTipButton_Equip", ButtonClickEquipOn));
            }
            else
            {
                action.Invoke(new TipButtonData("DlgTipButton_UnEquip", ButtonClickEquipOff));
            }
            action.Invoke(new TipButtonData("DlgTipButton_EquipForge", ButtonClickEquipForge));

            if (CanPromote())
            {
                action.Invoke(new TipButtonData("DlgTipButton_ItemPromote", ButtonClickItemPromote));
            }

            bool petEquip = false;
            CItemData itemData = m_Data as CItemData;
            if(null != itemData && (int)enumItemType.EquipItemType == itemData.m_oItemBase.m_wItemType)
            {
                EquipItem equipItem = ItemManager.Instance.GetEquip((int)itemData.m_oItemBase.m_dwItemID);
                // Equipment whose EquipType is 8 gets no return button.
                if(null != equipItem && 8 == equipItem.EquipType)
                {
                    petEquip = true;
                }
            }

            action.Invoke(new TipButtonData("DlgTipButton_ItemDisplay", ButtonClickItemDisplay));
            if (!petEquip)
            {
               action.Invoke(new TipButtonData("DlgTipButton_EquipReturn", ButtonClickEquipReturn));
            }

            return false;
        }

        /// <summary>
        /// An item can be promoted when the upgrade table has a row keyed by its item ID as the old
        /// item; template-only tips never qualify.
        /// </summary>
        public bool CanPromote()
        {
            CItemData itemData = m_Data as CItemData;
            if (null != itemData)
            {
                DataItemupgrade dataItemupgrade = DataItemupgradeManager.Instance.GetDataByOldItem((int)itemData.m_oItemBase.m_dwItemID);
                if(null != dataItemupgrade)
                {
                    return true;
                }
            }

            return false;
        }

        private bool ButtonClickDevilreborncolumn(IXUIButton iXUIButton)
        {
            ShowTip(false);
            return true;
        }
        private bool ButtonClickDevilrebornattr(IXUIButton iXUIButton)
        {
            ShowTip(false);
            return true;
        }
        private bool ButtonClickDevilrebornstage(IXUIButton iXUIButton)
        {
            ShowTip(false);
            return true;
        }
        private bool ButtonClickPetawake(IXUIButton iXUIButton)
        {
            DlgPetMainUi.singleton.ShowMyPet();
            ShowTip(false);
            return true;
        }
        /// <summary>
        /// The three holy buttons each open the holy training dialog on their own page and close
        /// the tip.
        /// </summary>
        private bool ButtonClickHolyBoost(IXUIButton iXUIButton)
        {
            DlgHolyMain.singleton.OpenDlg(HolyTrainType.Boost);
            ShowTip(false);
            return true;
        }

        private bool ButtonClickHolyRecast(IXUIButton iXUIButton)
        {
            DlgHolyMain.singleton.OpenDlg(HolyTrainType.Recast);
            ShowTip(false);
            return true;
        }

        private bool ButtonClickHolyEnchant(IXUIButton iXUIButton)
        {
            DlgHolyMain.singleton.OpenDlg(HolyTrainType.Enchant);
            ShowTip(false);
            return true;
        }

        private bool ButtonClickChangeName(IXUIButton button)
        {
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// Asks RoleEquip to put the item on by its unique ID. The tip closes even when m_Data is
        /// not item data.
        /// </summary>
        private bool ButtonClickEquipOn(IXUIButton button)
        {
            CItemData itemData = m_Data as CItemData;
            if (null != itemData)
            {
                RoleEquip.Instance.SendMsgEquipOperate(itemData.m_oItemBase.m_qwUniqID, true, false);
            }
            ShowTip(false);
            return true;
        }

        private void EquipOnHandler(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
        }

        /// <summary>
        /// Same request as equip-on with the second argument false, which takes the item off.
        /// </summary>
        private bool ButtonClickEquipOff(IXUIButton button)
        {
            CItemData itemData = m_Data as CItemData;
            if (null != itemData)
            {
                RoleEquip.Instance.SendMsgEquipOperate(itemData.m_oItemBase.m_qwUniqID, false, false);
            }
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// The tip is closed first. IsInBag still works afterwards because Reset never clears
        /// m_Data, and it tells the forge dialog which side the item is on.
        /// </summary>
        private bool ButtonClickEquipForge(IXUIButton button)
        {
            ShowTip(false);
            CItemData itemData = m_Data as CItemData;
            if (null != itemData)
            {
                DlgEquipFunction.singleton.SetCurrentEquipData(itemData, IsInBag);
                DlgEquipFunction.singleton.ShowDlg(DlgEquipFunction.ShowTag.ShowIntensify);
            }
            return true;
        }

        /// <summary>
        /// Builds a confirmation that lists everything returned for this equipment. Money comes
        /// from the template, the boost row and the star row, gold comes from the boost row, and
        /// items are merged by ID. Confirming calls EquipReturnHandler; the tip closes right away.
        /// </summary>
        private bool ButtonClickEquipReturn(IXUIButton button)
        {
            CItemData itemData = m_Data as CItemData;

            ItemDetail_Equip equipDetail = itemData.m_oItemDetail as ItemDetail_Equip;
            if (null != itemData && null != equipDetail)
            {
                EquipItem itemCsv = ItemManager.Instance.GetEquip((int)itemData.m_oItemBase.m_dwItemID);
                if (null != itemCsv)
                {
                    int backMoney = 0;
                    int backGold = 0;
                    // The two lists run in parallel: listItemNum[i] is the amount of
                    // listItemID[i].
                    List<int> listItemID = new List<int>();
                    List<int> listItemNum = new List<int>();
                    backMoney += itemCsv.Equip.ReturnMoney;
                    if (itemCsv.Equip.ReturnItem > 0 && itemCsv.Equip.ReturnItemNum > 0)
                    {
                        if (!listItemID.Contains(itemCsv.Equip.ReturnItem))
                        {
                            listItemID.Add(itemCsv.Equip.ReturnItem);
                            listItemNum.Add(itemCsv.Equip.ReturnItemNum);
                        }
                    }
                    DataBoost dataBoost = DataBoostManager.Instance.GetDataByBoostLv(equipDetail.m_btBoostLvl);
                    if (null != dataBoost)
                    {
                        backMoney += dataBoost.ReturnMoney;
                        backGold += dataBoost.ReturnGold;
                        if (dataBoost.ReturnItem > 0 && dataBoost.ReturnItemNums > 0)
                        {
                            if (!listItemID.Contains(dataBoost.ReturnItem))
                            {
                                listItemID.Add(dataBoost.ReturnItem);
                                listItemNum.Add(dataBoost.ReturnItemNums);
                            }
                            else
                            {
                                // Example: the template returns item 501 ×2 and the boost row
                                // returns 501 ×3, so the list holds one entry, 501 ×5.
                                int iIndex = listItemID.IndexOf(dataBoost.ReturnItem);
                                listItemNum[iIndex] = listItemNum[iIndex] + dataBoost.ReturnItemNums;
                            }
                        }
                    }
                    DataStarup dataStarup = DataStarupManager.Instance.GetDataByStarLv(equipDetail.m_btStarlvl);
                    if (null != dataStarup)
                    {
                        backMoney += dataStarup.ReturnMoney;
                        if (dataStarup.ReturnItem > 0 && dataStarup.ReturnItemNums > 0)
                        {
                            if (!listItemID.Contains(dataStarup.ReturnItem))
                            {
                                listItemID.Add(dataStarup.ReturnItem);
                                listItemNum.Add(dataStarup.ReturnItemNums);
                            }
                            else
                            {
                                int iIndex = listItemID.IndexOf(dataStarup.ReturnItem);
                                listItemNum[iIndex] = listItemNum[iIndex] + dataStarup.ReturnItemNums;
                            }
                        }
                    }
                    // The parts are joined with commas in the order money, gold, items. Items
                    // missing from the item table are left out of the text but are still counted
                    // in the lists.
                    string strItemInfo = string.Empty;
                    if (backMoney != 0)
                    {
                        strItemInfo += string.Format("{0}{1}", backMoney, LocalString.Instance.Get("LocalName_Attr_Money"));
                    }
                    if (backGold != 0)
                    {
                        if(!string.IsNullOrEmpty(strItemInfo))
                        {
                            strItemInfo += ",";
                        }
                        strItemInfo += string.Format("{0}{1}", backGold, LocalString.Instance.Get("LocalName_Attr_Gold"));
                    }
                    for (int i = 0; i < listItemID.Count; i++)
                    {
                        Item itemResolve = ItemManager.Instance.GetItem(listItemID[i]);
                        if (null != itemResolve)
                        {
                            if (!string.IsNullOrEmpty(strItemInfo))
                            {
                                strItemInfo += ",";
                            }
                            strItemInfo += string.Format("{0} X {1}", itemResolve.Base.ItemName, listItemNum[i]);
                        }
                    }
                    
                    string message = string.Format(LocalString.Instance.Get("Equip_Return_Confirm"), strItemInfo);
                    DlgWorldBossConfirmBox.singleton.ShowInfo(message, EquipReturnHandler);
                }
            }
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// On confirmation, sends the return request for whatever m_Data holds at that moment,
        /// together with its current bag-or-worn side.
        /// </summary>
        private void EquipReturnHandler(bool bOK)
        {
            if (bOK)
            {
                CItemData itemData = m_Data as CItemData;
                if (null != itemData)
                {
                    RoleEquip.Instance.SendMsgEquipReturn(itemData.m_oItemBase.m_qwUniqID, IsInBag);
                }
            }
        }

        /// <summary>
        /// Inheriting is refused, with a message, when the result would have less fight power than
        /// the worn comparison item, or when this item still holds gems. Otherwise a confirmation
        /// shows the comparison item's InheritGold cost.
        /// </summary>
        private bool ButtonClickEquipInherit(IXUIButton button)
        {
            CItemData itemData = m_Data as CItemData;
            if (null != itemData)
            {
                CItemData compareData = m_Data_Compare as CItemData;
                if (null != compareData)
                {
                    // compareValue is the worn item's own power; inheritValue is what PowerRank
                    // computes for this item after inheriting. Equal values are allowed through.
                    int compareValue = singleton.GetEquipFightPower(compareData);
                    int inheritValue = PowerRank.Instance.GetInheritEquipFightPower(itemData, compareData);
                    if (inheritValue < compareValue)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Equip_Inherit_InvalidFightPower"));
                        ShowTip(false);
                        return true;
                    }
                }

                ItemDetail_Equip equipDetail = itemData.m_oItemDetail as ItemDetail_Equip;
                if (null != equipDetail)
                {
                    if (equipDetail.m_oVecGemID.Count > 0)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Error_EquipInherit_ExistGem"));
                        ShowTip(false);
                        return true;
                    }
                }

                int inheritGold = 0;

                CItemData compareItemData = m_Data_Compare as CItemData;
                if (null != compareItemData)
                {
                    EquipItem itemCsv = ItemManager.Instance.GetEquip((int)compareItemData.m_oItemBase.m_dwItemID);
                    if (null != itemCsv)
                    {
                        inheritGold = itemCsv.Equip.InheritGold;
                    }
                }

                string strConfirm = string.Empty;
                // A cost of 0 uses the no-cost confirmation text; any other cost is formatted into
                // the priced text.
                if (inheritGold == 0)
                {
                    strConfirm = LocalString.Instance.Get("Equip_Inherit_Confirm2");
                }
                else
                {
                    strConfirm = string.Format(LocalString.Instance.Get("Equip_Inherit_Confirm1"), inheritGold);
                }
                DlgWorldBossConfirmBox.singleton.ShowInfo(strConfirm, EquipInheritHandler);

            }
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// On confirmation, sends the equip operation with its third argument true, which
        /// distinguishes inherit from the plain equip-on request.
        /// </summary>
        private void EquipInheritHandler(bool bOK)
        {
            if (bOK)
            {
                CItemData itemData = m_Data as CItemData;
                if (null != itemData)
                {
                    RoleEquip.Instance.SendMsgEquipOperate(itemData.m_oItemBase.m_qwUniqID, true, true);
                }
            }
        }

        /// <summary>
        /// Opens the compose view only when the gem has a compose target and that target exists in
        /// the gem table; otherwise it shows an error message. It returns false without closing the
        /// tip when m_Data is not item data.
        /// </summary>
        private bool ButtonClickGemCompose(IXUIButton button)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return false;
            }

            GemItem itemCsv = ItemManager.Instance.GetGem((int)itemData.m_oItemBase.m_dwItemID);
            if (null != itemCsv)
            {
                if (itemCsv.Gem.GemComposeTarget != 0 && ItemManager.Instance.GetGem(itemCsv.Gem.GemComposeTarget) != null)
                {
                    DlgCompound.singleton.ShowGemCompare(itemData);
                }
                else
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Error_GemCompose_NoComposeTarget"));
                }
            }

            ShowTip(false);
            return true;
        }

        private void GemComposeHandler(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
        {
            if (Dlg_MessageBox.MessageBoxReturn.Yes == ret)
            {
                CItemData itemData = m_Data as CItemData;
                if (null != itemData)
                {
                    RoleEquip.Instance.SendMsgGemCompose(itemData);
                }
            }
        }

        /// <summary>
        /// Stores the gem's unique ID in DlgGemInlay before opening the inlay page, so that page
        /// can start with this gem selected.
        /// </summary>
        private bool ButtonClickGemInlay(IXUIButton button)
        {
            CItemData itemData = m_Data as CItemData;
            if (null != itemData)
            {
                DlgGemInlay.singleton.m_iInitGemGUID = itemData.m_oItemBase.m_qwUniqID;
            }
            DlgEquipFunction.singleton.ShowDlg(DlgEquipFunction.ShowTag.ShowGemInlay);
            ShowTip(false);
            return true;
        }

        // The magic box's button: the magic case page opens with the tip's item in its slot.
        private bool ButtonClickMagicBox(IXUIButton button)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return false;
            }
            DlgEquipFunction.singleton.ShowWithType(DlgEquipFunction.enumDlgType.MagicCase);
            DlgMagicBox.singleton.AddItemToSlot(itemData.m_oItemBase.m_qwUniqID);
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// Shows a confirmation quoting the gem's UnbandGold; confirming calls GemUnbandHandler. It
        /// returns false without closing the tip when m_Data is not item data.
        /// </summary>
        private bool ButtonClickGemUnband(IXUIButton button)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return false;
            }

            GemItem itemCsv = ItemManager.Instance.GetGem((int)itemData.m_oItemBase.m_dwItemID);
            if (null != itemCsv)
            {
                DlgWorldBossConfirmBox.singleton.ShowInfo(string.Format(LocalString.Instance.Get("Gem_Unband_Confirm"), itemCsv.Gem.UnbandGold), GemUnbandHandler);
            }

            ShowTip(false);
            return true;
        }

        /// <summary>
        /// On confirmation, sends the unbind request for the current m_Data by unique ID.
        /// </summary>
        public void GemUnbandHandler(bool bOK)
        {
            if (bOK)
            {
                CItemData itemData = m_Data as CItemData;
                if (null != itemData)
                {
                    RoleEquip.Instance.SendMsgReqUnbandGem(itemData.m_oItemBase.m_qwUniqID);
                }
            }
        }

        private bool ButtonClickEquipBoost(IXUIButton iXUIButton)
        {
            DlgEquipFunction.singleton.ShowDlg(DlgEquipFunction.ShowTag.ShowIntensify);
            ShowTip(false);
            return true;
        }
        private bool ButtonClickEquipStar(IXUIButton iXUIButton)
        {
            DlgEquipFunction.singleton.ShowDlg(DlgEquipFunction.ShowTag.ShowRisingStar);
            ShowTip(false);
            return true;
        }

        private bool ButtonClickPetlevelup(IXUIButton iXUIButton)
        {
            DlgPetMainUi.singleton.ShowMyPet();
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// Opens the market page recorded in m_ExchangeType and hides the base property dialog if
        /// it is open.
        /// </summary>
        private bool ButtonClickExchange(IXUIButton iXUIButton)
        {
            DlgBlackMarket.singleton.ShowInfo(m_ExchangeType);

            if (DlgBaseProperty.singleton.IsVisible())
            {
                DlgBaseProperty.singleton.SetVisible(false);
            }
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// Passes m_Data as CItemData, which is null for template-only tips.
        /// </summary>
        public bool ButtonClickItemPromote(IXUIButton iXUIButton)
        {
            DlgEquipPromote.singleton.ShowInfo(m_Data as CItemData);
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// Equip soul items open the equipment exchange page instead of being used. Other items are
        /// used once, after a confirmation when IsAskUse is set.
        /// </summary>
        private bool ButtonClickItemUse(IXUIButton button)
        {
            if (IsEquipSoul())
            {
                DlgBlackMarket.singleton.ShowInfo(ExchangeType.Equip);

                if (DlgBaseProperty.singleton.IsVisible())
                {
                    DlgBaseProperty.singleton.SetVisible(false);
                }
            }
            else
            {
                CItemData itemData = m_Data as CItemData;
                if (null != itemData)
                {
                    Item item = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
                    if (item.Base.IsAskUse)
                    {
                        DlgWorldBossConfirmBox.singleton.ShowInfo(LocalString.Instance.Get("Item_Use_Confirm"), ItemUseHandler);
                    }
                    else
                    {
                        RoleBag.Instance.UseItem(itemData, 1);
                    }
                }
            }

            ShowTip(false);
            return true;
        }

        /// <summary>
        /// Sets the timestamp to zero so the use-over notice treats this as a single use, and
        /// clears any pending pet star-up info before using one item.
        /// </summary>
        private void ItemUseHandler(bool bOK)
        {
            if (bOK)
            {
                m_fBatchUseItemTime = 0;
                //角色使用宠物升星道具=>强制打开宠物升星界面
                RolePetNew.Instance.m_PetStarUpInfo = null;

                CItemData itemData = m_Data as CItemData;
                if (null != itemData)
                {
                    RoleBag.Instance.UseItem(itemData, 1);
                }
            }
        }

        private bool ButtonClickItemBatchUse(IXUIButton button)
        {
            if (IsEquipSoul())
            {
                DlgBlackMarket.singleton.ShowInfo(ExchangeType.Equip);

                if (DlgBaseProperty.singleton.IsVisible())
                {
                    DlgBaseProperty.singleton.SetVisible(false);
                }
                ShowTip(false);
            }
            else
            {
                ShowTip(false);
                CItemData itemData = m_Data as CItemData;
                if (null != itemData)
                {
                    DlgInputNumber.singleton.Show(ItemBatchUseHandler, 1, itemData.m_oItemBase.m_wItemCount, itemData.m_oItemBase.m_wItemCount);
                }
            }
            return true;
        }

        private void ItemBatchUseHandler(uint count)
        {
            CItemData itemData = m_Data as CItemData;
            if (null != itemData)
            {
                m_fBatchUseItemTime = Time.time;
                //角色使用宠物升星道具=>强制打开宠物升星界面
                RolePetNew.Instance.m_PetStarUpInfo = null;

                RoleBag.Instance.UseItem(itemData, (int)count);
            }
        }

        /// <summary>
        /// Equip soul items go to the exchange page. Otherwise the whole stack, m_wItemCount, is
        /// used at once, and the timestamp is set to the current time so the use-over notice can
        /// open the pet star dialog.
        /// </summary>
        private bool ButtonClickItemAllUse(IXUIButton iXUIButton)
        {
            if (IsEquipSoul())
            {
                DlgBlackMarket.singleton.ShowInfo(ExchangeType.Equip);

                if (DlgBaseProperty.singleton.IsVisible())
                {
                    DlgBaseProperty.singleton.SetVisible(false);
                }
                ShowTip(false);
            }
            else
            {
                ShowTip(false);
                CItemData itemData = m_Data as CItemData;
                if (null != itemData)
                {
                    m_fBatchUseItemTime = Time.time;
                    //角色使用宠物升星道具=>强制打开宠物升星界面
                    RolePetNew.Instance.m_PetStarUpInfo = null;

                    RoleBag.Instance.UseItem(itemData, itemData.m_oItemBase.m_wItemCount);
                }
            }
            return true;
        }

        /// <summary>
        /// True for the eighteen soul item IDs listed, three weapon lines at six upgrade levels
        /// each. The use buttons send these to the exchange market instead of using them.
        /// </summary>
        public bool IsEquipSoul()
        {
            CItemData itemData = m_Data as CItemData;
            if (null != itemData)
            {
                switch (itemData.m_oItemBase.m_dwItemID)
                {
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_Excalibur20Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_Excalibur30Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_Excalibur40Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_Excalibur50Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_Excalibur60Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_Excalibur70Upgrade:
                        return true;

                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_IronBow20Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_IronBow30Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_IronBow40Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_IronBow50Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_IronBow60Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_IronBow70Upgrade:
                        return true;

                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_DemonBlade20Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_DemonBlade30Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_DemonBlade40Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_DemonBlade50Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_DemonBlade60Upgrade:
                        return true;
                    case (uint)DlgBagBehaviour.EnumEquipSoul.Soul_DemonBlade70Upgrade:
                        return true;
                    default:
                        break;
                }
            }
            return false;
        }
        /// <summary>
        /// Opens the pet screen; equipping pet gear happens there.
        /// </summary>
        private bool ButtonClickPetEquipEquip(IXUIButton iXUIButton)
        {
            DlgPetMainUi.singleton.ShowMyPet();
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// Shows a confirmation naming the item and amount the pet equipment returns; confirming
        /// calls PetEquipReturnHandler. Non-item data returns true without closing the tip.
        /// </summary>
        private bool ButtonClickPetEquipReturn(IXUIButton iXUIButton)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return true;
            }

            PetEquipItem itemCsv = ItemManager.Instance.GetPetEquip((int)itemData.m_oItemBase.m_dwItemID);
            if (null != itemCsv)
            {
                string strItemInfo = string.Empty;
                Item itemResolve = ItemManager.Instance.GetItem(itemCsv.Petequip.ReturnId);
                if (null != itemResolve)
                {
                    strItemInfo = string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), itemResolve.Base.ItemName, itemCsv.Petequip.ReturnNum);
                }
                string message = string.Format(LocalString.Instance.Get("PetNew_EquipReturn_Confirm"), strItemInfo);
                DlgWorldBossConfirmBox.singleton.ShowInfo(message, PetEquipReturnHandler);
            }

            ShowTip(false);
            return true;
        }

        /// <summary>
        /// On confirmation, asks RolePetNew to decompose one piece of the current m_Data.
        /// </summary>
        public void PetEquipReturnHandler(bool bOK)
        {
            if (bOK)
            {
                CItemData itemData = m_Data as CItemData;
                if (null == itemData)
                {
                    return;
                }

                RolePetNew.Instance.SendMsgReqPetEquipDecompose(itemData.m_oItemBase.m_qwUniqID, 1);
            }
        }

        private bool ButtonClickPetEquipAllReturn(IXUIButton iXUIButton)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return true;
            }

            PetEquipItem itemCsv = ItemManager.Instance.GetPetEquip((int)itemData.m_oItemBase.m_dwItemID);
            if (null != itemCsv)
            {
                string strItemInfo = string.Empty;
                Item itemResolve = ItemManager.Instance.GetItem(itemCsv.Petequip.ReturnId);
                if (null != itemResolve)
                {
                    // The total is scaled by the stack size: ReturnNum 2 with 5 stacked shows 10.
                    strItemInfo = string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), itemResolve.Base.ItemName, itemCsv.Petequip.ReturnNum * itemData.m_oItemBase.m_wItemCount);
                }

                string message = string.Format(LocalString.Instance.Get("PetNew_EquipAllReturn_Confirm"), strItemInfo);
                DlgWorldBossConfirmBox.singleton.ShowInfo(message, PetEquipAllReturnHandler);
            }

            ShowTip(false);
            return true;
        }

        public void PetEquipAllReturnHandler(bool bOK)
        {
            if (bOK)
            {
                CItemData itemData = m_Data as CItemData;
                if (null == itemData)
                {
                    return;
                }

                // Decomposes the whole stack, using the count m_Data holds when the answer
                // arrives.
                RolePetNew.Instance.SendMsgReqPetEquipDecompose(itemData.m_oItemBase.m_qwUniqID, itemData.m_oItemBase.m_wItemCount);
            }
        }

        /// <summary>
        /// Same flow as pet equipment return, but the item and amount come from the template's
        /// OtherReturnItemID and OtherReturnItemNum.
        /// </summary>
        private bool ButtonClickOtherItemReturn(IXUIButton iXUIButton)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return true;
            }

            Item itemCsv = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
            if (null != itemCsv)
            {
                string strItemInfo = string.Empty;
                Item itemResolve = ItemManager.Instance.GetItem(itemCsv.Base.OtherReturnItemID);
                if (null != itemResolve)
                {
                    strItemInfo = string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), itemResolve.Base.ItemName, itemCsv.Base.OtherReturnItemNum);
                }
                DlgWorldBossConfirmBox.singleton.ShowInfo(string.Format(LocalString.Instance.Get("ItemOther_Return_Confirm"), strItemInfo), OtherItemReturnHandler);
            }

            ShowTip(false);
            return true;
        }

        public void OtherItemReturnHandler(bool bOK)
        {
            if (bOK)
            {
                CItemData itemData = m_Data as CItemData;
                if (null == itemData)
                {
                    return;
                }

                // On confirmation, returns one piece of the current m_Data.
                RoleBag.Instance.SendMsgReqOtherItemReturn(itemData.m_oItemBase.m_qwUniqID, 1);
            }
        }

        private bool ButtonClickAllOtherItemReturn(IXUIButton iXUIButton)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return true;
            }

            Item itemCsv = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
            if (null != itemCsv)
            {
                string strItemInfo = string.Empty;
                Item itemResolve = ItemManager.Instance.GetItem(itemCsv.Base.OtherReturnItemID);
                if (null != itemResolve)
                {
                    // As with pet equipment, the per-piece amount is multiplied by the stack size
                    // for the all-return text.
                    strItemInfo = string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), itemResolve.Base.ItemName, itemCsv.Base.OtherReturnItemNum * itemData.m_oItemBase.m_wItemCount);
                }
                DlgWorldBossConfirmBox.singleton.ShowInfo(string.Format(LocalString.Instance.Get("ItemOther_Return_Confirm"), strItemInfo), AllOtherItemReturnHandler);
            }

            ShowTip(false);
            return true;
        }

        public void AllOtherItemReturnHandler(bool bOK)
        {
            if (bOK)
            {
                CItemData itemData = m_Data as CItemData;
                if (null == itemData)
                {
                    return;
                }

                // Returns the whole stack, using the count m_Data holds when the answer arrives.
                RoleBag.Instance.SendMsgReqOtherItemReturn(itemData.m_oItemBase.m_qwUniqID, itemData.m_oItemBase.m_wItemCount);
            }
        }

        private bool ButtonClickItemDisplay(IXUIButton button)
        {
            CItemData itemData = m_Data as CItemData;
            // The link includes Name, so the chat text carries the quality colour and boost suffix
            // built by the header step.
            string urlStr = UrlManager.singleton.GenerateItemUrl(PlayerRole.Instance.Id, itemData.m_oItemBase.m_qwUniqID, itemData.m_oItemBase.m_dwItemID, Name);
            // If private chat is open, the link goes there. Otherwise the main chat opens with the
            // link and the bag, property and attribute dialogs are hidden.
            if (DlgChatPrivately.singleton.IsVisible())
            {
                DlgChatPrivately.singleton.AddInput(urlStr);
            }
            else
            {
                DlgChat.singleton.AddInput(urlStr);
                DlgChat.singleton.SetVisible(true);
                DlgChat.singleton.Refresh();
                DlgBaseProperty.singleton.SetVisible(false);
                DlgBag.singleton.SetVisible(false);
                DlgAttribute.singleton.SetVisible(false);
            }
            ShowTip(false);
            return true;
        }

        private bool ButtonClickItemSell(IXUIButton button)
        {
            CItemData itemData = m_Data as CItemData;
            if (null != itemData)
            {
                Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);
                if (null != itemCsv)
                {
                    // The confirmation quotes the template Value times the stack size: Value 30
                    // with 4 stacked shows 120.
                    string message = string.Format(LocalString.Instance.Get("Item_Sell_Confirm"), itemCsv.Base.Value * itemData.m_oItemBase.m_wItemCount);
                    DlgWorldBossConfirmBox.singleton.ShowInfo(message, ItemSellHandler);
                }
            }
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// On confirmation, sells by bag type and slot index rather than by unique ID, so it acts
        /// on whatever occupies that slot when the answer arrives.
        /// </summary>
        private void ItemSellHandler(bool bOK)
        {
            if (bOK)
            {
                CItemData itemData = m_Data as CItemData;
                if (null != itemData)
                {
                    RoleBag.Instance.SendMsgSellItem(itemData.m_oItemBase.m_btBagType, itemData.m_oItemBase.m_btBagIndex);
                }
            }
        }

        private bool ButtonClickCallBoss(IXUIButton iXUIButton)
        {
            // Only requests the boss status from the server and closes the tip.
            WorldBossManager.Instance.SendMsgReqBossStatus();
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// Needs the devil feature unlocked. When the page check fails, it returns without closing
        /// the tip. Otherwise the devil dialog opens on its intensify page if it is not already
        /// visible.
        /// </summary>
        private bool ButtonClickDevilBoost(IXUIButton iXUIButton)
        {
            if (PlayerRole.Instance.DevilUnLock)
            {
                if(!PageOpen.Instance.IsPageOpenedWithTip(PageName.DevilIntensify))
                {
                    return true;
                }
                if (!DlgDevilManFunction.singleton.IsVisible())
                {
                    DlgDevilManFunction.singleton.ShowDlg(DlgDevilManFunction.ShowTag.ShowDevilIntensify);
                }
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_DevilLock"));
            }

            ShowTip(false);
            return true;
        }

        /// <summary>
        /// Same checks as devil boost, but opens the corpse demon page.
        /// </summary>
        private bool ButtonClickDevilLevelup(IXUIButton iXUIButton)
        {
            if (PlayerRole.Instance.DevilUnLock)
            {
                if (!PageOpen.Instance.IsPageOpenedWithTip(PageName.DevilIntensify))
                {
                    return true;
                }
                if (!DlgDevilManFunction.singleton.IsVisible())
                {
                    DlgDevilManFunction.singleton.ShowDlg(DlgDevilManFunction.ShowTag.ShowCorpseDemon);
                }
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_DevilLock"));
            }
            ShowTip(false);
            return true;
        }

        /// <summary>
        /// Passes the item to action once when it should show stars. CITEMDATA needs an equipment
        /// template, while BAG and DEVIL always qualify. Every other type passes nothing.
        /// </summary>
        public void GenerateStars(System.Action<CItemData> action)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return;
            }
            switch (m_Type)
            {
                case (int)enumDataType.CITEMDATA:
                    {
                        Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);
                        if (null != itemCsv && itemCsv.IsEquip())
                        {
                            action.Invoke(itemData);
                            return;
                        }
                    }
                    break;
                case (int)enumDataType.BAG:
                case (int)enumDataType.DEVIL:
                    action.Invoke(itemData);
                    return;
            }
        }

        /// <summary>
        /// Same rules as GenerateStars, for the gem row.
        /// </summary>
        public void GenerateGems(System.Action<CItemData> action)
        {
            CItemData itemData = m_Data as CItemData;
            if (null == itemData)
            {
                return;
            }

            switch (m_Type)
            {
                case (int)enumDataType.CITEMDATA:
                    {
                        Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);
                        if (null != itemCsv && itemCsv.IsEquip())
                        {
                            action.Invoke(itemData);
                            return;
                        }
                    }
                    break;
                case (int)enumDataType.BAG:
                case (int)enumDataType.DEVIL:
                    action.Invoke(itemData);
                    return;
            }
        }

        /// <summary>
        /// Uses m_Data_Compare but branches on the main item's m_Type, so the comparison only
        /// qualifies when the main tip is of CITEMDATA, BAG or DEVIL type.
        /// </summary>
        public void GenerateCompareStars(System.Action<CItemData> action)
        {
            CItemData itemData = m_Data_Compare as CItemData;
            if (null == itemData)
            {
                return;
            }

            switch (m_Type)
            {
                case (int)enumDataType.CITEMDATA:
                    {
                        Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);
                        if (null != itemCsv && itemCsv.IsEquip())
                        {
                            action.Invoke(itemData);
                            return;
                        }
                    }
                    break;
                case (int)enumDataType.BAG:
                case (int)enumDataType.DEVIL:
                    action.Invoke(itemData);
                    return;
            }
        }

        /// <summary>
        /// Gem counterpart of GenerateCompareStars, with the same type rules.
        /// </summary>
        public void GenerateCompareGems(System.Action<CItemData> action)
        {
            CItemData itemData = m_Data_Compare as CItemData;
            if (null == itemData)
            {
                return;
            }

            switch (m_Type)
            {
                case (int)enumDataType.CITEMDATA:
                    {
                        Item itemCsv = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);
                        if (null != itemCsv && itemCsv.IsEquip())
                        {
                            action.Invoke(itemData);
                            return;
                        }
                    }
                    break;
                case (int)enumDataType.BAG:
                case (int)enumDataType.DEVIL:
                    action.Invoke(itemData);
                    return;
            }
        }

        // Boost bonus of each base attribute of the shown (or compared) equipment, one line each.
        public bool GenerateBoostTips(System.Action<string> action)
        {
            return ShowEquipBoostAttrInfo(m_Data as CItemData, action);
        }

        /// <summary>
        /// Boost lines for m_Data_Compare; this returns false whenever no comparison item is set.
        /// </summary>
        public bool GenerateCompareBoostTips(System.Action<string> action)
        {
            return ShowEquipBoostAttrInfo(m_Data_Compare as CItemData, action);
        }

        /// <summary>
        /// Prints the boost bonus of each positive base attribute, without a title. It returns
        /// false for null data, a missing template or detail, boost level 0, or a boost row with no
        /// positive percentage.
        /// </summary>
        private bool ShowEquipBoostAttrInfo(CItemData equipInfo, System.Action<string> action)
        {
            if (null == equipInfo)
            {
                return false;
            }
            EquipItem itemCsv = ItemManager.Instance.GetEquip((int)equipInfo.m_oItemBase.m_dwItemID);
            ItemDetail_Equip equipDetail = equipInfo.m_oItemDetail as ItemDetail_Equip;
            if (null == itemCsv || null == equipDetail || equipDetail.m_btBoostLvl == 0)
            {
                return false;
            }
            DataBoost dataBoost = DataBoostManager.Instance.GetDataByBoostLv(equipDetail.m_btBoostLvl);
            if (null == dataBoost || dataBoost.BoostAttr <= 0)
            {
                return false;
            }
            int boostValue = dataBoost.BoostAttr;
            string[] attrs = { "Attack", "Defense", "MaxHP", "Destroy", "Hit", "Dodge" };
            int[] values = { itemCsv.Equip.Attack, itemCsv.Equip.Defense, itemCsv.Equip.MaxHP, itemCsv.Equip.Destroy, itemCsv.Equip.Hit, itemCsv.Equip.Dodge };
            for (int i = 0; i < attrs.Length; i++)
            {
                if (values[i] > 0)
                {
                    // Integer arithmetic: Defense 88 at 15% gives 15*88/100 = 13, shown as
                    // "Defense +13(15%)".
                    action.Invoke(string.Format("{0} +{1}({2}%)", Define.GetAttrLocalName(attrs[i]), boostValue * values[i] / 100, boostValue));
                }
            }
            return true;
        }

        /// <summary>
        /// Sums the gem's attributes by slot and joins the non-zero ones with newlines, uncoloured.
        /// A null gem gives an empty string.
        /// </summary>
        public string GetGemAttributes(GemItem gemItem)
        {
            if (null == gemItem)
            {
                return string.Empty;
            }
            int[] attrs = new int[8];
            for (int i = 0; i < gemItem.Gem.Attr.Count; i++)
            {
                switch (gemItem.Gem.Attr[i])
                {
                    case "Attack":
                        attrs[1] += gemItem.Gem.AttrValue[i];
                        break;
                    case "Defense":
                        attrs[3] += gemItem.Gem.AttrValue[i];
                        break;
                    case "MaxHP":
                        attrs[0] += gemItem.Gem.AttrValue[i];
                        break;
                    case "Destroy":
                        attrs[2] += gemItem.Gem.AttrValue[i];
                        break;
                    case "Hit":
                        attrs[4] += gemItem.Gem.AttrValue[i];
                        break;
                    case "Dodge":
                        attrs[5] += gemItem.Gem.AttrValue[i];
                        break;
                    case "CriticalOdds":
                        attrs[6] += gemItem.Gem.AttrValue[i];
                        break;
                    case "CriticalOddsSub":
                        attrs[7] += gemItem.Gem.AttrValue[i];
                        break;
                }
            }
            string strText = string.Empty;
            for (int i = 0; i < attrs.Length; i++)
            {
                if (attrs[i] != 0)
                {
                    string attr = Function.GetAttrString(sAttrTypeArray[i], attrs[i]);
                    if(!string.IsNullOrEmpty(strText))
                    {
                        strText += "\n";
                    }
                    strText += attr;
                }
            }
            return strText;
        }

        /// <summary>
        /// Rebuilds an equipment item's total attributes: boosted base values, rolled random
        /// values, template extras, star-up values and gems. It turns them into a fight power and
        /// adds the power of each added skill. Null input gives 0. The shared FightPowerCalculator
        /// is reset along the way, so totals accumulated there earlier are lost.
        /// </summary>
        public int GetEquipFightPower(CItemData equipInfo)
        {
            if (null == equipInfo)
            {
                return 0;
            }
            int[] attrs = new int[8];
            ItemDetail_Equip equipDetail = equipInfo.m_oItemDetail as ItemDetail_Equip;
            EquipItem itemCsv = ItemManager.Instance.GetEquip((int)equipInfo.m_oItemBase.m_dwItemID);
            if (null != itemCsv && null != equipDetail)
            {
                int boostValue = 0;
                if (equipDetail.m_btBoostLvl != 0)
                {
                    DataBoost dataBoost = DataBoostManager.Instance.GetDataByBoostLv(equipDetail.m_btBoostLvl);
                    if (dataBoost != null)
                    {
                        boostValue = dataBoost.BoostAttr;
                    }
                }
                // Same boost formula as the tip: Attack 153 at 20% adds 153+30 = 183 to slot 1.
                attrs[1] += itemCsv.Equip.Attack + boostValue * itemCsv.Equip.Attack / 100;
                attrs[3] += itemCsv.Equip.Defense + boostValue * itemCsv.Equip.Defense / 100;
                attrs[0] += itemCsv.Equip.MaxHP + boostValue * itemCsv.Equip.MaxHP / 100;
                attrs[2] += itemCsv.Equip.Destroy + boostValue * itemCsv.Equip.Destroy / 100;
                attrs[4] += itemCsv.Equip.Hit + boostValue * itemCsv.Equip.Hit / 100;
                attrs[5] += itemCsv.Equip.Dodge + boostValue * itemCsv.Equip.Dodge / 100;
            }
            if (null != equipDetail)
            {
                foreach (Attr attr in equipDetail.m_oVecRandAttr)
                {
                    // Rolled types index the slot array directly, in sAttrTypeArray order, and
                    // values outside 0–7 are skipped.
                    if (attr.m_btAttrType >= 0 && attr.m_btAttrType < 8)
                    {
                        attrs[attr.m_btAttrType] += (int)attr.m_dwAttrValue;
                    }
                }
            }

            EquipItem itemCsv1 = ItemManager.Instance.GetEquip((int)equipInfo.m_oItemBase.m_dwItemID);
            if (null != itemCsv1)
            {
                for (int i = 0; i < itemCsv1.Equip.Attr.Count; i++)
                {
                    switch (itemCsv1.Equip.Attr[i])
                    {
                        case "Attack":
                            attrs[1] += itemCsv1.Equip.AttrValue[i];
                            break;
                        case "Defense":
                            attrs[3] += itemCsv1.Equip.AttrValue[i];
                            break;
                        case "MaxHP":
                            attrs[0] += itemCsv1.Equip.AttrValue[i];
                            break;
                        case "Destroy":
                            attrs[2] += itemCsv1.Equip.AttrValue[i];
                            break;
                        case "Hit":
                            attrs[4] += itemCsv1.Equip.AttrValue[i];
                            break;
                        case "Dodge":
                            attrs[5] += itemCsv1.Equip.AttrValue[i];
                            break;
                        case "CriticalOdds":
                            attrs[6] += itemCsv1.Equip.AttrValue[i];
                            break;
                        case "CriticalOddsSub":
                            attrs[7] += itemCsv1.Equip.AttrValue[i];
                            break;
                    }
                }
            }

            // Star values use the same InitValue + star*UpValue rule as the tip, and each row is
            // added under its attribute name.
            int starLevel = equipDetail.m_btStarlvl;
            List<DataStarupattr> listStarAttr = StarUpAttrManager.Instance.GetStarUpAttr(itemCsv.Equip.StarUpAttr);
            if (listStarAttr != null)
            {
                foreach (var i in listStarAttr)
                {
                    if (starLevel >= i.AppearStar)
                    {
                        int iValue = i.InitValue + starLevel * i.UpValue;
                        if (iValue > 0)
                        {
                            switch (i.AttrType)
                            {
                                case "Attack":
                                    attrs[1] += iValue;
                                    break;
                                case "Defense":
                                    attrs[3] += iValue;
                                    break;
                                case "MaxHP":
                                    attrs[0] += iValue;
                                    break;
                                case "Destroy":
                                    attrs[2] += iValue;
                                    break;
                                case "Hit":
                                    attrs[4] += iValue;
                                    break;
                                case "Dodge":
                                    attrs[5] += iValue;
                                    break;
                                case "CriticalOdds":
                                    attrs[6] += iValue;
                                    break;
                                case "CriticalOddsSub":
                                    attrs[7] += iValue;
                                    break;
                            }
                        }
                    }
                }
            }
            foreach (uint ui in equipDetail.m_oVecGemID)
            {
                GemItem gemCsv = ItemManager.Instance.GetGem((int)ui);
                if (null != gemCsv)
                {
                    for (int i = 0; i < gemCsv.Gem.Attr.Count; i++)
                    {
                        switch (gemCsv.Gem.Attr[i])
                        {
                            case "Attack":
                                attrs[1] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "Defense":
                                attrs[3] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "MaxHP":
                                attrs[0] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "Destroy":
                                attrs[2] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "Hit":
                                attrs[4] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "Dodge":
                                attrs[5] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "CriticalOdds":
                                attrs[6] += gemCsv.Gem.AttrValue[i];
                                break;
                            case "CriticalOddsSub":
                                attrs[7] += gemCsv.Gem.AttrValue[i];
                                break;
                        }
                    }
                }
            }
            // The calculator is reset just before the totals are fed in, so its result reflects
            // only this item.
            FightPowerCalculator.Instance.Reset();
            FightPowerCalculator.Instance.AddAttack(attrs[1]);
            FightPowerCalculator.Instance.AddDefence(attrs[3]);
            FightPowerCalculator.Instance.AddMaxHp(attrs[0]);
            FightPowerCalculator.Instance.AddBreak(attrs[2]);
            FightPowerCalculator.Instance.AddHit(attrs[4]);
            FightPowerCalculator.Instance.AddDodge(attrs[5]);
            FightPowerCalculator.Instance.AddCrit(attrs[6]);
            FightPowerCalculator.Instance.AddCritSub(attrs[7]);
            int fightPower = FightPowerCalculator.Instance.GetFightPower();
            //显示追加技能时，天生技能属性加上
            if (null != itemCsv
                && itemCsv.Equip.AddSkill != "0" && !string.IsNullOrEmpty(itemCsv.Equip.AddSkill))
            {
                // Each added skill ID contributes its Power at level 1, trying the active table
                // first and then the passive one.
                string[] skillStrArray = itemCsv.Equip.AddSkill.Split(';');
                foreach (string addSkillStr in skillStrArray)
                {
                    int skillId = Convert.ToInt32(addSkillStr);
                    if (skillId != 0)
                    {
                        Skill skill = SkillManager.Instance.GetSkill(skillId, 1);
                        if (null != skill)
                        {
                            fightPower += skill.Data.Power;
                        }
                        else
                        {
                            PassiveSkill psskill = SkillManager.Instance.GetPassiveSkill(skillId, 1);
                            if (null != psskill)
                            {
                                fightPower += psskill.Data.Power;
                            }
                        }
                    }
                }
            }
            return fightPower;
        }
        /// <summary>
        /// Fight power from the inlaid gems alone. Like GetEquipFightPower, it resets the shared
        /// calculator before feeding in the totals.
        /// </summary>
        public static int GetEquipGemFightPower(CItemData equipInfo)
        {
            if (null == equipInfo)
            {
                return 0;
            }
            int[] attrs = new int[8];
            for (int i = 0; i < attrs.Length; i++)
            {
                attrs[i] = 0;
            }
            ItemDetail_Equip equipDetail = equipInfo.m_oItemDetail as ItemDetail_Equip;
            if (null != equipDetail)
            {
                foreach (uint ui in equipDetail.m_oVecGemID)
                {
                    GemItem gemCsv = ItemManager.Instance.GetGem((int)ui);
                    if (null != gemCsv)
                    {
                        for (int i = 0; i < gemCsv.Gem.Attr.Count; i++)
                        {
                            switch (gemCsv.Gem.Attr[i])
                            {
                                case "Attack":
                                    attrs[1] += gemCsv.Gem.AttrValue[i];
                                    break;
                                case "Defense":
                                    attrs[3] += gemCsv.Gem.AttrValue[i];
                                    break;
                                case "MaxHP":
                                    attrs[0] += gemCsv.Gem.AttrValue[i];
                                    break;
                                case "Destroy":
                                    attrs[2] += gemCsv.Gem.AttrValue[i];
                                    break;
                                case "Hit":
                                    attrs[4] += gemCsv.Gem.AttrValue[i];
                                    break;
                                case "Dodge":
                                    attrs[5] += gemCsv.Gem.AttrValue[i];
                                    break;
                                case "CriticalOdds":
                                    attrs[6] += gemCsv.Gem.AttrValue[i];
                                    break;
                                case "CriticalOddsSub":
                                    attrs[7] += gemCsv.Gem.AttrValue[i];
                                    break;
                            }
                        }
                    }
                }
            }
            FightPowerCalculator.Instance.Reset();
            FightPowerCalculator.Instance.AddAttack(attrs[1]);
            FightPowerCalculator.Instance.AddDefence(attrs[3]);
            FightPowerCalculator.Instance.AddMaxHp(attrs[0]);
            FightPowerCalculator.Instance.AddBreak(attrs[2]);
            FightPowerCalculator.Instance.AddHit(attrs[4]);
            FightPowerCalculator.Instance.AddDodge(attrs[5]);
            FightPowerCalculator.Instance.AddCrit(attrs[6]);
            FightPowerCalculator.Instance.AddCritSub(attrs[7]);
            return FightPowerCalculator.Instance.GetFightPower();
        }

        /// <summary>
        /// Decides whether the quick-use shortcut should offer this item. It needs a template with
        /// QuickUse set and the bag dialog closed. Non-equipment then qualifies unless it is a gem
        /// and the player is below GemShortcutPlayerLevel.
        /// </summary>
        public bool CanShowShortCut(CItemData itemData)
        {
            if (null == itemData)
            {
                return false;
            }

            Item item = ItemManager.Instance.GetItem((int)itemData.m_oItemBase.m_dwItemID);
            if (null == item)
            {
                return false;
            }

            if (false == item.Base.QuickUse)
            {
                return false;
            }

            if (DlgBag.singleton.IsVisible())
            {
                return false;
            }

            if (false == item.IsEquip())
            {
                if (item.IsGem() && PlayerRole.Instance.Level < GameConfig.Instance.GemShortcutPlayerLevel)
                {
                    return false;
                }
                return true;
            }

            EquipItem equip = ItemManager.Instance.GetEquip(item.Base.ID);
            if (null == equip)
            {
                return false;
            }

            // Equipment that is already worn is never offered.
            bool sameSuit = RoleEquip.Instance.IsRoleEquip(itemData);
            if (sameSuit)
            {
                return false;
            }

            // 英雄职业检测
            bool profess = (equip.Equip.ProfessionalNeed == 0 || PlayerRole.Instance.Profession == equip.Equip.ProfessionalNeed);
            // A ProfessionalNeed of 0 means anyone may wear it; otherwise it must equal the
            // player's profession.
            if (false == profess)
            {
                return false;
            }

            // An empty slot always qualifies, since any equipment there is better than nothing.
            CItemData itemDataRole = RoleEquip.Instance.GetEquip(equip.EquipType);
            if (null == itemDataRole)
            {
                return true;
            }

            // 检查是否需要装备道具。比较战斗力需要显示装备道具
            int needDressFightPower = PowerRank.Instance.GetInheritEquipFightPower(itemData, itemDataRole);
            // An occupied slot qualifies only when PowerRank's inherited power for this item
            // strictly beats the worn item's power from GetEquipFightPower. Equal values are not
            // offered.
            int roleFightPower = GetEquipFightPower(itemDataRole);
            if (needDressFightPower > roleFightPower)
            {
                return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// After the server reports that item use has finished, a non-zero batch timestamp together
        /// with star-up info opens the pet star dialog with the previous star and soul values. The
        /// timestamp is then cleared, so the dialog opens at most once per batch.
        /// </summary>
        public void OnMsgServerNtfUseItemOver(PtcG2CNtf_UseItemOver msg)
        {
            //是批量使用道具，询问弹升星界面
            if (m_fBatchUseItemTime != 0)
            {
                if (RolePetNew.Instance.m_PetStarUpInfo != null)
                {
                    DlgPetStar.singleton.ShowInfo(RolePetNew.Instance.m_PetStarUpInfo.m_PetInfo, RolePetNew.Instance.m_PetStarUpInfo.m_iPrevStar, RolePetNew.Instance.m_PetStarUpInfo.m_iPrevSoul);
                }

                m_fBatchUseItemTime = 0;
            }
        }
    }
}
