using System.Collections.Generic;

namespace D
{
	// The other lineage's table for item kind 5, the gems: the rows of the main gem table (equip\gem.csv), each with its
	// item's level and the equipment parts (InsertPos) it may be inlaid into.
	public class GemTable
	{
		private static readonly GemTable instance = new GemTable();

		private GemTable()
		{
		}

		public static GemTable Instance() { return instance; }

		public List<GemRow> GetAll()
		{
			List<GemRow> rows = new List<GemRow>();
			foreach (Game.DataGem gem in Game.DataGemManager.Instance.DataList)
			{
				Game.DataItem item = Game.DataItemManager.Instance.GetDataByID(gem.ItemID);
				rows.Add(new GemRow(gem.ItemID, item == null ? 0 : item.ItemLevel, gem.InsertPos));
			}
			return rows;
		}
	}
}
