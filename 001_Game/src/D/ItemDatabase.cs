using Game;

namespace D
{
	// The other lineage's npc lookup by id, read from the main DataNpcManager.
	public class ItemDatabase
	{
		private static readonly ItemDatabase instance = new ItemDatabase();

		public static ItemDatabase Instance() { return instance; }
		public static ItemDatabase a() { return instance; }
		public static ItemDatabase GetInstance() { return instance; }

		public ItemData Get(int id)
		{
			DataNpc row = DataNpcManager.Instance.GetDataByNpcId(id);
			return row != null ? new ItemData(row) : null;
		}

		public ItemData A(int id) { return Get(id); }
		public ItemData Find(int id) { return Get(id); }
		public ItemData GetInfoByID(int id) { return Get(id); }

		// A map's entry (its name), from the worldmap rows; null for an unknown map.
		public ItemData FindOtherMapItem(int mapId)
		{
			App.Configuration.MapInfo map = App.Configuration.MapInfoManager.Instance().GetMapInfo(mapId);
			return map != null ? new ItemData(map) : null;
		}
	}

	public class ItemData
	{
		private readonly DataNpc row;
		private readonly string mapName;

		public ItemData(DataNpc row)
		{
			this.row = row;
		}

		internal ItemData(App.Configuration.MapInfo map)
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
