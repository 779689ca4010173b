/*
 * Drives the top-up and store dialog. Each public Show method records which tab to open, asks
 * Payment for first-charge info and shows the dialog. OnShow then requests the commodity list,
 * ticks the matching tab and runs Refresh. RefreshImplement fills VIP progress, balances and the
 * recharge rows from DataDiamondManager.DataList and Payment.FirstChargeInfo, pairing row i with
 * entry i of each. The three shop tabs share m_Group_List: RefreshShopList filters
 * ShopCommodityManager's commodities by the checked tab, and SetShopItemInfo formats each row.
 * Clicks on a row either charge through Payment or open DlgShopBuy.
 */
using System.Collections.Generic;

using client.protocol;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgTopUp : DlgBase<DlgTopUp, DlgTopUpBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgTopUp.UI";
            }
        }

        /// <summary>
        /// Each Show method sets m_ShowTag before SetVisible(true) because OnShow reads the tag to
        /// choose which tab checkbox to tick. The first-charge request feeds
        /// Payment.FirstChargeInfo, which RefreshImplement reads to choose between first-time and
        /// usual bonus text.
        /// </summary>
        public void ShowCharge()
        {
            m_ShowTag = ShowTag.ShowCharge;
            Payment.Instance.SendReqForFirstChargeInfo();
            SetVisible(true);
        }

        public void ShowShop1()
        {
            m_ShowTag = ShowTag.ShowShop1;
            Payment.Instance.SendReqForFirstChargeInfo();
            SetVisible(true);
        }

        public void ShowShop2()
        {
            m_ShowTag = ShowTag.ShowShop2;
            Payment.Instance.SendReqForFirstChargeInfo();
            SetVisible(true);
        }

        public void ShowTimeShop()
        {
            m_ShowTag = ShowTag.ShowTimeShop;
            Payment.Instance.SendReqForFirstChargeInfo();
            SetVisible(true);
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; it gets one for each diamond row, with the
            // three labels RefreshImplement writes.
            for (int i = uiBehaviour.m_List_Recharge.Count; i < DataDiamondManager.Instance.DataList.Count; i++) uiBehaviour.m_List_Recharge.AddListItem().SetText(2, string.Empty);
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Hiding this dialog also hides DlgFirstTopup. Showing it leaves DlgFirstTopup as it is.
        /// </summary>
        public override void SetVisible(bool bVisible)
        {
            base.SetVisible(bVisible);
            if (!bVisible)
            {
                DlgFirstTopup.singleton.SetVisible(false);
            }
        }

        /// <summary>
        /// The Pandect checkbox maps to the recharge page (m_Fuction1), and the other three
        /// checkboxes map to the shared shop page (m_Fuction2). m_Button_Shop stands in for the
        /// recharge list when Payment.Instance.IsThrid is set; see RefreshImplement.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_VIP.RegisterClickEventHandler(OnVipClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_List_Recharge.RegisterListOnClickEventHandler(OnItemSelect);

            uiBehaviour.m_Checkbox_Pandect.RegisterOnClickEventHandler(OnCheckboxCharge);
            uiBehaviour.m_Checkbox_Strengthen.RegisterOnClickEventHandler(OnCheckboxShop);
            uiBehaviour.m_Checkbox_Servant.RegisterOnClickEventHandler(OnCheckboxServant);
            uiBehaviour.m_Checkbox_Sale.RegisterOnClickEventHandler(OnCheckboxSale);

            uiBehaviour.m_Button_Shop.RegisterClickEventHandler(OnButtonThirdBuy);

            RegisterShopEvent();
        }


        public bool OnButtonThirdBuy(IXUIButton iXUIButton)
        {
            Payment.Instance.ChargeThird();
            return true;
        }

        /// <summary>
        /// Balances are written only while the dialog is visible and its widgets are prepared, so
        /// this can be called at any time. RefreshImplement also calls it on every refresh.
        /// </summary>
        public void RefreshBagInfo()
        {
            if (!IsVisible() || !Prepared)
                return;

            uiBehaviour.m_Label_Present.SetText(RoleBag.Instance.LockedGold.ToString());
            uiBehaviour.m_Label_Gold.SetText(RoleBag.Instance.Gold.ToString());
            uiBehaviour.m_Label_Money.SetText(RoleBag.Instance.Money.ToString());
        }

        /// <summary>
        /// Recharge tab: shows the recharge page and hides the shared shop page.
        /// </summary>
        public bool OnCheckboxCharge(IXUICheckBox iXUICheckBox)
        {
            uiBehaviour.m_Fuction1.gameObject.SetActive(true);
            uiBehaviour.m_Fuction2.gameObject.SetActive(false);
            return true;
        }

        /// <summary>
        /// The three shop tabs run the same steps. Which commodities appear is decided later in
        /// RefreshShopList, which reads the checked checkbox. When the manager sets NeedRefresh,
        /// the shop page is hidden here and only RefreshShopList turns it back on, so the old rows
        /// are not shown in the meantime.
        /// </summary>
        public bool OnCheckboxShop(IXUICheckBox iXUICheckBox)
        {
            uiBehaviour.m_Fuction1.gameObject.SetActive(false);

            // 如果需要刷新则取消隐藏效果
            if (ShopCommodityManager.Instance.NeedRefresh)
            {
                uiBehaviour.m_Fuction2.gameObject.SetActive(false);
            }
            ShopCommodityManager.Instance.RefreshShopCommodityList();
            return true;
        }

        /// <summary>
        /// Same steps as OnCheckboxShop; the tab's filter is applied in RefreshShopList.
        /// </summary>
        public bool OnCheckboxServant(IXUICheckBox iXUICheckBox)
        {
            uiBehaviour.m_Fuction1.gameObject.SetActive(false);

            // 如果需要刷新则取消隐藏效果
            if (ShopCommodityManager.Instance.NeedRefresh)
            {
                uiBehaviour.m_Fuction2.gameObject.SetActive(false);
            }
            ShopCommodityManager.Instance.RefreshShopCommodityList();
            return true;
        }

        /// <summary>
        /// Same steps as OnCheckboxShop; RefreshShopList filters this tab by m_btBindGold 1.
        /// </summary>
        public bool OnCheckboxSale(IXUICheckBox iXUICheckBox)
        {
            uiBehaviour.m_Fuction1.gameObject.SetActive(false);

            // 如果需要刷新则取消隐藏效果
            if (ShopCommodityManager.Instance.NeedRefresh)
            {
                uiBehaviour.m_Fuction2.gameObject.SetActive(false);
            }
            ShopCommodityManager.Instance.RefreshShopCommodityList();
            return true;
        }


        /// <summary>
        /// Callback form of a charge. It goes ahead only when bRet is true and obj is a
        /// DataDiamond, then charges by that entry's Index.
        /// </summary>
        protected void OnCharge(bool bRet, object obj)
        {
            if (bRet)
            {
                if (null != obj)
                {
                    DataDiamond data = obj as DataDiamond;
                    {
                        if (null != data)
                        {
                            Payment.Instance.Charge((uint)data.Index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Charges the clicked recharge row by its DataDiamond.Index. For month-card rows it first
        /// calls Payment.CheckMonthForPlatform; when that returns false, a localized message is
        /// shown instead of charging. Rows that RefreshImplement left with null Data do nothing.
        /// </summary>
        public bool OnItemSelect(IXUIListItem item)
        {
            if (null != item && null != item.Data)
            {
                DataDiamond data = item.Data as DataDiamond;
                bool bCharge = true;
                if (data.Type == DataDiamond.DataDiamondType.DataDiamondType_MonthCard)
                {
                    if (!Payment.Instance.CheckMonthForPlatform())
                    {
                        bCharge = false;
                        
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Pay_MonthCard_Freq"));
                    }
                }
                if (bCharge)
                {
                    Payment.Instance.Charge((uint)data.Index);
                }
            }

            return true;
        }

        public bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        public bool OnVipClick(IXUIButton iButton)
        {
            DlgVip.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// Selects the tab OnShow opens. The Show methods set it, and it keeps its value between
        /// showings, so a plain SetVisible(true) reopens the last requested tab (ShowCharge at
        /// first).
        /// </summary>
        public enum ShowTag
        {
            ShowCharge = 0,
            ShowShop1 = 1,
            ShowShop2 = 2,
            ShowTimeShop = 3,
        }
        private ShowTag m_ShowTag = ShowTag.ShowCharge;

        /// <summary>
        /// The commodity list is requested first, then the tab checkbox and its handler run, and
        /// finally Refresh fills the VIP and recharge data.
        /// </summary>
        protected override void OnShow()
        {
            ShopCommodityManager.Instance.SendRequestShopCommodityList();
            switch (m_ShowTag)
            {
                case ShowTag.ShowCharge:
                    {
                        uiBehaviour.m_Checkbox_Pandect.bChecked = true;
                        OnCheckboxCharge(null);
                    }

                    break;
                case ShowTag.ShowShop1:
                    {
                        uiBehaviour.m_Checkbox_Strengthen.bChecked = true;
                        OnCheckboxShop(null);
                    }
                    break;
                case ShowTag.ShowShop2:
                    {
                        uiBehaviour.m_Checkbox_Servant.bChecked = true;
                        OnCheckboxServant(null);
                    }
                    break;
                case ShowTag.ShowTimeShop:
                    {
                        uiBehaviour.m_Checkbox_Sale.bChecked = true;
                        OnCheckboxSale(null);
                    }
                    break;
            }
            Refresh();
        }

        /// <summary>
        /// Updates only row 0 from datalist[0], so the month card must be the first recharge entry
        /// for this to match RefreshImplement's month-card branch. A nonzero nLeftDay goes to the
        /// same days-left text RefreshImplement uses; zero shows the first-purchase text with
        /// UsualRecharge. It checks Prepared but not visibility.
        /// </summary>
        public void UpdateMonthCardInfo(int nLeftDay)
        {
            if (!Prepared)
                return;
            // 更新月卡的显示情况
            IXUIListItem item = uiBehaviour.m_List_Recharge.GetItemByIndex(0);
            List<DataDiamond> datalist = DataDiamondManager.Instance.DataList;
            if (null != item && datalist.Count > 0)
            {
                if (nLeftDay != 0)
                {
                    item.Labels[2].SetText(string.Format(LocalString.Instance.Get("Payment_MonthCard_LeftTime"), nLeftDay));
                }
                else
                {
                    item.Labels[2].SetText(string.Format(LocalString.Instance.Get("Charge_MonthCardFirstRechargeDesc"), datalist[0].UsualRecharge));
                }
            }
        }

        /// <summary>
        /// Remaining weekly VIP exp is WeekLimit minus VipWeekExp, clamped at zero. Example: a
        /// limit of 500 with 620 already earned shows 0 of 500, not -120.
        /// </summary>
        public void RefreshWeekVipInfo()
        {
            if (!IsVisible() || !Prepared)
                return;

            DataVip dataVip = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv);
            if (null != dataVip)
            {
                int nLeftExp = dataVip.WeekLimit - PlayerRole.Instance.VipWeekExp;
                if (nLeftExp < 0)
                {
                    nLeftExp = 0;
                }

                uiBehaviour.m_Label_VipExp_1.SetText(string.Format(LocalString.Instance.Get("Shop_WeekVipExp_Info"), nLeftExp, dataVip.WeekLimit));
            }
        }

        protected override void RefreshImplement()
        {
            // 刷新VIP相关数据
            uiBehaviour.m_Label_NowVip.SetText(string.Format(LocalString.Instance.Get("Charge_NowVip"), PlayerRole.Instance.VipLv));

            // At or above Vip.Instance.MaxVipLevel, every VIP field shows MAX and the bar is full,
            // so no table row is looked up.
            if (PlayerRole.Instance.VipLv >= Vip.Instance.MaxVipLevel)
            {
                uiBehaviour.m_Label_NextVip.SetText("MAX");
                uiBehaviour.m_Label_VipExp.SetText("MAX");
                uiBehaviour.m_Exp.value = 1;
                uiBehaviour.m_Label_Exp.SetText(LocalString.Instance.Get("Vip_LevelUp_ReachMaxLevel"));
            }
            else
            {
                DataVip dataVip = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv);
                if (null != dataVip)
                {
                    // Example: 300 exp against a threshold of 1000 fills the bar to 0.3, and the
                    // tip asks for 700 more to reach VipLv + 1. Adding 0.0f forces float division.
                    // A zero threshold sets the bar to 0 instead of dividing.
                    int nLeftExp = dataVip.VipExp - PlayerRole.Instance.VipExp;

                    uiBehaviour.m_Label_VipExp.SetText(string.Format("{0}/{1}", PlayerRole.Instance.VipExp, dataVip.VipExp));
                    if (dataVip.VipExp != 0)
                    {
                        uiBehaviour.m_Exp.value = PlayerRole.Instance.VipExp / (dataVip.VipExp + 0.0f);
                    }
                    else
                    {
                        uiBehaviour.m_Exp.value = 0.0f;
                    }
                    uiBehaviour.m_Label_Exp.SetText(string.Format(LocalString.Instance.Get("Charge_VipTip"), nLeftExp, PlayerRole.Instance.VipLv + 1));
                }
                else
                {
                    // With no table row for this level, the texts are cleared and the bar is
                    // emptied, but the next-level label is still set below.
                    uiBehaviour.m_Label_VipExp.SetText("");
                    uiBehaviour.m_Exp.value = 0.0f;
                    uiBehaviour.m_Label_Exp.SetText("");
                }

                uiBehaviour.m_Label_NextVip.SetText(string.Format(LocalString.Instance.Get("Charge_NextVip"), PlayerRole.Instance.VipLv + 1));
            }
            RefreshBagInfo();
            RefreshWeekVipInfo();

            uiBehaviour.m_Label_H1.SetText(string.Format(LocalString.Instance.Get("Vip_UseGold2VipExp"), GameConfig.Instance.UseGold2VipExpRatio));

            // When Payment.Instance.IsThrid is set, the recharge rows are hidden and
            // m_Button_Shop, which calls ChargeThird, is shown instead. The early return skips
            // filling the rows.
            if (Payment.Instance.IsThrid)
            {
                uiBehaviour.m_List_Recharge.gameObject.active = false;
                uiBehaviour.m_Button_Shop.gameObject.active = true;
                return;
            }

            uiBehaviour.m_List_Recharge.gameObject.active = true;
            uiBehaviour.m_Button_Shop.gameObject.active = false;

            List<DataDiamond> datalist = DataDiamondManager.Instance.DataList;
            PtcG2CRes_FirstCharge firstCharge = Payment.Instance.FirstChargeInfo;

            // recharge
            for (int i = 0; i < uiBehaviour.m_List_Recharge.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_List_Recharge.GetItemByIndex(i);

                if (i < datalist.Count && item.Labels.Count >= 3)
                {
                    item.gameObject.active = true;

                    DataDiamond data = datalist[i];
                    item.Data = data;
                    item.Labels[2].SetText("");
                    if (data.Type == DataDiamond.DataDiamondType.DataDiamondType_RMB)
                    {
                        item.Labels[1].SetText(string.Format(LocalString.Instance.Get("Charge_MoneyDesc"), data.NeedRmb));
                        item.Labels[0].SetText(string.Format(LocalString.Instance.Get("Charge_RechargeDesc"), data.Recharge));

                        // Bonus text needs first-charge info that covers this index and a nonzero
                        // bonus. An entry of 0 selects the first-recharge text with FirstRecharge;
                        // any other value selects the usual text with UsualRecharge.
                        if ((null != firstCharge) &&
                            (i < firstCharge.m_oVecFirstList.Count) &&
                            ((data.FirstRecharge != 0) || (data.UsualRecharge != 0)))
                        {
                            if (firstCharge.m_oVecFirstList[i] == 0)
                            {
                                item.Labels[2].SetText(string.Format(LocalString.Instance.Get("Charge_FirstRechargeDesc"), data.FirstRecharge));
                            }
                            else
                            {
                                item.Labels[2].SetText(string.Format(LocalString.Instance.Get("Charge_UsualRechargeDesc"), data.UsualRecharge));
                            }
                        }
                    }
                    else if (data.Type == DataDiamond.DataDiamondType.DataDiamondType_MonthCard)
                    {
                        item.Labels[1].SetText(string.Format(LocalString.Instance.Get("Charge_MonthCardMoney"), data.NeedRmb));
                        item.Labels[0].SetText(string.Format(LocalString.Instance.Get("Charge_MonthCardDesc"), data.Recharge));
                        item.Labels[2].SetText("");

                        // For a month card, a nonzero entry is passed as the day count to
                        // Payment_MonthCard_LeftTime, the text UpdateMonthCardInfo also uses. Zero
                        // shows the first-purchase text.
                        if ((null != firstCharge) && (i < firstCharge.m_oVecFirstList.Count))
                        {
                            if (firstCharge.m_oVecFirstList[i] != 0)
                            {
                                item.Labels[2].SetText(string.Format(LocalString.Instance.Get("Payment_MonthCard_LeftTime"), firstCharge.m_oVecFirstList[i]));
                            }
                            else
                            {
                                item.Labels[2].SetText(string.Format(LocalString.Instance.Get("Charge_MonthCardFirstRechargeDesc"), data.UsualRecharge));
                            }
                        }
                    }
                    else
                    {
                        // Rows of any other diamond type stay visible but get null Data, so
                        // OnItemSelect ignores clicks on them.
                        item.Data = null;
                    }
                }
                else
                {
                    item.gameObject.active = false;
                    item.Data = null;
                }
            }
        }

        //-------------------商城----------------------

        public void RegisterShopEvent()
        {
            uiBehaviour.m_Group_List.RegisterListOnClickEventHandler(OnClickShopList);
        }

        /// <summary>
        /// Does nothing unless the dialog is visible, prepared and one of the three shop tabs is
        /// checked. Matching commodities are packed from index 0, reusing existing rows or adding
        /// new ones, so nIndex ends as the number of rows shown.
        /// </summary>
        public void RefreshShopList(bool bRefresh)
        {
            if (!IsVisible() || !Prepared)
                return;

            if (uiBehaviour.m_Checkbox_Strengthen.bChecked || uiBehaviour.m_Checkbox_Servant.bChecked)
            {
                uiBehaviour.m_Fuction2.gameObject.SetActive(true);
                uiBehaviour.m_Exp.gameObject.SetActive(true);
            }
            else if (uiBehaviour.m_Checkbox_Sale.bChecked)
            {
                uiBehaviour.m_Fuction2.gameObject.SetActive(true);
                uiBehaviour.m_Exp.gameObject.SetActive(true);
            }
            else
            {
                return;
            }

            int nIndex = 0;
            int itemCount = ShopCommodityManager.Instance.m_ShopCommodityList.Count;
            for (int i = 0; i < itemCount; ++i)
            {
                CommodityInfo stCommodityInfo = ShopCommodityManager.Instance.m_ShopCommodityList[i];

                if (uiBehaviour.m_Checkbox_Strengthen.bChecked)
                {
                    // The Strengthen tab takes SPTHEM and ZHUANGBEI goods with m_btBindGold 0. The
                    // Sale tab takes the same goods types with m_btBindGold 1, so the two tabs
                    // never show the same item.
                    if ((stCommodityInfo.m_dwGoodsType == (uint)eShopType.SPTHEM || stCommodityInfo.m_dwGoodsType == (uint)eShopType.ZHUANGBEI) && stCommodityInfo.m_btBindGold == 0)
                    {
                        IXUIListItem listItem = uiBehaviour.m_Group_List.GetItemByIndex(nIndex);

                        if (null == listItem)
                        {
                            listItem = uiBehaviour.m_Group_List.AddListItem();
                        }

                        if (listItem != null)
                        {
                            listItem.gameObject.SetActive(true);
                            SetShopItemInfo(listItem, stCommodityInfo);
                        }

                        nIndex += 1;
                    }
                }
                else if (uiBehaviour.m_Checkbox_Servant.bChecked)
                {
                    // The Servant tab shows only FU goods, whatever their m_btBindGold.
                    if (stCommodityInfo.m_dwGoodsType == (uint)eShopType.FU)
                    {
                        IXUIListItem listItem = uiBehaviour.m_Group_List.GetItemByIndex(nIndex);

                        if (null == listItem)
                        {
                            listItem = uiBehaviour.m_Group_List.AddListItem();
                        }

                        if (listItem != null)
                        {
                            listItem.gameObject.SetActive(true);
                            SetShopItemInfo(listItem, stCommodityInfo);
                        }

                        nIndex += 1;
                    }
                }
                else if (uiBehaviour.m_Checkbox_Sale.bChecked)
                {
                    // 限时商城只显示物品与装备
                    if (stCommodityInfo.m_dwGoodsType == (uint)eShopType.SPTHEM || stCommodityInfo.m_dwGoodsType == (uint)eShopType.ZHUANGBEI)
                    {
                        if (stCommodityInfo.m_btBindGold == 1)
                        {
                            IXUIListItem listItem = uiBehaviour.m_Group_List.GetItemByIndex(nIndex);

                            if (null == listItem)
                            {
                                listItem = uiBehaviour.m_Group_List.AddListItem();
                            }

                            if (listItem != null)
                            {
                                listItem.gameObject.SetActive(true);
                                SetShopItemInfo(listItem, stCommodityInfo);
                            }

                            nIndex += 1;
                        }
                    }
                }
            }

            // Rows left over from an earlier, longer fill are hidden rather than removed, so later
            // fills can reuse them.
            for (int i = nIndex; i < uiBehaviour.m_Group_List.Count; ++i)
            {
                IXUIListItem listItem = uiBehaviour.m_Group_List.GetItemByIndex(i);
                if (listItem != null)
                {
                    listItem.gameObject.SetActive(false);
                }
            }

            // The list is laid out again only when bRefresh is set. Dragging is enabled only when
            // more rows are shown than ClipShowCount; for example, 7 rows with ClipShowCount 6
            // enables it.
            if (bRefresh)
            {
                uiBehaviour.m_Group_List.Refresh();
                uiBehaviour.m_Group_List.EnableDrag(nIndex > uiBehaviour.m_Group_List.ClipShowCount);
            }
        }

        /// <summary>
        /// Writes one commodity into a row and stores it in Data, which OnClickShopList and
        /// OnClickButtonItem read back. A null row or null info leaves the row untouched.
        /// </summary>
        public void SetShopItemInfo(IXUIListItem listItem, CommodityInfo info)
        {
            if (listItem == null || info == null)
            {
                return;
            }

            listItem.Data = info;

            #region Item Data

            // 图标和名称
            Item item = ItemManager.Instance.GetItem(info.m_dwItemId);
            if (item != null)
            {
                listItem.SetIconTexture(item.Base.IconFile);
                listItem.SetQuality(item.Base.Quality);
                listItem.SetText("Label_Name", item.Base.ItemName);
            }

            // 次数限制
            if (info.m_btBuyOnce == 1)
            {
                listItem.SetText("Label_vipNum", LocalString.Instance.Get("Shop_OnlyBuyOne"));
                listItem.SetText("Label_EverydayNum", string.Empty);
            }
            else if (info.m_dwDayLimit != 0)
            {
                string strValue = string.Format(LocalString.Instance.Get("Shop_DayLimit"), info.m_dwDayCount, info.m_dwDayLimit);
                if (info.m_dwNextVipLv != 0 && info.m_dwNextVipLimit != 0)
                {
                    strValue += string.Format(LocalString.Instance.Get("Shop_NextVipDayLimit"), info.m_dwNextVipLv, info.m_dwNextVipLimit);
                }

                listItem.SetText("Label_EverydayNum", strValue);
                listItem.SetText("Label_vipNum", string.Empty);
            }
            else if (info.m_dwWeekLimit != 0)
            {
                listItem.SetText("Label_EverydayNum", string.Format(LocalString.Instance.Get("Shop_WeekLimit"), info.m_dwWeekCount, info.m_dwWeekLimit));
                listItem.SetText("Label_vipNum", string.Empty);
            }
            else
            {
                listItem.SetText("Label_EverydayNum", string.Empty);
                listItem.SetText("Label_vipNum", string.Empty);
            }


            // 价格
            listItem.SetText("Label_OriginalGold", string.Format(LocalString.Instance.Get("Shop_PrevPrice"), info.m_dwPrice));
            // The current price is the price times m_dwRebate percent, truncated by the uint cast.
            // Example: price 99 at rebate 85 gives 84.15, shown as 84. m_btBindGold 1 picks the
            // gold text; any other value picks the unlock-gold text.
            if (info.m_btBindGold == 1)
            {
                listItem.SetText("Label_NowGold", string.Format(LocalString.Instance.Get("Shop_CurrentPrice_Gold"), (uint)(info.m_dwPrice * (info.m_dwRebate / 100f))));
            }
            else
            {
                listItem.SetText("Label_NowGold", string.Format(LocalString.Instance.Get("Shop_CurrentPrice_UnlockGold"), (uint)(info.m_dwPrice * (info.m_dwRebate / 100f))));
            }
            // Sprite_Gold2 and Sprite_Lock show for m_btBindGold 1, and Sprite_Gold1 shows for
            // every other value, so exactly one currency icon is visible.
            IXUISprite spriteGold = listItem.GetUIObject("Sprite_Gold2") as IXUISprite;
            IXUISprite spriteGold1 = listItem.GetUIObject("Sprite_Gold1") as IXUISprite;
            if (spriteGold != null)
            {
                spriteGold.gameObject.SetActive(info.m_btBindGold == 1);
            }
            if (spriteGold1 != null)
            {
                spriteGold1.gameObject.SetActive((info.m_btBindGold != 1));
            }

            IXUISprite lockSprite = listItem.GetUIObject("Sprite_Lock") as IXUISprite;
            if (lockSprite != null)
            {
                lockSprite.gameObject.SetActive(info.m_btBindGold == 1);
            }

            // 已购次数
            IXUILabel labelTimes = listItem.GetUIObject("Label_Already") as IXUILabel;
            IXUISprite spriteTimes = listItem.GetUIObject("Sprite_Already") as IXUISprite;

            // The already-bought marker shows only for a buy-once item whose m_btAlderBuy is
            // nonzero. It also suppresses the new and hot badges below.
            bool bShow = (info.m_btBuyOnce != 0 && info.m_btAlderBuy != 0);
            
            if (labelTimes != null)
            {
                labelTimes.gameObject.SetActive(bShow);
            }

            if (spriteTimes != null)
            {
                spriteTimes.gameObject.SetActive(bShow);
            }

            if (labelTimes != null)
            {
                labelTimes.SetText(LocalString.Instance.Get("String_AlreadyBuy"));
            }

            // 角标
            // 1新品 2火爆
            IXUISprite newSprite = listItem.GetUIObject("Sprite_New") as IXUISprite;
            IXUISprite hotSprite = listItem.GetUIObject("Sprite_Hot") as IXUISprite;

            if (newSprite != null)
            {
                newSprite.gameObject.SetActive(info.m_btBrand == 1 && !bShow);
            }

            if (hotSprite != null)
            {
                hotSprite.gameObject.SetActive(info.m_btBrand == 2 && !bShow);
            }

            // 隐藏原来价格
            IXUILabel originLabel1 = listItem.GetUIObject("Label_OriginalGold1") as IXUILabel;
            // The original-price widgets appear only when the item is discounted, that is, when
            // the rebate is not 100. The original gold sprite also shows for buy-once items.
            if (originLabel1 != null)
            {
                originLabel1.gameObject.SetActive(info.m_dwRebate != 100);
            }

            IXUILabel originLabel = listItem.GetUIObject("Label_OriginalGold") as IXUILabel;
            if (originLabel != null)
            {
                originLabel.gameObject.SetActive(info.m_dwRebate != 100);
            }

            IXUISprite originGold = listItem.GetUIObject("Sprite_OriginalGold") as IXUISprite;
            if (originGold != null)
            {
                originGold.gameObject.SetActive(info.m_dwRebate != 100 || info.m_btBuyOnce == 1);
            }

            // vip限制
            string strNeedVipLv = string.Empty;
            // A nonzero requirement picks the _No text when the player's VipLv is below it and the
            // _Yes text otherwise. Zero leaves Label_vip empty and hides its background.
            if (info.m_btNeedVipLv != 0)
            {
                if (PlayerRole.Instance.VipLv < info.m_btNeedVipLv)
                {
                    strNeedVipLv = string.Format(LocalString.Instance.Get("Shop_NeedVipLevel_No"), info.m_btNeedVipLv);
                }
                else
                {
                    strNeedVipLv = string.Format(LocalString.Instance.Get("Shop_NeedVipLevel_Yes"), info.m_btNeedVipLv);
                }
            }
            listItem.SetText("Label_vip", strNeedVipLv);

            IXUISprite spriteVipBg = listItem.GetUIObject("Sprite_VIP_BG") as IXUISprite;
            if (null != spriteVipBg)
            {
                spriteVipBg.gameObject.SetActive(info.m_btNeedVipLv > 0);
            }

            // 限时剩余时间
            string strEndTime = Define.GetStringFromOctets(info.m_strEndTime);
            string[] temp = strEndTime.Split('_');
            string timeContent = string.Empty;
            if (temp.Length == 2)
            {
                string[] tempvalue = temp[0].Split('-');

                if (tempvalue.Length == 3)
                {
                    timeContent = string.Format(LocalString.Instance.Get("Shop_TimeRangeInfo"),
                        tempvalue[1],
                        tempvalue[2]);

                }
            }
            listItem.SetText("Label_Time", timeContent);

            // Item Tip

            IXUIButton buttonItem = listItem.GetUIObject("Button_Item") as IXUIButton;
            // The handler is bound on every fill. It finds its row through the button's parent, so
            // the button must be a direct child of the list item.
            if (buttonItem != null)
            {
                buttonItem.RegisterClickEventHandler(OnClickButtonItem);
            }
            #endregion
        }

        /// <summary>
        /// If the button's parent is not a list item, or holds no CommodityInfo, no tip is shown;
        /// true is returned either way.
        /// </summary>
        public bool OnClickButtonItem(IXUIButton iXUIButton)
        {
            IXUIListItem iXUIListItem = iXUIButton.parent as IXUIListItem;
            if (iXUIListItem == null)
            {
                return true;
            }

            CommodityInfo info = iXUIListItem.Data as CommodityInfo;
            if (info == null)
            {
                return true;
            }

            Item item = ItemManager.Instance.GetItem(info.m_dwItemId);

            Game.Common.Singleton<TipManager>.singleton.ShowTipForItemCsv(item);
            return true;
        }

        /// <summary>
        /// If the player's VIP level is below the requirement, a message is shown and nothing else
        /// happens. Otherwise DlgShopBuy opens only when GetMaxBuyCount returns more than zero.
        /// </summary>
        public bool OnClickShopList(IXUIListItem listItem)
        {
            // 刷新选择信息
            CommodityInfo stCommodityInfo = listItem.Data as CommodityInfo;
            if (stCommodityInfo != null)
            {
                if (PlayerRole.Instance.VipLv < stCommodityInfo.m_btNeedVipLv)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Shop_Buy_NoEnoughVipLv"));
                    return true;
                }

                // 检查能否购买
                int nMaxlCount = ShopCommodityManager.Instance.GetMaxBuyCount(stCommodityInfo, true);
                if (nMaxlCount > 0)
                {
                    DlgShopBuy.singleton.ShowDlg(stCommodityInfo);
                }
            }

            return true;
        }


    }
}
