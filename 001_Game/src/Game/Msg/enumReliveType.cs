namespace Game.Msg
{
	/// <summary>
	/// 角色复活方式枚举类型
	/// </summary>
	public enum enumReliveType
	{
		/// <summary>
		/// 普通复活类型（以复活点为复活坐标）
		/// </summary>
		eNormalRelive =	0,
		/// <summary>
		/// 神行复活类型（已死亡坐标为复活坐标）
		/// </summary>
		ePerfectRelive,
		/// <summary>
		/// 各各他复活类型（以复活卷轴单方复活坐标）
		/// </summary>
		eGolgothaRelive,
	};
}
