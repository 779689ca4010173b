using System.Collections.Generic;
using Game;

namespace Records
{
	// The other lineage's charm record: one row of the main charm table (Game.DataCharm).
	public class C
	{
		private readonly DataCharm row;

		public C(DataCharm row)
		{
			this.row = row;
		}

		// Item definition id of the charm.
		public int A() { return row.ID; }
	}

	// The other lineage's charm table, joined to the main one: rows come from Game.DataCharmManager.
	public class c
	{
		private static readonly c instance = new c();

		private c()
		{
		}

		public static c a() { return instance; }

		// Every charm of one charm type.
		public List<C> byz(int charmType)
		{
			List<C> list = new List<C>();
			foreach (DataCharm row in DataCharmManager.Instance.GetDataListByCharmType(charmType))
			{
				list.Add(new C(row));
			}
			return list;
		}
	}
}
