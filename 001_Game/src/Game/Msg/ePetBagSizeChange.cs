/*
 * Pet bag enlargement outcomes: 0 success, 1 lacking gold, 2 already maximum.
 */
namespace Game.Msg
{
	public enum ePetBagSizeChange
	{
		ePetBagSizeUpSuccess,			// - 扩充成功
		ePetBagSizeChangeNotEnoughGold,	// - 钱不够
		ePetBagSizeChangeIsMaxSize,		// - 已经是最大了
	}
}
