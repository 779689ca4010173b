namespace Game.Msg
{
	/// <summary>
	/// 宝石镶嵌结果
	/// </summary>
	public enum eGemPartResult
	{
		eGem_Insert_Success = 0,			// 宝石镶嵌成功
		eGem_Insert_No_Gems,				// 无宝石
		eGem_Insert_Less_Money,				// 金钱不足
		eGem_Insert_Part_Invalid,			// 装备插槽无效
		eGem_Insert_Socket_Invalid,			// 宝石插槽无效
		eGem_Insert_GemID_Invalid,			// 镶嵌的宝石无效
		eGem_Insert_GemType_Invalid,		// 镶嵌的宝石类型不正确
		eGem_Insert_GemNum_Limited,			// 装备已镶嵌该类型的宝石
		eGem_Insert_GemStatus_Invalid,		// 镶嵌的宝石装备上不能使用
		eGem_Pick_Success,					//摘取成功
		eGem_Pick_Failed,					//摘取失败
	}
}
