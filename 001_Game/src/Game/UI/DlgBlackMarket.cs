/*
 * Runs the token-exchange shop dialog. ShowInfo checks the barter system and opens the dialog;
 * OnShow builds a fixed pool of grid rows, turns on one tab per main type found in the type table,
 * and picks the starting tab. ShowMainCheckPage rebuilds the left list of collapsible subtype
 * groups and calls ShowType, which fills m_ExchangeList and draws it through SetListItemInfo.
 * Update then recycles the pooled rows as the grid scrolls, giving each row a new DataType index
 * and position. ListShowItemReposition must run once before Update does anything, and closing
 * drops the list so nothing is drawn while hidden.
 */
using System.Collections.Generic;
using Games;
using Games.Data;
using Game.Data;
using Game.Common;
using Game.UI.UICommon;
using Game.Logic;
using UnityEngine;

namespace Game.UI
{
    public class DlgBlackMarket : DlgBase<DlgBlackMarket, DlgBlackMarketBehaviour>
    {
        public override string fileName { get { return "DlgBlackMarket.UI"; } }

        #region 初始化

        public override void Init()
        {
            // A panel without its layout (development mode) has no group template; it gets one holding the inner list whose
            // first row is the group's header (ShowMainCheckPage adds the groups from it), the token's icon row and the goods.
            XUIList groups = uiBehaviour.m_List_CheckPage as XUIList;
            if (null != groups && null == groups.m_prefabListItem)
            {
                groups.m_prefabListItem = new GameObject("Group", typeof(XUIListItem));
                groups.m_prefabListItem.transform.parent = groups.transform;
                groups.m_prefabListItem.SetActive(false);
                XUIList pages = new GameObject("List_Page", typeof(XUIList)).GetComponent<XUIList>();
                pages.transform.parent = groups.m_prefabListItem.transform;
                pages.AddListItem();
            }
            for (int i = uiBehaviour.m_List_ShowItem.Count; i < 1; i++) uiBehaviour.m_List_ShowItem.AddListItem();
            // The goods grid lays out two goods a line and holds the rows from which ListShowItemReposition measures the
            // pitch (the first and the third); OnShow adds the rest of its pool.
            XUIList goods = uiBehaviour.m_Group_ShopItem as XUIList;
            if (null != goods && null == goods.GetComponent<UIGrid>()) goods.gameObject.AddComponent<UIGrid>().maxPerLine = 2;
            for (int i = uiBehaviour.m_Group_ShopItem.Count; i < 4; i++) uiBehaviour.m_Group_ShopItem.AddListItem();
        }

        public override void Reset() { }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);

            uiBehaviour.m_Checkbox1.RegisterOnClickEventHandler(OnClickCheckbox1);
            uiBehaviour.m_Checkbox2.RegisterOnClickEventHandler(OnClickCheckbox2);
            uiBehaviour.m_Checkbox3.RegisterOnClickEventHandler(OnClickCheckbox3);
            uiBehaviour.m_Checkbox4.RegisterOnClickEventHandler(OnClickCheckbox4);
            uiBehaviour.m_Checkbox5.RegisterOnClickEventHandler(OnClickCheckbox5);

            uiBehaviour.m_List_ShowItem.RegisterListOnClickEventHandler(OnClickListShowItem);

            uiBehaviour.m_Group_ShopItem.RegisterListOnRepositionEventHandler(ListShowItemReposition);

            uiBehaviour.m_Button_SeeEquip.RegisterClickEventHandler(OnClickSeeEquip);

            uiBehaviour.m_List_CheckPage.RegisterListOnRepositionEventHandler(AdjustCheckPage);
        }

        public void ShowInfo(ExchangeType exchangeType)
        {
            // The same check runs again in SetVisible, so the barter gate covers both ways of
            // opening.
            if (!SystemOpening.Instance.TrySystemOpenWithTip(SystemID.Barter)) 
            {
                return;
            }

            m_ExchangeType = exchangeType;
            SetVisible(true);
        }

        protected override void OnShow()
        {
            // Captured before any page is built, so AdjustCheckPage can return the left panel's
            // clip and scroll position to this state whenever a new tab is shown.
            m_InitClipArea = uiBehaviour.m_Group_LeftMain.GetPanelClipRange();
            m_InitPos = uiBehaviour.m_Group_LeftMain.gameObject.transform.localPosition;

            m_ColCount = uiBehaviour.m_Group_ShopItem.MaxPerLine;
            // Keeps the divisions below from dividing by zero when the grid has no per-line limit.
            if (m_ColCount == 0)
            {
                m_ColCount = 1;
            }

            // Two spare rows beyond what the clip shows let a row be moved off one edge while the
            // other edge stays filled; e.g. ClipShowCount 8 and 2 columns give 6 rows, a pool of
            // 12 items.
            m_RowCount = uiBehaviour.m_Group_ShopItem.ClipShowCount / m_ColCount + 2;

            int count = m_RowCount * m_ColCount;
            for (int i = 0; i < count; ++i)
            {
                // Items stay in the list between openings, so only the shortfall is added.
                if (uiBehaviour.m_Group_ShopItem.Count >= count)
                {
                    break;
                }

                uiBehaviour.m_Group_ShopItem.AddListItem();
            }

            for (int i = 0; i < count; ++i)
            {
                IXUIListItem listItem = uiBehaviour.m_Group_ShopItem.GetItemByIndex(i);
                // DataType holds the index into m_ExchangeList that the item currently shows; it
                // starts equal to the pool slot.
                listItem.DataType = i;
            }

            bool bEquip = false;
            bool bPKPoint = false;
            bool bPet = false;
            bool bHoly = false;
            bool bReserved = false;

            string equipName = string.Empty;
            string pkPointName = string.Empty;
            string petName = string.Empty;
            string holyName = string.Empty;
            string reservedName = string.Empty;

            // Any table row with a given main type turns that tab on; with several rows of one
            // type, the last one's MainName becomes the label.
            foreach (DataExchangetype data in DataExchangetypeManager.Instance.DataList)
            {
                switch (data.MainType)
	            {
                    case (int)MyClientRuleDefines.BlackMarket.eMainType.Equip:
                        bEquip = true;
                        equipName = data.MainName;
                        break;
                    case (int)MyClientRuleDefines.BlackMarket.eMainType.PKPoint:
                        bPKPoint = true;
                        pkPointName = data.MainName;
                        break;
                    case (int)MyClientRuleDefines.BlackMarket.eMainType.Pet:
                        bPet = true;
                        petName = data.MainName;
                        break;
                    case (int)MyClientRuleDefines.BlackMarket.eMainType.Holy:
                        bHoly = true;
                        holyName = data.MainName;
                        break;
                    case (int)MyClientRuleDefines.BlackMarket.eMainType.Reserved:
                        bReserved = true;
                        reservedName = data.MainName;
                        break;
		            default:
			            break;
	            }
            }

            uiBehaviour.m_Checkbox1.gameObject.SetActive(bEquip);
            uiBehaviour.m_Checkbox2.gameObject.SetActive(bPKPoint);
            uiBehaviour.m_Checkbox3.gameObject.SetActive(bPet);
            uiBehaviour.m_Checkbox4.gameObject.SetActive(bHoly);
            uiBehaviour.m_Checkbox5.gameObject.SetActive(bReserved);

            uiBehaviour.m_Label1.SetText(equipName);
            uiBehaviour.m_Label2.SetText(pkPointName);
            uiBehaviour.m_Label3.SetText(petName);
            uiBehaviour.m_Label4.SetText(holyName);
            uiBehaviour.m_Label5.SetText(reservedName);

            // Reset to 0 so ShowMainCheckPage still rebuilds when the dialog reopens on the tab it
            // last showed.
            m_MainType = 0;

            switch (m_ExchangeType)
            {
                case ExchangeType.Equip:
                    {
                        uiBehaviour.m_Checkbox1.bChecked = true;
                    }
                    break;
                case ExchangeType.PKPoint:
                    {
                        uiBehaviour.m_Checkbox2.bChecked = true;
                    }
                    break;
                case ExchangeType.Pet:
                    {
                        uiBehaviour.m_Checkbox3.bChecked = true;
                    }
                    break;
                case ExchangeType.HolyEquip:
                    {
                        uiBehaviour.m_Checkbox4.bChecked = true;
                    }
                    break;
                case ExchangeType.Reserved:
                    {
                        uiBehaviour.m_Checkbox5.bChecked = true;
                    }
                    break;
                default:
                    {
                        // An unknown type falls back to the Equip page without checking any box.
                        m_ExchangeType = ExchangeType.Equip;
                    }
                    break;
            }

            // The ExchangeType value is passed directly as the main-type id.
            ShowMainCheckPage((int)m_ExchangeType);
        }

        public void ListShowItemReposition()
        {
            // Runs on the first reposition only; the flag is never cleared here, so these measures
            // last for the dialog's lifetime.
            if (!m_bInited)
            {
                m_InitY = uiBehaviour.m_Group_ShopItem.GetItemByIndex(0).gameObject.transform.position.y;
                // Row pitch is the world-space height from item 0 down to the first item of the next row.
                m_ItemHeight = uiBehaviour.m_Group_ShopItem.GetItemByIndex(0).gameObject.transform.position.y - uiBehaviour.m_Group_ShopItem.GetItemByIndex(m_ColCount).gameObject.transform.position.y;

                m_bInited = true;
            }
        }

        /// <summary>
        /// Recycles the pooled rows each frame as the grid scrolls. Rows form a ring: the row
        /// before row 0 is the last row, and the row after the last row is row 0. A row leaving one
        /// edge is placed one pitch beyond its ring neighbour at the other edge and takes that
        /// neighbour's index plus or minus the column count.
        /// </summary>
        public override void Update()
        {
            if (!m_bInited)
            {
                return;
            }
           
            if(m_ExchangeList == null)
            {
                return;
            }

            int count = m_ExchangeList.Count;
            // Rounds a partial last row up to a full row; e.g. 11 entries in 2 columns give count 12.
            if(count % m_ColCount != 0)
            {
                count += m_ColCount - count % m_ColCount;
            }

            int preIndex = 0;
            for (int row = 0; row < m_RowCount; ++row)
            {
                if (row == 0)
                {
                    preIndex = m_RowCount - 1;
                }
                else
                {
                    preIndex = row - 1;
                }

                for (int col = 0; col < m_ColCount; ++col)
                {
                    int index = row * m_ColCount + col;
                    IXUIListItem listItem = uiBehaviour.m_Group_ShopItem.GetItemByIndex(index);

                    // Only rows whose item has risen more than one pitch above the start line are
                    // moved; checking a row stops at the first column that hasn't.
                    if (!(listItem.gameObject.transform.position.y > m_InitY + m_ItemHeight))
                    {
                        break;
                    }

                    int preIndex2 = preIndex * m_ColCount + col;
                    IXUIListItem preListItem = uiBehaviour.m_Group_ShopItem.GetItemByIndex(preIndex2);

                    // The neighbour must not already show the last row. With 11 entries, 2 columns
                    // and 5 rows: row 0 leaves the top, row 4 holds 8 and 9, and 8 < 10, so row 0
                    // takes 10 and 11 and drops below row 4; 11 is past the list, so
                    // SetListItemInfo hides it.
                    if (preListItem.DataType < count - m_ColCount)
                    {
                        listItem.DataType = preListItem.DataType + m_ColCount;
                        listItem.gameObject.transform.position = new Vector3(listItem.gameObject.transform.position.x, preListItem.gameObject.transform.position.y - m_ItemHeight, listItem.gameObject.transform.position.z);

                        SetListItemInfo(listItem);
                    }
                }
            }

            for (int row = 0; row < m_RowCount; ++row)
            {
                if (row == m_RowCount - 1)
                {
                    preIndex = 0;
                }
                else
                {
                    preIndex = row + 1;
                }

                for (int col = 0; col < m_ColCount; ++col)
                {

                    int index = row * m_ColCount + col;
                    IXUIListItem listItem = uiBehaviour.m_Group_ShopItem.GetItemByIndex(index);

                    // A row that sinks below the pool's span (m_RowCount - 1 pitches under the
                    // start line) moves back above the following row in ring order.
                    if (listItem.gameObject.transform.position.y < m_InitY - (m_RowCount - 1) * m_ItemHeight)
                    {
                        int preIndex2 = preIndex * m_ColCount + col;
                        IXUIListItem preListItem = uiBehaviour.m_Group_ShopItem.GetItemByIndex(preIndex2);

                        // Upward recycling stops once the neighbour's index is in the first row.
                        if (preListItem.DataType >= m_ColCount)
                        {
                            // E.g. a neighbour showing 4 with 2 columns gives this row index 2,
                            // placed one pitch above it.
                            listItem.DataType = preListItem.DataType - m_ColCount;
                            listItem.gameObject.transform.position = new Vector3(listItem.gameObject.transform.position.x, preListItem.gameObject.transform.position.y + m_ItemHeight, listItem.gameObject.transform.position.z);

                            SetListItemInfo(listItem);
                        }
                    }
                }
            }
        }

        public override void SetVisible(bool bv)
        {
            // Only closing a shown, loaded dialog drops the list, so Update and SetListItemInfo
            // have nothing to draw while hidden and the group lists are rebuilt on the next show.
            if (IsVisible() && Prepared && !bv)
            {
                m_ExchangeList = null;
                m_XUIListList.Clear();
            }

            if (bv && !SystemOpening.Instance.TrySystemOpenWithTip(SystemID.Barter)) 
            {
                return;
            }

            base.SetVisible(bv);
        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        #endregion

        #region 兑换页签
        public bool OnClickCheckbox1(IXUICheckBox iXUICheckBox)
        {
            ShowMainCheckPage((int)MyClientRuleDefines.BlackMarket.eMainType.Equip);
            return true;
        }

        public bool OnClickCheckbox2(IXUICheckBox iXUICheckBox)
        {
            ShowMainCheckPage((int)MyClientRuleDefines.BlackMarket.eMainType.PKPoint);
            return true;
        }

        public bool OnClickCheckbox3(IXUICheckBox iXUICheckBox)
        {
            ShowMainCheckPage((int)MyClientRuleDefines.BlackMarket.eMainType.Pet);
            return true;
        }

        public bool OnClickCheckbox4(IXUICheckBox iXUICheckBox)
        {
            ShowMainCheckPage((int)MyClientRuleDefines.BlackMarket.eMainType.Holy);
            return true;
        }

        public bool OnClickCheckbox5(IXUICheckBox iXUICheckBox)
        {
            ShowMainCheckPage((int)MyClientRuleDefines.BlackMarket.eMainType.Reserved);
            return true;
        }

        public bool OnClickSeeEquip(IXUIButton iXUIButton)
        {
            DlgBaseProperty.singleton.ShowBag();
            return true;
        }
        #endregion

        #region 刷新

        /// <summary>
        /// Updates only the token count text; the token id is read from the first entry, as in
        /// SetListItemInfo.
        /// </summary>
        public void RefreshMaterialInfo()
        {
            if(Prepared && IsVisible() && m_ExchangeList.Count > 0)
            {
                int tokenId = m_ExchangeList[0].TokenId;
                ulong count = GetItemCount(tokenId);
                Item item = ItemManager.Instance.GetItem(tokenId);
                if(item != null)
                {
                    uiBehaviour.m_Label_TokenNum.SetText(string.Format(LocalString.Instance.Get("Exchange_Token_Info"), item.Base.ItemName, count));
                }
            }
        }

        public bool OnClickListShowItem(IXUIListItem listItem)
        {
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);
            return true;
        }

        #endregion

        #region 内部函数

        /// <summary>
        /// Maps the special token ids to the role's PK value, locked gold and money; any other id
        /// is counted in the bag, passing through uint before widening to ulong.
        /// </summary>
        public ulong GetItemCount(int id)
        {
            if (id == Define.PKPointItemID)
            {
                return RoleBag.Instance.PKValue;
            }
            else if (id == Define.DiamondItemID)
            {
                return RoleBag.Instance.LockedGold;
            }
            else if (id == Define.MoneyItemID)
            {
                return RoleBag.Instance.Money;
            }
            else
            {
                return (uint)RoleBag.Instance.GetItemNum(id);
            }
        }

        /// <summary>
        /// Opens a leaf page: it replaces m_ExchangeList, redraws from the top, then shows the
        /// token icon and owned count in the first slot of m_List_ShowItem.
        /// </summary>
        public void ShowType(int mainType, int subType, int subsubType)
        {
            m_ExchangeList = GetExchangeList(mainType, subType, subsubType);
            RefreshExchangeList(true);

            if (m_ExchangeList.Count > 0)
            {
                int tokenId = m_ExchangeList[0].TokenId;
                ulong count = GetItemCount(tokenId);
                Item item = ItemManager.Instance.GetItem(tokenId);
                if (item != null)
                {
                    IXUIListItem listItem = uiBehaviour.m_List_ShowItem.GetItemByIndex(0);

                    listItem.DataType = 1;
                    listItem.Data = item;

                    listItem.SetIconTexture(item.Base.IconFile);
                    listItem.SetQuality(item.Base.Quality);

                    uiBehaviour.m_Label_TokenNum.SetText(string.Format(LocalString.Instance.Get("Exchange_Token_Info"), item.Base.ItemName, count));
                }
            }

            // The time-limit notice appears only on the pet tab's Limit subtype with the Default
            // leaf.
            if(mainType == (int)MyClientRuleDefines.BlackMarket.eMainType.Pet 
                && subType == (int)MyClientRuleDefines.BlackMarket.ePetSubType.Limit 
                && subsubType == (int)MyClientRuleDefines.BlackMarket.ePetSubSubType.Default)
            {
                uiBehaviour.m_Label_TimeLimit.SetText(LocalString.Instance.Get("Exchange_TimeLimit"));
            }
            else
            {
                uiBehaviour.m_Label_TimeLimit.SetText(string.Empty);
            }
        }

        /// <summary>
        /// Redraws in place, keeping the pool's scroll positions and indices, and updates the token
        /// display; does nothing while the dialog is hidden or not loaded.
        /// </summary>
        public void RefreshCurrent()
        {
            if (IsVisible() && Prepared)
            {
                RefreshExchangeList(false);

                if (m_ExchangeList.Count > 0)
                {
                    int tokenId = m_ExchangeList[0].TokenId;
                    ulong count = GetItemCount(tokenId);
                    Item item = ItemManager.Instance.GetItem(tokenId);
                    if (item != null)
                    {
                        IXUIListItem listItem = uiBehaviour.m_List_ShowItem.GetItemByIndex(0);
                        listItem.SetIconTexture(item.Base.IconFile);
                        listItem.SetQuality(item.Base.Quality);

                        uiBehaviour.m_Label_TokenNum.SetText(string.Format(LocalString.Instance.Get("Exchange_Token_Info"), item.Base.ItemName, count));
                    }
                }
            }
        }

        public void RefreshExchangeList(bool bFirstPage)
        {
            // A first-page draw puts every pool slot back on its own index before the list lays
            // the slots out again.
            if (bFirstPage)
            {
                for(int i=0; i < m_RowCount * m_ColCount; ++i)
                {
                    IXUIListItem listItem = uiBehaviour.m_Group_ShopItem.GetItemByIndex(i);
                    listItem.DataType = i;
                }

                uiBehaviour.m_Group_ShopItem.Refresh();
                // Dragging is on only when there are more entries than the clip shows at once.
                uiBehaviour.m_Group_ShopItem.EnableDrag(m_ExchangeList.Count > uiBehaviour.m_Group_ShopItem.ClipShowCount);
            }

            int count = uiBehaviour.m_Group_ShopItem.Count;
            for (int index = 0; index < count; ++index)
            {
                IXUIListItem listItem = uiBehaviour.m_Group_ShopItem.GetItemByIndex(index);
                SetListItemInfo(listItem);
            }
        }

        public void SetListItemInfo(IXUIListItem listItem)
        {
            // A slot whose index is past the end of the list is hidden rather than shown empty.
            if (listItem.DataType < m_ExchangeList.Count)
            {
                listItem.gameObject.SetActive(true);

                DataExchange data = m_ExchangeList[listItem.DataType];
                listItem.Data = data;

                // Profession is used as a 1-based index into GoodsId when the list is long enough;
                // e.g. profession 3 with four ids picks GoodsId[2], while a list with one id
                // always uses GoodsId[0].
                int goodsId = data.GoodsId[0];
                if (PlayerRole.Instance.Profession <= data.GoodsId.Count)
                {
                    goodsId = data.GoodsId[PlayerRole.Instance.Profession - 1];
                }

                Item itemGoods = ItemManager.Instance.GetItem(goodsId);
                if (itemGoods != null)
                {
                    listItem.SetText("Label_Name", Singleton<TipManager>.singleton.GetNameByItemCsv(itemGoods));
                    listItem.SetQuality(itemGoods.Base.Quality);
                    listItem.SetIconTexture(itemGoods.Base.IconFile);
                }

                // Ownership is measured in the first entry's token for every slot.
                ulong own = 0;
                if(m_ExchangeList.Count > 0)
                {
                    own = GetItemCount(m_ExchangeList[0].TokenId);
                }

                string numStr = data.TokenNum.ToString();
                // A cost higher than what the player holds is tinted red.
                if ((ulong)data.TokenNum > own)
                {
                    numStr = Function.GetColoredString(numStr, "ff6363");
                }

                listItem.SetText("Label_NeedNum", string.Format(LocalString.Instance.Get("Exchange_NeedNum"), numStr));

                IXUIButton buttonBuy = listItem.GetUIObject("Button_Buy") as IXUIButton;
                IXUIButton button = listItem.GetUIObject("Button_Item") as IXUIButton;

                if (buttonBuy != null)
                {
                    buttonBuy.RegisterClickEventHandler(OnClickButtonBuy);
                    buttonBuy.SetCaption(LocalString.Instance.Get("String_Exchange"));
                }

                if (button != null)
                {
                    button.RegisterClickEventHandler(OnClickButtonItem);
                }
            }
            else
            {
                listItem.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Buy and detail buttons sit inside a grid item; the entry comes from the parent's Data
        /// set by SetListItemInfo, and a missing parent or entry is ignored.
        /// </summary>
        public bool OnClickButtonBuy(IXUIButton iXUIButton)
        {
            IXUIListItem listItem = iXUIButton.parent as IXUIListItem;
            if(listItem == null)
            {
                return true;
            }

            DataExchange data = listItem.Data as DataExchange;
            if (data == null)
            {
                return true;
            }
            
            DlgBlackMarketBuy.singleton.ShowDlg(data);

            return true;
        }

        public bool OnClickButtonItem(IXUIButton iXUIButton)
        {
            IXUIListItem listItem = iXUIButton.parent as IXUIListItem;
            if (listItem == null)
            {
                return true;
            }

            DataExchange data = listItem.Data as DataExchange;
            if (data == null)
            {
                return true;
            }

            // Same profession-based choice of goods as SetListItemInfo, so the tip matches the
            // item shown.
            int goodsId = data.GoodsId[0];
            if (PlayerRole.Instance.Profession <= data.GoodsId.Count)
            {
                goodsId = data.GoodsId[PlayerRole.Instance.Profession - 1];
            }

            Item item = ItemManager.Instance.GetItem(goodsId);
            if (item != null)
            {
                Singleton<TipManager>.singleton.ShowTipForItemCsv(item);
            }

            return true;
        }

        public void ProcessMousePressForItem()
        {
            if (IsVisible() && Prepared)
            {
                uiBehaviour.m_Group_Message.SetVisible(false);
            }
        }

        #endregion

        #region 选页逻辑

        /// <summary>
        /// Rebuilds the left tab list for a main type; clicking the tab already shown does nothing.
        /// </summary>
        public void ShowMainCheckPage(int iMainType)
        {
            if (iMainType == m_MainType)
            {
                return;
            }

            m_MainType = iMainType;

            // Restores the starting scroll state so AdjustListPage, fired by the rebuilt lists,
            // returns the panel to it.
            m_ClipArea = m_InitClipArea;
            m_PrevPos = m_InitPos;

            m_XUIListList.Clear();
            uiBehaviour.m_List_CheckPage.Clear();
            // A new group header starts whenever SubType differs from the previous row, so rows of
            // one SubType must be adjacent to share one header.
            int prevSubType = -1;
            List<DataExchangetype> dataList = DataExchangetypeManager.Instance.GetDataListByMainType(iMainType);
            for (int i = 0; i < dataList.Count; ++i)
            {
                if (dataList[i].SubType != prevSubType)
                {
                    prevSubType = dataList[i].SubType;

                    IXUIListItem group = uiBehaviour.m_List_CheckPage.AddListItem();
                    IXUIList list = group.Lists[0];
                    list.RegisterListOnClickEventHandler(OnClickPageGroupList);
                    list.RegisterListOnRepositionEventHandler(AdjustListPage);
                    m_XUIListList.Add(list);
                    IXUIListItem first = list.GetItemByIndex(0);
                    first.SetText("Label_Page", dataList[i].SubName);
                    // Headers carry SubSubType 0; only the first group starts marked as expanded.
                    first.Data = new CheckPageData(dataList[i].MainType, dataList[i].SubType, 0, (i==0));

                    // The first group opens with its leaf pages; its first leaf (index 1, after
                    // the header) is selected and its goods are shown.
                    if (i == 0)
                    {
                        List<DataExchangetype> dataList2 = GetExchangetypeList(dataList[i].MainType, dataList[i].SubType);
                        for(int j = 0; j < dataList2.Count; ++j)
                        {
                            IXUIListItem subGroup = list.AddListItem();
                            subGroup.SetText("Label_Page", dataList2[j].SubSubName);
                            subGroup.Data = new CheckPageData(dataList2[j].MainType, dataList2[j].SubType, dataList2[j].SubSubType, false);
                        }

                        list.SetSelectedIndex(1);
                        ShowType(dataList2[0].MainType, dataList2[0].SubType, dataList2[0].SubSubType);
                    }
                }
            }

            uiBehaviour.m_List_CheckPage.Refresh();
            AdjustCheckPage();

            uiBehaviour.m_Button_SeeEquip.gameObject.SetActive(m_MainType == (int)MyClientRuleDefines.BlackMarket.eMainType.Equip);
        }

        public bool OnClickPageGroupList(IXUIListItem listItem)
        {
            IXUIList list = listItem.parent as IXUIList;
            if (list == null)
            {
                return true;
            }

            // Picking a leaf clears the selection in every other group, so only one leaf looks
            // selected.
            if (listItem.Index != 0)
            {
                for (int i = 0; i < m_XUIListList.Count; ++i)
                {
                    if (m_XUIListList[i] != list)
                    {
                        m_XUIListList[i].SetSelectedIndex(-1);
                    }
                }
            }

            CheckPageData data = listItem.Data as CheckPageData;
            if(data == null)
            {
                return true;
            }

            // A header click opens or closes its group. The current scroll state is saved first so
            // AdjustListPage, run on the list's reposition, keeps the panel where the user left
            // it.
            if (data.SubSubType == 0)
            {
                m_ClipArea = uiBehaviour.m_Group_LeftMain.GetPanelClipRange();
                m_PrevPos = uiBehaviour.m_Group_LeftMain.gameObject.transform.localPosition;

                if (data.Expand)
                {
                    // Closing removes every item after the header.
                    while (list.Count > 1)
                    {
                        list.DelListItem(list.GetItemByIndex(1));
                    }
                }
                else
                {
                    List<DataExchangetype> dataList = GetExchangetypeList(data.MainType, data.SubType);
                    for (int i = 0; i < dataList.Count; ++i)
                    {
                        IXUIListItem subGroup = list.AddListItem();
                        subGroup.SetText("Label_Page", dataList[i].SubSubName);
                        subGroup.Data = new CheckPageData(dataList[i].MainType, dataList[i].SubType, dataList[i].SubSubType, false);
                    }
                }

                data.Expand = !data.Expand;
            }
            else
            {
                ShowType(data.MainType, data.SubType, data.SubSubType);
            }

            return true;
        }

        /// <summary>
        /// Returns the table's rows for one main and sub type, in table order; the list is empty
        /// when none match.
        /// </summary>
        public List<DataExchangetype> GetExchangetypeList(int mainType, int subType)
        {
            List<DataExchangetype> result = new List<DataExchangetype>();

            for (int i = 0; i < DataExchangetypeManager.Instance.DataList.Count; ++i)
            {
                DataExchangetype data = DataExchangetypeManager.Instance.DataList[i];
                if(data.MainType == mainType && data.SubType == subType)
                {
                    result.Add(data);
                }
            }

            return result;
        }

        /// <summary>
        /// Filters the exchange table to one leaf page, keeping table order, which is also the
        /// order of the grid.
        /// </summary>
        public List<DataExchange> GetExchangeList(int mainType, int subType, int subsubType)
        {
            List<DataExchange> result = new List<DataExchange>();

            for (int i = 0; i < DataExchangeManager.Instance.DataList.Count; ++i)
            {
                DataExchange data = DataExchangeManager.Instance.DataList[i];
                if (data.MainType == mainType && data.SubType == subType && data.SubSubType == subsubType)
                {
                    result.Add(data);
                }
            }

            return result;
        }

        /// <summary>
        /// Stacks each group directly below the previous one, offset by the previous group's cell
        /// height times its item count; e.g. a 3-item group with 40-unit cells pushes the next
        /// group 120 down. The panel then returns to its starting clip and position.
        /// </summary>
        public void AdjustCheckPage()
        {
            for (int i = 1; i < uiBehaviour.m_List_CheckPage.Count; ++i)
            {
                IXUIListItem groupCur = uiBehaviour.m_List_CheckPage.GetItemByIndex(i);
                IXUIListItem groupPre = uiBehaviour.m_List_CheckPage.GetItemByIndex(i - 1);

                IXUIList list = groupPre.Lists[0];

                groupCur.gameObject.transform.localPosition = groupPre.gameObject.transform.localPosition - new Vector3(0, list.CellSize.y * list.Count, 0);
            }

            uiBehaviour.m_Group_LeftMain.SetPanelClipRange(m_InitClipArea.x, m_InitClipArea.y, m_InitClipArea.z, m_InitClipArea.w);
            uiBehaviour.m_Group_LeftMain.gameObject.transform.localPosition = m_InitPos;
        }

        /// <summary>
        /// Same stacking as AdjustCheckPage, but restores the clip and position saved in m_ClipArea
        /// and m_PrevPos instead of the starting ones.
        /// </summary>
        public void AdjustListPage()
        {
            for (int i = 1; i < uiBehaviour.m_List_CheckPage.Count; ++i)
            {
                IXUIListItem groupCur = uiBehaviour.m_List_CheckPage.GetItemByIndex(i);
                IXUIListItem groupPre = uiBehaviour.m_List_CheckPage.GetItemByIndex(i - 1);

                IXUIList list = groupPre.Lists[0];

                groupCur.gameObject.transform.localPosition = groupPre.gameObject.transform.localPosition - new Vector3(0, list.CellSize.y * list.Count, 0);
            }

            uiBehaviour.m_Group_LeftMain.SetPanelClipRange(m_ClipArea.x, m_ClipArea.y, m_ClipArea.z, m_ClipArea.w);
            uiBehaviour.m_Group_LeftMain.gameObject.transform.localPosition = m_PrevPos;
        }

        #endregion

        #region Data
        /// <summary>
        /// Tag on each left-list item: headers have SubSubType 0 and use Expand to track whether
        /// they are open; leaves keep Expand false.
        /// </summary>
        public class CheckPageData
        {
            public CheckPageData(int mainType, int subType, int subsubType, bool bExpand)
            {
                MainType = mainType;
                SubType = subType;
                SubSubType = subsubType;
                Expand = bExpand;
            }

            public int MainType;
            public int SubType;
            public int SubSubType;

            public bool Expand;
        }

        #endregion

        #region 变量

        /// <summary>
        /// World y of the first grid item at first layout, the reference line for recycling.
        /// </summary>
        private float m_InitY;
        /// <summary>
        /// Vertical pitch between grid rows, measured once.
        /// </summary>
        private float m_ItemHeight;
        /// <summary>
        /// Set by the first reposition; Update does nothing until then.
        /// </summary>
        private bool m_bInited = false;

        private int m_ColCount;
        private int m_RowCount;
        /// <summary>
        /// Entries of the current leaf page; null while the dialog is closed.
        /// </summary>
        public List<DataExchange> m_ExchangeList;
        /// <summary>
        /// Main type whose tabs are built; 0 means none yet.
        /// </summary>
        private int m_MainType;

        /// <summary>
        /// One list per group header, used to clear the other groups' selections.
        /// </summary>
        private List<IXUIList> m_XUIListList = new List<IXUIList>();

        /// <summary>
        /// Clip and position that AdjustListPage restores.
        /// </summary>
        private Vector4 m_ClipArea;
        private Vector3 m_PrevPos;

        private Vector4 m_InitClipArea;
        private Vector3 m_InitPos;

        private ExchangeType m_ExchangeType = ExchangeType.Equip;

        #endregion
    }
}
