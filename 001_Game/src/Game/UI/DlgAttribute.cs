using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgAttribute : DlgBase<DlgAttribute, DlgAttributeBehaviour>
	{
	}
}
