using System.Collections.Generic;
using Game;

namespace D
{
	// The other lineage's item table, joined to the main one: rows come from Game.DataItemManager (the shipped pack).
	public class SoulJadeTable
	{
		private static readonly SoulJadeTable instance = new SoulJadeTable();

		private SoulJadeTable()
		{
		}

		public static SoulJadeTable Instance() { return instance; }
		public static SoulJadeTable GetInstance() { return instance; }
		public static SoulJadeTable a() { return instance; }
		public SoulJadeTemplate A(int id) { return GetItemData(id); }

		public List<SoulJadeTemplate> GetAll()
		{
			List<SoulJadeTemplate> result = new List<SoulJadeTemplate>();
			foreach (DataItem row in DataItemManager.Instance.DataList)
			{
				result.Add(new SoulJadeTemplate(row));
			}
			return result;
		}

		public SoulJadeTemplate GetItemData(int id)
		{
			DataItem row = DataItemManager.Instance.GetDataByID(id);
			return row != null ? new SoulJadeTemplate(row) : null;
		}

		public SoulJadeTemplate GetCapsuleItemConfig(int id) { return GetItemData(id); }
	}
}
