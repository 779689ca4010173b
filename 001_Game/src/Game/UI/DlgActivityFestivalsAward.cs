/*
 * The festival activity's award panel, opened from DlgActivityFestivals and closed by its close
 * button or when FestivalActivity clears its UI.
 */
using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgActivityFestivalsAward : DlgBase<DlgActivityFestivalsAward, DlgActivityFestivalsAwardBehaviour>
	{
		public override string fileName { get { return "dlgactivityfestivalsaward.ui"; } }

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
