using System.Collections.Generic;
using Game;

namespace D
{
	// The other lineage's holy-equipment table (item kind 10), joined to the main one: rows come from Game.DataHolyequipManager.
	public class MilestoneTable
	{
		private static readonly MilestoneTable instance = new MilestoneTable();

		private MilestoneTable()
		{
		}

		public static MilestoneTable Instance() { return instance; }

		public List<MilestoneRow> GetAll()
		{
			List<MilestoneRow> result = new List<MilestoneRow>();
			foreach (DataHolyequip row in DataHolyequipManager.Instance.DataList)
			{
				result.Add(new MilestoneRow(row));
			}
			return result;
		}
	}
}
