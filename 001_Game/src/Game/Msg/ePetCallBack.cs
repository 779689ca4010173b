namespace Game.Msg
{
	public enum ePetCallBack
	{
		eCallBackMasterDead = 0x00,	// - 宠物召回，因为主人已死亡
		eCallBackPetDead,			// - 宠物召回, 因为宠物已死亡
		eCallBackAndSetBattleOther,	// - 宠物召回, 因为设置了出战宠物
		eCallBackToRest,			// - 宠物召回, 玩家召回休息的宠物
	}

}
