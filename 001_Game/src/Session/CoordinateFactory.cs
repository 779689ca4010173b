using Game;

namespace Session
{
	// Finds a skill at a level in the main tables: the study table (Game.DataLearnskillManager) for the study
	// screens, the skill table (Game.DataSkillManager) for combat; a study row's combat skill is its StartSkill_Normal.
	internal class CoordinateFactory
	{
		private static readonly CoordinateFactory instance = new CoordinateFactory();

		private CoordinateFactory()
		{
		}

		public static CoordinateFactory Instance() { return instance; }
		public static CoordinateFactory GetInstance() { return instance; }
		public static CoordinateFactory get() { return instance; }

		private static DataLearnskill FindStudy(int skillId, int level)
		{
			return DataLearnskillManager.Instance.DataList.Find(row => row.SkillGroupID == skillId && row.SkillGroupLv == level);
		}

		private static DataSkill FindSkill(int skillId, int level)
		{
			return DataSkillManager.Instance.DataList.Find(row => row.SkillID == skillId && row.Level == level);
		}

		// A skill as the study screens show it; null when the study table has no such level.
		public GridCoordinates GetEntry(int skillId, int level)
		{
			DataLearnskill study = FindStudy(skillId, level);
			return study != null ? new GridCoordinates(study, FindSkill(study.StartSkill_Normal, level)) : null;
		}

		// A skill as combat uses it; null when the skill table has no such level.
		public GridCoordinates Get(int skillId, int level)
		{
			DataSkill skill = FindSkill(skillId, level);
			return skill != null ? new GridCoordinates(DataLearnskillManager.Instance.DataList.Find(row => row.StartSkill_Normal == skillId && row.SkillGroupLv == level), skill) : null;
		}

		// A combat skill id or a skill group id (the bar's skills, Game.EquippedSkillRegistry), as TimedTile.Coordinates reads them.
		public GridCoordinates GetSkillInfo(int skillId, int level) { return Get(skillId, level) ?? GetEntry(skillId, level); }

		// A pet nature is an entry of the study table at a level (its icon through GetData), looked up as GetEntry.
		public GridCoordinates GetNatureHandBookData(int natureId, int level) { return GetEntry(natureId, level); }
		public GridCoordinates GetPetNatureData(int natureId, int level) { return GetEntry(natureId, level); }
		public GridCoordinates Create(int natureId, int level) { return GetEntry(natureId, level); }
	}
}
