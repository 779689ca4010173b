namespace Game.Msg
{
	/// <summary>
	/// 队伍成员离开队伍原因
	/// </summary>
	public enum eLeaveTeam
	{
		/// <summary>
		/// 主动离开队伍
		/// </summary>
		eLeaveTeamSelf = 0,
		/// <summary>
		/// 被队长开除队伍
		/// </summary>
		eLeaveTeamExpel = 1,
	}
}
