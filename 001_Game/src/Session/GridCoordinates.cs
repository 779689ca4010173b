using Game;

namespace Session
{
	// A skill at one level, as the other lineage's screens read it: the study row (Game.DataLearnskill) through
	// GetData and the combat row (Game.DataSkill) through GetConfig. Either row is null where its table has none.
	internal class GridCoordinates
	{
		private readonly StudyRow data;
		private readonly SkillConfig config;

		public GridCoordinates()
		{
		}

		public GridCoordinates(DataLearnskill study, DataSkill skill)
		{
			data = study != null ? new StudyRow(study) : null;
			config = skill != null ? new SkillConfig(skill) : null;
		}

		public StudyRow GetData() { return data; }
		public SkillConfig GetConfig() { return config; }
		public SkillConfig GetInfo() { return config; }
		public SkillConfig SkillBasicInfo { get { return config; } }

		public class StudyRow
		{
			private readonly DataLearnskill row;

			public StudyRow(DataLearnskill row)
			{
				this.row = row;
			}

			public int GetAbilityID() { return row.SkillGroupID; }
			public int GetLevel() { return row.SkillGroupLv; }
			public int GetLimitLevel() { return row.PlayerLv; }
			public string GetAbilityName() { return row.SkillGroupName; }
			public string GetDesc() { return row.Text1; }
			public string GetIcon() { return row.Icon; }
			public int GetGold() { return row.CostMoney; }
			public int GetMerit() { return row.CostGold; }
		}

		public class SkillConfig
		{
			private readonly DataSkill row;

			public SkillConfig(DataSkill row)
			{
				this.row = row;
			}

			public int GetId() { return row.SkillID; }
			public int GetCooldown() { return row.CDTime; }
			public float GetRange() { return row.RangeMax; }
			public int GetSlot() { return row.ButtonPosition; }
			public int GetCategory() { return row.SkillType; }
			public int GetKind() { return row.SkillType; }
			public string SkillName { get { return row.SkillName; } }
			public string SkillIconPath { get { return row.IconFile; } }
		}
	}
}
