using System.Collections.Generic;
using System.IO;
using Game;

namespace Records
{
	// The help (FAQ) entries by category, read once from config/faq.csv under the data path: a header line, then
	// one entry a line, comma-separated in MethodItemData's field order.
	public class MethodItemRegistry
	{
		private const string FaqFile = "config/faq.csv";

		private static readonly MethodItemRegistry instance = new MethodItemRegistry();

		private List<MethodItemData> rows;

		private MethodItemRegistry()
		{
		}

		public static MethodItemRegistry Instance() { return instance; }
		public static MethodItemRegistry GetInstance() { return instance; }

		public List<MethodItemData> GetByType(int type)
		{
			if (null == rows)
			{
				rows = Load();
			}
			return rows.FindAll(row => row.GetCategory() == type);
		}

		private static List<MethodItemData> Load()
		{
			List<MethodItemData> result = new List<MethodItemData>();
			string path = ResourceManager.GetPath(FaqFile);
			if (!File.Exists(path))
			{
				return result;
			}
			string[] lines = File.ReadAllLines(path);
			for (int i = 1; i < lines.Length; i++)
			{
				string[] cols = lines[i].Split(',');
				if (cols.Length < 14)
				{
					continue;
				}
				result.Add(new MethodItemData(Int(cols[0]), Int(cols[1]), Int(cols[2]), cols[3], cols[4], cols[5], Int(cols[6]), Int(cols[7]),
					Int(cols[8]), Int(cols[9]), Int(cols[10]), Int(cols[11]), Int(cols[12]), Int(cols[13])));
			}
			return result;
		}

		private static int Int(string text)
		{
			int value;
			int.TryParse(text, out value);
			return value;
		}
	}
}
