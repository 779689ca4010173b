/*
 * Shows the guild shop catalog one page at a time, lets the player pick one entry and a quantity,
 * and sends the purchase request. Init sizes the pages from the number of list slots and the
 * catalog length. Every Refresh runs DispShop, which fills the slots from pageidx and stores each
 * entry in its slot's Data. A slot's buy button copies that entry into info and opens the purchase
 * group. The quantity input, SetBuyNum, OnBuy and OnCancel then share info and buycot until OnBuy
 * or OnCancel clears them, and Update repaints the reset countdown whenever it runs while the
 * dialog is visible.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Game;
using Game.UI;
using Game.UI.UICommon;
using Game.Logic;
using Game.Common;

using client.protocol;

namespace Game.UI
{
    public class DlgGuildShop : DlgBase<DlgGuildShop, DlgGuildShopBehaviour>
    {
        /// <summary>
        /// Zero-based page index, kept within 0 to MaxPageNum - 1 by the arrow handlers.
        /// </summary>
        private int pageidx;
        /// <summary>
        /// Shop entry chosen for purchase; set by OnBuyButton and cleared by OnBuy and OnCancel.
        /// </summary>
        private DataGuildshop info;
        /// <summary>
        /// Quantity to buy of info; set to 1 when the purchase group opens and replaced by the
        /// number input's callback.
        /// </summary>
        private int buycot;
        /// <summary>
        /// Init overwrites both page values, so these starting numbers hold only until it runs.
        /// </summary>
        private int itemPerPage = 6;
        private int MaxPageNum = 10;

        public override string fileName
        {
            get
            {
                return "DlgGuildShop.UI";
            }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed slots; it gets the six of a page, each with the
            // three labels and the buy and tip buttons a slot is reached through.
            for (int i = uiBehaviour.m_Group_List_Item.Count; i < 6; i++)
            {
                IXUIListItem slot = uiBehaviour.m_Group_List_Item.AddListItem();
                slot.SetText(2, string.Empty);
                slot.GetUIObject("Button_0");
                slot.GetUIObject("Button_1");
            }
            itemPerPage = uiBehaviour.m_Group_List_Item.Count;
            // Ceiling division: with 14 catalog entries and 6 slots, (14 + 5) / 6 = 3 pages, and
            // the last page shows two entries.
            MaxPageNum = (DataGuildshopManager.Instance.DataList.Count + itemPerPage - 1) / itemPerPage;
        }

        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(see => OnLeftClick(see));
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(see => OnRightClick(see));
            // In each slot, Buttons[0] opens the purchase group and Buttons[1] shows the item tip;
            // both handlers reach their entry through the button's parent list item's Data.
            for (int i = 0; i < uiBehaviour.m_Group_List_Item.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_Group_List_Item.GetItemByIndex(i);
                if (item == null)
                    continue;
                item.Buttons[0].RegisterClickEventHandler(ib =>OnBuyButton(ib));
            }
            for (int i = 0; i < uiBehaviour.m_Group_List_Item.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_Group_List_Item.GetItemByIndex(i);
                if (item == null)
                    continue;
                item.Buttons[1].RegisterClickEventHandler(ib => OnShowItem(ib));
            }

            uiBehaviour.m_Button_Buy.RegisterClickEventHandler(see => OnBuy(see));
            uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(see => OnCancel(see));
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(see => OnClose(see));
            uiBehaviour.m_Input.RegisterClickEventHandler(see => OnSelBuyCount(see));
        }

        /// <summary>
        /// Shows the tooltip for the slot's item; slots hidden by DispShop have null Data and are
        /// ignored.
        /// </summary>
        public bool OnShowItem(IXUIButton iButton)
        {
            if (iButton!=null&&iButton.parent!=null)
            {
                IXUIListItem item = iButton.parent as IXUIListItem;
                if (item!=null&&item.Data!=null)
                {
                    DataGuildshop info = item.Data as DataGuildshop;
                    if (info != null)
                    {
                        Item _item = ItemManager.Instance.GetItem(info.ItemID);
                        Game.Common.Singleton<TipManager>.singleton.ShowTipForItemCsv(_item); 
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Clears any earlier selection first, then opens the purchase group only if the entry's
        /// bought count is below TimesLimit; the count comes from m_ShopLimitDict and is 0 when the
        /// entry has no key there. Otherwise it clears the selection, closes the purchase group and shows the
        /// limit message.
        /// </summary>
        public bool OnBuyButton(IXUIButton iButton)
        {   
            info = null;
            buycot = 0;

            if (iButton != null && iButton.parent != null)
            {
                IXUIListItem item = iButton.parent as IXUIListItem;
                if (item != null && item.Data != null)
                {
                    info = item.Data as DataGuildshop;
                    uint buyedTimes = 0;
                    if (RoleGuild.Instance.m_ShopLimitDict.ContainsKey((uint)info.Index))
                    {
                        buyedTimes = RoleGuild.Instance.m_ShopLimitDict[(uint)info.Index];
                    }
                    if (buyedTimes < info.TimesLimit)
                    {
                        uiBehaviour.m_Group_ShopBuy.SetVisible(true);
                        DataItem dataItem = DataItemManager.Instance.GetDataByID(info.ItemID);
                        uiBehaviour.m_Label_Item.SetText(dataItem.ItemName);
                        uiBehaviour.m_Text_Item.SetTexture(dataItem.IconFile);
                        // Starts at one unit; the price label is quantity times CostMedal, so 1 ×
                        // 50 gives 50 medals.
                        buycot = 1;
                        uiBehaviour.m_Label_Num.SetText(buycot.ToString());
                        uint Mecal = (uint)(buycot * info.CostMedal);
                        uiBehaviour.m_Label_PriceNum.SetText(Mecal.ToString());
                    }
                    else
                    {
                        info = null;
                        uiBehaviour.m_Group_ShopBuy.SetVisible(false);
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GuildShop_BuyCount_Limit"));
                    }                   
                }
            }
 
            return true;
        }

        /// <summary>
        /// Opens the number input with a range of 1 to the remaining allowance, so TimesLimit 5
        /// with 2 already bought allows at most 3; the chosen value comes back through SetBuyNum.
        /// </summary>
        public bool OnSelBuyCount(IXUIButton iButton)
        {
            if (info != null)
            {
                 uint buyedTimes = 0;
                 if (RoleGuild.Instance.m_ShopLimitDict.ContainsKey((uint)info.Index))
                 {
                     buyedTimes = RoleGuild.Instance.m_ShopLimitDict[(uint)info.Index];
                 }
                 if (buyedTimes < info.TimesLimit)
                 {
                     DlgInputNumber.singleton.Show(SetBuyNum, 1, (uint)(info.TimesLimit-buyedTimes));
                 }
                
            } 
            return true;
        }

        /// <summary>
        /// Stores the quantity even when the dialog is not Prepared, but redraws the price and
        /// count labels only when it is.
        /// </summary>
        public void SetBuyNum(uint cot)
        {
            buycot = (int)cot;

            if (Prepared)
            {
                uint Medal =(uint)( buycot * info.CostMedal);
                uiBehaviour.m_Label_PriceNum.SetText(Medal.ToString());
                uiBehaviour.m_Label_Num.SetText(buycot.ToString());
            }
        }

        public bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);

            return true;
        }

        public bool OnCancel(IXUIButton iButton)
        {
            uiBehaviour.m_Group_ShopBuy.SetVisible(false);

            info = null;
            buycot = 0;

            return true;
        }

        /// <summary>
        /// Sends the entry's Index with buycot, then clears the selection and hides the purchase
        /// group whether or not a request went out.
        /// </summary>
        public bool OnBuy(IXUIButton iButton)
        {
           if (info != null)
           {
               RoleGuild.Instance.SendReqForGuildShopBuy((uint)info.Index, buycot);
           }
           info = null;
           buycot = 0;
           uiBehaviour.m_Group_ShopBuy.SetVisible(false);
           
           return true;
        }

        /// <summary>
        /// Paging only changes pageidx and calls Refresh, which repaints through RefreshImplement
        /// and DispShop.
        /// </summary>
        public bool OnLeftClick(IXUIButton iButton)
        {
            if (pageidx > 0)
            {
                pageidx--;
                Refresh();
            }
            return true;
        }

        public bool OnRightClick(IXUIButton iButton)
        {
            if (pageidx < MaxPageNum - 1)
            {
                pageidx++;
                Refresh();
            }
            return true;
        }

        private void DispShop()
        {
            // Slot i shows catalog entry pageidx * itemPerPage + i; slots past the end of the list
            // are hidden and their Data is cleared, so the click handlers ignore them.
            int startindex = pageidx * itemPerPage;
            List<DataGuildshop> list = DataGuildshopManager.Instance.DataList;
            for (int i = 0; i < uiBehaviour.m_Group_List_Item.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_Group_List_Item.GetItemByIndex(i);

                int idx = startindex + i;
                if (idx < list.Count)
                {
                    item.SetVisible(true);
                    DataGuildshop info = list[idx];
                    DataItem dataItem = DataItemManager.Instance.GetDataByID(info.ItemID);
                    item.SetIconTexture(dataItem.IconFile);
                    item.Labels[1].SetText(dataItem.ItemName);
                    item.Labels[0].SetText(string.Format(LocalString.Instance.Get("GUILD_SHOP_ITEM_PRICE"), info.CostMedal.ToString()));

                    uint buyedTimes =0;
                    if(RoleGuild.Instance.m_ShopLimitDict.ContainsKey((uint)info.Index))
                    {
                        buyedTimes = RoleGuild.Instance.m_ShopLimitDict[(uint)info.Index];
                    }
                    
                    // The limited text is used only when the bought count equals TimesLimit
                    // exactly; any other count uses the normal text.
                    if ( buyedTimes== info.TimesLimit)
                    {
                        item.Labels[2].SetText(string.Format(LocalString.Instance.Get("GUILD_SHOP_ITEM_LIMIT_LIMITED"), buyedTimes.ToString(), info.TimesLimit.ToString()));
                    }
                    else
                    {
                        item.Labels[2].SetText(string.Format(LocalString.Instance.Get("GUILD_SHOP_ITEM_LIMIT_NORMAL"), buyedTimes.ToString(), info.TimesLimit.ToString()));
                    }
                    
                    item.SetQuality(dataItem.Quality);
                    // Data links the slot to its entry for OnBuyButton and OnShowItem.
                    item.Data = info;
                }
                else
                {
                    item.SetVisible(false);
                    item.Data = null;
                }
            }

            // The medal balance label keeps its old text when there is no guild info.
            client.protocol.PlayerGuildInfo guildInfo = RoleGuild.Instance.PlayerGuildInfo;
            if (guildInfo != null)
            {
                uiBehaviour.m_Label_Medal.SetText(guildInfo.m_dwMedal.ToString());
            }
            ShowRefreshTime();
            // The page label is one-based, so pageidx 0 of 3 pages reads 1/3.
            uiBehaviour.m_Label_Page.SetText(string.Format("{0}/{1}", pageidx + 1, MaxPageNum));
        }

        protected override void RefreshImplement()
        {
            DispShop();
        }

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// Counts down to the next 06:00 local time: before six the target is today, otherwise
        /// tomorrow. The tip text also receives GameConfig's GuildRefreshHour.
        /// </summary>
        protected void ShowRefreshTime()
        {
            uint serverTime =Synchronization.Instance.GetServerTimeInSeconds();
            // Adds the server seconds to the 1970 epoch; ToLocalTime treats this unspecified-kind
            // value as UTC and converts it to the device's time zone.
            DateTime _serverTime = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(serverTime).ToLocalTime();
            string strRemainTime=string.Empty;  
            if (_serverTime.Hour<6)
            {
                DateTime endTime =new DateTime(_serverTime.Year,_serverTime.Month,_serverTime.Day,6,0,0);
                var remainTime = endTime - _serverTime;
                strRemainTime = string.Format("{0:00}:{1:00}:{2:00}", remainTime.Hours, remainTime.Minutes, remainTime.Seconds);
            }
            else
            {
                DateTime endTime =new DateTime(_serverTime.Year,_serverTime.Month,_serverTime.Day,6,0,0);
                endTime = endTime.AddDays(1);
                var remainTime = endTime - _serverTime;
                // Only the Hours, Minutes and Seconds parts are printed; at 22:30:15 the target is
                // 06:00 the next day and the text is 07:29:45.
                strRemainTime = string.Format("{0:00}:{1:00}:{2:00}", remainTime.Hours, remainTime.Minutes, remainTime.Seconds);
            }
            uiBehaviour.m_Label_Tip.SetText(string.Format(LocalString.Instance.Get("GUILD_SHOP_NOTICE"), GameConfig.Instance.GuildRefreshHour.ToString(), strRemainTime));
        }
        
        /// <summary>
        /// While the dialog is ready and visible, each call redraws the countdown, so the label
        /// advances as Update keeps being called.
        /// </summary>
        public override void Update()
        {
            if (Prepared && IsVisible())
            {
                ShowRefreshTime();
            }
        }
    }
}
