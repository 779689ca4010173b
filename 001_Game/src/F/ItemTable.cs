using System.Collections.Generic;

namespace F
{
	// The grail items by item id. The main data has no such table, so it holds no rows and a lookup finds nothing.
	public class ItemTable
	{
		private static readonly ItemTable instance = new ItemTable();

		private readonly Dictionary<int, ItemTemplate> templates = new Dictionary<int, ItemTemplate>();

		private ItemTable()
		{
		}

		public static ItemTable Instance { get { return instance; } }

		public ItemTemplate GetTemplate(int itemId)
		{
			ItemTemplate template;
			return templates.TryGetValue(itemId, out template) ? template : null;
		}
	}
}
