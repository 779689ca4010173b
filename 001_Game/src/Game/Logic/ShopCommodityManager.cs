/*
 * Keeps the client's copy of the shop commodity list and drives buying from it. A refresh does one
 * of two things: it asks the server for the list, at most once per half second, or it just redraws
 * the top-up dialog when the cached list is still current. The server's reply replaces the list,
 * sorts it and clears NeedRefresh. Purchases go out as requests, and the buy-result handler
 * updates the matching entry's counters and shows a message for each result code.
 * GetCommodityInfoByItemID and GetMaxBuyCount pick an entry for an item and work out how many the
 * player can buy from limits, item exclusivity and gold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI;


namespace Game.Logic
{
	public class ShopCommodityManager
	{
		/// <summary>
		/// Time.time of the last list request sent. It starts at 0, so a request made before
		/// Time.time reaches 0.5 is also skipped.
		/// </summary>
		private float m_fLastRequestTime = 0;
		
		public bool ChargeFlag { get; set; }

		/// <summary>
		/// Marks the cached list stale. It asks the server at once only while the top-up dialog is
		/// visible; otherwise the request waits for the next RefreshShopCommodityList.
		/// </summary>
		public void SetNeedRefresh()
		{
			NeedRefresh = true;
			if (NeedRefresh && Game.UI.DlgTopUp.singleton.IsVisible())
			{
				RefreshShopCommodityList();
			}
		}

		/// <summary>
		/// Returns to the start state with an empty list and NeedRefresh set, so the next refresh
		/// asks the server instead of drawing old entries.
		/// </summary>
		public void Reset()
		{
			ChargeFlag = false;
			m_ShopCommodityList.Clear();
			NeedRefresh = true;
        }
        /// <summary>
        /// A stale list is requested from the server and drawn when OnMsgServerShopCommodityList
        /// handles the reply; a current list is drawn directly.
        /// </summary>
        public void RefreshShopCommodityList()//刷新商店列表
        {
            if (NeedRefresh)
            {
                SendRequestShopCommodityList();
            }
            else
            {
                DlgTopUp.singleton.RefreshShopList(true);
            }
        }

        public void SendRequestShopCommodityList()
        {
            // Drops calls made within half a second of the last send. For example, a send at 10.2
            // s and a call at 10.5 s differ by 0.3, which is below 0.5, so nothing is sent and the
            // dialog keeps its current contents.
            if (Time.time - m_fLastRequestTime < 0.5f)
            {
                return;
            }
            // Stamped before sending, so the throttle counts attempts, not replies.
            m_fLastRequestTime = Time.time;

			Game.Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GReq_CommodityList ptc = new client.protocol.PtcC2GReq_CommodityList();
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// The field takes the message's list object itself, so sorting and later purchase updates
        /// change that same object. NeedRefresh is cleared only after sorting, so later refreshes
        /// just redraw.
        /// </summary>
        public void OnMsgServerShopCommodityList(client.protocol.PtcG2CRes_CommodityList msg)
        {
            m_ShopCommodityList = msg.m_oVecCommodityList;
            SortCommodity();
            NeedRefresh = false;

            Game.UI.DlgTopUp.singleton.RefreshShopList(true);
        }

        /// <summary>
        /// Only sends the purchase; nothing local changes until OnMsgServerBuyCommodityResult
        /// handles the server's answer.
        /// </summary>
        public void SendMsgBuyCommodity(uint commodityId, uint count)
        {
            client.protocol.PtcC2GReq_ShopBuyItem ptc = new client.protocol.PtcC2GReq_ShopBuyItem();
            ptc.m_dwCommodityID = commodityId;
            ptc.m_dwCount = count;
            Client.Instance.Network.Send(ptc);
        }

        /// <summary>
        /// Comparison for List.Sort. Entries whose m_btBuyOnce and m_btAlderBuy are both nonzero go
        /// after all others, and each group is ordered by ascending m_dwID. Example: ID 5 with both
        /// flags set, 3 and 7 sort as 3, 7, 5.
        /// </summary>
        private int SortCommodityFunc(client.protocol.CommodityInfo info1, client.protocol.CommodityInfo info2)
        {
            bool isInfo1ChargeOrLimit = (info1.m_btBuyOnce != 0 && info1.m_btAlderBuy != 0);
            bool isInfo2ChargeOrLimit = (info2.m_btBuyOnce != 0 && info2.m_btAlderBuy != 0);

            /*
               limit:    0  0    means normal commodity.
               type 1:   1  0    means once a life time, and not bought by this guy.
               type 2:   1  1    means once a life time, but already was bought by this guy.
            */ 

            if (isInfo1ChargeOrLimit && !isInfo2ChargeOrLimit) return 1;
            if (!isInfo1ChargeOrLimit && isInfo2ChargeOrLimit) return -1; // sign(type 2) last

			if (info1.m_dwID < info2.m_dwID) return -1;
			else if(info1.m_dwID > info2.m_dwID) return 1;
			
			return 0;
		}

        /// <summary>
        /// Sorts in place. It runs when a new list arrives, so flags changed by a purchase do not
        /// reorder the list until the next list reply.
        /// </summary>
        public void SortCommodity()
        {
            m_ShopCommodityList.Sort(SortCommodityFunc);
        }

        /// <summary>
        /// On success, the server's day and week counts are written into the cached entry and a
        /// once-only entry is marked bought, so GetMaxBuyCount sees the new state without
        /// refetching. Every other code only shows a localized message, and codes not listed get
        /// the unknown-error text.
        /// </summary>
        public void OnMsgServerBuyCommodityResult(client.protocol.PtcG2CRes_ShopBuyItem msg)
        {
            ushort ret = msg.m_wResult;
            switch (ret)
            {
                case (ushort)client.protocol.EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Shop_Buy_Success"));
                        // Stops at the first entry with the bought ID. If none matches, nothing is
                        // updated, but the list is still redrawn.
                        foreach (client.protocol.CommodityInfo info in m_ShopCommodityList)
                        {
                            if (info.m_dwID == msg.m_dwCommodityID)
                            {
                                info.m_dwDayCount = msg.m_dwDayCount;
                                info.m_dwWeekCount = msg.m_dwWeekCount;
                                if (1 == info.m_btBuyOnce)
                                {
                                    info.m_btAlderBuy = 1;
                                }
                                break;
                            }
                        }
                        DlgTopUp.singleton.RefreshShopList(false);
                        break;
                    }
                case 195:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Gold"));
                    break;
                case 419:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_UnlockGold"));
                    break;
                case 9:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("BagIsFull"));
                    break;
                case 196:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Shop_Buy_Good_Dont_Exist"));
                    break;
                case 197:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Shop_Buy_Reach_DayLimit"));
                    break;
                case 198:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Shop_Buy_Reach_WeekLimit"));
                    break;
                case 199:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Shop_Buy_Num_Wrong"));
                    break;
                case 8:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Shop_Buy_NoEnoughVipLv"));
                    break;
                default:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    break;
            }
        }

        /// <summary>
        /// Scans every entry for the item, keeping the last one with m_btBindGold above 0 and the
        /// last one without. The first kind wins if it has no day or week limit, or if either limit
        /// still has room. Otherwise the other entry is returned, or null when the item is not
        /// listed.
        /// </summary>
        public client.protocol.CommodityInfo GetCommodityInfoByItemID(uint itemID)
        {
            client.protocol.CommodityInfo cmdinfoGold = null;
            client.protocol.CommodityInfo cmdinfoUnlockGold = null;
            foreach (client.protocol.CommodityInfo info in m_ShopCommodityList)
            {
                if (info.m_dwItemId == itemID)
                {
                    if (info.m_btBindGold > 0)
                    {
                        cmdinfoUnlockGold = info;
                    }
                    else
                    {
                        cmdinfoGold = info;
                    }
                }
            }
            if (cmdinfoUnlockGold != null)
            {
                if (0 == cmdinfoUnlockGold.m_dwDayLimit && cmdinfoUnlockGold.m_dwWeekLimit == 0)
                {
                    return cmdinfoUnlockGold;
                }
                else
                {
                    // One limit with room is enough. For example, day limit 3 with count 3 but
                    // week limit 10 with count 4 still returns this entry.
                    if ((0 != cmdinfoUnlockGold.m_dwDayLimit && cmdinfoUnlockGold.m_dwDayCount < cmdinfoUnlockGold.m_dwDayLimit) ||
                        (0 != cmdinfoUnlockGold.m_dwWeekLimit && cmdinfoUnlockGold.m_dwWeekCount < cmdinfoUnlockGold.m_dwWeekLimit))
                    {
                        return cmdinfoUnlockGold;
                    }
                }
            }
            if (cmdinfoGold != null)
            {
                return cmdinfoGold;
            }

            return null;
        }

        /// <summary>
        /// In the main city this offers a confirm box whose button runs BuyUnlockGoldHandler;
        /// elsewhere it only shows a floating message.
        /// </summary>
        public void ShowNoEnoughUnlockGold()
        {
            if (Game.Common.Singleton<UIManager>.singleton.IsInMainCity())
            {
                DlgWorldBossConfirmBox.singleton.ShowInfo(LocalString.Instance.Get("Shop_BuyUnlockGold_Confirm"), BuyUnlockGoldHandler, LocalString.Instance.Get("Shop_BuyUnlockGold_ButtonText"));
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Gold"));
            }
        }

        /// <summary>
        /// Opens the buy dialog only when at least one can be bought. Passing true lets
        /// GetMaxBuyCount show the reason when the count is 0.
        /// </summary>
        public void BuyUnlockGoldHandler()
        {
            client.protocol.CommodityInfo info = ShopCommodityManager.Instance.GetCommodityInfoByItemID((uint)GameConfig.Instance.UnlockGoldShopItemID);
            if (info != null)
            {
                int count = ShopCommodityManager.Instance.GetMaxBuyCount(info, true);
                if (count > 0)
                {
                    DlgShopBuy.singleton.ShowDlg(info);
                }
            }
        }

        /// <summary>
        /// Same split as ShowNoEnoughUnlockGold, but the confirm button opens the charge page
        /// through BuyBlueGoldHandler.
        /// </summary>
        public void ShowNoEnoughBlueGold()
        {
            if (Game.Common.Singleton<UIManager>.singleton.IsInMainCity())
            {
                DlgWorldBossConfirmBox.singleton.ShowInfo(LocalString.Instance.Get("Shop_BuyBlueGold_Confirm"), BuyBlueGoldHandler, LocalString.Instance.Get("Shop_BuyBlueGold_ButtonText"));
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_UnlockGold"));
            }
        }

        public void BuyBlueGoldHandler()
        {
            DlgTopUp.singleton.ShowCharge();
        }

        /// <summary>
        /// Returns 0, with an optional message, when a once-only entry is already bought or a day
        /// or week limit is used up. Otherwise the result is the smallest of: the remaining day and
        /// week allowance, 1 for exclusive items, 65536, and what the player's gold covers at the
        /// discounted price. Example: day limit 5 with 2 bought gives 3, and week limit 10 with 9
        /// bought gives 1, so the result is 1.
        /// </summary>
        public int GetMaxBuyCount(client.protocol.CommodityInfo info, bool bInform)
        {
            if (info.m_btBuyOnce == 1 && info.m_btAlderBuy == 1)
            {
                if (bInform)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Shop_Buy_AlreadyBuyOnlyOne"));
                }
                return 0;
            }

            // Int32.MaxValue means no limit until a check narrows it.
            int max = Int32.MaxValue;

            if (info.m_dwDayLimit > 0)
            {
                // The uint difference is cast to int, so in an unchecked context a count above the
                // limit comes out negative and is caught by the check below.
                max = (int)(info.m_dwDayLimit - info.m_dwDayCount);
                if (max <= 0)
                {
                    if (bInform)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Shop_Buy_Reach_DayLimit"));
                    }
                    return 0;
                }
            }
            if (info.m_dwWeekLimit > 0)
            {
                max = System.Math.Min(max, (int)(info.m_dwWeekLimit - info.m_dwWeekCount));
                if (max <= 0)
                {
                    if (bInform)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Shop_Buy_Reach_WeekLimit"));
                    }
                    return 0;
                }
            }

            Item item = ItemManager.Instance.GetItem(info.m_dwItemId);
            if (item != null && item.Base.IsExclusive)
            {
                max = 1;
            }
            if (max > 65536) //服务器发协议的时候最多发65536
            {
                max = 65536;
            }

            int gold = Int32.MaxValue;
            // Applies the rebate as a percentage and truncates the result: price 200 with rebate
            // 80 gives 160. A price of 0 leaves the gold cap at Int32.MaxValue.
            uint price = (uint)(info.m_dwPrice * (info.m_dwRebate / 100.0f));
            if (price > 0)
            {
                // An m_btBindGold of 1 spends LockedGold; any other value spends Gold. With 500
                // gold and price 160, the cap is 3.
                if (info.m_btBindGold == 1)
                {
                    gold = (int)(RoleBag.Instance.LockedGold / price);
                }
                else
                {
                    gold = (int)(RoleBag.Instance.Gold / price);
                }
            }
            // The gold cap is floored at 1. For example, 100 gold at price 160 gives 0, which is
            // raised to 1.
            gold = System.Math.Max(1, gold);
            max = System.Math.Min(gold, max);
            return max;
        }

        /// <summary>
        /// Shared instance, created once by the static field initializer below.
        /// </summary>
        public static ShopCommodityManager Instance
		{
			get
			{
				return instance;
			}
		}					

        /// <summary>
        /// Replaced wholesale on each list reply, so references held elsewhere keep pointing at the
        /// older list.
        /// </summary>
        public List<client.protocol.CommodityInfo> m_ShopCommodityList = new List<client.protocol.CommodityInfo>();

        /// <summary>
        /// Starts true so the first RefreshShopCommodityList goes to the server.
        /// </summary>
        public bool NeedRefresh = true;

		private static readonly ShopCommodityManager instance = new ShopCommodityManager();
	}

}
