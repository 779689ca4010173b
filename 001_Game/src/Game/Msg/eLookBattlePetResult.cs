namespace Game.Msg
{
	public enum eLookBattlePetResult
	{
		eLookPetInfoSuccess,					//成功获取战宠
		eLookPetInfoPlayerOffLine,				//玩家已经离线
		eLookPetInfoNoPetInBattle,				//无出战宠物
		eLookPetInfoPetNoExist,					//宠物不存在
	}
}
