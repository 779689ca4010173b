using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgActivityFestivalsAward : DlgBase<DlgActivityFestivalsAward, DlgActivityFestivalsAwardBehaviour>
	{
	}
}
