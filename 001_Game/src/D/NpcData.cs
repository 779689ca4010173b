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
		public int GetNpcType() { return row.NpcType != null && row.NpcType.Count > 0 ? row.NpcType[0] : 0; }
		public string GetName() { return row.NpcName; }
		public int GetId() { return row.NpcId; }
		// The id the npc lookups and navigation take.
		public int GetTargetId() { return row.NpcId; }
		// Map id and position (x, z).
		public int GetMapId() { return row.NpcMapId; }
		public float GetMapX() { return row.NpcMapX; }
		public float GetMapZ() { return row.NpcMapY; }
	}

	public class NpcDataManager
	{
		private static readonly NpcDataManager instance = new NpcDataManager();

		public static NpcDataManager Instance() { return instance; }

		// A new list of the npcs of one map (map 0 holds the entries shown on every map).
		public List<NpcData> GetNpcsOfMap(int mapId)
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

		public NpcData GetNpcData(int id)
		{
			DataNpc row = DataNpcManager.Instance.GetDataByNpcId(id);
			return row != null ? new NpcData(row) : null;
		}
	}
}
