using System.Collections.Generic;

namespace a
{
	// The mount configs by id. The main lineage ships no mount table, so it stays empty.
	internal sealed class ConfigManager
	{
		private static readonly ConfigManager instance = new ConfigManager();
		private readonly Dictionary<int, RideConfig> rides = new Dictionary<int, RideConfig>();

		public static ConfigManager Instance { get { return instance; } }
		public static ConfigManager GetInstance() { return instance; }

		public RideConfig GetRideData(int id)
		{
			RideConfig config;
			return rides.TryGetValue(id, out config) ? config : null;
		}

		public RideConfig FindRideData(int id) { return GetRideData(id); }
		public RideConfig TryGet(int id) { return GetRideData(id); }

		public RideConfig GetRideDataByStarLv(int starLv)
		{
			foreach (RideConfig config in rides.Values)
			{
				if (config.GetStarLv() == starLv)
				{
					return config;
				}
			}
			return null;
		}
	}
}
