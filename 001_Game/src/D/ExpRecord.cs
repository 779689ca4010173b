using Game;

namespace D
{
	// One player level of the main level table (Game.DataLevel) as the me-panel reads it.
	public class ExpRecord
	{
		private readonly DataLevel row;

		public ExpRecord(DataLevel row)
		{
			this.row = row;
		}

		// The main level table has no experience column: no level states an amount to reach.
		public int GetMaxExp() { return 0; }
		public int a() { return GetMaxExp(); }
	}
}
