/*
 * Pet boost mode: common (0) or ensure (1), implicitly numbered.
 */
namespace Game.Msg
{
	public enum ePetBoostType
	{
		ePetCommonBoost,
		ePetEnsureBoost,
	}
}
