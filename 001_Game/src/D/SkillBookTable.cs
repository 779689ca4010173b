using Game;

namespace D
{
	// Pet skill books by item id, read from the main item table (Game.DataItemManager).
	public class SkillBookTable
	{
		private static readonly SkillBookTable instance = new SkillBookTable();

		public static SkillBookTable Instance() { return instance; }

		public SkillBookTemplate Find(int id)
		{
			DataItem row = DataItemManager.Instance.GetDataByID(id);
			return row != null ? new SkillBookTemplate(row) : null;
		}
	}
}
