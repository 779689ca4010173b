using Game;

namespace D
{
	// Skills by id from the main skill table (Game.DataSkillManager); the first row of an id is its base level.
	public class SkillDataManager
	{
		private static readonly SkillDataManager instance = new SkillDataManager();

		public static SkillDataManager Instance() { return instance; }
		public static SkillDataManager GetInstance() { return instance; }

		public SkillData GetDataBy(int skillId)
		{
			DataSkill row = DataSkillManager.Instance.DataList.Find(r => r.SkillID == skillId);
			return row != null ? new SkillData(row) : null;
		}

		public SkillData GetSkillData(int skillId) { return GetDataBy(skillId); }
	}
}
