/*
 * The update notice that Login.OnSdkLoginSuccess shows after a platform login; its close button
 * hides it.
 */
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgUpdateInfo : DlgBase<DlgUpdateInfo, DlgUpdateInfoBehaviour>
	{
		public override string fileName { get { return "DlgUpdateInfo.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
		}

		private bool OnCloseClick(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
