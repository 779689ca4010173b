using System.Collections.Generic;
using Game;

namespace App.Tiles
{
	// An auction sorting kind: the item table's trade types (TradeType1, TradeType2); TradeType2 0 is the whole main type.
	internal sealed class ItemKind
	{
		private readonly int sortingType1;
		private readonly int sortingType2;
		private readonly string name;
		private readonly List<int> levels = new List<int>();

		public ItemKind(int sortingType1, int sortingType2, string name)
		{
			this.sortingType1 = sortingType1;
			this.sortingType2 = sortingType2;
			this.name = name;
		}

		public int GetSortingType_1() { return sortingType1; }
		public int GetSortingType_2() { return sortingType2; }
		public string GetName() { return name; }

		// The item levels of the kind, ';'-separated.
		public string GetVulnerability() { return string.Join(";", levels); }

		internal void AddLevel(int level)
		{
			if (!levels.Contains(level))
			{
				levels.Add(level);
				levels.Sort();
			}
		}
	}

	internal sealed class ItemKindRepository
	{
		public static readonly ItemKindRepository Instance = new ItemKindRepository();
		private readonly List<ItemKind> kinds = new List<ItemKind>();
		private List<DataItem> source;
		private int sourceCount = -1;

		private ItemKindRepository()
		{
		}

		// The kinds of one main type (0: the kinds outside the main types).
		public List<ItemKind> GetKinds(int sortingType1)
		{
			return Build().FindAll(k => k.GetSortingType_1() == sortingType1);
		}

		// The kinds of one sub type over all main types (0: the main types themselves).
		public List<ItemKind> GetSubKinds(int sortingType2)
		{
			return Build().FindAll(k => k.GetSortingType_2() == sortingType2);
		}

		private List<ItemKind> Build()
		{
			List<DataItem> rows = DataItemManager.Instance.DataList;
			if (source == rows && sourceCount == rows.Count)
			{
				return kinds;
			}
			kinds.Clear();
			foreach (DataItem row in rows)
			{
				if (row.TradeType1 < 0 || (row.TradeType1 == 0 && row.TradeType2 <= 0))
				{
					continue;
				}
				if (row.TradeType1 > 0)
				{
					Find(row.TradeType1, 0, row.ItemType).AddLevel(row.ItemLevel);
				}
				if (row.TradeType2 > 0)
				{
					Find(row.TradeType1, row.TradeType2, row.ItemSubType).AddLevel(row.ItemLevel);
				}
			}
			source = rows;
			sourceCount = rows.Count;
			return kinds;
		}

		private ItemKind Find(int type1, int type2, string name)
		{
			ItemKind kind = kinds.Find(k => k.GetSortingType_1() == type1 && k.GetSortingType_2() == type2);
			if (kind == null)
			{
				kind = new ItemKind(type1, type2, name);
				kinds.Add(kind);
			}
			return kind;
		}
	}
}
