using Game;

namespace D
{
	// Player levels by number from the main level table (Game.DataLevelManager).
	public class ExpTable2
	{
		private static readonly ExpTable2 instance = new ExpTable2();

		public static ExpTable2 Instance() { return instance; }
		public static ExpTable2 a() { return instance; }

		public ExpRecord GetPlayerLevelExp(int level)
		{
			DataLevel row = DataLevelManager.Instance.GetDataByLevel(level);
			return row != null ? new ExpRecord(row) : null;
		}

		public ExpRecord A(int level) { return GetPlayerLevelExp(level); }
	}
}
