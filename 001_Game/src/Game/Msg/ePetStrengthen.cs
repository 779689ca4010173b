namespace Game.Msg
{
	public enum ePetStrengthen
	{
		ePetStrengthenSuccess,		// - 宠物强化成功
		ePetStrengthenExtraSuccess,	// - 宠物强化成功，且随机到了附加值
		ePetStrengthenPetIsBattle,	// - 宠物处于战斗状态
		ePetStrengthenNotEnoughMoney,//{ - 金钱不足（要扣的是绑定金币）
		ePetStrengthenNotEnoughCommon,//{ - 不足3个抚慰丹Ⅰ
		ePetStrengthenNotEnoughEnsure,//{ - 不足12个抚慰丹Ⅱ
		ePetStrengthenCommonFailed,	// - 宠物强化操作未成功
		ePetStrengthenEnsureFailed,	// - 宠物强化操作未成功
	}
}
