using System.Collections.Generic;

namespace D
{
	// The other lineage's table for item kind 6 (pet items). The main data has no table for that kind, so it holds no rows.
	public class UnitTable
	{
		private static readonly UnitTable instance = new UnitTable();
		private readonly List<UnitRow> rows = new List<UnitRow>();

		private UnitTable()
		{
		}

		public static UnitTable Instance() { return instance; }

		public List<UnitRow> GetAll() { return rows; }
	}
}
