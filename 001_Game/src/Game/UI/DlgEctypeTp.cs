/*
 * The ectype result panel of a single-player ectype that ended on time out: it shows the result
 * text the caller gives; Leave takes the player out of the ectype.
 */
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgEctypeTp : DlgBase<DlgEctypeTp, DlgEctypeTpBehaviour>
	{
		private string m_strInfo = string.Empty;

		public override string fileName { get { return "dlgectypetp.ui"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Leave.RegisterClickEventHandler(OnLeaveClick);
		}

		public override void Reset()
		{
			m_strInfo = string.Empty;
		}

		public void SetEctypeResult(int ectypeID, bool bSuccess, string strInfo)
		{
			m_strInfo = strInfo ?? string.Empty;
			if (IsVisible() && Prepared)
			{
				OnShow();
			}
		}

		protected override void OnShow()
		{
			uiBehaviour.m_Label_Info.SetText(m_strInfo);
		}

		private bool OnLeaveClick(IXUIButton button)
		{
			SetVisible(false);
			DlgEctypeDie.LeaveEctype();
			return true;
		}
	}
}
