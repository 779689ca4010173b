using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgRecharge : DlgBase<DlgRecharge, DlgRechargeBehaviour>
	{
	}
}
