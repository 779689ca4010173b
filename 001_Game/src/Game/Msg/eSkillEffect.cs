namespace Game.Msg
{
	public enum eSkillEffect
	{
		eSkillEffect_AOENum = 1,		// AOE数量
		eSkillEffect_ColdDown = 2,		// 冷却时间
		eSkillEffect_PerpareTime = 3,	// 吟唱时长
		eSkillEffect_Range = 4,			// 技能距离（每1000 提升 1 格距离）
		eSkillEffect_TargetRange = 5,	// 杀伤范围（每1000 提升 1 格范围）
		eSkillEffect_Formula = 6,		// 公式（提升公式威力）
	}
}
