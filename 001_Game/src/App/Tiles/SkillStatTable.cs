using System.Collections.Generic;

namespace App.Tiles
{
    // The skill-stat rows (SkillStat). The main data has no skill-stat table, so it holds no rows.
    public class SkillStatTable
    {
        private static readonly SkillStatTable instance = new SkillStatTable();

        private readonly List<SkillStat> rows = new List<SkillStat>();

        private SkillStatTable()
        {
        }

        public static SkillStatTable Instance() { return instance; }

        // A fresh list of the rows of one skill id; the caller may remove from it.
        public List<SkillStat> GetBySkill(int skillId)
        {
            List<SkillStat> list = new List<SkillStat>();
            foreach (SkillStat row in rows)
            {
                if (row.GetSkillId() == skillId)
                {
                    list.Add(row);
                }
            }
            return list;
        }
    }
}
