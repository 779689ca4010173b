using System.Collections.Generic;
using Game;

namespace App.Tiles
{
	// An item of the kinds outside the main trade types (TradeType1 0), offered by sub type and level.
	internal sealed class ItemSubtype
	{
		private readonly DataItem row;

		public ItemSubtype(DataItem row)
		{
			this.row = row;
		}

		public int GetSortingType_1() { return row.TradeType2; }
		public int GetSortingType_2() { return row.ItemLevel; }
		public int GetKindId() { return row.ID; }
		public string GetVulnerability() { return row.ItemName; }
	}

	internal sealed class ItemSubtypeRepository
	{
		public static readonly ItemSubtypeRepository Instance = new ItemSubtypeRepository();
		private readonly List<ItemSubtype> subtypes = new List<ItemSubtype>();
		private List<DataItem> source;
		private int sourceCount = -1;

		private ItemSubtypeRepository()
		{
		}

		public List<ItemSubtype> GetSubtypes(int sortingType)
		{
			return Build().FindAll(s => s.GetSortingType_1() == sortingType);
		}

		public ItemSubtype GetSubtypeBySorting(int sortingType)
		{
			return Build().Find(s => s.GetSortingType_1() == sortingType);
		}

		// The first subtype of the level.
		public ItemSubtype GetSubtype(int level)
		{
			return Build().Find(s => s.GetSortingType_2() == level);
		}

		private List<ItemSubtype> Build()
		{
			List<DataItem> rows = DataItemManager.Instance.DataList;
			if (source != rows || sourceCount != rows.Count)
			{
				subtypes.Clear();
				foreach (DataItem row in rows)
				{
					if (row.TradeType1 == 0 && row.TradeType2 > 0)
					{
						subtypes.Add(new ItemSubtype(row));
					}
				}
				source = rows;
				sourceCount = rows.Count;
			}
			return subtypes;
		}
	}
}
