using Game;

namespace App.Configuration
{
	// Map lookups over the shipped worldmap rows (DataWorldmapManager).
	internal class MapInfoManager
	{
		private static readonly MapInfoManager instance = new MapInfoManager();

		public static MapInfoManager Instance()
		{
			return MapInfoManager.instance;
		}

		public static MapInfoManager GetSingleton() { return MapInfoManager.instance; }

		public MapInfo GetTableItem(int mapId) { return GetMapInfo(mapId); }

		public MapInfo GetMapInfo(int mapId)
		{
			DataWorldmap row = DataWorldmapManager.Instance.GetDataByMapId(mapId);
			if (row == null)
			{
				return null;
			}
			return new MapInfo(row);
		}
	}
}
