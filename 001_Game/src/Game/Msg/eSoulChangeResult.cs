namespace Game.Msg
{
	public enum eSoulChangeResult
	{
		eSoul_UpGrade_Success,			// 进阶 成功
		eSoul_UpGrade_Failed,			// 进阶 失败
		eSoul_Inherit_Success,			// 传承 成功
		eSoul_Inherit_Failed,			// 传承 失败
		eSoul_Change_Not_Enough_Money,	// 金钱不足
		eSoul_Index_Invalid,			// 仙灵索引值无效
		eSoul_Equip_Invalid,			// 无可用的装备
		eSoul_Equip_Part_Invalid,		// 该装备部位无效
		eSoul_Class_Invalid,			// 装备品级无效
		eSoul_Equip_Level_Invalid,		// 装备等级无效
		eSoul_Max_Level,				// 养成仙灵已达满级
		eSoul_Bag_State_Invalid,		// 背包状态不允许操作
		eSoul_Spirit_Is_Not_Enough,		// 装备精魄不足
	};
}
