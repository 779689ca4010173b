using System.Collections.Generic;

// The guild-battle lands. The main lineage sends no land data, so the list stays empty.
namespace App.Tiles
{
	internal sealed class LandManager
	{
		private static readonly LandManager instance = new LandManager();
		private readonly List<GuildBattleLandInfo> lands = new List<GuildBattleLandInfo>();

		public static LandManager singleton { get { return instance; } }

		// The lands of one camp (1 or 2), as a new list the caller may sort.
		public List<GuildBattleLandInfo> GetInfo(int camp)
		{
			return lands.FindAll(l => l.Index == camp);
		}

		public GuildBattleLandInfo GetInfoByIndex(int index)
		{
			return lands.Find(l => l.Index == index);
		}
	}
}
