using Game;

namespace D
{
	// The other lineage's npc lookup by id, read from the main DataNpcManager.
	public class NpcDatabase
	{
		private static readonly NpcDatabase instance = new NpcDatabase();

		public static NpcDatabase Instance() { return instance; }
		public static NpcDatabase a() { return instance; }
		public static NpcDatabase GetInstance() { return instance; }

		public NpcEntry Get(int id)
		{
			DataNpc row = DataNpcManager.Instance.GetDataByNpcId(id);
			return row != null ? new NpcEntry(row) : null;
		}

		public NpcEntry A(int id) { return Get(id); }
		public NpcEntry Find(int id) { return Get(id); }
		public NpcEntry GetInfoByID(int id) { return Get(id); }

		// A map's entry (its name), from the worldmap rows; null for an unknown map.
		public NpcEntry FindOtherMapItem(int mapId)
		{
			App.Configuration.MapInfo map = App.Configuration.MapInfoManager.Instance().GetMapInfo(mapId);
			return map != null ? new NpcEntry(map) : null;
		}
	}

	public class NpcEntry
	{
		private readonly DataNpc row;
		private readonly string mapName;

		public NpcEntry(DataNpc row)
		{
			this.row = row;
		}

		internal NpcEntry(App.Configuration.MapInfo map)
		{
			this.mapName = map.GetMapName();
		}

		public string Name() { return row != null ? row.NpcName : mapName; }
		// Where it stands (GameContext walks in front of it): map id, x, z and facing in degrees.
		public int GetMapId() { return row.NpcMapId; }
		public float GetMapX() { return row.NpcMapX; }
		public float GetMapZ() { return row.NpcMapY; }
		public float GetFacing() { return row.NpcDir; }
		// Its head icon, as the npc list shows it.
		public string E() { return row.TargetHead.ToString(); }
		public string GetHead() { return E(); }
		// The id to walk to (GameContext.NavigateToTarget in Building mode looks it up here again).
		public int GetTargetId() { return row.NpcId; }
	}
}
