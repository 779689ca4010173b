using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgPetSelect : DlgBase<DlgPetSelect, DlgPetSelectBehaviour>
	{
	}
}
