namespace Game.Msg
{
	public enum enumItemType
	{
		ITEMTYPE_OTHER =	0,	// - 其他
		ITEMTYPE_EQUIP =	1,	// - 装备
		ITEMTYPE_TASK =		2,	// - 任务道具
		ITEMTYPE_RESTORE =	3,	// - 恢复道具
		ITEMTYPE_CRYSTAL =	4,	// - 属性水晶
		ITEMTYPE_GEM =		5,	// - 宝石
		ITEMTYPE_CHARM =	6,	// - 符印
		ITEMTYPE_MATERIAL =	7,	// - 合成材料
		ITEMTYPE_DIAMONDVIP = 8,// - 彩钻VIP
		ITEMTYPE_BOOK =		9,	// - 技能书
		ITEMTYPE_PET =		10,	// - 宠物栏类型
		ITEMTYPE_MAX,			// - 未使用（类型总数）
		// Item kinds the tip code names; the common, gem and holy ones are the item table's type numbers that
		// Item.ItemType holds (ClientConstant.ItemTypeName).
		CommonItemType = 3,
		EquipItemType = ITEMTYPE_EQUIP,
		GemItemType = 2,
		PetEquipItemType = 12,
		PetLotteryTicket = 13,
		VoucherItemType = 14,
		FashionType = 15,
		HolyEquipType = 10,
	} ;

}
