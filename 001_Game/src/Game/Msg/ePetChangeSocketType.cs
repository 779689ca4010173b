/*
 * Outcomes of changing a pet skill socket: 0 is success, and 1 to 4 name the failed precondition.
 */
namespace Game.Msg
{
	public enum ePetChangeSocketType
	{
		ePetChangeSocketTypeSuccess,		//宠物更换技能格减少孔成功
		ePetChangeSocketTypeNotEnoughItem,	//更改孔的道具不足
		ePetChangeSocketTypeNotEnoughMoney,	//更改孔所需铜钱不足
		ePetChangeSocketTypeIsBattle,		//更改孔的宠物处于战斗中
		ePetChangeSocketTypeSocketNotOpen,		//孔未开启
	}
}
