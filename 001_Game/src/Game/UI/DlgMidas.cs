using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgMidas : DlgBase<DlgMidas, DlgMidasBehaviour>
	{
	}
}
