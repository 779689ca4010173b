using Game;

namespace D
{
	// One row of the main holy-equipment table (Game.DataHolyequip); it joins to its item by its own id.
	public class MilestoneRow
	{
		private readonly DataHolyequip row;

		public MilestoneRow(DataHolyequip row)
		{
			this.row = row;
		}

		public int GetAttrId() { return row.ID; }
	}
}
