using System.Collections.Generic;

namespace D
{
	// The elements of each map. The main data has no map element table, so it holds no rows.
	public class MapElementTable
	{
		private static readonly MapElementTable instance = new MapElementTable();

		private readonly Dictionary<int, List<MapElement>> elementsByMap = new Dictionary<int, List<MapElement>>();

		private MapElementTable()
		{
		}

		public static MapElementTable Instance() { return instance; }

		public List<MapElement> GetElements(int mapId)
		{
			List<MapElement> elements;
			return elementsByMap.TryGetValue(mapId, out elements) ? elements : null;
		}
	}
}
