namespace Game.Msg
{
	/// <summary>
	/// 实体的类别定义枚举值
	/// </summary>
	public enum eClientCharType
	{
		/// <summary>
		/// 玩家角色
		/// </summary>
		eClientCharType_Player = 0,
		/// <summary>
		/// NPC
		/// </summary>
		eClientCharType_Npc,
		/// <summary>
		/// 怪物
		/// </summary>
		eClientCharType_Monster,
		/// <summary>
		/// 宠物
		/// </summary>
		eClientCharType_Pet,
		/// <summary>
		/// 机器人
		/// </summary>
		eClientCharType_Bot,
	}
}
