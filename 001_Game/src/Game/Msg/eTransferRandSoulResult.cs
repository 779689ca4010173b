/*
 * Random-soul transfer outcomes: 0 success, then bad level, bad part and lacking gold.
 */
namespace Game.Msg
{
	public enum eTransferRandSoulResult
	{
		eTransferRandSoulSuccess,				//魂魄转移成功
		eTransferRandSoulInvalidLevel,		//装备承载等级无效
		eTransferRandSoulInvalidPart,		//装备部位无效
		eTransferRandSoulNotEoughGold,		//元宝不足
	}
}
