using System.Collections.Generic;

namespace Records
{
	// The help (FAQ) entries by category. The main data has no help table, so it holds no rows and a
	// category lookup gives an empty list.
	public class MethodItemRegistry
	{
		private static readonly MethodItemRegistry instance = new MethodItemRegistry();

		private readonly List<MethodItemData> rows = new List<MethodItemData>();

		private MethodItemRegistry()
		{
		}

		public static MethodItemRegistry a() { return instance; }
		public static MethodItemRegistry GetInstance() { return instance; }

		public List<MethodItemData> GetByType(int type)
		{
			return rows.FindAll(row => row.GetCategory() == type);
		}

		public List<MethodItemData> a(int type) { return GetByType(type); }
	}
}
