namespace Game.Msg
{
	/// <summary>
	/// 杀人状态值枚举类型。
	/// </summary>
	public enum ePersonKillState
	{
		/// <summary>
		/// 正常状态。
		/// </summary>
		PersonKill_Normal = 0,
		/// <summary>
		/// 攻击者状态。
		/// </summary>
		PersonKill_Attacker,		//攻击者状态
		/// <summary>
		/// 杀人状态。
		/// </summary>
		PersonKill_Killer,		//杀人状态
	};
}
