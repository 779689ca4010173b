using System.Collections.Generic;
using Game;

namespace a
{
	// The other lineage's title table, joined to the main one: rows come from Game.DataTitleManager.
	public class TitleTable
	{
		private static readonly TitleTable instance = new TitleTable();

		private TitleTable()
		{
		}

		public static TitleTable GetInstance() { return instance; }

		public TitleConfig GetConfig(int id)
		{
			DataTitle row = DataTitleManager.Instance.DataList.Find(data => data.ID == id);
			return row != null ? new TitleConfig(row) : null;
		}

		// The first title of a class, which carries the class name.
		public TitleConfig GetClassConfig(int classId)
		{
			DataTitle row = DataTitleManager.Instance.DataList.Find(data => data.ClassType == classId);
			return row != null ? new TitleConfig(row) : null;
		}

		public List<TitleConfig> GetConfigsByClass(int classId)
		{
			List<TitleConfig> result = new List<TitleConfig>();
			foreach (DataTitle row in DataTitleManager.Instance.DataList)
			{
				if (row.ClassType == classId)
				{
					result.Add(new TitleConfig(row));
				}
			}
			return result;
		}
	}
}
