using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgPetMainUi : DlgBase<DlgPetMainUi, DlgPetMainUiBehaviour>
	{
	}
}
