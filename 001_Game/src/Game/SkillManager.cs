using System.Collections.Generic;

namespace Game
{
    // Skills by id and level, built from the skill table once it is loaded (passive skills: SkillManager.Passive.cs).
    sealed partial class SkillManager
    {
        static readonly SkillManager m_Instance = new SkillManager();
        Dictionary<long, Skill> m_Skills = new Dictionary<long, Skill>();

        public static SkillManager Instance
        {
            get { return m_Instance; }
        }

        static long Key(int id, int level)
        {
            return ((long)id << 16) | (uint)level;
        }

        public bool Load()
        {
            m_Skills.Clear();
            foreach (DataSkill data in DataSkillManager.Instance.DataList)
            {
                m_Skills[Key(data.SkillID, data.Level)] = new Skill(data);
            }
            LoadPassiveSkills();
            return true;
        }

        partial void LoadPassiveSkills();

        public Skill GetSkill(int id, int level)
        {
            Skill skill;
            return m_Skills.TryGetValue(Key(id, level), out skill) ? skill : null;
        }
    }
}
