using System.Collections.Generic;
using Game;

namespace D
{
	// The other lineage's holy-equipment table (item kind 10), joined to the main one: rows come from Game.DataHolyequipManager.
	public class HolyEquipTable
	{
		private static readonly HolyEquipTable instance = new HolyEquipTable();

		private HolyEquipTable()
		{
		}

		public static HolyEquipTable Instance() { return instance; }

		public List<HolyEquipRow> GetAll()
		{
			List<HolyEquipRow> result = new List<HolyEquipRow>();
			foreach (DataHolyequip row in DataHolyequipManager.Instance.DataList)
			{
				result.Add(new HolyEquipRow(row));
			}
			return result;
		}
	}
}
