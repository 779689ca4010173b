using System.Collections.Generic;

namespace a
{
	// One soul level: the mosaic index that an enhance or an inherit at this level leads to.
	public class SoulLevelRow
	{
		private readonly int enhanceValue;
		private readonly int inheritValue;

		public SoulLevelRow(int enhanceValue, int inheritValue)
		{
			this.enhanceValue = enhanceValue;
			this.inheritValue = inheritValue;
		}

		public int GetEnhanceValue() { return enhanceValue; }
		public int GetInheritValue() { return inheritValue; }
	}

	// Soul levels by level id. The main data has no soul level table, so it holds no rows and a lookup finds nothing.
	public class SoulLevelTable
	{
		private static readonly SoulLevelTable instance = new SoulLevelTable();

		private readonly Dictionary<int, SoulLevelRow> rows = new Dictionary<int, SoulLevelRow>();

		private SoulLevelTable()
		{
		}

		public static SoulLevelTable Instance() { return instance; }

		public SoulLevelRow GetRow(int levelId)
		{
			SoulLevelRow row;
			return rows.TryGetValue(levelId, out row) ? row : null;
		}
	}
}
