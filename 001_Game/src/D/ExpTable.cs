using Game;

namespace D
{
	// One level of the main level table (Game.DataLevel) as the pet screen reads it.
	public class ExpTable
	{
		private readonly DataLevel row;

		public ExpTable(DataLevel row)
		{
			this.row = row;
		}

		public int GetLevel() { return row.Level; }

		// The main level table has no experience column: no level states an amount to reach.
		public int GetExp() { return 0; }
	}
}
