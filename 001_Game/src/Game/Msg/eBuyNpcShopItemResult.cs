namespace Game.Msg
{
	/// <summary>
	/// 购买NPC特色商品结果
	/// </summary>
	public enum eBuyNpcShopItemResult
	{
		eBuyNpcShopItemSuccess = 0,
		eBuyNpcShopItemOutOfRange,			// - 商品序列号越界
		eBuyNpcShopItemBagIsFull,			// - 包裹已满
		eBuyNpcShopItemNotEnoughMoney,		// - 銀兩不足
		eBuyNpcShopItemNotEnoughGold,		// - 元宝不足
		eBuyNpcShopItemNotEnoughGive,		// - 礼券不足
		eBuyNpcShopItemNotEnoughItem,		// - 消耗品不足
		eBuyNpcShopItemOverNumLimit,		// - 超过购买数量上限
		eBuyNpcShopItemNotEnoughBattleValue,	//- 战功不足
	}
}
