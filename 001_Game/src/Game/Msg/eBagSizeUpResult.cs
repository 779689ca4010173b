/*
 * Bag enlargement outcomes: 0 success, 1 lacking gold, 2 already maximum.
 */
namespace Game.Msg
{
	public enum eBagSizeUpResult
	{
		eBagSizeUpResultSuccess = 0,
		eBagSizeUpResultNotEnoughGold,
		eBagSizeUpResultIsMaxSize,
	}
}
