namespace Game.Msg
{
	/// <summary>
	/// 每个宠物孔位使用状态
	/// </summary>
	public enum eSocketStatus
	{
		/// <summary>
		/// 默认状态
		/// </summary>
		SOCKET_INVALID = 0,
		/// <summary>
		/// 孔位空闲
		/// </summary>
		SOCKET_EMPTY = 1,
		/// <summary>
		/// 孔位插入了宝石
		/// </summary>
		SOCKET_INSET = 2,
	}
}
