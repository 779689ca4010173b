using Game;

namespace D
{
	// Player levels by number from the main level table (Game.DataLevelManager).
	public class PlayerExpTable
	{
		private static readonly PlayerExpTable instance = new PlayerExpTable();

		public static PlayerExpTable Instance() { return instance; }
		public static PlayerExpTable a() { return instance; }

		public ExpRecord GetPlayerLevelExp(int level)
		{
			DataLevel row = DataLevelManager.Instance.GetDataByLevel(level);
			return row != null ? new ExpRecord(row) : null;
		}

		public ExpRecord A(int level) { return GetPlayerLevelExp(level); }
	}
}
