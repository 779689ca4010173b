using System.Collections.Generic;

namespace D
{
	// The soul jade merge groups. The main data has no group table, so it holds no rows.
	public class MagicGroupTable
	{
		private static readonly MagicGroupTable instance = new MagicGroupTable();

		private readonly List<MagicGroup> groups = new List<MagicGroup>();

		private MagicGroupTable()
		{
		}

		public static MagicGroupTable Instance() { return instance; }
		public List<MagicGroup> GetAll() { return groups; }
	}
}
