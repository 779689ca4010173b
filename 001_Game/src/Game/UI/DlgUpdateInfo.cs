using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgUpdateInfo : DlgBase<DlgUpdateInfo, DlgUpdateInfoBehaviour>
	{
	}
}
