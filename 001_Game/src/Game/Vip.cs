/*
 * Keeps client-side VIP state: the highest VIP level, computed lazily from the VIP data table, and
 * the month charge value received from the server. SendMsgReqMonthCharge asks for that value, and
 * the reply handler stores it and then opens the VIP feedback dialog.
 */
using UnityEngine;
using Game.UI;
using Game;
using client.protocol;
using Game.Data;
using Game.Logic;
namespace Game
{
	internal sealed class Vip
	{
		public int m_MaxVipLevel;
		public uint m_dwMonthCharge;
		private static readonly Vip m_Instance = new Vip();
		public static Vip Instance
		{
			get
			{
				return Vip.m_Instance;
			}
		}
		private Vip()
		{
		}
		public int MaxVipLevel
		{
			get
			{
				// Zero means not yet computed, so if the list is empty or its last Level is zero,
				// the lookup repeats on every read. Otherwise the Level of the last entry in
				// DataList is cached; for example, a list ending in Level 10 gives 10 from then
				// on.
				if (this.m_MaxVipLevel == 0)
				{
					int count = DataVipManager.Instance.DataList.Count;
					if (count == 0)
					{
						this.m_MaxVipLevel = 0;
						return this.m_MaxVipLevel;
					}
					this.m_MaxVipLevel = DataVipManager.Instance.DataList[count - 1].Level;
				}
				return this.m_MaxVipLevel;
			}
		}
		// The VIP cards by level (1 to 3): price, duration and the gifts each card gives.
		public class C_VIP_Item
		{
			public int m_Level;
			public string m_Price = string.Empty;
			public int m_Time;
			public int[] m_BuyGift = new int[0];
			public int[] m_BuyGiftCount = new int[0];
			public int[] m_TimeGift = new int[0];
			public int[] m_ItemCount = new int[0];
			public int[] m_WeekGift = new int[0];
			public int[] m_WeekGiftCount = new int[0];
			public string Price() { return m_Price; }
			public int Time() { return m_Time; }
			public int[] BuyGift() { return m_BuyGift; }
			public int[] BuyGiftCount() { return m_BuyGiftCount; }
			public int[] TimeGift() { return m_TimeGift; }
			public int[] ItemCount() { return m_ItemCount; }
			public int[] WeekGift() { return m_WeekGift; }
			public int[] WeekGiftCount() { return m_WeekGiftCount; }
		}
		public class C_VIP_Table
		{
			private static readonly C_VIP_Table m_Table = new C_VIP_Table();
			private readonly System.Collections.Generic.Dictionary<int, C_VIP_Item> m_Items = new System.Collections.Generic.Dictionary<int, C_VIP_Item>();
			public static C_VIP_Table Instance()
			{
				return m_Table;
			}
			public C_VIP_Item GetLvVipItem(int level)
			{
				C_VIP_Item item;
				// Returns null for any level that has no entry in m_Items.
				return m_Items.TryGetValue(level, out item) ? item : null;
			}
		}
		public void SendMsgReqMonthCharge()
		{
			PtcC2GReq_MonthCharge ptcC2GReq_MonthCharge = new PtcC2GReq_MonthCharge();
			Client.Instance.Network.Send(ptcC2GReq_MonthCharge);
		}
		public void OnMsgServerResMonthCharge(PtcG2CRes_MonthCharge msg)
		{
			this.m_dwMonthCharge = msg.m_dwMonthCharge;
			// The value is stored before the dialog is shown, and a dialog that is already visible
			// is not shown again.
			if (!DlgVipFeedback.singleton.IsVisible())
			{
				DlgVipFeedback.singleton.SetVisible(true);
			}
		}
	}
}
