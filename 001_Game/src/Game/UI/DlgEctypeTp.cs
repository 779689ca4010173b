using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgEctypeTp : DlgBase<DlgEctypeTp, DlgEctypeTpBehaviour>
	{
	}
}
