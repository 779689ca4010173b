/*
 * Fatigue recovery outcomes: 0 success, then item, no-need and battle refusals.
 */
namespace Game.Msg
{
	public enum eFatigueRecoverResult
	{
		eFatigueRecoverSuccess,
		eFatigueRecoverNotEnoughItem,
		eFatigueRecoverIsNoNeed,
		eFatigueRecoverIsBattle,
	}
}
