using System.Collections.Generic;
using UnityEngine;

namespace D
{
	// The board game's square table, read once from Resources/config/rich.txt: one square a line, in
	// board order, tab-separated: type, repeat, item ids (comma-separated), name, once name, reward
	// label, cost.
	public class TableManager
	{
		private const string RichFile = "config/rich";

		public static readonly TableManager instance = new TableManager();

		private List<EventData> rich;

		private TableManager()
		{
		}

		public static TableManager Get() { return instance; }

		public List<EventData> GetAllRich()
		{
			if (null == rich)
			{
				rich = Load();
			}
			return rich;
		}

		// Board squares are 1..n; square 0 is the start and has no row.
		public EventData GetRich(int pointAt)
		{
			List<EventData> rows = GetAllRich();
			return pointAt >= 1 && pointAt <= rows.Count ? rows[pointAt - 1] : null;
		}

		// The first square of a type.
		public EventData GetEvent(int type)
		{
			return GetAllRich().Find(row => row.chType == type);
		}

		private static List<EventData> Load()
		{
			List<EventData> rows = new List<EventData>();
			TextAsset asset = Resources.Load(RichFile) as TextAsset;
			if (null == asset)
			{
				Debug.LogWarning("TableManager: no " + RichFile);
				return rows;
			}
			foreach (string line in asset.text.Split('\n'))
			{
				string[] cols = line.TrimEnd('\r').Split('\t');
				int type;
				if (cols.Length < 7 || !int.TryParse(cols[0], out type))
				{
					continue;
				}
				EventData row = new EventData();
				row.chType = type;
				int.TryParse(cols[1], out row.iRepeat);
				foreach (string id in cols[2].Split(','))
				{
					int item;
					if (int.TryParse(id, out item))
					{
						row.kItem.Add(item);
					}
				}
				row.szChName = cols[3];
				row.onceName = cols[4];
				row.szRewardLabel = cols[5];
				row.szCost = cols[6];
				rows.Add(row);
			}
			return rows;
		}
	}
}
