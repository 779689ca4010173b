/*
 * Entry outcomes: 0 success, 1 bad level, 2 bad source map.
 */
namespace Game.Msg
{
	/// <summary>
	/// 进入挂机副本结果
	/// </summary>
	public enum eEnterAfkEctypeResult
	{
		EnterAfkEctypeSuccess,
		EnterAfkEctypeInvalidLevel,
		EnterAfkEctypeInvalidSrcMap,
	}
}
