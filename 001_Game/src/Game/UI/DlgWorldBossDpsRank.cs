using Game.UI.UICommon;

namespace Game.UI
{
	public class DlgWorldBossDpsRank : DlgBase<DlgWorldBossDpsRank, DlgWorldBossDpsRankBehaviour>
	{
	}
}
