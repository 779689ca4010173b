using System.Collections.Generic;
using Game;
using Game.Logic;

namespace App.Configuration
{
	// One map as the foreign screens read it, answered from the shipped worldmap row.
	internal class MapInfo
	{
		private readonly DataWorldmap row;
		private readonly List<int> buildings = new List<int>();

		public MapInfo(DataWorldmap row)
		{
			this.row = row;
		}

		public int GetMapId() { return this.row.MapId; }

		public string GetMapName() { return this.row.MapName; }
		public string strTitle() { return GetMapName(); }

		// Map type: 0 city, 1 field.
		public int GetMapType() { return this.row.IsCity ? 0 : 1; }

		// Riding allowed: the worldmap row has no ride column, so every map allows it.
		public bool CanRide() { return true; }

		// Radar texture: named after the scene.
		public string GetRadarTexture() { return this.row.SceneName; }

		// Root (region) map: the row has no region column, so each map is its own root.
		public int GetRootMapId() { return this.row.MapId; }

		// Reached only through buildings: no such column in the row.
		public bool IsBuildingOnly() { return false; }

		public List<int> GetBuildings() { return this.buildings; }

		// World-map point and page of the map: 0 when the row shows none.
		public int GetWorldMapPoint() { return 0; }

		public int GetWorldMapPage() { return 0; }

		public float GetWorldFlyInX() { return this.row.WorldFlyInX; }

		public float GetWorldFlyInY() { return this.row.WorldFlyInY; }

		public int GetPkMode() { return this.row.PKType; }

		public bool IsGuildBattle()
		{
			DataBattleconfig config = GuildBattleArena.Instance.GuildBattleArenaConfig;
			return config != null && config.MapID == this.row.MapId;
		}
	}
}
