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

		public int A() { return row.BossID; }

		// The boss's name: its monster's.
		public string a()
		{
			DataMonster monster = DataMonsterManager.Instance.GetDataByMonsterID(row.MonsterID);
			return monster != null ? monster.MonsterName : string.Empty;
		}

		public string B() { return row.DateText; }
		public string D() { return row.StartTime; }
		public string d() { return row.ShowTime; }

		// 0, 1 or 2: the boss kind.
		public int c() { return row.BossType; }
		public int cla() { return row.LevelLimit; }

		// Award item ids separated by ';'.
		public string f() { return row.RewardTips ?? string.Empty; }
		public string G() { return row.Description; }

		// Star icons of the boss row: the main row has no star column.
		public int b() { return 0; }

		// Where the boss is fought: its ectype map; the row has no point, so the map's origin.
		public int E() { return row.EctypeID; }
		public float e() { return 0f; }
		public float F() { return 0f; }
	}
}
