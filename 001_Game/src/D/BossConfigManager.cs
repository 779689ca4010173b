using System.Collections.Generic;
using Game;

namespace D
{
	// The world bosses of the main DataWorldboss table, in table order.
	public class BossConfigManager
	{
		private static readonly BossConfigManager instance = new BossConfigManager();
		private readonly List<BossConfig> bosses = new List<BossConfig>();

		public static BossConfigManager Instance() { return instance; }

		public List<BossConfig> GetBosses()
		{
			List<DataWorldboss> rows = DataWorldbossManager.Instance.DataList;
			if (bosses.Count != rows.Count)
			{
				bosses.Clear();
				foreach (DataWorldboss row in rows)
				{
					bosses.Add(new BossConfig(row));
				}
			}
			return bosses;
		}

		public int GetBossCount() { return GetBosses().Count; }
	}
}
