using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgMailReceive : DlgBase<DlgMailReceive, DlgMailReceiveBehaviour>
	{
	}
}
