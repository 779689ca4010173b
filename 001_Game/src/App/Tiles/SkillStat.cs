namespace App.Tiles
{
    // A row of the skill-stat table: for a skill and level, with a priority, the kinds of stats it changes and
    // their values (GetKinds()[k] goes with GetValues()[k]).
    public class SkillStat
    {
        private int m_SkillId;
        private int m_Level;
        private int m_Priority;
        private int[] m_Kinds;
        private int[] m_Values;

        public SkillStat(int skillId, int level, int priority, int[] kinds, int[] values)
        {
            m_SkillId = skillId;
            m_Level = level;
            m_Priority = priority;
            m_Kinds = kinds ?? new int[0];
            m_Values = values ?? new int[0];
        }

        public int GetSkillId() { return m_SkillId; }
        public int GetLevel() { return m_Level; }
        public int GetPriority() { return m_Priority; }
        public int[] GetKinds() { return m_Kinds; }
        public int[] GetValues() { return m_Values; }
    }
}
