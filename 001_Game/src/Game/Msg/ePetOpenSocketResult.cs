/*
 * Pet socket-opening outcomes numbered 0 to 4, with success at 0 and refusals after it.
 */
namespace Game.Msg
{
	public enum ePetOpenSocketResult
	{
		ePetOpenSocketSuccess,		// - 开孔成功
		ePetOpenSocketNotEnoughItem,// - 开孔道具不足
		ePetOpenSocketNotEnoughMoney,// - 铜钱不足
		ePetOpenSocketIsBattle,		// - 宠物在战斗中
		ePetOpenSocketIsOpenAll,	// - 两个孔都已开启，不可再开。遇到这种情况，请检查逻辑
	}
}
