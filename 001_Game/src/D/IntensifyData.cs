using System.Collections.Generic;
using Game;

namespace D
{
	// One pet-strengthen level of the main table (Game.DataPetstrengthen) under the short names its callers use.
	public class IntensifyData
	{
		private readonly DataPetstrengthen row;

		public IntensifyData(DataPetstrengthen row)
		{
			this.row = row;
		}

		public int GetLevel() { return row.Level; }

		// Money the level costs.
		public uint GetMoney() { return row.Money; }

		// Normal material: item ids and count; floor (ensured) material: item ids and count.
		public List<int> GetCommonItemIds() { return row.CommonItemID; }
		public int GetCommonNum() { return row.CommonNum; }
		public List<int> GetEnsureItemIds() { return row.EnsureItemID; }
		public int GetEnsureNum() { return row.EnsureNum; }

		// The main table has no bonus-percent, failure-count or success-rate columns.
		public float a() { return 0f; }
		public float GetPercent() { return a(); }
		public int GetFailureCount() { return 0; }
		public int GetSuccessRate() { return 0; }
	}
}
