using System.Collections.Generic;

namespace Game
{
    // The skill groups a profession can learn, from the learn-skill table, placed in bar slots 1.. in group order.
    public class EquippedSkillRegistry
    {
        private static readonly EquippedSkillRegistry s_Instance = new EquippedSkillRegistry();

        public static EquippedSkillRegistry getInstance() { return s_Instance; }
        public static EquippedSkillRegistry Instance() { return s_Instance; }
        public List<EquippedSkill> GetAreaSkillInfos(int profession) { return getSkillsforRole(profession); }

        public List<EquippedSkill> getSkillsforRole(int profession)
        {
            List<int> groups = new List<int>();
            foreach (DataLearnskill data in DataLearnskillManager.Instance.DataList)
            {
                if (data.Profession == profession && !groups.Contains(data.SkillGroupID))
                {
                    groups.Add(data.SkillGroupID);
                }
            }
            groups.Sort();
            List<EquippedSkill> skills = new List<EquippedSkill>();
            for (int i = 0; i < groups.Count; i++)
            {
                skills.Add(new EquippedSkill { SkillID = groups[i], Index = i + 1 });
            }
            return skills;
        }
    }
}
