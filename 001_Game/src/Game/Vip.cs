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
		public void SendMsgReqMonthCharge()
		{
			PtcC2GReq_MonthCharge ptcC2GReq_MonthCharge = new PtcC2GReq_MonthCharge();
			Client.Instance.Network.Send(ptcC2GReq_MonthCharge);
		}
		public void OnMsgServerResMonthCharge(PtcG2CRes_MonthCharge msg)
		{
			this.m_dwMonthCharge = msg.m_dwMonthCharge;
			if (!DlgVipFeedback.singleton.IsVisible())
			{
				DlgVipFeedback.singleton.SetVisible(true);
			}
		}
	}
}
