/*
 * Lets the player pick an inventory item either to link into chat (Show mode) or to attach to a
 * new mail (Mail mode). Each time it is shown, UpdateBagList rebuilds three lists from the role's
 * bag packs: equipment, ordinary items and pet gems. The equipment tab is selected first; the
 * checkboxes switch m_CurrList, and RefreshItemList pages that list into the fixed slots of
 * m_List_Item. In Show mode, clicking a slot inserts an item link into the open chat input and
 * closes the picker. In Mail mode it remembers the item and offers an add button in its tip, which
 * leads through a count prompt to DlgMailNew.
 */
using System.Collections.Generic;
using client.protocol;
using Game.Common;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgItemSelect : DlgBase<DlgItemSelect, DlgItemSelectBehaviour>
    {
        public enum DispType
        {
            Show,
            Mail
        }

        /// <summary>
        /// Set by ShowMail or ShowDisp before the window is shown. It decides both which bag
        /// entries UpdateBagList keeps and what a slot click does.
        /// </summary>
        public DispType m_DispType = DispType.Mail;
        List<CItemData> m_EquipList = new List<CItemData>();
        List<CItemData> m_ItemList = new List<CItemData>();
        List<CItemData> m_PetEquipList = new List<CItemData>();

        /// <summary>
        /// Zero-based current page and total page count. The page label shows the index plus one.
        /// </summary>
        int m_iCurrentPage;
        int m_nTotalPage;

        /// <summary>
        /// Refers to one of the three lists above rather than a copy of it, so rebuilding those
        /// lists changes what is paged here.
        /// </summary>
        List<CItemData> m_CurrList;
        /// <summary>
        /// The item clicked in Mail mode. OnClickAddItem and OnSetItemCount both read it, so it
        /// must be set before the tip's add button is pressed.
        /// </summary>
        CItemData m_SelectedItemData;

        public override string fileName
        {
            get
            {
                return @"DlgItemSelect.UI";
            }
        }

        public void ShowMail()
        {
            m_DispType = DispType.Mail;
            SetVisible(true);
        }

        public void ShowDisp()
        {
            m_DispType = DispType.Show;
            SetVisible(true);
        }

        #region implement abstract
        public override void Init()
        {
            // A panel without its layout (development mode) has no item slots; it gets a page of them, as many as the bag's.
            for (int i = uiBehaviour.m_List_Item.Count; i < Game.Logic.RoleBag.Instance.ItemPerPage; i++) uiBehaviour.m_List_Item.AddListItem();
        }

        public override void Reset() { }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Checkbox_Equip.RegisterOnCheckEventHandler(OnEquipCheckBox);
            uiBehaviour.m_Checkbox_Item.RegisterOnCheckEventHandler(OnItemCheckBox);
            uiBehaviour.m_Checkbox_PetItem.RegisterOnCheckEventHandler(OnPetItemCheckBox);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnClickPrevPage);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnClickNextPage);
            uiBehaviour.m_List_Item.RegisterListOnClickEventHandler(OnClickListItem);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
        }

        /// <summary>
        /// The lists are rebuilt on every show so they follow the current bag and the current
        /// m_DispType. The checkbox states are set directly so they match m_CurrList pointing at
        /// the equipment list.
        /// </summary>
        protected override void OnShow()
        {
            UpdateBagList();
            m_CurrList = m_EquipList;
            uiBehaviour.m_Checkbox_Equip.bChecked = true;
            uiBehaviour.m_Checkbox_Item.bChecked = false;
            uiBehaviour.m_Checkbox_PetItem.bChecked = false;
            RefreshItemList(true);
        }
        #endregion

        /// <summary>
        /// Each tab handler points m_CurrList at its own list and starts again from the first page.
        /// </summary>
        public bool OnEquipCheckBox(IXUICheckBox iXUICheckBox)
        {
            m_CurrList = m_EquipList;
            RefreshItemList(true);
            return true;
        }

        public bool OnItemCheckBox(IXUICheckBox iXUICheckBox)
        {
            m_CurrList = m_ItemList;
            RefreshItemList(true);
            return true;
        }

        public bool OnPetItemCheckBox(IXUICheckBox iXUICheckBox)
        {
            m_CurrList = m_PetEquipList;
            RefreshItemList(true);
            return true;
        }

        public void RefreshItemList(bool bFirstPage)
        {
            // The page count comes from the list size and the number of slots. The index falls
            // back to 0 when it is past the last page, and it is also forced to 0 when the first
            // page is asked for.
            m_nTotalPage = Function.GetPageCount(m_CurrList.Count, uiBehaviour.m_List_Item.Count);
            if (m_iCurrentPage >= m_nTotalPage)
            {
                m_iCurrentPage = 0;
            }

            if (bFirstPage)
            {
                m_iCurrentPage = 0;
            }

            // Slot i shows list entry page * slotCount + i. For example, with 10 slots, slot 3 on
            // page index 1 shows entry 13. Slots past the end of the list are cleared.
            for (int i = 0; i < uiBehaviour.m_List_Item.Count; i++)
            {
                var item = uiBehaviour.m_List_Item.GetItemByIndex(i);
                int index = m_iCurrentPage * uiBehaviour.m_List_Item.Count + i;
                if (index < m_CurrList.Count)
                {
                    CItemData itemData = m_CurrList[index];

                    Item itemInfo = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
                    if (itemInfo != null)
                    {
                        // The icon is set only when the item's base data names an icon file.
                        if (!string.IsNullOrEmpty(itemInfo.Base.IconFile))
                        {
                            item.SetIconTexture(itemInfo.Base.IconFile);
                        }

                        // Holy equipment takes its quality from RoleHolyEquip; every other item
                        // uses the quality in its base data.
                        if (Game.Logic.RoleHolyEquip.Instance.IsHolyEquip(itemData))
                        {
                            item.SetQuality(Game.Logic.RoleHolyEquip.Instance.GetQuality(itemData));
                        }
                        else
                        {
                            item.SetQuality(itemInfo.Base.Quality);
                        }
                        
                        item.SetText("Label_0Num", itemData.m_oItemBase.m_wItemCount.ToString());
                        item.DataType = 2;
                        // Keeps the CItemData on the slot so OnClickListItem can read it back.
                        item.Data = itemData;
                    }
                }
                else
                {
                    item.Clear();
                }
            }
            // For example, the first of three pages reads "1 / 3".
            uiBehaviour.m_Label_Page.SetText(string.Format(@"{0} / {1}", m_iCurrentPage + 1, m_nTotalPage));
        }

        /// <summary>
        /// The arrows move one page at a time and do nothing on the first or last page. Passing
        /// false keeps the new index instead of resetting it to 0.
        /// </summary>
        public bool OnClickPrevPage(IXUIButton iXUIButton)
        {
            if (m_iCurrentPage > 0)
            {
                m_iCurrentPage--;
                RefreshItemList(false);
            }

            return true;
        }

        public bool OnClickNextPage(IXUIButton iXUIButton)
        {
            if (m_iCurrentPage < m_nTotalPage - 1)
            {
                m_iCurrentPage++;

                RefreshItemList(false);
            }

            return true;
        }

        /// <summary>
        /// In Show mode the role's nine equipped parts, slots 0 to 8 with nulls skipped, go at the
        /// front of the equipment list, ahead of the bag contents.
        /// </summary>
        public void UpdateBagList()
        {
            m_EquipList.Clear();
            if (m_DispType == DispType.Show)
            {
                for (int i = 0; i < 9; ++i)
                {
                    CItemData item = Game.Logic.RoleEquip.Instance.RoleEquipParts[i];
                    if (item != null)
                    {
                        m_EquipList.Add(item);
                    }
                }
            }

            // Pack 1 fills the equipment list, pack 0 the item list and pack 2 the pet gem list.
            // In every pack, entries that are null, have item ID 0 or have a count of 0 are
            // skipped.
            CItemData[] bag = Game.Logic.RoleBag.Instance.m_Packs[1];
            for (int i = 0; i < bag.Length; i++)
            {
                if (bag[i] != null && bag[i].m_oItemBase.m_dwItemID != 0 && bag[i].m_oItemBase.m_wItemCount != 0)
                {
                    // In Mail mode an entry with the lowest status bit set is left out; Show mode
                    // keeps it. The same rule applies to the other two packs below.
                    if ((bag[i].m_oItemBase.m_btStatus & 1) == 0 || m_DispType == DispType.Show)
                    {
                        m_EquipList.Add(bag[i]);
                    }
                }
            }

            m_ItemList.Clear();
            CItemData[] item1 = Game.Logic.RoleBag.Instance.m_Packs[0];
            for (int i = 0; i < item1.Length; i++)
            {
                if (item1[i] != null && item1[i].m_oItemBase.m_dwItemID != 0 && item1[i].m_oItemBase.m_wItemCount != 0)
                {
                    if ((item1[i].m_oItemBase.m_btStatus & 1) == 0 || m_DispType == DispType.Show)
                    {
                        m_ItemList.Add(item1[i]);
                    }
                }
            }

            m_PetEquipList.Clear();
            CItemData[] item2 = Game.Logic.RoleBag.Instance.m_Packs[2];
            for (int i = 0; i < item2.Length; i++)
            {
                if (item2[i] != null && item2[i].m_oItemBase.m_dwItemID != 0 && item2[i].m_oItemBase.m_wItemCount != 0)
                {
                    if ((item2[i].m_oItemBase.m_btStatus & 1) == 0 || m_DispType == DispType.Show)
                    {
                        m_PetEquipList.Add(item2[i]);
                    }
                }
            }
        }

        /// <summary>
        /// In Show mode the display name comes from RoleHolyEquip for holy equipment and from the
        /// tip header for everything else. The link is built from the role ID, the item's unique
        /// ID, its item ID and that name. It goes into the private chat input when that window is
        /// visible, otherwise into the main chat, and the picker closes.
        /// </summary>
        public bool OnClickListItem(IXUIListItem uiListItem)
        {
            CItemData itemSel = uiListItem.Data as CItemData;
            if (itemSel != null)
            {
                if (m_DispType == DispType.Show)
                {
                    string name = string.Empty;
                    if (Game.Logic.RoleHolyEquip.Instance.IsHolyEquip(itemSel))
                    {
                        name = Game.Logic.RoleHolyEquip.Instance.GetItemName(itemSel);
                    }
                    else
                    {
                        name = Game.Common.Singleton<TipManager>.singleton.GenerateTipHead(itemSel);
                    }
                    string url = Game.Common.Singleton<UrlManager>.singleton.GenerateItemUrl(PlayerRole.Instance.Id,
                       itemSel.m_oItemBase.m_qwUniqID, itemSel.m_oItemBase.m_dwItemID, name);

                    if (DlgChatPrivately.singleton.IsVisible())
                    {
                        DlgChatPrivately.singleton.AddInput(url);
                    }
                    else
                    {
                        DlgChat.singleton.AddInput(url);
                    }

                    SetVisible(false);
                    return true;
                }

                // In Mail mode, holy equipment opens DlgHolyTip tagged with the ItemSelect source.
                // Other items open a tip through TipManager, with OnTipAppendButtons supplying an
                // extra button.
                m_SelectedItemData = itemSel;
                if (Game.Logic.RoleHolyEquip.Instance.IsHolyEquip(itemSel))
                {
                    DlgHolyTip.singleton.ShowTip(itemSel, TipSourceEnum.ItemSelect);
                }
                else
                {
                    Game.Common.Singleton<TipManager>.singleton.OnListClickShowTips(uiListItem, null, OnTipAppendButtons);
                }
            }
            return true;
        }

        /// <summary>
        /// Supplies one tip button, "DlgTipButton_AddItem", wired to OnClickAddItem, and always
        /// returns true.
        /// </summary>
        bool OnTipAppendButtons(IXUIListItem uiListItem, out List<TipButtonData> buttons)
        {
            buttons = new List<TipButtonData>();
            TipButtonData buttonData = new TipButtonData("DlgTipButton_AddItem", OnClickAddItem);
            buttons.Add(buttonData);
            return true;
        }

        /// <summary>
        /// Hides the tip and asks for a count from 1 up to the selected item's stack count. The
        /// chosen count goes to OnSetItemCount.
        /// </summary>
        public bool OnClickAddItem(IXUIButton iXUIButton)
        {
            Game.Common.Singleton<TipManager>.singleton.ShowTip(false); // through the tip service, which drops this window's add-item button with the tip
            DlgInputNumber.singleton.Show(OnSetItemCount, 1, m_SelectedItemData.m_oItemBase.m_wItemCount);
            return true;
        }

        /// <summary>
        /// Passes the stored item and the chosen count to the new-mail dialog, then closes the
        /// picker.
        /// </summary>
        public void OnSetItemCount(uint count)
        {
            DlgMailNew.singleton.SetItemInfo(m_SelectedItemData, count);
            SetVisible(false);
        }

        public bool OnClickClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }
    }
}
