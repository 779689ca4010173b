using System.Collections.Generic;
using Game;

namespace Records
{
	// The other lineage's charm record: one row of the main charm table (Game.DataCharm).
	public class CharmRecord
	{
		private readonly DataCharm row;

		public CharmRecord(DataCharm row)
		{
			this.row = row;
		}

		// Item definition id of the charm.
		public int GetItemId() { return row.ID; }
	}

	// The other lineage's charm table, joined to the main one: rows come from Game.DataCharmManager.
	public class CharmTable
	{
		private static readonly CharmTable instance = new CharmTable();

		private CharmTable()
		{
		}

		public static CharmTable Instance() { return instance; }

		// Every charm of one charm type.
		public List<CharmRecord> GetCharmsByType(int charmType)
		{
			List<CharmRecord> list = new List<CharmRecord>();
			foreach (DataCharm row in DataCharmManager.Instance.GetDataListByCharmType(charmType))
			{
				list.Add(new CharmRecord(row));
			}
			return list;
		}
	}
}
