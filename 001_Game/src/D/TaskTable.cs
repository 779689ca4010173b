using System.Collections.Generic;

namespace D
{
	// The other lineage's table for item kind 5 (task items). The main data has no table for that kind, so it holds no rows.
	public class TaskTable
	{
		private static readonly TaskTable instance = new TaskTable();
		private readonly List<TaskRow> rows = new List<TaskRow>();

		private TaskTable()
		{
		}

		public static TaskTable Instance() { return instance; }

		public List<TaskRow> GetAll() { return rows; }
	}
}
