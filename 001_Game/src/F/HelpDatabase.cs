using System.Collections.Generic;
using System.IO;
using Game;

namespace F
{
	// The help pages by key, read once from config/help.csv under the data path: a header line, then one page a
	// line, comma-separated: key, title, text.
	public class HelpDatabase
	{
		private const string HelpFile = "config/help.csv";

		private static readonly HelpDatabase instance = new HelpDatabase();

		private Dictionary<string, HelpEntry> entries;

		private HelpDatabase()
		{
		}

		public static HelpDatabase Instance { get { return instance; } }

		public HelpEntry GetEntry(string key)
		{
			if (null == entries)
			{
				entries = Load();
			}
			HelpEntry entry;
			return key != null && entries.TryGetValue(key, out entry) ? entry : null;
		}

		private static Dictionary<string, HelpEntry> Load()
		{
			Dictionary<string, HelpEntry> result = new Dictionary<string, HelpEntry>();
			string path = ResourceManager.GetPath(HelpFile);
			if (!File.Exists(path))
			{
				return result;
			}
			string[] lines = File.ReadAllLines(path);
			for (int i = 1; i < lines.Length; i++)
			{
				string[] cols = lines[i].Split(',');
				if (cols.Length >= 3 && cols[0].Length > 0)
				{
					result[cols[0]] = new HelpEntry(cols[1], cols[2]);
				}
			}
			return result;
		}
	}
}
