namespace Game.Msg
{
	public enum ePetPatchSkill
	{	// 处理了镶嵌技能的结果
		ePatchSkillSuccess,					// - 技能镶嵌成功
		ePatchSkillPetIsBattle,				// - 技能镶嵌失败，宠物正出战
		ePatchSkillPetIsLocked,				// - 技能镶嵌失败，宠物已锁定
		ePatchSkillHaveSkill,				// - 技能镶嵌失败，宠物学习了该技能
		ePatchSkillHighLevelExist,			// - 技能镶嵌失败，存在更高等级的技能请求
		ePatchSkillSocketInvalid,			// - 技能镶嵌失败，技能格不存在
		ePatchSkillWrongType,				// - 技能镶嵌失败，该物品无法装入技能格
		ePatchSkillPetLevelNotEnough,		// - 技能镶嵌失败，宠物等级不足
		ePatchSkillNotEnoughMoney,			// - 镶嵌金钱不足
	}
}
