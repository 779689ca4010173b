/*
 * The recharge window. Its gift group stands for the first-recharge gift and shows only while
 * that gift has not been collected; RefreshGroupGift follows Reward's first-recharge state.
 */
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
	public class DlgRecharge : DlgBase<DlgRecharge, DlgRechargeBehaviour>
	{
		public override string fileName { get { return "DlgRecharge.UI"; } }

		public bool isShow { get { return IsVisible(); } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		protected override void OnShow()
		{
			RefreshGroupGift();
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
