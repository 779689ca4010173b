using Game;

namespace D
{
	// One row of the main holy-equipment table (Game.DataHolyequip); it joins to its item by its own id.
	public class HolyEquipRow
	{
		private readonly DataHolyequip row;

		public HolyEquipRow(DataHolyequip row)
		{
			this.row = row;
		}

		public int GetAttrId() { return row.ID; }

		// The holy-equipment table has no star-up energy or fatigue columns.
		public int StarUpEnergy() { return 0; }
		public int StarUpFatigue() { return 0; }
	}
}
