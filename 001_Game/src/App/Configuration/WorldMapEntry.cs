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

		public int GetMapId() { return this.row.MapId; }

		public string GetMapName() { return this.row.MapName; }

		// 1 = map page, 2 = dungeon page; cities and fields are maps.
		public int GetPageType() { return 1; }


		// Maps entered from this node, by enter mode.
		public int[] GetEnterMapIds() { return new int[] { this.row.MapId }; }

		// City icon; the dungeon icon never shows, as every node is a map page.
		public bool IsCity() { return this.row.IsCity; }
		public bool IsDungeonPage() { return this.GetPageType() == 2; }

		// Whether the node offers the activity dialog's Auto button; the row has no such column: neutral, none.
		public bool HasAutoButton() { return false; }

		// Level range and the level above which no runs are counted: the row has no level columns.
		public int GetMinLevel() { return 0; }
		public int GetMaxLevel() { return int.MaxValue; }
		public int K() { return 0; }

		// Dungeon id and its difficulty text: none on a map node.
		public int GetDungeonId() { return 0; }
		public string GetDifficultyText() { return string.Empty; }

		// Description: the row has none.
		public string GetDescription() { return string.Empty; }

		// Enter modes, parallel to GetEnterMapIds(): name, icon, level, open and close time (empty: always open).
		public List<string> GetEnterNames() { return new List<string> { this.row.MapName }; }
		public int[] GetEnterIcons() { return new int[] { 0 }; }
		public int[] GetEnterLevels() { return new int[] { 0 }; }
		public string[] GetOpenTimes() { return new string[] { string.Empty }; }
		public string[] GetCloseTimes() { return new string[] { string.Empty }; }
	}
}
