// A team member as the other lineage's screens read it; Gameplay.TeamService fills it from Game.Team.
// The screens name the same values differently (the properties below).
namespace f
{
	public class FriendEntry
	{
		public uint PlayerId;
		public string strMemberName = string.Empty;
		public byte profession;
		public byte shLevel;
		public bool isOnline;
		public bool bIsFriend;
		public int hp;
		public int hpMax;
		public uint uiMapID;                              // line the member is on, 0 when unknown
		public uint uiMapInfoID;                          // map the member is on
		public byte headId;

		public uint playerId { get { return PlayerId; } set { PlayerId = value; } }
		public uint roleID { get { return PlayerId; } set { PlayerId = value; } }
		public uint uiPlayerID { get { return PlayerId; } set { PlayerId = value; } }
		public string szName { get { return strMemberName; } set { strMemberName = value; } }
		public uint iRangeGroup { get { return uiMapID; } set { uiMapID = value; } }
		public uint uiCurTitle { get { return uiMapInfoID; } set { uiMapInfoID = value; } }
		public string name { get { return strMemberName; } set { strMemberName = value; } }
		public string roleId { get { return PlayerId.ToString(); } }
		public byte proType { get { return profession; } set { profession = value; } }
		// Friend recommendations: a recommend id of 3 or less is a vocation, above it a player id.
		public uint m_odwRecommendId { get { return PlayerId; } set { PlayerId = value; } }
		public string m_ostrName { get { return strMemberName; } set { strMemberName = value; } }
		public byte m_osLevel { get { return shLevel; } set { shLevel = value; } }
		public byte m_oby8Vocation { get { return profession; } set { profession = value; } }
		public byte m_oby8HeadId { get { return headId; } set { headId = value; } }
		public byte sex;
		public uint iPlayerID { get { return PlayerId; } set { PlayerId = value; } }
		public string strName { get { return strMemberName; } set { strMemberName = value; } }
		public byte iSex { get { return sex; } set { sex = value; } }
	}
}
