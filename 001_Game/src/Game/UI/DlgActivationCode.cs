/*
 * The activation-code gate that the login server opens. The player types a code and sends it; the
 * server alone decides, and Login closes this dialog on its answer. Cancel only closes the dialog.
 */
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
	public class DlgActivationCode : DlgBase<DlgActivationCode, DlgActivationCodeBehaviour>
	{
		public override string fileName { get { return "DlgActivationCode.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Change.RegisterClickEventHandler(OnSendClick);
			uiBehaviour.m_Button_Change2.RegisterClickEventHandler(OnCancelClick);
		}

		protected override void OnShow()
		{
			uiBehaviour.m_Input_Code.SetText(string.Empty);
		}

		private bool OnSendClick(IXUIButton button)
		{
			Login.Instance.SendReqForActivate(uiBehaviour.m_Input_Code.GetText());
			return true;
		}

		private bool OnCancelClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
