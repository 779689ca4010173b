using System.Collections.Generic;

namespace Gameplay
{
	// A player asking to join my team, answered by role id.
	public class TeamApplication
	{
		public uint roleId;
		public string name = string.Empty;
		public int ApplyRoleClass;

		public string roleIdText { get { return roleId.ToString(); } }
	}

	// An invitation into another team (Game.Team.StrInvateJoinTeam), answered by the team's id.
	public class TeamInvitation
	{
		public uint captainId;
		public string captainRoleId = string.Empty;
		public List<global::f.FriendEntry> teammate = new List<global::f.FriendEntry>();
	}
}
