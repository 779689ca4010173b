namespace Game.Msg
{
	public enum ePetRemoveResult
	{
		ePetRemoveSuccess		= 0,//宠物移除成功	
		ePetRemoveFailed		= 1,//宠物移除失败
		ePetRemoveIsEvoing		= 2,//宠物移除失败，宠物正在进化
		ePetRemoveIsBattle		= 3,//宠物移除失败，宠物正在出战
		ePetRemoveIsLocked		= 4,//宠物移除失败，宠物处于锁定状态
		ePetRemoveSuccessByUsed		= 5,//宠物已经到时间寿命

	}
}
