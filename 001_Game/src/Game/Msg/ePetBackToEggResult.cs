namespace Game.Msg
{
	public enum ePetBackToEggResult
	{
		ePetBackToEggSuccess,		// - 宠物退化成功
		ePetBackToEggNotEnoughGold,	// - 消耗的元宝不足
		ePetBackToEggPackIsFull,	// - 蛋槽行囊已满
		ePetBackToEggPetIsBattle,	// - 宠物正在战斗
		ePetBackToEggPetIsLocked,	// - 宠物已锁定
		ePetBackToEggPetCanNotBeBack,	// - 目前状态，无法退化
	}
}
