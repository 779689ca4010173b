using System.Collections.Generic;
using UnityEngine;

// Friend recommendation rows by vocation and level range, read from Resources/friend/levelrange
// (one row a line: vocation, vocation name, min level, max level, head picture index, score factor).
namespace App.Configuration
{
	public class LevelRange
	{
		public int Vocation;
		public string VocationName = string.Empty;
		public int MinLevel;
		public int MaxLevel;
		public int PicIndex;
		public float Score;

		public int GetVocation() { return Vocation; }
		public string GetVocationName() { return VocationName; }
		public int GetMinLevel() { return MinLevel; }
		public int GetMaxLevel() { return MaxLevel; }
		public int GetPicIndex() { return PicIndex; }
		public float GetScore() { return Score; }
	}

	public class LevelRangeTable
	{
		private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(LevelRangeTable));
		private static readonly LevelRangeTable instance = new LevelRangeTable();
		public static LevelRangeTable singleton { get { return instance; } }

		private List<LevelRange> m_Rows;

		public List<LevelRange> GetCategories()
		{
			if (m_Rows == null)
			{
				m_Rows = new List<LevelRange>();
				TextAsset asset = Resources.Load("friend/levelrange") as TextAsset;
				string text = asset != null ? asset.text : null;
				foreach (string line in (text ?? string.Empty).Split('\n'))
				{
					string[] cols = line.Trim().Split(',');
					LevelRange row = new LevelRange();
					if (cols.Length < 6 || !int.TryParse(cols[0], out row.Vocation) || !int.TryParse(cols[2], out row.MinLevel)
						|| !int.TryParse(cols[3], out row.MaxLevel) || !int.TryParse(cols[4], out row.PicIndex)
						|| !float.TryParse(cols[5], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out row.Score))
					{
						continue;
					}
					row.VocationName = cols[1];
					m_Rows.Add(row);
				}
				m_Log.DebugFormat("level ranges: {0}", m_Rows.Count);
			}
			return m_Rows;
		}

		public List<LevelRange> GetCategoryByVocation(int vocation)
		{
			return GetCategories().FindAll(row => row.Vocation == vocation);
		}
	}
}
