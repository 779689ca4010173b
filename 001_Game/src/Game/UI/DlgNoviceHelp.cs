using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgNoviceHelp : DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>
	{
	}
}
