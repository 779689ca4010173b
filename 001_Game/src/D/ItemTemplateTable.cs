using System.Collections.Generic;
using Game;

namespace D
{
	// The other lineage's item table, joined to the main one: rows come from Game.DataItemManager (the shipped pack).
	public class ItemTemplateTable
	{
		private static readonly ItemTemplateTable instance = new ItemTemplateTable();

		private ItemTemplateTable()
		{
		}

		public static ItemTemplateTable Instance() { return instance; }
		public static ItemTemplateTable GetInstance() { return instance; }
		public static ItemTemplateTable a() { return instance; }
		public ItemTemplateRow A(int id) { return GetItemData(id); }

		public List<ItemTemplateRow> GetAll()
		{
			List<ItemTemplateRow> result = new List<ItemTemplateRow>();
			foreach (DataItem row in DataItemManager.Instance.DataList)
			{
				result.Add(new ItemTemplateRow(row));
			}
			return result;
		}

		public ItemTemplateRow GetItemData(int id)
		{
			DataItem row = DataItemManager.Instance.GetDataByID(id);
			return row != null ? new ItemTemplateRow(row) : null;
		}

		public ItemTemplateRow GetCapsuleItemConfig(int id) { return GetItemData(id); }
	}
}
