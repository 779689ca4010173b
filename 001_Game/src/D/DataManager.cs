using Game;

namespace D
{
	// The other lineage's table access for npc rows, read from the main DataNpcManager.
	public class DataManager
	{
		private static readonly DataManager instance = new DataManager();

		public static DataManager a() { return instance; }
		public static DataManager Instance() { return instance; }

		public NpcTemplate GetNpcTemplate(int id)
		{
			DataNpc row = DataNpcManager.Instance.GetDataByNpcId(id);
			return row != null ? new NpcTemplate(row) : null;
		}

		public NpcTemplate A(int id) { return GetNpcTemplate(id); }
		public NpcTemplate GetNpc(int id) { return GetNpcTemplate(id); }
		public NpcTemplate GetTemplate(int id) { return GetNpcTemplate(id); }
		public NpcTemplate GetInfoByID(int id) { return GetNpcTemplate(id); }
	}
}
