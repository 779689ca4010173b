using Game;

namespace D
{
	// A skill as the pet screens show it: one row of the main skill table (Game.DataSkill).
	public class SkillData
	{
		private readonly DataSkill row;

		public SkillData(DataSkill row)
		{
			this.row = row;
		}

		public string GetName() { return row.SkillName; }
		public string GetIcon() { return row.IconFile; }
		public string GetIconPath() { return row.IconFile; }

		// The main skill table has no quality or description columns.
		public int GetQuality() { return 0; }
		public string GetDescription() { return string.Empty; }
	}
}
