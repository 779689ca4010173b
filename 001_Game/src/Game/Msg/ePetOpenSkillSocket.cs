namespace Game.Msg
{
	public enum ePetOpenSkillSocket
	{	// 处理宠物开孔之后，返回的处理结果枚举
		eOpenSkillSocketSuccess,			// - 开孔成功
		eOpenSkillSocketPetIsBattle,		// - 宠物在战斗中
		eOpenSkillSocketNotEnoughMaterial,	// - 开孔材料不足
		eOpenSkillSocketNotEnoughMoney,		// - 铜钱不足
		eOpenSkillSocketIsOpened,			// - 等级开孔，但已开启过
	}
}
