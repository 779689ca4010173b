/*
 * The gold-touch dialog: Use asks the server to turn gold into money once. It shows the player's
 * gold and the uses left today (the VIP level's allowance minus the uses the server reports);
 * UpdateGoldInfo refreshes both when the server answers or the gold changes, with the next use's cost and
 * money (goldhand.csv) and the last use's cost, money and crit.
 */
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
	public class DlgMidas : DlgBase<DlgMidas, DlgMidasBehaviour>
	{
		public override string fileName { get { return "dlgmidas.ui"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Use.RegisterClickEventHandler(OnUseClick);
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		protected override void OnShow()
		{
			UpdateGoldInfo();
		}

		public void UpdateGoldInfo()
		{
			if (!Prepared || !IsVisible())
			{
				return;
			}
			uiBehaviour.m_Label_Gold.SetText(RoleBag.Instance.Gold.ToString());
			DataVip vip = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv);
			int left = (vip != null ? vip.HitGold : 0) - Activity.Instance.HitGoldNum;
			uiBehaviour.m_Label_Num.SetText((left > 0 ? left : 0).ToString());
			uiBehaviour.m_Button_Use.SetEnable(left > 0);
			DataGoldhand next = DataGoldhandManager.Instance.DataList.Find(d => d.Count == Activity.Instance.HitGoldNum + 1);
			uiBehaviour.m_Label_GoldNum.SetText(next != null ? next.HitGoldCost.ToString() : "0");
			uiBehaviour.m_Label_MoneyNum.SetText(next != null ? next.HitGoldMoney.ToString() : "0");
			Activity hit = Activity.Instance;
			uiBehaviour.m_Group_Award.SetVisible(hit.HitGoldCrit > 0);
			uiBehaviour.m_Label_Crit.SetText(hit.HitGoldCrit.ToString());
			uiBehaviour.m_Label_GoldNum1.SetText(hit.HitGoldCost.ToString());
			uiBehaviour.m_Label_MoneyNum1.SetText(hit.HitGoldMoney.ToString());
		}

		private bool OnUseClick(IXUIButton button)
		{
			Client.Instance.Network.Send(new PtcC2GReq_HitGold());
			return true;
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
