namespace Game.Msg
{
	public enum eSetPetRebirthResult
	{
		eSetPetReirthResultOld,//宠物重生成功 原始值
		eSetPetReirthResultNew,//宠物重生 生成新值
	}
}
