// A team member as the other lineage's screens read it; Gameplay.TeamService fills it from Game.Team.
namespace f
{
	public class FriendEntry
	{
		public uint PlayerId;
		public uint playerId;
		public uint roleID;
		public string strMemberName = string.Empty;
		public byte profession;
		public bool isOnline;
		public int hp;
		public int hpMax;
		public uint uiMapID;
		public uint uiMapInfoID;
	}
}
