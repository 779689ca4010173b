using System.Collections.Generic;
using Game;

// An exploration area (a block of an area of the expedition area table), with its requirements and awards.
namespace App.Tiles
{
	public class ExplorationArea
	{
		private readonly DataExpeditionArea row;
		private int[] attrKeys = new int[0];
		private int[] attrValues = new int[0];
		private int[] awardIds = new int[0];

		public ExplorationArea(DataExpeditionArea row) { this.row = row; }

		public int GetGroupId() { return row.AreaID; }
		public int GetAreaId() { return row.BlockID; }
		public int GetUnlockLevel() { return row.BlockID; }
		public string GetName() { return string.Format("{0}-{1}", row.AreaID, row.BlockID); }
		public string GetDescription() { return GetName(); }
		public int[] GetAttrKeys() { return attrKeys; }
		public int[] GetAttrValues() { return attrValues; }
		public int[] GetAwardIds() { return awardIds; }
	}

	// The exploration areas by group, over the expedition area table.
	public class AreaRepository
	{
		private static readonly AreaRepository instance = new AreaRepository();
		private readonly Dictionary<DataExpeditionArea, ExplorationArea> areas = new Dictionary<DataExpeditionArea, ExplorationArea>();

		public static AreaRepository Instance() { return instance; }

		private ExplorationArea Wrap(DataExpeditionArea row)
		{
			ExplorationArea area;
			if (!areas.TryGetValue(row, out area))
			{
				area = new ExplorationArea(row);
				areas[row] = area;
			}
			return area;
		}

		public List<ExplorationArea> GetAreas(int groupId)
		{
			List<ExplorationArea> list = new List<ExplorationArea>();
			List<DataExpeditionArea> rows = DataExpeditionAreaManager.Instance.GetDataListByAreaID(groupId);
			if (rows != null)
			{
				foreach (DataExpeditionArea row in rows) list.Add(Wrap(row));
			}
			return list;
		}

		// Every area of the table; the exploration screens have one model type.
		public List<ExplorationArea> getstagesByModelType(int modelType)
		{
			List<ExplorationArea> list = new List<ExplorationArea>();
			foreach (DataExpeditionArea row in DataExpeditionAreaManager.Instance.DataList) list.Add(Wrap(row));
			return list;
		}

		public ExplorationArea GetArea(int groupId, int areaId)
		{
			foreach (ExplorationArea area in GetAreas(groupId))
			{
				if (area.GetAreaId() == areaId) return area;
			}
			return null;
		}
	}
}
