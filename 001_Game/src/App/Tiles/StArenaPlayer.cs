// One opponent row of the arena screen (ArenaManager.m_List_Role), built from the main lineage's match info.
namespace App.Tiles
{
	public class StArenaPlayer
	{
		public class Appearance
		{
			public byte gender;
			public ushort headId;
		}

		public uint uid;
		// Zero-based rank.
		public int forcesId;
		public string name;
		public uint vipLevel;
		public uint ability;
		public uint virtualCoin;
		public uint fashionId;
		public int faction;
		public Appearance appearance = new Appearance();
	}

	// One fight of the win-streak strip (ArenaManager.m_List_WinInfo).
	public class ArenaEntry
	{
		public bool success;
		// An opponent row of DlgArenaInfo: role id, rank, beaten already, real player, arena tier kind and grade.
		public uint playerUId;
		public uint rankTop;
		public bool ifWin;
		public bool pk;
		public int professionNameId;
		public int professionGradeId;
	}
}
