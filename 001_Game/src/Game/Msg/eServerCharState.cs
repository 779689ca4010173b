namespace Game.Msg
{
	/// <summary>
	/// 玩家角色的状态设置常量值。
	/// </summary>
	public enum eServerCharState
	{
		/// <summary>
		/// 普通状态，可以自觉打完状态。
		/// </summary>
		eCharState_Normal = 0,	// 普通状态
		/// <summary>
		/// 死亡状态。
		/// </summary>
		eCharState_Death,		// 死亡状态
		/// <summary>
		/// 状态最大索引值。
		/// </summary>
		eCharState_Max,			// 状态最大索引值
	}
}
