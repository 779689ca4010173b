using System.Collections.Generic;

namespace F
{
	// The help pages by key. The main data has no help table, so it holds no rows and a lookup finds nothing.
	public class HelpDatabase
	{
		private static readonly HelpDatabase instance = new HelpDatabase();

		private readonly Dictionary<string, HelpEntry> entries = new Dictionary<string, HelpEntry>();

		private HelpDatabase()
		{
		}

		public static HelpDatabase Instance { get { return instance; } }

		public HelpEntry GetEntry(string key)
		{
			HelpEntry entry;
			return key != null && entries.TryGetValue(key, out entry) ? entry : null;
		}
	}
}
