/*
 * Keeps the client's copy of the auction house and handles its request and reply messages through
 * one shared instance. Each SendMsgReq method fills a request packet and passes it to the client
 * network. The matching OnMsgServerRes method reads the server's reply, updates a cached list, and
 * either refreshes an auction dialog or shows a flying-text notice chosen by the result code. The
 * item and currency lists are replaced whole by list and search replies, then trimmed locally
 * after purchases or replies that report a listing gone. The player's own list is rebuilt from its
 * reply, grows when a sale succeeds, shrinks when a cancel is confirmed, and is re-sorted by start
 * time after each rebuild or insert.
 */
using System;
using System.Text;
using UnityEngine;
using System.Collections.Generic;

using client.protocol;

using Game.UI;
using Game.Common;

namespace Game.Logic
{
	internal sealed class Auction
	{
		/// <summary>
		/// Created once when the type initializes; the private constructor means no other instance
		/// can exist, so all dialogs share these lists through Instance.
		/// </summary>
		private static readonly Auction m_Instance = new Auction();
		public const float m_fHandleCostRatio = 0.05f;  //手续费
		public const int m_MoneyMainType = 7; //货币主类型
		/// <summary>
		/// Fixed currency amounts offered for sale; nothing in this class reads it, so its order
		/// and values matter only to code that indexes it.
		/// </summary>
		public uint[] m_MoneyArray = { 100000, 500000, 2000000, 5000000, 10000000 };  //出售游戏货币种类

		/// <summary>
		/// Current item listings for the category or search last shown; list and search replies
		/// replace this reference rather than copying into it.
		/// </summary>
		public List<AuctionItemData> m_AuctionItemList = new List<AuctionItemData>();
		public List<AuctionMoneyData> m_AuctionMoneyList = new List<AuctionMoneyData>();
		/// <summary>
		/// Typed as object because it mixes AuctionItemData and AuctionMoneyData entries; every
		/// loop over it must test the runtime type before reading fields.
		/// </summary>
		public List<object> m_MyAuctionList = new List<object>();

		private Auction()
		{
        }

        #region 外部接口
		public static Auction Instance
		{
			get {return m_Instance;}
		}

		/// <summary>
		/// Clears whichever list objects are currently assigned, which after a list reply may be
		/// the very list object carried by the last message.
		/// </summary>
		public  void Reset()
		{
			m_AuctionItemList.Clear();
			m_AuctionMoneyList.Clear();
			m_MyAuctionList.Clear();
		}
        #endregion

        #region 协议交互
		//打开拍卖行
		public void OpenAuction()
		{
			// The dialog opens only if the system-opening check for the auction feature passes;
			// otherwise that check shows its tip and nothing else happens.
			if (!SystemOpening.Instance.TrySystemOpenWithTip((int)GuildSystemDefine.auction))
				return;
			DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetVisible(true);
		}

		//请求物品拍卖列表
		public void SendMsgReqItemList(int mainType, int subType)
		{
			PtcC2GReq_AuctionItemList oPtc = new PtcC2GReq_AuctionItemList();
			// Category numbers are cut to a byte for the packet, so values above 255 would wrap.
			oPtc.m_btMainType = (byte)mainType;
			oPtc.m_btSubType = (byte)subType;
			Client.Instance.Network.Send(oPtc);
		}

		//接受物品拍卖列表回应
		public void OnMsgServerResItemList(PtcG2CRes_AuctionItemList msg)
		{
			// The reply's list becomes the cache directly, and the dialog is told which category
			// it belongs to so it can match the view.
			m_AuctionItemList = msg.m_oVecAuctionList;
			DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetItemList(msg.m_btMainType, msg.m_btSubType);
		}

		//请求游戏货币拍卖列表
		public void SendMsgReqMoneyList(int mainType, int subType)
		{
			PtcC2GReq_AuctionMoneyList oPtc = new PtcC2GReq_AuctionMoneyList();
			oPtc.m_btMainType = (byte)mainType;
			oPtc.m_btSubType = (byte)subType;
			Client.Instance.Network.Send(oPtc);
		}

		//接受游戏货币拍卖列表回应
		public void OnMsgServerResMoneyList(PtcG2CRes_AuctionMoneyList msg)
		{
			m_AuctionMoneyList = msg.m_oVecAuctionList;
			// Currency replies refresh the same SetItemList view as item replies; the dialog is
			// left to tell the two apart by the category it is given.
			DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetItemList(msg.m_btMainType, msg.m_btSubType);
		}

		//请求我的拍卖列表
		public void SendMsgReqMyAuctionList()
		{
			PtcC2GReq_AuctionMyList oPtc = new PtcC2GReq_AuctionMyList();
			Client.Instance.Network.Send(oPtc);		
		}

		//接受我的拍卖列表回应
		public void OnMsgServerResMyAuctionList(PtcG2CRes_AuctionMyList msg)
		{
			// Rebuilt from scratch each time: item entries are added first, then currency entries,
			// and the sort below reorders them together by start time.
			m_MyAuctionList.Clear();
			foreach(AuctionItemData itemData in msg.m_oVecAuctionItemList)
			{
				m_MyAuctionList.Add(itemData);
			}
			foreach(AuctionMoneyData moneyData in msg.m_oVecAuctionMoneyList)
			{
				m_MyAuctionList.Add(moneyData);
			}
			SortMyAuctionByTime();
			DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetMyActionList(true);
		}

		//请求物品参考价格
		public void SendMsgReqItemRefPrice(uint itemID)
		{
			PtcC2GReq_AuctionRefItemPrice oPtc = new PtcC2GReq_AuctionRefItemPrice();
			oPtc.m_dwItemID = itemID;
			Client.Instance.Network.Send(oPtc);		
		}

		//接受物品参考价格回应
		public void OnMsgServerResItemRefPrice(PtcG2CRes_AuctionRefItemPrice msg)
		{
			DlgBase<DlgAuctionSaleItem, DlgAuctionSaleItemBehaviour>.singleton.SetRefPrice(msg);
		}

		//请求货币参考价格
		public void SendMsgReqMoneyRefPrice(uint type)
		{
			PtcC2GReq_AuctionRefMoneyPrice oPtc = new PtcC2GReq_AuctionRefMoneyPrice();
			// The main category is always the fixed currency type constant; only the subtype comes
			// from the caller, cut to a byte.
			oPtc.m_btMainType = Auction.m_MoneyMainType;
			oPtc.m_btSubType = (byte)type;
			Client.Instance.Network.Send(oPtc);	
		}

		//接受货币参考价格回应
		public void OnMsgServerResMoneyRefPrice(PtcG2CRes_AuctionRefMoneyPrice msg)
		{
			DlgBase<DlgAuctionSaleMoney, DlgAuctionSaleMoneyBehaviour>.singleton.SetRefPrice(msg);
		}

		//请求出售物品
		public void SendMsgReqSaleItem(ulong itemGUID, uint count, uint price)
		{
			PtcC2GReq_AuctionSaleItem oPtc = new PtcC2GReq_AuctionSaleItem();
			oPtc.m_qwItemGUID = itemGUID;
			oPtc.m_dwCount = count;
			oPtc.m_dwPrice = price;
			Client.Instance.Network.Send(oPtc);	
		}

		//接受出售物品回应
		public void OnMsgServerResSaleItem(PtcG2CRes_AuctionSaleItem msg)
		{
			// Only Success changes state; every other code just shows a localized notice, and
			// unknown codes are also logged with their number.
			switch(msg.m_wResult)
			{
				case (ushort)PtcG2C_AuctionSaleItemRes_Result.Success:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_SaleItem_Success"));
					// The new listing from the reply is put at the front, but the sort that
					// follows moves it to wherever its start time places it.
					m_MyAuctionList.Insert(0, msg.m_odata);
					SortMyAuctionByTime();
					DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetMyActionList(true);
				}
				break;
				case (ushort)PtcG2C_AuctionSaleItemRes_Result.NotEnoughMoney:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_SaleItem_NoEnoughMoney"));
				}
				break;
				case (ushort)PtcG2C_AuctionSaleItemRes_Result.ItemLocked:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_SaleItem_Locked"));
				}
				break;
				case (ushort)PtcG2C_AuctionSaleItemRes_Result.Timeout:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_SaleItem_Timeout"));
				}
				break;
				default:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
					MyDebuger.Log("Error OnMsgServerResSaleItem:" + msg.m_wResult);
				}
				break;
			}
		}

		//请求出售游戏货币
		public void SendMsgReqSaleMoney(int mainType, int subType, uint price)
		{
			PtcC2GReq_AuctionSaleMoney oPtc = new PtcC2GReq_AuctionSaleMoney();
			oPtc.m_btMainType = (byte)mainType;
			oPtc.m_btSubType = (byte)subType;
			oPtc.m_dwPrice = price;
			Client.Instance.Network.Send(oPtc);	
		}

		//接受出售游戏货币回应
		public void OnMsgServerResSaleMoney(PtcG2CRes_AuctionSaleMoney msg)
		{
			switch(msg.m_wResult)
			{
				case (ushort)PtcG2C_AuctionSaleMoneyRes_Result.Success:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_SaleMoney_Success"));
					// Same flow as a successful item sale: insert, re-sort, then refresh the
					// own-list view.
					m_MyAuctionList.Insert(0, msg.m_odata);
					SortMyAuctionByTime();
					DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetMyActionList(true);
				}
				break;
				case (ushort)PtcG2C_AuctionSaleMoneyRes_Result.NotEnoughMoney:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Money"));
				}
				break;
				default:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
					MyDebuger.Log("Error OnMsgServerResSaleMoney:" + msg.m_wResult);
				}
				break;
			}
		}

		//请求物品竞拍详情
		public void SendMsgReqItemDetail(AuctionItemData itemData)
		{
			PtcC2GReq_AuctionItemDetail oPtc = new PtcC2GReq_AuctionItemDetail();
			oPtc.m_dwAuctionID = itemData.m_dwAuctionID;
			// The trade categories come from the local item table; if the item ID is not found,
			// the category fields are not assigned here and the packet is still sent.
			Item item = ItemManager.Instance.GetItem(itemData.m_dwItemID);
			if(item != null)
			{
				oPtc.m_btMainType = (byte)item.Base.TradeType1;
				oPtc.m_btSubType = (byte)item.Base.TradeType2;
			}
			Client.Instance.Network.Send(oPtc);	
		}

		//接受物品竞拍详情回应
		public void OnMsgServerResItemDetail(PtcG2CRes_AuctionItemDetail msg)
		{
			switch(msg.m_wResult)
			{
				case (ushort)PtcG2C_AuctionItemDetailRes_Result.Success:
				{
					DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetAuctionItemDetail(msg.m_oItem);
				}
				break;
				// The server reports the listing no longer exists, so it is dropped from the
				// cached list before the view is refreshed without it.
				case (ushort)PtcG2C_AuctionItemDetailRes_Result.NoAuctionList:
				{
					foreach(AuctionItemData itemData in m_AuctionItemList)
					{
						if(itemData.m_dwAuctionID == msg.m_dwAuctionID)
						{
							// Breaking right after Remove ends the loop before the enumerator
							// moves again; going on would make the List enumerator throw for a
							// changed collection.
							m_AuctionItemList.Remove(itemData);
							break;
						}
					}
					DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.UpdateItemList(false);
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_No_AuctionList"));
				}
				break;
				default:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
					MyDebuger.Log("Error OnMsgServerResItemDetail:" + msg.m_wResult);
				}
				break;
			}
		}

		//请求购买物品
		public void SendMsgReqBuyItem(AuctionItemData itemData, uint count)
		{
			PtcC2GReq_AuctionBuyItem oPtc = new PtcC2GReq_AuctionBuyItem();
			oPtc.m_dwAuctionID = itemData.m_dwAuctionID;
			oPtc.m_dwNum = count;
			// The category lookup works as in SendMsgReqItemDetail: a missing local item leaves
			// the category fields unassigned.
			Item item = ItemManager.Instance.GetItem(itemData.m_dwItemID);
			if(item != null)
			{
				oPtc.m_btMainType = (byte)item.Base.TradeType1;
				oPtc.m_btSubType = (byte)item.Base.TradeType2;
			}
			Client.Instance.Network.Send(oPtc);
		}

		//接受购买物品回应
		public void OnMsgServerResBuyItem(PtcG2CRes_AuctionBuyItem msg)
		{
			switch(msg.m_wResult)
			{
				case (ushort)PtcG2C_AuctionBuyItemRes_Result.Success:
				{
					foreach (AuctionItemData itemData in m_AuctionItemList)
					{
						if (itemData.m_dwAuctionID == msg.m_dwAuctionID)
						{
							// A purchase of the whole remaining stack removes the listing; a
							// partial one lowers its count, e.g. a listing of 10 after buying 3
							// shows 7.
							if (itemData.m_dwNum == msg.m_dwNum)
							{
								m_AuctionItemList.Remove(itemData);
							}
							else
							{
								itemData.m_dwNum = itemData.m_dwNum - msg.m_dwNum;
							}
							break;
						}
					}
					// Refreshed after the cache change so the view reflects the lowered count or
					// the removed row.
					DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.UpdateItemList(false);
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_BuyItem_Success"));
				}
				break;
				case (ushort)PtcG2C_AuctionBuyItemRes_Result.NotEnoughMoney:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Money"));
				}
				break;
				case (ushort)PtcG2C_AuctionBuyItemRes_Result.Exceed:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Exceed_Vip0_MaxAmount"));
				}
				break;
				case (ushort)PtcG2C_AuctionBuyItemRes_Result.CantBuyMyself:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Buy_CantBuyMyself"));
				}
				break;
				case (ushort)PtcG2C_AuctionBuyItemRes_Result.NoAuctionList:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_No_AuctionList"));
					foreach (AuctionItemData itemData in m_AuctionItemList)
					{
						if (itemData.m_dwAuctionID == msg.m_dwAuctionID)
						{
							m_AuctionItemList.Remove(itemData);
							break;
						}
					}
					DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.UpdateItemList(false);
				}
				break;
				default:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
					MyDebuger.Log("Error OnMsgServerResBuyItem:" + msg.m_wResult);
				}
				break;
			}
		}

		//请求购买游戏货币
		public void SendMsgReqBuyMoney(AuctionMoneyData moneyData)
		{
			PtcC2GReq_AuctionBuyMoney oPtc = new PtcC2GReq_AuctionBuyMoney();
			oPtc.m_dwAuctionID = moneyData.m_dwAuctionID;
			// Currency listings carry their own categories, so no item-table lookup is needed
			// here, unlike the item requests.
			oPtc.m_btMainType = moneyData.m_btMainType;
			oPtc.m_btSubType = moneyData.m_btSubType;
			Client.Instance.Network.Send(oPtc);
		}

		//接受购买游戏货币回应
		public void OnMsgServerResBuyMoney(PtcG2CRes_AuctionBuyMoney msg)
		{
			switch(msg.m_wResult)
			{
				case (ushort)PtcG2C_AuctionBuyMoneyRes_Result.Success:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_BuyMoney_Success"));
					foreach (AuctionMoneyData moneyData in m_AuctionMoneyList)
					{
						if (moneyData.m_dwAuctionID == msg.m_dwAuctionID)
						{
							m_AuctionMoneyList.Remove(moneyData);
							break;
						}
					}
					DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.UpdateItemList(false);
				} 
				break;
				case (ushort)PtcG2C_AuctionBuyMoneyRes_Result.NotEnoughMoney:
				{
					// Unlike the other failure codes, a money shortfall on a currency purchase
					// opens the shop manager's not-enough-gold prompt instead of a flying-text
					// notice.
					ShopCommodityManager.Instance.ShowNoEnoughUnlockGold();
				}
				break;
				case (ushort)PtcG2C_AuctionBuyMoneyRes_Result.Exceed:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Exceed_Vip0_MaxAmount"));
				}
				break;
				// The listing is gone, so only the currency cache is trimmed; the item cache is
				// not touched.
				case (ushort)PtcG2C_AuctionBuyMoneyRes_Result.NoAuctionList:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_No_AuctionList"));
					foreach (AuctionMoneyData moneyData in m_AuctionMoneyList)
					{
						if (moneyData.m_dwAuctionID == msg.m_dwAuctionID)
						{
							m_AuctionMoneyList.Remove(moneyData);
							break;
						}
					}
					DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.UpdateItemList(false);
				}
				break;
				case (ushort)PtcG2C_AuctionBuyMoneyRes_Result.CantBuyMyself:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Buy_CantBuyMyself"));
				}
				break;
				default:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
					MyDebuger.Log("Error OnMsgServerResBuyMoney:" + msg.m_wResult);
				}
				break;
			}
		}

		//请求取消竞拍
		public void SendMsgReqDelAuction(object obj)
		{
			PtcC2GReq_AuctionDelete oPtc = new PtcC2GReq_AuctionDelete();
			if(obj is AuctionItemData)
			{
				AuctionItemData itemData = obj as AuctionItemData;
				oPtc.m_dwAuctionID = itemData.m_dwAuctionID;
				Item item = ItemManager.Instance.GetItem(itemData.m_dwItemID);
				if(item != null)
				{
					oPtc.m_btMainType = (byte)item.Base.TradeType1;
					oPtc.m_btSubType = (byte)item.Base.TradeType2;
				}
			}
			else if(obj is AuctionMoneyData)
			{
				AuctionMoneyData moneyData = obj as AuctionMoneyData;
				oPtc.m_dwAuctionID = moneyData.m_dwAuctionID;
				oPtc.m_btMainType = moneyData.m_btMainType;
				oPtc.m_btSubType = moneyData.m_btSubType;
			}
			else
			{
				// Anything that is neither listing type is ignored and no packet goes out.
				return;
			}
			Client.Instance.Network.Send(oPtc);
		}

		//接受取消竞拍回应
		public void OnMsgServerResDelAuction(PtcG2CRes_AuctionDelete msg)
		{
			switch(msg.m_wResult)
			{
				case (ushort)PtcG2C_AuctionDeleteRes_Result.Success:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Cancel_Success"));
					// The entry is found by auction ID whatever its type, and the first match is
					// removed.
					foreach(object obj in m_MyAuctionList)
					{
						if(obj is AuctionItemData)
						{
							AuctionItemData itemData = obj as AuctionItemData;
							if(itemData.m_dwAuctionID == msg.m_dwAuctionID)
							{
								m_MyAuctionList.Remove(obj);
								break;
							}
						}
						else if(obj is AuctionMoneyData)
						{
							AuctionMoneyData moneyData = obj as AuctionMoneyData;
							if(moneyData.m_dwAuctionID == msg.m_dwAuctionID)
							{
								m_MyAuctionList.Remove(obj);
								break;
							}
						}
					}
					DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetMyActionList(false);
				}
				break;
				// A listing that no longer exists on the server is removed from the own list
				// exactly as a confirmed cancel would be, so the view stops showing it.
				case (ushort)PtcG2C_AuctionDeleteRes_Result.NoAuctionList:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_No_AuctionList"));
					foreach(object obj in m_MyAuctionList)
					{
						if(obj is AuctionItemData)
						{
							AuctionItemData itemData = obj as AuctionItemData;
							if(itemData.m_dwAuctionID == msg.m_dwAuctionID)
							{
								m_MyAuctionList.Remove(obj);
								break;
							}
						}
						else if(obj is AuctionMoneyData)
						{
							AuctionMoneyData moneyData = obj as AuctionMoneyData;
							if(moneyData.m_dwAuctionID == msg.m_dwAuctionID)
							{
								m_MyAuctionList.Remove(obj);
								break;
							}
						}
					}
					DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetMyActionList(false);
				}
				break;
				default:
				{
					DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
					MyDebuger.Log("Error OnMsgServerResDelAuction:" + msg.m_wResult);
				}
				break;
			}
		}

		//请求搜索物品
		public void SendMsgReqSearchItem(string keyword)
		{
			PtcC2GReq_SearchAuctionItem oPtc = new PtcC2GReq_SearchAuctionItem();
            // The keyword is handed over as UTF-8 bytes, so non-ASCII text keeps its characters.
            oPtc.m_strText.replace(Encoding.UTF8.GetBytes(keyword));
			Client.Instance.Network.Send(oPtc);
		}

		//接受搜索物品回应
		public void OnMsgServerResSearchItem(PtcG2CRes_SearchAuctionItem msg)
		{
			// An empty result still replaces the cache and refreshes the dialog, so the previous
			// listings disappear along with the notice.
			m_AuctionItemList = msg.m_oVecAuctionItemList;
			if(m_AuctionItemList.Count == 0)
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Search_NoResult"));
			}
			DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton.SetItemList();
		}
        #endregion

        #region 外部功能函数
		#region 物品函数
		/// <summary>
		/// Ascending price comparer returning -1, 0 or 1; equal prices compare as 0, and List.Sort
		/// does not keep the earlier order of equal entries.
		/// </summary>
		public static int SortAuctionItemByPriceInc(AuctionItemData data1, AuctionItemData data2)
		{
			if(data1.m_dwPrice < data2.m_dwPrice)
				return -1;
			else if(data1.m_dwPrice > data2.m_dwPrice)
				return 1;
			return 0;
		}
		
		public void SortAuctionItemByPriceInc()
		{
			m_AuctionItemList.Sort(SortAuctionItemByPriceInc);
		}
		
		public static int SortAuctionItemByPriceDec(AuctionItemData data1, AuctionItemData data2)
		{
			// Negating the ascending result reverses the order; this is sound because that result
			// is limited to -1, 0 and 1.
			return -SortAuctionItemByPriceInc(data1, data2);
		}
		
		public void SortAuctionItemByPriceDec()
		{
			m_AuctionItemList.Sort(SortAuctionItemByPriceDec);
		}
		#endregion

		#region 游戏货币
		/// <summary>
		/// Same comparison as the item comparer, applied to currency listings.
		/// </summary>
		public static int SortAuctionMoneyByPriceInc(AuctionMoneyData data1, AuctionMoneyData data2)
		{
			if(data1.m_dwPrice < data2.m_dwPrice)
				return -1;
			else if(data1.m_dwPrice > data2.m_dwPrice)
				return 1;
			return 0;
		}
		
		public void SortAuctionMoneyByPriceInc()
		{
			m_AuctionMoneyList.Sort(SortAuctionMoneyByPriceInc);
		}
		
		public static int SortAuctionMoneyByPriceDec(AuctionMoneyData data1, AuctionMoneyData data2)
		{
			return -SortAuctionMoneyByPriceInc(data1, data2);
		}
		
		public void SortAuctionMoneyByPriceDec()
		{
			m_AuctionMoneyList.Sort(SortAuctionMoneyByPriceDec);
		}
		#endregion

		#region 竞拍列表
		/// <summary>
		/// Orders the mixed own list by ascending start time across both entry types, e.g. an item
		/// started at 200 comes before a currency listing started at 500.
		/// </summary>
		public static int SortAuctionByTime(object obj1, object obj2)
		{
			if(obj1 is AuctionItemData && obj2 is AuctionItemData)
			{
				AuctionItemData data1 = obj1 as AuctionItemData;
				AuctionItemData data2 = obj2 as AuctionItemData;
				if(data1.m_dwStartTime < data2.m_dwStartTime)
					return -1;
				else if(data1.m_dwStartTime > data2.m_dwStartTime)
					return 1;
			}
			else if(obj1 is AuctionItemData && obj2 is AuctionMoneyData)
			{
				AuctionItemData data1 = obj1 as AuctionItemData;
				AuctionMoneyData data2 = obj2 as AuctionMoneyData;
				if(data1.m_dwStartTime < data2.m_dwStartTime)
					return -1;
				else if(data1.m_dwStartTime > data2.m_dwStartTime)
					return 1;
			}
			else if(obj1 is AuctionMoneyData && obj2 is AuctionItemData)
			{
				AuctionMoneyData data1 = obj1 as AuctionMoneyData;
				AuctionItemData data2 = obj2 as AuctionItemData;
				if(data1.m_dwStartTime < data2.m_dwStartTime)
					return -1;
				else if(data1.m_dwStartTime > data2.m_dwStartTime)
					return 1;
			}
			else if(obj1 is AuctionMoneyData && obj2 is AuctionMoneyData)
			{
				AuctionMoneyData data1 = obj1 as AuctionMoneyData;
				AuctionMoneyData data2 = obj2 as AuctionMoneyData;
				if(data1.m_dwStartTime < data2.m_dwStartTime)
					return -1;
				else if(data1.m_dwStartTime > data2.m_dwStartTime)
					return 1;
			}
			// Reached for equal start times or when either argument is of neither type; such pairs
			// compare as equal and may end up in any order.
			return 0;
		}

		public void SortMyAuctionByTime()
		{
			// Called after every change to the own list except cancels, since removing an entry
			// leaves the remaining order intact.
			m_MyAuctionList.Sort(SortAuctionByTime);
		}
        #endregion
        #endregion
	}
}
