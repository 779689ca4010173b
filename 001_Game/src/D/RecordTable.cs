using System.Collections.Generic;

namespace D
{
	// The other lineage's table for item kind 3 (other items). The main data has no table for that kind, so it holds no rows.
	public class RecordTable
	{
		private static readonly RecordTable instance = new RecordTable();
		private readonly List<RecordRow> rows = new List<RecordRow>();

		private RecordTable()
		{
		}

		public static RecordTable Instance() { return instance; }

		public List<RecordRow> GetAll() { return rows; }
	}
}
