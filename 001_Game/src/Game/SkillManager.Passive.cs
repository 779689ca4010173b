using System.Collections.Generic;

namespace Game
{
    sealed partial class SkillManager
    {
        Dictionary<long, PassiveSkill> m_PassiveSkills = new Dictionary<long, PassiveSkill>();

        partial void LoadPassiveSkills()
        {
            m_PassiveSkills.Clear();
            foreach (DataPassiveskill data in DataPassiveskillManager.Instance.DataList)
            {
                Skill skill = GetSkill(data.SkillID, data.Level);
                m_PassiveSkills[Key(data.SkillID, data.Level)] = new PassiveSkill(skill != null ? skill.Data : null, data);
            }
        }

        public PassiveSkill GetPassiveSkill(int id, int level)
        {
            PassiveSkill skill;
            return m_PassiveSkills.TryGetValue(Key(id, level), out skill) ? skill : null;
        }
    }
}
