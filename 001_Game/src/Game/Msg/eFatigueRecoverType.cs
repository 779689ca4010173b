/*
 * Fatigue recovery amount: one point (0) or all points (1).
 */
namespace Game.Msg
{
	public enum eFatigueRecoverType
	{
		eRecoverOnePoint,
		eRecoverAllPoint,
	}
}
