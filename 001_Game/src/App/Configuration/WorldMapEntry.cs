using Game;

namespace App.Configuration
{
	// One world-map node, answered from the shipped worldmap row.
	public class WorldMapEntry
	{
		private readonly DataWorldmap row;

		public WorldMapEntry(DataWorldmap row)
		{
			this.row = row;
		}

		public int A() { return this.row.MapId; }

		public string a() { return this.row.MapName; }

		// 1 = map page, 2 = dungeon page; cities and fields are maps.
		public int B() { return 1; }

		public int c() { return this.row.MapId; }

		// Maps entered from this node, by enter mode.
		public int[] I() { return new int[] { this.row.MapId }; }
	}
}
