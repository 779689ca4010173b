using Game;

namespace D
{
	// Levels by number from the main level table (Game.DataLevelManager).
	public class ExpTableManager
	{
		private static readonly ExpTableManager instance = new ExpTableManager();

		public static ExpTableManager Instance() { return instance; }

		public ExpTable GetDataBy(int level)
		{
			DataLevel row = DataLevelManager.Instance.GetDataByLevel(level);
			return row != null ? new ExpTable(row) : null;
		}
	}
}
