/*
 * The recharge window. Its gift group stands for the first-recharge gift and shows only while
 * that gift has not been collected; RefreshGroupGift follows Reward's first-recharge state. Its list
 * holds the charge products (diamond.csv), a row charged as the top-up window charges it, and its
 * second step the player's VIP level and progress.
 */
using System.Collections.Generic;
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
	public class DlgRecharge : DlgBase<DlgRecharge, DlgRechargeBehaviour>
	{
		public override string fileName { get { return "DlgRecharge.UI"; } }

		public bool isShow { get { return IsVisible(); } }

		public override void Init()
		{
			// A panel without its layout (development mode) has no fixed rows; it gets one for each diamond row.
			for (int i = uiBehaviour.m_List_Recharge.Count; i < DataDiamondManager.Instance.DataList.Count; i++) uiBehaviour.m_List_Recharge.AddListItem();
		}

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
			uiBehaviour.m_List_Recharge.RegisterListOnClickEventHandler(DlgTopUp.singleton.OnItemSelect);
		}

		protected override void OnShow()
		{
			RefreshGroupGift();
			List<DataDiamond> products = DataDiamondManager.Instance.DataList;
			for (int i = 0; i < uiBehaviour.m_List_Recharge.Count && i < products.Count; i++)
			{
				IXUIListItem item = uiBehaviour.m_List_Recharge.GetItemByIndex(i);
				item.Data = products[i];
				bool month = products[i].Type == DataDiamond.DataDiamondType.DataDiamondType_MonthCard;
				item.SetText(0, string.Format(LocalString.Instance.Get(month ? "Charge_MonthCardDesc" : "Charge_RechargeDesc"), products[i].Recharge));
				item.SetText(1, string.Format(LocalString.Instance.Get(month ? "Charge_MonthCardMoney" : "Charge_MoneyDesc"), products[i].NeedRmb));
			}
			DataVip vip = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv);
			uiBehaviour.m_Label_Infor2_1.SetText(string.Format(LocalString.Instance.Get("Charge_NowVip"), PlayerRole.Instance.VipLv));
			uiBehaviour.m_Label_Infor2_2.SetText(string.Format(LocalString.Instance.Get("Charge_NextVip"), PlayerRole.Instance.VipLv + 1));
			if (null != vip)
			{
				uiBehaviour.m_Label_Infor2_3.SetText(string.Format("{0}/{1}", PlayerRole.Instance.VipExp, vip.VipExp));
				uiBehaviour.m_ProgressBar_Infor2.value = vip.VipExp == 0 ? 0f : PlayerRole.Instance.VipExp / (vip.VipExp + 0.0f);
			}
		}

		public void RefreshGroupGift()
		{
			if (!Prepared || !IsVisible())
			{
				return;
			}
			uiBehaviour.m_Group_Gift.SetVisible(!Reward.Instance.HaveGotBonus);
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
