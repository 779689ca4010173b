namespace Game.Msg
{
	public enum ePetRebirthResult
	{
		ePetRebirthSuccess,				//宠物重生 成功 
		ePetRebirthNotEnoughItem,		//宠物重生 材料不足
		ePetRebirthNotEnoughMoney,		//宠物重生 金钱不足
		ePetRebirthIsBattle,			//宠物重生 宠物已经出战
		ePetRebirthFailed,				//宠物重生 失败
	}
}
