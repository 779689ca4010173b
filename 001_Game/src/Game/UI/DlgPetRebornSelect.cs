// Shows the attributes a pet rebirth rolled and lets the player keep the old ones or take the new; RolePet closes the choice.
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgPetRebornSelect : DlgBase<DlgPetRebornSelect, DlgPetRebornSelectBehaviour>
	{
		// Set by RolePet once the server took the choice: the next refresh closes the window.
		public bool RefreshByChoose { get; set; }

		public void SetRefreshByChoose(bool value) { RefreshByChoose = value; }

		public override string fileName { get { return "DlgPetRebornSelect.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Keep.RegisterClickEventHandler(OnKeepClick);
			uiBehaviour.m_Button_Replace.RegisterClickEventHandler(OnReplaceClick);
		}

		protected override void OnShow()
		{
			RefreshByChoose = false;
			OnRefresh();
		}

		protected override void OnRefresh()
		{
			if (RefreshByChoose)
			{
				RefreshByChoose = false;
				SetVisible(false);
				return;
			}
			uiBehaviour.m_Label_Nature.SetText(RolePet.Instance.RebornNature.ToString());
			uiBehaviour.m_Label_Quality.SetText(RolePet.Instance.RebornQuality.ToString());
			uiBehaviour.m_Label_GrowthRate.SetText(RolePet.Instance.RebornGrowthRate.ToString());
		}

		private bool OnKeepClick(IXUIButton button)
		{
			RolePet.Instance.RebornChoose(false);
			return true;
		}

		private bool OnReplaceClick(IXUIButton button)
		{
			RolePet.Instance.RebornChoose(true);
			return true;
		}
	}
}
