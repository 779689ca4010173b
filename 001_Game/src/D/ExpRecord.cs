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

		// The experience that fills this level (the rest carries over into the next).
		public int GetMaxExp() { return row.Exp; }
		public int a() { return GetMaxExp(); }
	}
}
