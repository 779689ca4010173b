using System.Collections.Generic;
using Game;

namespace App.Configuration
{
	// World-map nodes built from the shipped worldmap rows.
	internal class WorldMapRegistry
	{
		private static readonly WorldMapRegistry instance = new WorldMapRegistry();
		private readonly List<WorldMapEntry> entries = new List<WorldMapEntry>();
		private List<DataWorldmap> source;

		public static WorldMapRegistry Instance()
		{
			return WorldMapRegistry.instance;
		}

		public List<WorldMapEntry> GetEntries()
		{
			List<DataWorldmap> rows = DataWorldmapManager.Instance.DataList;
			if (this.source != rows || this.entries.Count != rows.Count)
			{
				this.entries.Clear();
				foreach (DataWorldmap row in rows)
				{
					this.entries.Add(new WorldMapEntry(row));
				}
				this.source = rows;
			}
			return this.entries;
		}

		public WorldMapEntry GetEntry(int mapId)
		{
			return this.GetEntries().Find(e => e.GetMapId() == mapId);
		}
	}
}
