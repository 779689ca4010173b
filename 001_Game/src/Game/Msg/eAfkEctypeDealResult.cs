/*
 * AFK ectype speed-up or finish outcomes, implicitly numbered 0 to 5.
 */
namespace Game.Msg
{
	public enum eAfkEctypeDealResult
	{
		eAfkEctypeSpeedUpSuccess,
		eAfkEctypeDirectFinishSuccess,
		eAfkEctypeAlreadySpeedUp,
		eAfkEctypeAlreadyFetchAll,
		eAfkEctypeNotEnoughGold,
		eAfkEctypeExpIsFull,
	}
}
