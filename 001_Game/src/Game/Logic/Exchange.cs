/*
 * Sends the client's exchange request for goods and turns the server's answer into on-screen
 * feedback. The request carries a goods id and a count. The reply's result code picks a localized
 * message, and on success the black market dialog is also refreshed.
 */
using UnityEngine;
using Game.Data;
using client.protocol;
using Module.Log;
using Game.UI;
using Game.Common;
using Game;
namespace Game.Logic
{
	internal sealed class Exchange
	{
		/// <summary>
		/// Eagerly built single instance; the private constructor keeps other code from creating
		/// more.
		/// </summary>
		private static readonly Exchange m_Instance = new Exchange();
		private Exchange()
		{
		}
		public static Exchange Instance
		{
			get
			{
				return Exchange.m_Instance;
			}
		}
		public void Reset()
		{
		}
		public void Update()
		{
		}
		public void SendMsgReqExchange(int goodId, uint count)
		{
			MyDebuger.Log("SendMsgReqExchange");
			PtcC2GReq_Exchange ptcC2GReq_Exchange = new PtcC2GReq_Exchange();
			// The int id is cast to uint without a check, so a negative id such as -1 is sent as
			// 4294967295.
			ptcC2GReq_Exchange.m_dwGoodsId = (uint)goodId;
			ptcC2GReq_Exchange.m_dwNum = count;
			Client.Instance.Network.Send(ptcC2GReq_Exchange);
		}
		public void OnMsgServerResExchange(PtcG2CRes_Exchange msg)
		{
			MyDebuger.Log("OnMsgServerResExchange:" + msg.m_nResult.ToString());
			switch (msg.m_nResult)
			{
			case EMsgResult.WM_MSG_RESULT_SUCCESS:
			{
				// The granted item is looked up by the reply's object goods id; the black market
				// refresh below runs even when no item is found.
				Item item = ItemManager.Instance.GetItem(msg.m_dwObjGoodsId);
				if (item != null)
				{
					string text = string.Format(LocalString.Instance.Get("LocalName_Item_Count_Info"), item.Base.ItemName, msg.m_dwNum);
					text = Function.GetColoredString(text, Define.GetColorByQuality(item));
					DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Exchange_Result_ShowItem"), text));
				}
				DlgBlackMarket.singleton.RefreshCurrent();
				break;
			}
			case EMsgResult.WM_MSG_RESULT_BAG_IS_FULL:
				DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("BagIsFull"));
				break;
			case EMsgResult.WM_EXCHANGE_NO_ITEM:
				DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Exchange_Result_NoEnoughToken"));
				break;
			case EMsgResult.WM_EXCHANGE_NO_ALLOW:
				DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Exchange_Result_NoGoods"));
				break;
			default:
				DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
				MyDebuger.Log("Error OnMsgServerResExchange:" + msg.m_nResult.ToString());
				break;
			}
		}
	}
}
