using Game;

namespace D
{
	// The other lineage's pet-bag unlock row: one row of the main table (Game.DataPetstorageUnlock).
	public class V
	{
		private readonly DataPetstorageUnlock row;

		public V(DataPetstorageUnlock row)
		{
			this.row = row;
		}

		// Price of the unlock.
		public int a() { return row.Price; }
	}

	// The other lineage's pet-bag unlock table, joined to Game.DataPetstorageUnlockManager.
	public class v
	{
		private static readonly v instance = new v();

		private v()
		{
		}

		public static v a() { return instance; }

		// Row for the count of bag slots bought so far, or null.
		public V A(int count)
		{
			DataPetstorageUnlock row = DataPetstorageUnlockManager.Instance.GetDataByCount(count);
			return row != null ? new V(row) : null;
		}
	}
}
