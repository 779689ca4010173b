namespace Game.Msg
{
	/// <summary>
	/// Npc出售物品花费类型
	/// </summary>
	public enum eNpcSaleItemCostType
	{
		/// <summary>
		/// 花费 金钱
		/// </summary>
		eNpcSaleItemCostByMoney = 0,
		/// <summary>
		/// 花费礼券
		/// </summary>
		eNpcSaleItemCostByGive = 1,
		/// <summary>
		/// 花费元宝
		/// </summary>
		eNpcSaleItemCostByGold = 2,
		/// <summary>
		/// 花费道具
		/// </summary>
		eNpcSaleItemCostByItem = 3,
		/// <summary>
		/// 竞技场离线积分
		/// </summary>
		eNpcSaleItemCostByArenaOffLineSorce = 4,
	}

}
