using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
	// The ship exploration entry screen shown after the expedition state arrives; Enter opens the main screen.
	public class DlgShipExplorationEnter : DlgBase<DlgShipExplorationEnter, DlgShipExplorationEnterBehaviour>
	{
		public override string fileName { get { return "DlgShipExplorationEnter.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
			uiBehaviour.m_Button_Enter.RegisterClickEventHandler(OnEnterClick);
		}

		private bool OnCloseClick(IXUIButton btn) { SetVisible(false); return true; }

		private bool OnEnterClick(IXUIButton btn)
		{
			SetVisible(false);
			DlgShipExploration.singleton.SetVisible(true);
			return true;
		}
	}
}
