using Game;

namespace D
{
	// One world boss as the activity dialog reads it, over the main DataWorldboss row. The list slots these texts go
	// to are hidden, so the texts follow the row's text columns in order.
	public class BossConfig
	{
		private readonly DataWorldboss row;

		public BossConfig(DataWorldboss row)
		{
			this.row = row;
		}

		public int GetBossId() { return row.BossID; }

		// The boss's name: its monster's.
		public string GetName()
		{
			DataMonster monster = DataMonsterManager.Instance.GetDataByMonsterID(row.MonsterID);
			return monster != null ? monster.MonsterName : string.Empty;
		}

		public string GetDateText() { return row.DateText; }
		public string GetStartTime() { return row.StartTime; }
		public string GetShowTime() { return row.ShowTime; }

		// 0, 1 or 2: the boss kind.
		public int GetBossType() { return row.BossType; }
		public int GetLevelLimit() { return row.LevelLimit; }

		// Award item ids separated by ';'.
		public string GetRewardTips() { return row.RewardTips ?? string.Empty; }
		public string GetDescription() { return row.Description; }

		// Star icons of the boss row: the main row has no star column.
		public int GetStarCount() { return 0; }

		// Where the boss is fought: its ectype map; the row has no point, so the map's origin.
		public int GetEctypeId() { return row.EctypeID; }
		public float GetPosX() { return 0f; }
		public float GetPosZ() { return 0f; }
	}
}
