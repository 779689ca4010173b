using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgWorldBossState : DlgBase<DlgWorldBossState, DlgWorldBossStateBehaviour>
	{
	}
}
