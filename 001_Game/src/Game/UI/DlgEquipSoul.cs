/*
 * Runs a two-slot dialog that moves or upgrades one element between a source item (first slot) and
 * a target item (second slot). Items come in through TryAssignItem, which fills an empty first
 * slot and otherwise overwrites the second slot. They can also come from a pending GUID, stored by
 * SetPendingItemUid or by TryAssignItem before the dialog is Prepared, which OnOpen or
 * TryPlacePendingItem places later. Each slot's Melement array is copied and sorted by stat weight
 * into m_vFirstItemElements or m_vSecondItemElements, and five check boxes per side pick an index
 * into those sorted lists. RefreshView draws the slots and then lets UpdateRateInfo choose Enhance
 * or Inherit, the cost and the success rate. Confirm maps the picked indices back to raw slot
 * positions and sends a SoulEquipRequest, and RefreshFromBag later reloads the source and
 * reselects the element by its remembered type id.
 */
using System;
using System.Collections.Generic;
using App.Configuration;
using App.Tiles;
using Catalog;
using Flags;
using Game.UI.UICommon;
using Gameplay;
using Localization;

namespace Game.UI
{
    public partial class DlgEquipSoul : DlgBase<DlgEquipSoul, DlgEquipSoulBehaviour>
    {
        /// <summary>
        /// Written only by UpdateRateInfo: Enhance when both picked elements have the same item
        /// type id, Inherit when the types differ. OnClickAddSuccess reads it to choose between the
        /// enhance and inherit values of the soul level row.
        /// </summary>
        public enum EquipSoulChangeType
        {
            Enhance,
            Inherit,
        }

        #region private-params
        /// <summary>
        /// Picked index, 0 to 4, into the sorted m_vFirstItemElements, set by the first side's
        /// check boxes or by automatic reselection. It is a position in the sorted copy, not in the
        /// item's Melement array; getFirstEquipSlot converts it back.
        /// </summary>
        private byte m_bFirstItemType = 0;
        /// <summary>
        /// Picked index, 0 to 4, into the sorted m_vSecondItemElements; getSecondEquipSlot converts
        /// it to the raw DestSlot position.
        /// </summary>
        private byte m_bSecondItemType = 0;
        /// <summary>
        /// GUID waiting to be placed in the first slot; 0 means nothing is pending. Set by
        /// SetPendingItemUid, or by TryAssignItem while the dialog is not Prepared, and read by
        /// OnOpen and TryPlacePendingItem.
        /// </summary>
        private long m_FirstItemID = 0;
        /// <summary>
        /// True only after SetPendingItemUid. TryPlacePendingItem and CancleFirstItemBind act only
        /// while it is set, so a GUID stored by TryAssignItem alone can be placed by OnOpen but is
        /// never released through CancleFirstItemBind.
        /// </summary>
        private bool m_bInited = false;
        /// <summary>
        /// GUID of the item shown in the first slot, written by UpdateShowInfo and returned by
        /// GetSelectedItemUid; 0 while the slot is empty or after the dialog is hidden.
        /// </summary>
        private long m_uiOldSelectedItemID = 0;

        /// <summary>
        /// Item table id of the current first-slot item, set on every path that fills that slot;
        /// OnClickAddSuccess starts its row lookups from it.
        /// </summary>
        private int sourceItemIDForPutOnEquip = 0;

        private EquipSoulChangeType m_EquipSoulChangeType = EquipSoulChangeType.Enhance;

        /// <summary>
        /// Extra level for the current operation. Each level adds 5 to the displayed success rate,
        /// and confirm sends it as CostBGold and then sets it back to 0. Every check box click and
        /// every newly assigned item also resets it to 0.
        /// </summary>
        private int m_nEnhanceLevel = 0;

        /// <summary>
        /// Base success percentage from the matched fusion rule, equal to the rule rate divided by
        /// 100; for example, a rate of 7500 gives 75.
        /// </summary>
        private byte m_bSuccessRate = 0;

        /// <summary>
        /// Enhance or inherit value from the soul level row, handed to the success dialog by
        /// OnClickAddSuccess.
        /// </summary>
        private int m_nWillReplaceItemMosaicIndex = 0;

        /// <summary>
        /// Item type id of the destination element at the last confirm. regulateShowFirstItems uses
        /// it to pick the same element type again on the first side, and each check box click or
        /// new first item sets it back to 0.
        /// </summary>
        private int m_nFirstEquipTemlpateID;

        /// <summary>
        /// Sorted copies of each slot item's Melement array, built by initDataBox. The lists are
        /// replaced rather than edited, so a picked index now refers to whatever element sits at
        /// that position in the new order.
        /// </summary>
        private List<System.UInt16> m_vFirstItemElements = new List<System.UInt16>();
        private List<System.UInt16> m_vSecondItemElements = new List<System.UInt16>();

        #endregion


        #region public-method

        public int GetEnhanceLevel()
        {
            return m_nEnhanceLevel;
        }

        /// <summary>
        /// Stores the level and then calls UpdateCostTip. The private handlers write
        /// m_nEnhanceLevel directly and call UpdateCostTip themselves.
        /// </summary>
        public void SetEnhanceLevel(int value)
        {
            m_nEnhanceLevel = value;
            UpdateCostTip();
        }

        /// <summary>
        /// Returns the GUID recorded by UpdateShowInfo; it is 0 after Init, after hiding, or after
        /// the first slot is cleared.
        /// </summary>
        public long GetSelectedItemUid()
        {
            return m_uiOldSelectedItemID;
        }

        public override string fileName
        {
            get { return StringTable.EquipSoulDialogName(); }
        }

        public override int layer
        {
            get { return -1; }
        }

        /// <summary>
        /// Resets only the displayed GUID. Slot contents, the pending GUID and the element lists
        /// are cleared by SetVisible(false).
        /// </summary>
        public override void Init()
        {
            m_uiOldSelectedItemID = 0;
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// On hide, the pending bind is released and all per-item state is dropped.
        /// CancleFirstItemBind checks m_bInited and m_FirstItemID, so it must run before they are
        /// cleared; otherwise the release message and the SetSelectedItem call would be skipped.
        /// </summary>
        public override void SetVisible(bool value)
        {
            base.SetVisible(value);

            if (!value)
            {
                CancleFirstItemBind();
                m_FirstItemID = 0;
                m_bInited = false;
                m_uiOldSelectedItemID = 0;
                // Empty lists make every Count check in UpdateRateInfo, OnUpdateForSelectContainer
                // and the slot converters fail until an item is placed again.
                m_vFirstItemElements = new List<ushort>();
                m_vSecondItemElements = new List<ushort>();
                m_nFirstEquipTemlpateID = 0;
            }
        }

        /// <summary>
        /// Clicking either slot list clears that slot. Both the confirm and the inherit buttons use
        /// one handler, and UpdateRateInfo keeps exactly one of the two visible on each of its
        /// branches.
        /// </summary>
        public override void RegisterEvent()
        {
            // listitem
            m_pkExchangeEquipUI.m_List_FirstItem.RegisterListOnClickEventHandler(OnOneShieldClicked);
            m_pkExchangeEquipUI.m_List_ScondItem.RegisterListOnClickEventHandler(OnSecondItemClicked);

            // button
            m_pkExchangeEquipUI.m_ImageButton_ConFirm.RegisterClickEventHandler(OnClickConfirmButton);
            m_pkExchangeEquipUI.m_ImageButton_Inherit.RegisterClickEventHandler(OnClickConfirmButton);

            // Check boxes 1 to 5 on each side map to picked indices 0 to 4 in the matching
            // handlers.
            m_pkExchangeEquipUI.m_FirstEquip_Click1.RegisterOnClickEventHandler(OnClickFirstDataBox1);
            m_pkExchangeEquipUI.m_FirstEquip_Click2.RegisterOnClickEventHandler(OnClickFirstDataBox2);
            m_pkExchangeEquipUI.m_FirstEquip_Click3.RegisterOnClickEventHandler(OnClickFirstDataBox3);
            m_pkExchangeEquipUI.m_FirstEquip_Click4.RegisterOnClickEventHandler(OnClickFirstDataBox4);
            m_pkExchangeEquipUI.m_FirstEquip_Click5.RegisterOnClickEventHandler(OnClickFirstDataBox5);

            m_pkExchangeEquipUI.m_SecondEquip_Click1.RegisterOnClickEventHandler(OnClickSecondDataBox1);
            m_pkExchangeEquipUI.m_SecondEquip_Click2.RegisterOnClickEventHandler(OnClickSecondDataBox2);
            m_pkExchangeEquipUI.m_SecondEquip_Click3.RegisterOnClickEventHandler(OnClickSecondDataBox3);
            m_pkExchangeEquipUI.m_SecondEquip_Click4.RegisterOnClickEventHandler(OnClickSecondDataBox4);
            m_pkExchangeEquipUI.m_SecondEquip_Click5.RegisterOnClickEventHandler(OnClickSecondDataBox5);

            m_pkExchangeEquipUI.m_Button_Information.RegisterClickEventHandler(OnClickInfomation);

            m_pkExchangeEquipUI.m_Button_AddSuccess.RegisterClickEventHandler(OnClickAddSuccess);

        }

        /// <summary>
        /// Looks up the soul row by the table id of the first slot's (source) equipment. Uses the
        /// mode set by the last UpdateRateInfo.
        /// </summary>
        private bool OnClickAddSuccess(IXUIButton btn)
        {

            // The lookup chain is item table id, then equip row, then its level id, then soul
            // level row. A missing row at either step logs an error and returns false without
            // opening the success dialog.
            global::c.EquipRow pkSkillInformation = global::c.EquipTable.Instance().GetRow(sourceItemIDForPutOnEquip);
            if (null == pkSkillInformation)
            {
                mLog.Error(StringTable.SoulRowMissingMessage());
                return false;
            }

            global::a.SoulLevelRow skillItem = global::a.SoulLevelTable.Instance().GetRow(pkSkillInformation.GetLevelId());
            if (null == skillItem)
            {
                mLog.Error(StringTable.SoulLevelMissingMessage());
                return false;
            }

            // The mode is written only when UpdateRateInfo finds a fusion rule. Otherwise the last
            // mode it wrote applies, which is Enhance before any rule has matched.
            if (m_EquipSoulChangeType == EquipSoulChangeType.Enhance)
            {
                m_nWillReplaceItemMosaicIndex = skillItem.GetEnhanceValue();
            }
            else if (m_EquipSoulChangeType == EquipSoulChangeType.Inherit)
            {
                m_nWillReplaceItemMosaicIndex = skillItem.GetInheritValue();
            }
            else
            {
                mLog.Error(StringTable.InvalidChangeTypeMessage());
                return false;
            }

            // Passes m_bSuccessRate, the base rate without the 5-per-level bonus shown in the
            // label, together with the value just looked up.
            DlgEquipSoulSuccess.singleton.Open(m_bSuccessRate, m_nWillReplaceItemMosaicIndex);
            DlgEquipSoulSuccess.singleton.SetVisible(true);

            return true;
        }

        /// <summary>
        /// Clicking the first slot empties both slots. It releases a pending bind, clears the first
        /// and second list entries, and through UpdateShowInfo(null) sets the displayed GUID to 0.
        /// Element lists and picked indices are left untouched.
        /// </summary>
        private bool OnOneShieldClicked(IXUIListItem item)
        {
            if (null != item)
            {
                CancleFirstItemBind();
                item.Clear();

                IXUIListItem secondItem = m_pkExchangeEquipUI.m_List_ScondItem.GetItemByIndex(0);
                if (null != secondItem)
                {
                    secondItem.Clear();
                }

                UpdateCostTip();
                UpdateShowInfo(null);
            }
            return true;
        }

        /// <summary>
        /// Clears only the second slot; the first item and its picked element remain.
        /// </summary>
        private bool OnSecondItemClicked(IXUIListItem item)
        {
            if (null != item)
            {
                item.Clear();
                UpdateCostTip();
            }
           
            return true;
        }



        /// <summary>
        /// Each of the ten check box handlers records the picked index and clears the remembered
        /// template type and the enhance level. A manual pick therefore replaces any automatic
        /// reselection and drops the extra level. Check box 1 here sets index 0.
        /// </summary>
        private bool OnClickFirstDataBox1(IXUICheckBox cb)
        {
            m_bFirstItemType = 0;
            m_nFirstEquipTemlpateID = 0;
            m_nEnhanceLevel = 0;
            UpdateCostTip();

            return true;
        }

        private bool OnClickFirstDataBox2(IXUICheckBox cb)
        {
            m_bFirstItemType = 1;
            m_nFirstEquipTemlpateID = 0;
            m_nEnhanceLevel = 0;
            UpdateCostTip();

            return true;
        }

        private bool OnClickFirstDataBox3(IXUICheckBox cb)
        {
            m_bFirstItemType = 2;
            m_nFirstEquipTemlpateID = 0;
            m_nEnhanceLevel = 0;
            UpdateCostTip();

            return true;
        }

        private bool OnClickFirstDataBox4(IXUICheckBox cb)
        {
            m_bFirstItemType = 3;
            m_nFirstEquipTemlpateID = 0;
            m_nEnhanceLevel = 0;
            UpdateCostTip();

            return true;
        }

        private bool OnClickFirstDataBox5(IXUICheckBox cb)
        {
            m_bFirstItemType = 4;
            m_nFirstEquipTemlpateID = 0;
            m_nEnhanceLevel = 0;
            UpdateCostTip();

            return true;
        }


        /// <summary>
        /// The second-side handlers also clear the first-side template type and the enhance level,
        /// exactly as the first-side handlers do.
        /// </summary>
        private bool OnClickSecondDataBox1(IXUICheckBox cb)
        {
            m_bSecondItemType = 0;
            m_nFirstEquipTemlpateID = 0;
            m_nEnhanceLevel = 0;
            UpdateCostTip();

            return true;
        }

        private bool OnClickSecondDataBox2(IXUICheckBox cb)
        {
            m_bSecondItemType = 1;
            m_nFirstEquipTemlpateID = 0;
            m_nEnhanceLevel = 0;
            UpdateCostTip();

            return true;
        }

        private bool OnClickSecondDataBox3(IXUICheckBox cb)
        {
            m_bSecondItemType = 2;
            m_nFirstEquipTemlpateID = 0;
            m_nEnhanceLevel = 0;
            UpdateCostTip();

            return true;
        }

        private bool OnClickSecondDataBox4(IXUICheckBox cb)
        {
            m_bSecondItemType = 3;
            m_nFirstEquipTemlpateID = 0;
            m_nEnhanceLevel = 0;
            UpdateCostTip();

            return true;
        }

        private bool OnClickSecondDataBox5(IXUICheckBox cb)
        {
            m_bSecondItemType = 4;
            m_nFirstEquipTemlpateID = 0;
            m_nEnhanceLevel = 0;
            UpdateCostTip();

            return true;
        }

        /// <summary>
        /// Opens the help entry whose key is this dialog's fileName.
        /// </summary>
        private bool OnClickInfomation(IXUIButton btn)
        {
            DlgBase<DlgHelpInfo, DlgHelpInfoBehaviour>.singleton.ShowHelpForKey(fileName);

            return true;
        }

        /// <summary>
        /// Both slots must hold data, or the handler returns false and sends nothing.
        /// </summary>
        private bool OnClickConfirmButton(IXUIButton btn)
        {

            IXUIListItem firstItem = m_pkExchangeEquipUI.m_List_FirstItem.GetItemByIndex(0);
            if (null == firstItem || null == firstItem.Data)
            {
                return false;
            }

            IXUIListItem secondItem = m_pkExchangeEquipUI.m_List_ScondItem.GetItemByIndex(0);
            if (null == secondItem || null == secondItem.Data)
            {
                return false;
            }
            EquipItem p1 = firstItem.Data as EquipItem;
            EquipItem p2 = secondItem.Data as EquipItem;

            // When either slot holds something other than an EquipItem, no request is sent, yet
            // the handler still returns true.
            if (p1 != null && p2 != null)
            {
                global::J.SoulEquipRequest value = new global::J.SoulEquipRequest();
                value.SourceItemGUID = (ulong)p1.mTmpData.GUID;
                value.DestItemGUID = (ulong)p2.mTmpData.GUID;
                // The picked sorted indices become raw Melement positions. For example, Melement
                // [5, 12] sorted to [12, 5] with index 0 picked sends SourceSlot 1, the position
                // of 12 in the item's own array.
                value.SourceSlot = getFirstEquipSlot(m_bFirstItemType);
                value.DestSlot = getSecondEquipSlot(m_bSecondItemType);

                // The enhance level goes out as CostBGold and is zeroed right after being copied,
                // so a repeated click sends 0 unless a new level is set.
                value.CostBGold = (uint)m_nEnhanceLevel;
                m_nEnhanceLevel = 0;
                NetworkManager.Instance().GetConnection().Send(value);

                // Records the destination element's type id so that regulateShowFirstItems, called
                // from RefreshFromBag, can pick that type among the first item's elements again.
                initSlotTemplate(p2, value.DestSlot);

            }
            return true;
        }

        /// <summary>
        /// Stores a GUID for OnOpen or TryPlacePendingItem to place in the first slot. Setting
        /// m_bInited marks it as a bind that CancleFirstItemBind may release later. Always returns
        /// true.
        /// </summary>
        public bool SetPendingItemUid(long iItemID)
        {
            m_FirstItemID = iItemID;
            m_bInited = true;
            return true;
        }
        /// <summary>
        /// Returns true only when the item lands in a slot. Null data, non-EquipItem data and items
        /// whose category is not equipment all return false.
        /// </summary>
        public bool TryAssignItem(IXUIListItem item)
        {

            if (item == null || item.Data == null) return false;

            EquipItem data = null;

            if (item.Data is EquipItem)
            {
                data = item.Data as EquipItem;
            }

            if (data != null)
            {
                // While the dialog is not Prepared, the item is only remembered as pending,
                // without m_bInited, and false is returned; OnOpen places it later.
                if (!Prepared)
                {
                    m_FirstItemID = data.mTmpData.GUID;

                    return false;
                }

                ItemCategory pkstate = global::Catalog.ItemManager.Instance().GetCategory((int)data.mTmpData.ThisTableID);

                if (pkstate != null && pkstate.IsEquipment())
                {

                    // first equipment
                    IXUIListItem firstEquip = m_pkExchangeEquipUI.m_List_FirstItem.GetItemByIndex(0);

                    // The enhance level is reset before deciding the slot, so it is 0 even when
                    // the item is later refused.
                    m_nEnhanceLevel = 0;


                    if (null != firstEquip)
                    {
                        // An empty first slot takes the item. OnUpdateForDataContainer then
                        // auto-picks an element, and UpdateShowInfo records the GUID and refreshes
                        // the bag grid.
                        if (null == firstEquip.Data)
                        {
                            sourceItemIDForPutOnEquip = (int)data.mTmpData.ThisTableID;
                            firstEquip.Data = item.Data;
                            initDataBox(item.Data as EquipItem, ref m_vFirstItemElements);
                            firstEquip.DataType = item.DataType;
                            OnUpdateForDataContainer();

                            UpdateCostTip();

                            UpdateShowInfo(firstEquip);

                            return true;
                        }

                        // With the first slot filled, the item must differ by GUID and share the
                        // cached item's detail type, or a fly text is shown and false is returned.
                        // If the cached category lookup fails, the detail type check is skipped.
                        EquipItem cachedEpContainer = firstEquip.Data as EquipItem;
                        if (cachedEpContainer != null)
                        {
                            if (cachedEpContainer.mTmpData.GUID == data.mTmpData.GUID)
                            {
                                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowText(TextLocalizer.Instance().GetText(StringTable.SameItemTextKey()));
                                return false;
                            }
                            ItemCategory cacheEquipment = global::Catalog.ItemManager.Instance().GetCategory((int)cachedEpContainer.mTmpData.ThisTableID);

                            if (cacheEquipment != null && cacheEquipment.GetDetailType() != pkstate.GetDetailType())
                            {
                                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowText(TextLocalizer.Instance().GetText(StringTable.DetailTypeMismatchTextKey()));
                                return false;
                            }
                        }
                    }

                    // second equipment
                    IXUIListItem secondEquip = m_pkExchangeEquipUI.m_List_ScondItem.GetItemByIndex(0);
                    // The second slot is overwritten whatever it held. OnUpdateForSelectContainer
                    // then picks the second-side element whose type matches the first side's pick.
                    if (null != secondEquip)
                    {
                        secondEquip.Data = item.Data;

                        initDataBox(item.Data as EquipItem, ref m_vSecondItemElements);

                        secondEquip.DataType = item.DataType;

                        OnUpdateForSelectContainer();
                        UpdateCostTip();


                        return true;
                    }

                }

            }

            // Reached for non-equipment items, or when the second list has no entry at index 0.
            return false;

        }

        /// <summary>
        /// Passing null, or an item whose data is not an EquipItem, leaves the GUID at 0. The bag
        /// icon grid refresh runs in every case.
        /// </summary>
        private void UpdateShowInfo(IXUIListItem item)
        {
            this.m_uiOldSelectedItemID = 0;
            if (item != null)
            {
                EquipItem p2 = item.Data as EquipItem;
                if (p2 != null)
                {
                    this.m_uiOldSelectedItemID = p2.mTmpData.GUID;
                }
            }
            DlgBase<DlgBag, DlgBagBehaviour>.singleton.RefreshIconGridCtrler();
        }

        /// <summary>
        /// Acts only on a bind made by SetPendingItemUid while the dialog is prepared and visible.
        /// An empty first slot receives the pending item with DataType 2. A slot holding a
        /// different item releases the bind instead. Unlike TryAssignItem, this path does not call
        /// OnUpdateForDataContainer, so the picked index stays as it was.
        /// </summary>
        public void TryPlacePendingItem()
        {
            if (m_bInited && Prepared && IsVisible() && 0 != m_FirstItemID)
            {
                var itemData = PlayerData2.Instance().GetItemByGUID(m_FirstItemID);
                IXUIListItem firstEquip = m_pkExchangeEquipUI.m_List_FirstItem.GetItemByIndex(0);
                if (itemData != null && null != firstEquip)
                {
                    if (null == firstEquip.Data)
                    {
                        sourceItemIDForPutOnEquip = (int)itemData.mTmpData.ThisTableID;
                        firstEquip.Data = itemData;
                        initDataBox(itemData, ref m_vFirstItemElements);
                        firstEquip.DataType = 2;
                        UpdateCostTip();

                        UpdateShowInfo(firstEquip);
                        return;
                    }

                    EquipItem cachedEpContainer = firstEquip.Data as EquipItem;
                    if (cachedEpContainer != null && cachedEpContainer.mTmpData.GUID != m_FirstItemID)
                    {
                        CancleFirstItemBind();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless a bind from SetPendingItemUid is active. Otherwise it shows a
        /// release message, passes the GUID to SetSelectedItem, and clears both fields so the
        /// release happens at most once per bind.
        /// </summary>
        private void CancleFirstItemBind()
        {
            if (m_bInited && m_FirstItemID != 0)
            {

                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowText(TextLocalizer.Instance().GetText(StringTable.PendingItemReleasedTextKey()));
                //重置状态
                PlayerData2.Instance().SetSelectedItem(m_FirstItemID);
                m_FirstItemID = 0;
                m_bInited = false;
            }
        }

        /// <summary>
        /// Both picked indices return to 0 and box 1 is ticked on each side to match.
        /// m_nFirstEquipTemlpateID is not reset here.
        /// </summary>
        protected override void OnOpen()
        {

            m_bFirstItemType = 0;
            m_bSecondItemType = 0;
            m_nEnhanceLevel = 0;

            m_pkExchangeEquipUI.m_FirstEquip_Click1.bChecked = true;
            m_pkExchangeEquipUI.m_SecondEquip_Click1.bChecked = true;



            // FirstItem
            IXUIListItem firstItem = m_pkExchangeEquipUI.m_List_FirstItem.GetItemByIndex(0);

            if (null != firstItem)
            {
                // The first slot is cleared and then refilled from the pending GUID if there is
                // one. m_FirstItemID stays set afterward, so TryPlacePendingItem and
                // CancleFirstItemBind still see it. Unlike TryPlacePendingItem, this path neither
                // sets DataType nor calls UpdateShowInfo.
                firstItem.Clear();

                if (0 != m_FirstItemID)
                {

                    var itemData = PlayerData2.Instance().GetItemByGUID(m_FirstItemID);
                    if (itemData != null)
                    {
                        sourceItemIDForPutOnEquip = (int)itemData.mTmpData.ThisTableID;
                        firstItem.Data = itemData;
                        initDataBox(itemData, ref m_vFirstItemElements);
                    }
                    else
                    {
                        // The pending GUID has no item in player data, so the slot stays empty and
                        // only a message is shown.
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowText(TextLocalizer.Instance().GetText(StringTable.PendingItemMissingTextKey()));
                    }
                }
            }

            // ScondItem
            IXUIListItem secondItem = m_pkExchangeEquipUI.m_List_ScondItem.GetItemByIndex(0);

            if (null != secondItem)
            {
                secondItem.Clear();
            }
            UpdateCostTip();
        }


        /// <summary>
        /// Order matters: RefreshEquipSlots writes a plain stat line into every property row, and
        /// UpdateRateInfo then overwrites the first side's picked row with the transfer text.
        /// Reversing the calls would replace the transfer text with the plain line.
        /// </summary>
        protected override void RefreshView()
        {
            RefreshEquipSlots();
            UpdateRateInfo();
        }

        /// <summary>
        /// For each slot, an EquipItem gets its icon, quality and one stat line per sorted element.
        /// An empty slot is cleared along with five property rows. Rows beyond the current element
        /// count are not touched, and a slot holding non-EquipItem data is neither drawn nor
        /// cleared.
        /// </summary>
        protected void RefreshEquipSlots()
        {
            IXUIListItem firstItem = m_pkExchangeEquipUI.m_List_FirstItem.GetItemByIndex(0);
            if (null != firstItem)
            {
                if (null != firstItem.Data)
                {
                    EquipItem data = firstItem.Data as EquipItem;
                    if (null != data)
                    {

                        ItemData equipmentItem = global::Catalog.ItemManager.Instance().GetItemData(data.mTmpData.ThisTableID);
                        if (null != equipmentItem)
                        {
                            firstItem.SetIconTexture(equipmentItem.GetRow().GetIconName());
                            firstItem.SetQuality(equipmentItem.GetRow().GetQuality());
                        }


                        // prop
                        EquipmentData equipDetail = data.mDetailData.Details as EquipmentData;
                        if (equipDetail != null)
                        {
                            for (int i = 0; i < m_vFirstItemElements.Count; i++)
                            {
                                System.UInt16 temID = m_vFirstItemElements[i];
                                IXUIListItem pkRecommandEquip1Prop1 = m_pkExchangeEquipUI.m_Group_PropertyText1.GetItemByIndex(i);
                                if (null != pkRecommandEquip1Prop1)
                                {
                                    pkRecommandEquip1Prop1.SetText(0, getXMLContent(temID));
                                }
                            }
                        }

                    }
                }
                else
                {
                    firstItem.Clear();

                    // Five rows, one per check box on that side.
                    for (int i = 0; i < 5; i++)
                    {
                        IXUIListItem pkRecommandEquip1Prop1 = m_pkExchangeEquipUI.m_Group_PropertyText1.GetItemByIndex(i);
                        if (null != pkRecommandEquip1Prop1)
                        {
                            pkRecommandEquip1Prop1.Clear();
                        }
                    }
                }
            }


            IXUIListItem secondItem = m_pkExchangeEquipUI.m_List_ScondItem.GetItemByIndex(0);
            if (null != secondItem)
            {
                if (null != secondItem.Data)
                {
                    EquipItem data = secondItem.Data as EquipItem;
                    if (null != data)
                    {

                        ItemData equipmentItem = global::Catalog.ItemManager.Instance().GetItemData(data.mTmpData.ThisTableID);
                        if (null != equipmentItem)
                        {
                            secondItem.SetIconTexture(equipmentItem.GetRow().GetIconName());
                            secondItem.SetQuality(equipmentItem.GetRow().GetQuality());
                        }


                        // prop
                        EquipmentData equipDetail = data.mDetailData.Details as EquipmentData;
                        if (equipDetail != null)
                        {
                            for (int i = 0; i < m_vSecondItemElements.Count; i++)
                            {
                                System.UInt16 temID = m_vSecondItemElements[i];
                                IXUIListItem pkRecommandEquip1Prop1 = m_pkExchangeEquipUI.m_Group_PropetyText2.GetItemByIndex(i);
                                if (null != pkRecommandEquip1Prop1)
                                {
                                    pkRecommandEquip1Prop1.SetText(0, getXMLContent(temID));
                                }
                            }

                        }

                    }
                }
                else
                {
                    secondItem.Clear();
                    for (int i = 0; i < 5; i++)
                    {
                        IXUIListItem pkRecommandEquip1Prop1 = m_pkExchangeEquipUI.m_Group_PropetyText2.GetItemByIndex(i);
                        if (null != pkRecommandEquip1Prop1)
                        {
                            pkRecommandEquip1Prop1.Clear();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// num1 and num2 stay 0 unless the slot holds an EquipItem with EquipmentData and the
        /// picked index lies inside the sorted list. The pair decides the mode, cost and rate
        /// shown.
        /// </summary>
        private void UpdateRateInfo()
        {
            int num1 = 0;
            int num2 = 0;


            // Both labels start at the same placeholder text and the add-success button starts
            // hidden, so every exit path below that does not overwrite them leaves this state.
            m_pkExchangeEquipUI.m_Label_SR.SetText(StringTable.ResourceString8());
            m_pkExchangeEquipUI.m_Label_Cost.SetText(StringTable.ResourceString8());

            m_pkExchangeEquipUI.m_Button_AddSuccess.SetVisible(false);
            IXUIListItem firstItem = m_pkExchangeEquipUI.m_List_FirstItem.GetItemByIndex(0);

            if (null != firstItem && null != firstItem.Data)
            {
                EquipItem data = firstItem.Data as EquipItem;
                if (null != data)
                {
                    EquipmentData equipDetail = data.mDetailData.Details as EquipmentData;
                    if (equipDetail != null)
                    {
                        if (m_bFirstItemType < m_vFirstItemElements.Count)
                        {
                            num1 = m_vFirstItemElements[m_bFirstItemType];
                        }
                    }
                }
            }


            IXUIListItem secondItem = m_pkExchangeEquipUI.m_List_ScondItem.GetItemByIndex(0);
            if (null != secondItem && null != secondItem.Data)
            {
                EquipItem data = secondItem.Data as EquipItem;
                if (null != data)
                {
                    EquipmentData equipDetail = data.mDetailData.Details as EquipmentData;
                    if (equipDetail != null)
                    {
                        if (m_bSecondItemType < m_vSecondItemElements.Count)
                        {
                            num2 = m_vSecondItemElements[m_bSecondItemType];
                        }
                    }
                }
            }

            if (num1 != 0 && num2 != 0)
            {
                ItemRow pkSourceSItem = ItemTable.Instance().GetRow(num1);
                ItemRow pkTargetSItem = ItemTable.Instance().GetRow(num2);

                if (pkSourceSItem != null && pkTargetSItem != null)
                {



                    // Rules are fetched by the source element's level, and the rule whose level
                    // equals the target element's level is kept; if several match, the last one in
                    // the list wins. For example, source level 4 and target level 6 select, from
                    // the level-4 rules, the one with level 6.
                    System.Collections.Generic.List<FusionRule> exchangeInfoList = FusionRuleTable.Instance().GetRulesByLevel(pkSourceSItem.GetLevel());


                    FusionRule pkNewSItem = null;
                    foreach (FusionRule item in exchangeInfoList)
                    {
                        if (item.GetLevel() == pkTargetSItem.GetLevel())
                        {
                            pkNewSItem = item;
                        }
                    }


                    IXUIListItem item1 = null;
                    IXUIListItem item2 = null;

                    // Same item type id means Enhance. The first side's picked row then shows the
                    // source with its next-level item when the enhance rate is above 0, or with id
                    // 0 otherwise.
                    if (pkSourceSItem.GetTypeId() == pkTargetSItem.GetTypeId())
                    {
                        m_pkExchangeEquipUI.m_ImageButton_ConFirm.SetVisible(true);

                        m_pkExchangeEquipUI.m_ImageButton_ConFirm.SetEnable(true);
                        m_pkExchangeEquipUI.m_ImageButton_Inherit.SetVisible(false);

                        // Without a matching rule, the confirm button stays visible and enabled,
                        // the cost label keeps its placeholder, and m_bSuccessRate and the mode
                        // keep their earlier values.
                        if (pkNewSItem != null)
                        {
                            // Example: an enhance rate of 8000 gives m_bSuccessRate 80.
                            m_bSuccessRate = (byte)(pkNewSItem.GetEnhanceRate() / 100);
                            m_EquipSoulChangeType = EquipSoulChangeType.Enhance;

                            m_pkExchangeEquipUI.m_Label_Cost.SetText(pkNewSItem.GetEnhanceCost().ToString());

                            item1 = m_pkExchangeEquipUI.m_Group_PropertyText1.GetItemByIndex(m_bFirstItemType);
                            if (null != item1)
                            {
                                if (pkNewSItem.GetEnhanceRate() > 0)
                                {
                                    item1.SetText(0, getXMLNameContent(num1, getNextLevelItemID(num1)));
                                }
                                else
                                {
                                    item1.SetText(0, getXMLNameContent(num1, 0));
                                }

                            }

                        }
                    }
                    else
                    {
                        // Different type ids mean Inherit: only the inherit button shows, and the
                        // picked row shows the source name followed by the target name.
                        m_pkExchangeEquipUI.m_ImageButton_ConFirm.SetVisible(false);
                        m_pkExchangeEquipUI.m_ImageButton_Inherit.SetVisible(true);

                        if (pkNewSItem != null)
                        {
                            m_bSuccessRate = (byte)(pkNewSItem.GetInheritRate() / 100);
                            m_EquipSoulChangeType = EquipSoulChangeType.Inherit;

                            m_pkExchangeEquipUI.m_Label_Cost.SetText(pkNewSItem.GetInheritCost().ToString());

                            item2 = m_pkExchangeEquipUI.m_Group_PropertyText1.GetItemByIndex(m_bFirstItemType);
                            if (null != item2)
                            {
                                item2.SetText(0, getXMLNameContent(num1, num2));
                            }

                        }
                    }

                    // SR
                    if (pkNewSItem != null)
                    {
                        // Example: base 80 with enhance level 3 displays 80 + 5 × 3 = 95; the sum
                        // is cast to byte before display. At level 0 the base rate is shown
                        // unchanged.
                        int EquipmentupRate;
                        if (m_nEnhanceLevel > 0)
                        {
                            EquipmentupRate = (byte)(m_bSuccessRate + 5 * m_nEnhanceLevel);
                        }
                        else
                        {
                            EquipmentupRate = m_bSuccessRate;
                        }

                        m_pkExchangeEquipUI.m_Label_SR.SetText(string.Format(StringTable.ResourceString191(), EquipmentupRate));

                        // The add-success button depends only on the base rate being below 100,
                        // not on the enhance level.
                        if (m_bSuccessRate < 100)
                        {
                            m_pkExchangeEquipUI.m_Button_AddSuccess.SetVisible(true);
                        }
                    }
                }
                else
                {
                    // When either element has no item row, the inherit button is shown and both
                    // labels keep their placeholder.
                    m_pkExchangeEquipUI.m_ImageButton_ConFirm.SetVisible(false);
                    m_pkExchangeEquipUI.m_ImageButton_Inherit.SetVisible(true);
                }
            }
            else
            {
                // Until both picked elements are known, the confirm button is shown but disabled.
                m_pkExchangeEquipUI.m_ImageButton_ConFirm.SetVisible(true);
                m_pkExchangeEquipUI.m_ImageButton_ConFirm.SetEnable(false);
                m_pkExchangeEquipUI.m_ImageButton_Inherit.SetVisible(false);

            }

        }

        #endregion

        #region Retrieve Data
        /// <summary>
        /// Reloads after a bag change, and only while the dialog is prepared and visible. The first
        /// item is fetched again by bag type and GUID and its element list rebuilt. The second slot
        /// is always emptied. regulateShowFirstItems then restores the remembered element type
        /// before UpdateCostTip.
        /// </summary>
        public void RefreshFromBag()
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }
            IXUIListItem firstItem = m_pkExchangeEquipUI.m_List_FirstItem.GetItemByIndex(0);
            if (null != firstItem && null != firstItem.Data)
            {
                EquipItem data = firstItem.Data as EquipItem;
                if (null != data)
                {
                    firstItem.Data = PlayerData2.Instance().GetItemByGUID(data.mTmpData.BagType, data.mTmpData.GUID);
                    initDataBox(firstItem.Data as EquipItem, ref m_vFirstItemElements);
                }
                else
                {
                    firstItem.Clear();
                }
            }
            // ScondItem
            IXUIListItem secondItem = m_pkExchangeEquipUI.m_List_ScondItem.GetItemByIndex(0);
            if (null != secondItem)
            {
                secondItem.Clear();
            }
            regulateShowFirstItems();
            UpdateCostTip();
        }


        /// <summary>
        /// Returns an empty string when the id has no item row; otherwise it formats that row's
        /// name and value.
        /// </summary>
        private string getXMLContent(ushort iItemID)
        {
            string words = string.Empty;
            ItemRow pItemInfo = ItemTable.Instance().GetRow(iItemID);

            if (pItemInfo != null)
            {
                words = string.Format(StringTable.SoulStatFormat(), pItemInfo.GetName(), pItemInfo.GetValue());
            }

            return words;
        }

        /// <summary>
        /// Returns an empty string when the first id has no row. When only the second row is
        /// missing, it uses the inlay connector and the unknown-soul text. When both rows exist, it
        /// uses ResourceString200 as the connector between the two names.
        /// </summary>
        private string getXMLNameContent(int iItemID1, int iItemID2)
        {
            string iwords = string.Empty;
            ItemRow pItemInfo1 = ItemTable.Instance().GetRow(iItemID1);
            ItemRow pItemInfo2 = ItemTable.Instance().GetRow(iItemID2);

            if (pItemInfo1 != null)
            {
                if (pItemInfo2 != null)
                {
                    iwords = string.Format(StringTable.SoulTransferFormat(), pItemInfo1.GetName(), StringTable.ResourceString200(), pItemInfo2.GetName());
                }
                else
                {
                    iwords = string.Format(StringTable.SoulTransferFormat(), pItemInfo1.GetName(), StringTable.SoulInlayConnector(), TextLocalizer.Instance().GetText(StringTable.UnknownSoulTextKey()));
                }

            }

            return iwords;
        }
        #endregion

        #region 9.25
        /// <summary>
        /// Returns the first row of the same type id whose level is exactly one higher. For
        /// example, a type-7 item at level 3 returns the first type-7 row at level 4. It returns 0
        /// when there is no such row or the id is unknown.
        /// </summary>
        private int getNextLevelItemID(int iItemID)
        {
            int nextID = 0;
            ItemRow pItemInfo = ItemTable.Instance().GetRow(iItemID);

            if (pItemInfo != null)
            {
                List<ItemRow> sameTypeItems = ItemTable.Instance().GetRowsByType(pItemInfo.GetTypeId());
                if (sameTypeItems != null)
                {
                    foreach (ItemRow row in sameTypeItems)
                    {
                        if (row != null && pItemInfo.GetLevel() + 1 == row.GetLevel())
                        {
                            nextID = row.GetId();
                            break;
                        }
                    }
                }
            }

            return nextID;
        }



        /// <summary>
        /// slot is the raw Melement position that was sent as DestSlot. Every failed check returns
        /// without writing m_nFirstEquipTemlpateID, which then keeps its previous value.
        /// </summary>
        void initSlotTemplate(EquipItem data, int slot)
        {
            if (null == data)
            {
                return;
            }

            EquipmentData equipDetail = data.mDetailData.Details as EquipmentData;
            if (null == equipDetail)
            {
                return;
            }

            if (slot < 0 || slot >= equipDetail.Melement.Length)
            {
                return;
            }

            int equipLvSkillID = equipDetail.Melement[slot];

            ItemRow skillItemInfo = ItemTable.Instance().GetRow(equipLvSkillID);
            if (null == skillItemInfo)
            {
                return;
            }

            m_nFirstEquipTemlpateID = skillItemInfo.GetTypeId();
        }


        /// <summary>
        /// When a template type is remembered, the first sorted element of that type becomes the
        /// pick and its box is ticked. With no match, the pick stays as it was. An index above 4 is
        /// still stored, but no box is ticked.
        /// </summary>
        void regulateShowFirstItems()
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }


            IXUIListItem item = m_pkExchangeEquipUI.m_List_FirstItem.GetItemByIndex(0);
            if (null == item || null == item.Data)
            {
                return;
            }

            EquipItem firstItem = item.Data as EquipItem;
            if (firstItem == null)
            {
                return;
            }
            // 0 means no type is remembered, so the current pick is kept.
            if (m_nFirstEquipTemlpateID != 0)
            {
                for (int i = 0; i < m_vFirstItemElements.Count; i++)
                {
                    ItemRow pSkillIteminfo = ItemTable.Instance().GetRow(m_vFirstItemElements[i]);

                    if (pSkillIteminfo != null && pSkillIteminfo.GetTypeId() == m_nFirstEquipTemlpateID)
                    {
                        m_bFirstItemType = (byte)i;


                        if (i == 0)
                        {
                            m_pkExchangeEquipUI.m_FirstEquip_Click1.bChecked = true;
                            return;
                        }
                        else if (i == 1)
                        {
                            m_pkExchangeEquipUI.m_FirstEquip_Click2.bChecked = true;
                            return;
                        }
                        else if (i == 2)
                        {
                            m_pkExchangeEquipUI.m_FirstEquip_Click3.bChecked = true;
                            return;
                        }
                        else if (i == 3)
                        {
                            m_pkExchangeEquipUI.m_FirstEquip_Click4.bChecked = true;
                            return;
                        }
                        else if (i == 4)
                        {
                            m_pkExchangeEquipUI.m_FirstEquip_Click5.bChecked = true;
                            return;
                        }
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Runs when a new item enters the first slot. It clears the remembered template type
        /// first, even if it then returns early, and picks the first sorted element whose level is
        /// not a multiple of 5. For example, levels [5, 7, 10] pick index 1 and tick box 2; if
        /// every level is a multiple of 5, the pick is unchanged.
        /// </summary>
        void OnUpdateForDataContainer()
        {
            m_nFirstEquipTemlpateID = 0;
            if (!Prepared || !IsVisible())
            {
                return;
            }

            IXUIListItem item = m_pkExchangeEquipUI.m_List_FirstItem.GetItemByIndex(0);
            if (null == item || null == item.Data)
            {
                return;
            }

            EquipItem firstItem = item.Data as EquipItem;
            if (firstItem == null)
            {
                return;
            }

            for (int i = 0; i < m_vFirstItemElements.Count; i++)
            {
                ItemRow skillsMain = ItemTable.Instance().GetRow(m_vFirstItemElements[i]);

                if (null != skillsMain && skillsMain.GetLevel() % 5 != 0)
                {
                    m_bFirstItemType = (byte)i;

                    if (i == 0)
                    {
                        m_pkExchangeEquipUI.m_FirstEquip_Click1.bChecked = true;
                    }
                    else if (i == 1)
                    {
                        m_pkExchangeEquipUI.m_FirstEquip_Click2.bChecked = true;
                    }
                    else if (i == 2)
                    {
                        m_pkExchangeEquipUI.m_FirstEquip_Click3.bChecked = true;
                    }
                    else if (i == 3)
                    {
                        m_pkExchangeEquipUI.m_FirstEquip_Click4.bChecked = true;
                    }
                    else if (i == 4)
                    {
                        m_pkExchangeEquipUI.m_FirstEquip_Click5.bChecked = true;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Matches the second side to the first: among the second item's sorted elements, those
        /// with the same type id as the first side's picked element become the pick. The loop does
        /// not stop at a match, so the last matching index wins.
        /// </summary>
        void OnUpdateForSelectContainer()
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }

            IXUIListItem item = m_pkExchangeEquipUI.m_List_FirstItem.GetItemByIndex(0);
            if (null == item || null == item.Data)
            {
                return;
            }

            EquipItem firstItem = item.Data as EquipItem;
            if (firstItem == null)
            {
                return;
            }


            // A checked box past the first item's attributes leaves nothing to match.
            if (m_bFirstItemType >= m_vFirstItemElements.Count)
            {
                return;
            }
            ItemRow skillsMain = ItemTable.Instance().GetRow(m_vFirstItemElements[m_bFirstItemType]);

            if (null == skillsMain)
            {
                return;
            }

            int iType = skillsMain.GetTypeId();

            IXUIListItem item2 = m_pkExchangeEquipUI.m_List_ScondItem.GetItemByIndex(0);
            if (null == item2 || null == item2.Data)
            {
                return;
            }



            for (int i = 0; i < m_vSecondItemElements.Count; i++)
            {
                ItemRow skillsDetail = ItemTable.Instance().GetRow(m_vSecondItemElements[i]);
                if (skillsDetail != null && skillsDetail.GetTypeId() == iType)
                {
                    m_bSecondItemType = (byte)i;

                    if (i == 0)
                    {
                        m_pkExchangeEquipUI.m_SecondEquip_Click1.bChecked = true;
                    }
                    else if (i == 1)
                    {
                        m_pkExchangeEquipUI.m_SecondEquip_Click2.bChecked = true;
                    }
                    else if (i == 2)
                    {
                        m_pkExchangeEquipUI.m_SecondEquip_Click3.bChecked = true;
                    }
                    else if (i == 3)
                    {
                        m_pkExchangeEquipUI.m_SecondEquip_Click4.bChecked = true;
                    }
                    else if (i == 4)
                    {
                        m_pkExchangeEquipUI.m_SecondEquip_Click5.bChecked = true;
                    }
                }
            }
        }


        /// <summary>
        /// The list is passed by ref, so the caller's field itself is replaced by a new sorted
        /// copy. Null data or a non-EquipmentData detail leaves the list as it was.
        /// </summary>
        void initDataBox(EquipItem data, ref List<ushort> list)
        {
            if (null == data)
            {
                return;
            }

            EquipmentData equipDetail = data.mDetailData.Details as EquipmentData;
            if (null == equipDetail)
            {
                return;
            }

            // Copying into a new List keeps the item's own Melement order intact; the slot
            // converters rely on that order.
            list = new List<ushort>(equipDetail.Melement);
            list.Sort(Sort);
        }


        /// <summary>
        /// Orders elements by ascending weight of their type in SoulStatTable; for example, weights
        /// 3 and 1 return 1, putting the weight-1 element first. An element with no item row or no
        /// stat row returns 1 when first and -1 when second, which moves it toward the end.
        /// </summary>
        private int Sort(ushort first, ushort next)
        {
            ItemRow iFirstItem = ItemTable.Instance().GetRow(first);
            ItemRow iNextItem = ItemTable.Instance().GetRow(next);

            if (iFirstItem == null)
            {
                return 1;
            }

            if (iNextItem == null)
            {
                return -1;
            }

            global::a.SoulStatRow iTFirstItem = global::a.SoulStatTable.Instance().GetRow(iFirstItem.GetTypeId());
            global::a.SoulStatRow iTNextItem = global::a.SoulStatTable.Instance().GetRow(iNextItem.GetTypeId());

            if (iTFirstItem == null)
            {
                return 1;
            }

            if (iTNextItem == null)
            {
                return -1;
            }

            if (iTFirstItem.GetWeight() > iTNextItem.GetWeight())
            {
                return 1;
            }
            else if (iTFirstItem.GetWeight() < iTNextItem.GetWeight())
            {
                return -1;
            }

            return 0;
        }


        /// <summary>
        /// Converts a sorted index back to the item's raw Melement position by matching values.
        /// With duplicate values, the first equal position wins. Every failure returns 0, which
        /// cannot be told apart from a real match at position 0.
        /// </summary>
        private byte getFirstEquipSlot(int value)
        {
            if (!Prepared || !IsVisible())
            {
                return 0;
            }

            if (value < 0 || value >= m_vFirstItemElements.Count)
            {
                return 0;
            }

            IXUIListItem item = m_pkExchangeEquipUI.m_List_FirstItem.GetItemByIndex(0);
            if (null == item || null == item.Data)
            {
                return 0;
            }

            EquipItem firstItem = item.Data as EquipItem;
            if (firstItem == null)
            {
                return 0;
            }

            EquipmentData pkData = firstItem.mDetailData.Details as EquipmentData;
            if (pkData == null)
            {
                return 0;
            }


            for (byte i = 0; i < pkData.Melement.Length; i++)
            {
                if (m_vFirstItemElements[value] == pkData.Melement[i])
                {
                    return i;
                }
            }

            return 0;

        }


        /// <summary>
        /// Does the same conversion as getFirstEquipSlot for the second slot; its result is sent as
        /// DestSlot and passed to initSlotTemplate.
        /// </summary>
        private byte getSecondEquipSlot(int value)
        {
            if (!Prepared || !IsVisible())
            {
                return 0;
            }

            if (value < 0 || value >= m_vSecondItemElements.Count)
            {
                return 0;
            }

            IXUIListItem item = m_pkExchangeEquipUI.m_List_ScondItem.GetItemByIndex(0);
            if (null == item || null == item.Data)
            {
                return 0;
            }

            EquipItem firstItem = item.Data as EquipItem;
            if (firstItem == null)
            {
                return 0;
            }

            EquipmentData pkData = firstItem.mDetailData.Details as EquipmentData;
            if (pkData == null)
            {
                return 0;
            }


            for (byte i = 0; i < pkData.Melement.Length; i++)
            {
                if (m_vSecondItemElements[value] == pkData.Melement[i])
                {
                    return i;
                }
            }

            return 0;

        }

        #endregion
    }
}
