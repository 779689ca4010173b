namespace Game.Msg
{
	/// <summary>普通副本奖励索引项
	/// </summary>
	public enum eEctypeExtraAwardIndex
	{
		///<summary>　<para>普通奖励索引
		///</para></summary>
		eCommonAwardIndex = 0,
		///<summary>　<para>月卡玩家奖励索引
		///</para></summary>
		ePtVIPAwardIndex = 1,
	}

	/// <summary>普通副本奖励领取结果
	/// </summary>
	public enum eEctypeExtraAwardResult
	{
		///<summary>　<para>普通奖励领取成功
		///</para></summary>
		eCommonAwardResult_Success = 0,
		///<summary>　<para>月卡玩家奖励领取成功
		///</para></summary>
		ePtVIPAwardResult_Success = 1,
		///<summary>　<para>已经领取过
		///</para></summary>
		eExtraAward_IsAllReadyFetch = 2,
		///<summary>　<para>元宝不足
		///</para></summary>
		eExtraAward_NotEnoughGold = 3,
		///<summary>　<para>非月卡会员
		///</para></summary>
		eExtraAward_IsNotPtVIP = 4,
	}
}
