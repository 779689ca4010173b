using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgEctypeDie : DlgBase<DlgEctypeDie, DlgEctypeDieBehaviour>
	{
	}
}
