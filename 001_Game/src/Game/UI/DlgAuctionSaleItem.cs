/*
 * Lets the player list an unbound item from the bag for auction and sends the sale request. OnShow
 * rebuilds two filtered lists from the bag, one for equipment and one for items. It shows the
 * equipment list one page at a time. Picking a slot stores the selection, loads its price limits
 * and asks the server for a reference price, which comes back through SetRefPrice. Quantity and
 * price are entered through DlgInputNumber callbacks, and each one recomputes the fee and net
 * labels. The sale button checks the inputs, asks for confirmation and then sends the request.
 */
using System;
using System.Collections.Generic;
using client.protocol;
using Game.UI;
using Game.Common;
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
    public class DlgAuctionSaleItem : DlgBase<DlgAuctionSaleItem, DlgAuctionSaleItemBehaviour>
    {
        /// <summary>
        /// Unbound, non-empty entries of the equipment and item packs. They are rebuilt on every
        /// show and emptied on close.
        /// </summary>
        private List<CItemData>  m_EquipList = new List<CItemData>();
        private List<CItemData>  m_ItemList = new List<CItemData>();

        /// <summary>
        /// m_CurrList refers to one of the two lists above, not a copy, and is switched by the
        /// checkboxes. m_iCurrentPage is zero-based, and RefreshItemList keeps m_iTotalPage at 1 or
        /// more.
        /// </summary>
        private List<CItemData> m_CurrList;
        private int m_iCurrentPage;
        private int m_iTotalPage;

        // 选中的物品
        private CItemData m_ItemData;

        /// <summary>
        /// Zero means "not chosen yet". OnClickButtonSale refuses zero, and SetHandleCost shows
        /// nothing while the product is zero.
        /// </summary>
        private uint m_AuctionNum;
        private uint m_AuctionPrice;

        /// <summary>
        /// These come from the selected item's table row. A row whose floor and ceiling are both 0
        /// is widened to 1..uint.MaxValue.
        /// </summary>
        public uint m_iMinPrice;
        public uint m_iMaxPrice;

        public override string fileName
        {
            get { return "DlgAuctionSaleItem.UI"; }
        }

        
        public override void Init()
        {          
        }

        public override void Reset()
        {
        }

        #region 响应事件

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_Checkbox_Equip.RegisterOnClickEventHandler(OnCheckboxEquip);
            uiBehaviour.m_Checkbox_Item.RegisterOnClickEventHandler(OnCheckboxItem);
            uiBehaviour.m_ItemlList.RegisterListOnClickEventHandler(OnClickItemList);
            uiBehaviour.m_ButtonSale.RegisterClickEventHandler(OnClickButtonSale);
            uiBehaviour.m_Input_Num.RegisterClickEventHandler(OnClickInputNum);
            uiBehaviour.m_Input_Cost.RegisterClickEventHandler(OnClickInputCost);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnClickPrevPage);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnClickNextPage);
            uiBehaviour.m_Item_Icon.RegisterListOnClickEventHandler(OnClickItemIcon);
        }

        /// <summary>
        /// The lists are dropped here, and OnShow refills them from the bag the next time the
        /// dialog opens.
        /// </summary>
        private bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            m_EquipList.Clear();
            m_ItemList.Clear();

            SetVisible(false);
            return true;
        }

       
        protected override void OnShow()
        {
            // 初始化
            m_ItemData = null;
            m_AuctionNum = 0;
            m_AuctionPrice = 0;

            uiBehaviour.m_Input_Num.SetCaption("");
            uiBehaviour.m_Input_Cost.SetCaption("");
            uiBehaviour.m_Label3.SetText("");
            uiBehaviour.m_Label4.SetText("");
            uiBehaviour.m_Label5.SetText("");
            uiBehaviour.m_Label_EquipName.SetText(string.Empty);
            uiBehaviour.m_Label6.SetText(string.Empty);

            // The bag lists must be filled before m_CurrList points at the equipment list and is
            // drawn. SetHandleCost then runs with quantity and price both 0, so the fee and net
            // labels stay blank.
            UpdateAuctionInfo();
            UpdateBagList();

            // 先选中装备
            uiBehaviour.m_Checkbox_Equip.bChecked = true;
            m_CurrList = m_EquipList;
            RefreshItemList(true);

            SetHandleCost();
        }

        /// <summary>
        /// 每次打开拍卖行需要刷新拍卖列表
        /// </summary>
        public void UpdateBagList()
        {
            // Null slots and entries with item ID 0 or count 0 are skipped. So is any entry with
            // bit 0 of m_btStatus set.
            m_EquipList.Clear();

            // 装备

            CItemData[] EquipPack = RoleBag.Instance.m_Packs[(int)(ItemType.Equip)];

            int i = 0;
            for (i = 0; i < EquipPack.Length; ++i)
            {
                if (EquipPack[i] != null
                    && EquipPack[i].m_oItemBase.m_dwItemID != 0
                    && EquipPack[i].m_oItemBase.m_wItemCount != 0
                    && (EquipPack[i].m_oItemBase.m_btStatus & 1) == 0 // 不含已绑定的物品
                    )
                {
                    m_EquipList.Add(EquipPack[i]);
                }
            }

            m_ItemList.Clear();

            // 道具
            CItemData[] Items = RoleBag.Instance.m_Packs[(int)(ItemType.Item)];

            for (i = 0; i < Items.Length; ++i)
            {
                if (Items[i] != null
                    && Items[i].m_oItemBase.m_dwItemID != 0
                    && Items[i].m_oItemBase.m_wItemCount != 0
                    && (Items[i].m_oItemBase.m_btStatus & 1) == 0 // 不含已绑定的物品
                    )
                {
                    m_ItemList.Add(Items[i]);
                }
            }
        }

        /// <summary>
        /// The page count is the list size divided by the number of slots, rounded up. For example,
        /// 25 entries in 12 slots give 25/12 = 2 with remainder 1, so 3 pages. An empty list still
        /// counts as one page.
        /// </summary>
        public void RefreshItemList(bool bFirstPage)
        {
            if (m_CurrList == null)
                return;

            if (bFirstPage)
                m_iCurrentPage = 0;

            m_iTotalPage = m_CurrList.Count / uiBehaviour.m_ItemlList.Count;

            if (m_CurrList.Count % uiBehaviour.m_ItemlList.Count != 0)
                ++m_iTotalPage;

            if (m_iTotalPage == 0)
                m_iTotalPage = 1;

            // After a tab switch or a bag that shrank, a page past the end falls back to the first
            // page.
            if (m_iCurrentPage >= m_iTotalPage)
                m_iCurrentPage = 0;

            for (int i = 0; i < uiBehaviour.m_ItemlList.Count;++i )
            {
                IXUIListItem item =  uiBehaviour.m_ItemlList.GetItemByIndex(i);

                // Maps a slot to a list entry. On page 1 with 12 slots, slot 3 shows entry 1*12+3
                // = 15.
                int iItemIndex = m_iCurrentPage * uiBehaviour.m_ItemlList.Count + i;
                if (iItemIndex < m_CurrList.Count)
                {
                    CItemData CurItem =  m_CurrList[iItemIndex];

                    Item CurItemTableData = ItemManager.Instance.GetItem(CurItem.m_oItemBase.m_dwItemID);
                    if (CurItemTableData != null)
                    {
                        if (!string.IsNullOrEmpty(CurItemTableData.Base.IconFile))
                        {
                            item.SetIconTexture(CurItemTableData.Base.IconFile);
                        }

                        // Holy equipment gets its quality from RoleHolyEquip rather than from the
                        // item table.
                        if (RoleHolyEquip.Instance.IsHolyEquip(CurItem))
                        {
                            item.SetQuality(RoleHolyEquip.Instance.GetQuality(CurItem));
                        }
                        else
                        {
                            item.SetQuality(CurItemTableData.Base.Quality);
                        }

                        item.SetText("Label_01Num", CurItem.m_oItemBase.m_wItemCount.ToString());

                        // OnClickItemList reads this Data back to find which bag entry was picked.
                        item.DataType = (int)ItemTipType.BAG;
                        item.Data = CurItem;
                    }
                }
                else
                {
                    // Slots past the end of the list are cleared so entries from an earlier page
                    // don't linger.
                    item.Clear();                  
                }
            }

            uiBehaviour.m_Label_Page.SetText(string.Format("{0}/{1}", m_iCurrentPage + 1, m_iTotalPage));
            // Index -1 leaves no slot highlighted after a redraw.
            uiBehaviour.m_ItemlList.SetSelectedIndex(-1);

        }

        /// <summary>
        /// Both page buttons stay within 0..m_iTotalPage-1 and redraw without resetting to the
        /// first page.
        /// </summary>
        private bool OnClickPrevPage(IXUIButton iXUIButton)
        {
            if (m_iCurrentPage > 0)
            {
                --m_iCurrentPage;
                RefreshItemList(false);
            }          

            return true;
        }

        private bool OnClickNextPage(IXUIButton iXUIButton)
        {
            if (m_iCurrentPage < (m_iTotalPage - 1))
            {
                ++m_iCurrentPage;
                RefreshItemList(false);
            }          

            return true;
        }

        private bool OnCheckboxEquip(IXUICheckBox iXUICheckBox)
        {
            m_CurrList = m_EquipList;
            RefreshItemList(true);
            return true;
        }

        private bool OnCheckboxItem(IXUICheckBox iXUICheckBox)
        {
            m_CurrList = m_ItemList;
            RefreshItemList(true);
            return true;
        }

        /// <summary>
        /// Only slots whose Data holds a CItemData change the selection.
        /// </summary>
        private bool OnClickItemList(IXUIListItem uiListItem)
        {
            CItemData tmpItem = uiListItem.Data as CItemData;

            if (tmpItem != null)
            {
                SetSelectedItemInfo(tmpItem);
            }          
            return true;
        }

        private bool OnClickItemIcon(IXUIListItem listItem)
        {
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);
            return true;
        }

        /// <summary>
        /// Stores the selection, shows its icon, quality, name and price range, and starts the
        /// reference price query. It also clears the inputs and labels that belong to the previous
        /// choice.
        /// </summary>
        public void SetSelectedItemInfo(CItemData itemData)
        {
            m_ItemData = itemData;
            IXUIListItem listItem = uiBehaviour.m_Item_Icon.GetItemByIndex(0);

            Item itemTableInfo = ItemManager.Instance.GetItem(m_ItemData.m_oItemBase.m_dwItemID);

            if (itemTableInfo != null)
            {
                if (RoleHolyEquip.Instance.IsHolyEquip(m_ItemData))
                {
                    listItem.SetQuality(RoleHolyEquip.Instance.GetQuality(m_ItemData));
                    uiBehaviour.m_Label_EquipName.SetText(RoleHolyEquip.Instance.GetItemName(itemData));
                }
                else
                {
                    listItem.SetQuality(itemTableInfo.Base.Quality);
                    uiBehaviour.m_Label_EquipName.SetText(Singleton<TipManager>.singleton.GetNameByItemData(itemData));
                }
                
                listItem.SetIconTexture(itemTableInfo.Base.IconFile);

                m_iMinPrice = (uint)itemTableInfo.Base.PriceFloor;
                m_iMaxPrice = (uint)itemTableInfo.Base.PriceCeiling;

                // A table row with floor and ceiling both 0 means no limit, so any price from 1
                // upward is accepted.
                if (m_iMinPrice == 0 && m_iMaxPrice == 0)
                {
                    uiBehaviour.m_Label5.SetText(LocalString.Instance.Get("Auction_PriceRange_NoLimit"));

                    // 标识可以设置任意价格
                    m_iMinPrice = 1;
                    m_iMaxPrice = uint.MaxValue;
                }
                else
                {
                    uiBehaviour.m_Label5.SetText(string.Format(LocalString.Instance.Get("Auction_PriceRange"), m_iMinPrice, m_iMaxPrice));
                }
            }

            listItem.DataType = (int)ItemTipType.BAG;
            listItem.Data = itemData;

            // 查询标准价格
            Auction.Instance.SendMsgReqItemRefPrice(itemData.m_oItemBase.m_dwItemID);

            // The quantity and price text and the reference, fee and net labels are cleared for
            // the new item.
            m_AuctionNum = 0;
            m_AuctionPrice = 0;
            uiBehaviour.m_Input_Num.SetCaption("");
            uiBehaviour.m_Input_Cost.SetCaption("");
            uiBehaviour.m_Label3.SetText("");
            uiBehaviour.m_Label4.SetText("");
            uiBehaviour.m_Label6.SetText(string.Empty);

            if (!RoleHolyEquip.Instance.IsHolyEquip(m_ItemData))
                uiBehaviour.m_Label_EquipName.SetText(Singleton<TipManager>.singleton.GetNameByItemData(m_ItemData));

        }

        /// <summary>
        /// The reply arrives later. It is ignored while the dialog is hidden or unprepared, when
        /// nothing is selected, or when the player has since picked an item with another ID.
        /// </summary>
        public void SetRefPrice(PtcG2CRes_AuctionRefItemPrice msg)
        {
            if (IsVisible() && Prepared)
            {
                if (m_ItemData != null)
                {
                    // 检查ID是否选中ID一样
                    if (msg.m_dwItemID == m_ItemData.m_oItemBase.m_dwItemID)
                    {
                        uiBehaviour.m_Label3.SetText(msg.m_dwRefPrice.ToString());
                    }
                }
            }
        }

        public bool OnClickInputNum(IXUIButton iXUIButton)
        {
            if (m_ItemData == null)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Select_Item_First"));
                return true;
            }

            // Quantity is limited to 1..the stack count of the selected entry.
            DlgInputNumber.singleton.Show(SetAuctionNumber, 1, m_ItemData.m_oItemBase.m_wItemCount);

            return true;
        }

        private void SetAuctionNumber(uint num)
        {
            m_AuctionNum = num;
            uiBehaviour.m_Input_Num.SetCaption(m_AuctionNum.ToString());
            SetHandleCost();
        }

        public bool OnClickInputCost(IXUIButton iXUIButton)
        {
            if (m_ItemData == null)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Select_Item_First"));
                return true;
            }

            DlgInputNumber.singleton.Show(SetAuctionPrice, 1, m_iMaxPrice, m_iMinPrice);

            return true;
        }

        /// <summary>
        /// The price is checked against the item's limits again here. A value outside them leaves
        /// m_AuctionPrice unchanged and only shows a message.
        /// </summary>
        private void SetAuctionPrice(uint price)
        {
            if (price < m_iMinPrice || price > m_iMaxPrice)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_NotInPriceRange"));
                return;
            }

            m_AuctionPrice = price;
            uiBehaviour.m_Input_Cost.SetCaption(m_AuctionPrice.ToString());

            SetHandleCost();
        }


        /// <summary>
        /// The fee label shows the flat AuctionPoundage. The net amount is the total minus the tax
        /// share, truncated to a whole number. For example, 3 × 100 = 300 with a ratio of 0.05 gives 300 - 15
        /// = 285.
        /// </summary>
        private void SetHandleCost()
        {
            ulong totalAuctionCost = (ulong)m_AuctionNum * m_AuctionPrice;

            if (totalAuctionCost != 0)
            {
                uiBehaviour.m_Label4.SetText(GameConfig.Instance.AuctionPoundage.ToString());
            }

            if (totalAuctionCost != 0)
            {
                ulong remainCost = totalAuctionCost - (ulong)(GameConfig.Instance.AuctionTaxRatio * totalAuctionCost);
                uiBehaviour.m_Label6.SetText(remainCost.ToString());
            }
        }

        /// <summary>
        /// Checks run in order: selection, then quantity, then price. The first missing one shows
        /// its message and stops the sale.
        /// </summary>
        public bool OnClickButtonSale(IXUIButton iXUIButton)
        {
            if (m_ItemData == null)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Select_Item_First"));
                return true;
            }

            if (m_AuctionNum == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Select_ItemCount_First"));
                return true;
            }

            if (m_AuctionPrice == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Select_ItemPrice_First"));
                return true;
            }
                        
            // 提示后再弄
            string strNotice = LocalString.Instance.Get("Auction_Sale_Confirm");
            // If the confirmation text is missing from the localization, the sale goes through
            // without asking.
            if (!string.IsNullOrEmpty(strNotice))
            {
                DlgWorldBossConfirmBox.singleton.ShowInfo(strNotice, SaleItemHandler);    
            }
            else//如果本地化文件里没有填写提示信息
            {
                SaleItemHandler(true);
            }

            return true;
        }

        /// <summary>
        /// Only a confirmed answer sends the request. The request carries the entry's unique ID,
        /// not the item ID, so it names this exact stack. The dialog then closes.
        /// </summary>
        public void SaleItemHandler(bool bOK)
        {
            if (bOK)
            {
                // 发送出售
                Auction.Instance.SendMsgReqSaleItem(m_ItemData.m_oItemBase.m_qwUniqID, m_AuctionNum, m_AuctionPrice);
                SetVisible(false);
            }            
        }

        /// <summary>
        /// The money label is updated only while the dialog is shown and prepared, so calls made at
        /// other times change nothing.
        /// </summary>
        public void UpdateAuctionInfo()
        {
            if (IsVisible() && Prepared)
            {
                uiBehaviour.m_Label_Money.SetText(RoleBag.Instance.Money.ToString());
            }
        }
        #endregion
    }

}
