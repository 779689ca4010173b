namespace Game.Msg
{
	public enum eBuyDayCommodityResult
	{
		eBuyDayCommoditySuccess = 0,	// - 购买成功
		eBuyDayCommodityFailed,			// - 购买失败
		eBuyDayCommodityHaveBought,		// - 已购买过
		eBuyDayCommodityOutOfData,		// - 无此商品
		eBuyDayCommodityNotEnoughGold,	// - 玩家元宝不足
		eBuyDayCommodityBagIsFull,		// - 玩家包裹已满
	}
}
