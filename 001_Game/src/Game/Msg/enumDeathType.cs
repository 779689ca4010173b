namespace Game.Msg
{
	/// <summary>
	/// 角色死亡后返回的方式
	/// </summary>
	public enum enumDeathType
	{
		ePkDeath			= 0,		// PK死亡
		eMosterDeath		= 1,		// 被怪物杀死
		eSystemDeath		= 2,		// 系统死亡：如地图塌陷什么的...
	}
}
