using System.Collections.Generic;

namespace D
{
	// The other lineage's table for item kind 5, the gems: the rows of the main gem table (equip\gem.csv), each with its
	// item's level and the equipment parts (InsertPos) it may be inlaid into.
	public class TaskTable
	{
		private static readonly TaskTable instance = new TaskTable();

		private TaskTable()
		{
		}

		public static TaskTable Instance() { return instance; }

		public List<TaskRow> GetAll()
		{
			List<TaskRow> rows = new List<TaskRow>();
			foreach (Game.DataGem gem in Game.DataGemManager.Instance.DataList)
			{
				Game.DataItem item = Game.DataItemManager.Instance.GetDataByID(gem.ItemID);
				rows.Add(new TaskRow(gem.ItemID, item == null ? 0 : item.ItemLevel, gem.InsertPos));
			}
			return rows;
		}
	}
}
