namespace Game.Msg
{
	/// <summary>
	/// 性别定义枚举值
	/// </summary>
	public enum enumSex
	{
		/// <summary>
		/// 男性别
		/// </summary>
		Sex_Male = 0,
		/// <summary>
		/// 女性别
		/// </summary>
		Sex_Female = 1,
		/// <summary>
		/// 性别最大数目
		/// </summary>
		Sex_Max = 2,
	}
}
