using System.Collections.Generic;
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

		// City icon; the dungeon icon never shows, as every node is a map page.
		public bool b() { return this.row.IsCity; }
		public bool C() { return this.B() == 2; }

		// Whether the node offers the activity dialog's Auto button; the row has no such column: neutral, none.
		public bool j() { return false; }

		// Level range and the level above which no runs are counted: the row has no level columns.
		public int D() { return 0; }
		public int d() { return int.MaxValue; }
		public int K() { return 0; }

		// Dungeon id and its difficulty text: none on a map node.
		public int i() { return 0; }
		public string J() { return string.Empty; }

		// Description: the row has none.
		public string h() { return string.Empty; }

		// Enter modes, parallel to I(): name, icon, level, open and close time (empty: always open).
		public List<string> E() { return new List<string> { this.row.MapName }; }
		public int[] H() { return new int[] { 0 }; }
		public int[] e() { return new int[] { 0 }; }
		public string[] G() { return new string[] { string.Empty }; }
		public string[] g() { return new string[] { string.Empty }; }
	}
}
