namespace Game.Msg {
	public enum eItemShopResult {
		eItemShopSucceed,			// - 购买成功
		eItemShopFailed,			// - 购买失败
		eItemShopLackMoney,			// - 玩家金钱不足
		eItemShopCanNotSell,		// - 该物品不可交易
		eItemShopBagFull,			// - 包裹已满
		eItemShopLackGive,			// - 玩家礼券不足
	}
}
