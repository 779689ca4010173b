using Game;

namespace D
{
	// A pet skill book: one row of the main item table (Game.DataItem) under the names the study dialog uses.
	public class SkillBookTemplate
	{
		private readonly DataItem row;

		public SkillBookTemplate(DataItem row)
		{
			this.row = row;
		}

		public string GetName() { return row.ItemName; }

		public string GetDescription() { return row.Description; }
	}
}
