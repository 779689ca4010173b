using Game;

namespace D
{
	// The other lineage's pet-bag unlock row: one row of the main table (Game.DataPetstorageUnlock).
	public class PetBagUnlockRow
	{
		private readonly DataPetstorageUnlock row;

		public PetBagUnlockRow(DataPetstorageUnlock row)
		{
			this.row = row;
		}

		// Price of the unlock.
		public int GetPrice() { return row.Price; }
	}

	// The other lineage's pet-bag unlock table, joined to Game.DataPetstorageUnlockManager.
	public class PetBagUnlockTable
	{
		private static readonly PetBagUnlockTable instance = new PetBagUnlockTable();

		private PetBagUnlockTable()
		{
		}

		public static PetBagUnlockTable Instance() { return instance; }

		// Row for the count of bag slots bought so far, or null.
		public PetBagUnlockRow GetRow(int count)
		{
			DataPetstorageUnlock row = DataPetstorageUnlockManager.Instance.GetDataByCount(count);
			return row != null ? new PetBagUnlockRow(row) : null;
		}
	}
}
