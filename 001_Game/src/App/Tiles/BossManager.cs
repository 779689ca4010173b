// The other lineage's guild boss list, read over the main guild boss table (Game.DataGuildbossinfoManager).
using System.Collections.Generic;

namespace App.Tiles
{
	internal sealed class BossInfo
	{
		private readonly Game.DataGuildbossinfo row;

		public BossInfo(Game.DataGuildbossinfo row) { this.row = row; }

		public int BossID() { return row.BossID; }

		public string BossName()
		{
			Game.DataMonster monster = Game.DataMonsterManager.Instance.GetDataByMonsterID(row.BossID);
			return monster != null ? monster.MonsterName : string.Empty;
		}

		// The guild boss table has no columns for these; they read as none.
		public int Honor() { return 0; }
		public int GuildMoney() { return 0; }
		public int Prize1() { return 0; }
		public int Prize2() { return 0; }
		public int Prize3() { return 0; }
		public int ChallengePrice() { return 0; }
		public int MinLevel() { return 0; }
		public int ResNum() { return 0; }
		public float ModelRatio() { return 1f; }
	}

	internal sealed class BossManager
	{
		private static readonly BossManager instance = new BossManager();
		private readonly List<BossInfo> config = new List<BossInfo>();
		private List<Game.DataGuildbossinfo> source;

		public static BossManager Instance() { return instance; }

		// Rebuilt whenever the table has been reloaded.
		public List<BossInfo> ConfigInfo()
		{
			List<Game.DataGuildbossinfo> rows = Game.DataGuildbossinfoManager.Instance.DataList;
			if (source != rows || config.Count != rows.Count)
			{
				source = rows;
				config.Clear();
				foreach (Game.DataGuildbossinfo row in rows)
				{
					config.Add(new BossInfo(row));
				}
			}
			return config;
		}

		public BossInfo GetBossByID(int bossId)
		{
			return ConfigInfo().Find(info => info.BossID() == bossId);
		}
	}
}
