namespace Game.Msg
{
	public enum eMagicBoxResult
	{
		eMagic_Box_Success			= 0,	// - 魔盒熔炼成功
		eMagic_Box_Failed			= 1,	// - 魔盒熔炼失败
		eMagic_Box_Not_Enough_Money  = 2,	// - 金钱不足
		eMagic_Box_No_Formula		= 3,	// - 没找到对应的类型与品质
		eMagic_Box_Not_Enough_Main	= 4,	// - 主宠物不存在或不能熔炼
		eMagic_Box_Not_Enough_Sub	= 5,	// - 副宠物不存在
		eMagic_Box_Bag_Is_Full		= 6,	// - 宠物背包已满
	}
}
