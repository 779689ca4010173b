using System.Collections.Generic;

namespace a
{
	// One soul type: the weight by which DlgEquipSoul orders souls of different types.
	public class SoulStatRow
	{
		private readonly int weight;

		public SoulStatRow(int weight)
		{
			this.weight = weight;
		}

		public int GetWeight() { return weight; }
	}

	// Soul types by type id. The main data has no soul type table, so it holds no rows and a lookup finds nothing.
	public class SoulStatTable
	{
		private static readonly SoulStatTable instance = new SoulStatTable();

		private readonly Dictionary<int, SoulStatRow> rows = new Dictionary<int, SoulStatRow>();

		private SoulStatTable()
		{
		}

		public static SoulStatTable Instance() { return instance; }

		public SoulStatRow GetRow(int typeId)
		{
			SoulStatRow row;
			return rows.TryGetValue(typeId, out row) ? row : null;
		}
	}
}
