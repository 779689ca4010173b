/*
 * Database-client reply status with explicit values: 0 succeeded, 1 failed.
 */
namespace Game.Msg
{
	public enum enumDBClientResult
	{
		eDBClientSucceed = 0,
		eDBClientFailed  = 1,
	}
}
