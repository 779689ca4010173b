/*
 * The rule box that many activity dialogs open: it shows the title and text the caller gives and
 * closes on its close button.
 */
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgWorldBossState : DlgBase<DlgWorldBossState, DlgWorldBossStateBehaviour>
	{
		private string m_strTitle = string.Empty;
		private string m_strInfo = string.Empty;

		public override string fileName { get { return "DlgWorldBossState.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		protected override void OnShow()
		{
			uiBehaviour.m_Label_Title.SetText(m_strTitle);
			uiBehaviour.m_Label_Info.SetText(m_strInfo);
		}

		public void ShowInfo(string strTitle, string strInfo)
		{
			m_strTitle = strTitle ?? string.Empty;
			m_strInfo = strInfo ?? string.Empty;
			if (IsVisible() && Prepared)
			{
				OnShow();
			}
			else
			{
				SetVisible(true);
			}
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
