namespace Game.Msg
{
	public enum ePetSkillSocketType
	{
		ePetSocket_Invalid		= 0,		// 无效，宠物不为此条件打开孔
		ePetSocket_Attack		= 1,		// 攻击
		ePetSocket_Enhance		= 2,		// 增强
		ePetSocket_Assist		= 3,		// 辅助
		ePetSocket_Debuff		= 4,		// 减益
		ePetSocket_Recover		= 5,		// 恢复
		ePetSocket_Special		= 6,		// 特殊技能
	}

}
