using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgEndlessTowerDelayed : DlgBase<DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>
	{
	}
}
