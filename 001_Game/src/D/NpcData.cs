using System.Collections.Generic;
using Game;

namespace D
{
	// The other lineage's npc-list row: one row of the main npc table (Game.DataNpc).
	public class NpcData
	{
		private readonly DataNpc row;

		public NpcData(DataNpc row)
		{
			this.row = row;
		}

		// The npc's first type (1 landmark, 2 task, 3 function), 0 when it has none.
		public int a() { return row.NpcType != null && row.NpcType.Count > 0 ? row.NpcType[0] : 0; }
		public string b() { return row.NpcName; }
		public int A() { return row.NpcId; }
		// The id the npc lookups and navigation take.
		public int B() { return row.NpcId; }
		// Map id and position (x, z).
		public int c() { return row.NpcMapId; }
		public float D() { return row.NpcMapX; }
		public float d() { return row.NpcMapY; }
	}

	public class NpcDataManager
	{
		private static readonly NpcDataManager instance = new NpcDataManager();

		public static NpcDataManager a() { return instance; }

		// A new list of the npcs of one map (map 0 holds the entries shown on every map).
		public List<NpcData> d(int mapId)
		{
			List<NpcData> result = new List<NpcData>();
			foreach (DataNpc row in DataNpcManager.Instance.DataList)
			{
				if (row.NpcMapId == mapId)
				{
					result.Add(new NpcData(row));
				}
			}
			return result;
		}

		public NpcData A(int id)
		{
			DataNpc row = DataNpcManager.Instance.GetDataByNpcId(id);
			return row != null ? new NpcData(row) : null;
		}
	}
}
