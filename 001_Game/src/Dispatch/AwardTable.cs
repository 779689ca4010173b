using Game;

namespace Dispatch
{
	// The power-award steps: the main power-rank table (Game.DataPowerrank) by rank.
	public class AwardTable
	{
		private static readonly AwardTable instance = new AwardTable();

		private AwardTable()
		{
		}

		public static AwardTable GetInstance() { return instance; }

		public AwardEntry Get(int rank)
		{
			DataPowerrank row = DataPowerrankManager.Instance.GetDataByRank(rank);
			return row != null ? new AwardEntry(row) : null;
		}
	}

	// One power-rank step: the power it asks for and the items (with their counts) it rewards.
	public class AwardEntry
	{
		private readonly DataPowerrank row;
		private readonly int[] ids;
		private readonly int[] counts;

		public AwardEntry(DataPowerrank row)
		{
			this.row = row;
			ids = row.LvUpItemID ?? new int[0];
			counts = row.LvUpItemNum != null ? row.LvUpItemNum.ToArray() : new int[0];
		}

		public int[] GetAwardIds() { return ids; }
		public int[] GetAwardCounts() { return counts; }
		public int GetMaxValue() { return row.LvUpPower; }
	}
}
