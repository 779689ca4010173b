using System.Collections.Generic;
using Game;

namespace D
{
	// Pet-strengthen levels, read from the main table (Game.DataPetstrengthenManager) in its order.
	public class IntensifyDataManager
	{
		private static readonly IntensifyDataManager instance = new IntensifyDataManager();

		public static IntensifyDataManager a() { return instance; }
		public static IntensifyDataManager Instance() { return instance; }

		public List<IntensifyData> GetAll()
		{
			List<IntensifyData> result = new List<IntensifyData>();
			foreach (DataPetstrengthen row in DataPetstrengthenManager.Instance.DataList)
			{
				result.Add(new IntensifyData(row));
			}
			return result;
		}

		public IntensifyData A(int level)
		{
			DataPetstrengthen row = DataPetstrengthenManager.Instance.GetDataByLevel(level);
			return row != null ? new IntensifyData(row) : null;
		}

		public IntensifyData GetDataBy(int level) { return A(level); }
	}
}
