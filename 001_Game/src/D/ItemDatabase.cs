using Game;

namespace D
{
	// The other lineage's npc lookup by id, read from the main DataNpcManager.
	public class ItemDatabase
	{
		private static readonly ItemDatabase instance = new ItemDatabase();

		public static ItemDatabase Instance() { return instance; }

		public ItemData Get(int id)
		{
			DataNpc row = DataNpcManager.Instance.GetDataByNpcId(id);
			return row != null ? new ItemData(row) : null;
		}
	}

	public class ItemData
	{
		private readonly DataNpc row;

		public ItemData(DataNpc row)
		{
			this.row = row;
		}

		public string Name() { return row.NpcName; }
	}
}
