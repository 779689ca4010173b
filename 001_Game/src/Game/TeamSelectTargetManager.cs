using System.Collections.Generic;

namespace Game
{
    // Team targets by chapter and stage, built from the team-select-target table once it is loaded.
    sealed class TeamSelectTargetManager
    {
        static readonly TeamSelectTargetManager m_Instance = new TeamSelectTargetManager();
        Dictionary<long, List<DataTeamselecttarget>> m_Targets = new Dictionary<long, List<DataTeamselecttarget>>();

        public static TeamSelectTargetManager Instance
        {
            get { return m_Instance; }
        }

        static long Key(int chapter, int stage)
        {
            return ((long)chapter << 32) | (uint)stage;
        }

        public bool Load()
        {
            m_Targets.Clear();
            foreach (DataTeamselecttarget data in DataTeamselecttargetManager.Instance.DataList)
            {
                List<DataTeamselecttarget> list;
                if (!m_Targets.TryGetValue(Key(data.ChapterIndex, data.StageIndex), out list))
                {
                    list = new List<DataTeamselecttarget>();
                    m_Targets[Key(data.ChapterIndex, data.StageIndex)] = list;
                }
                list.Add(data);
            }
            return true;
        }

        public List<DataTeamselecttarget> GetTeamSelectTarget(int chapter, int stage)
        {
            List<DataTeamselecttarget> list;
            return m_Targets.TryGetValue(Key(chapter, stage), out list) ? list : null;
        }

        public DataTeamselecttarget GetTeamSelectTarget(int chapter, int stage, int diff)
        {
            List<DataTeamselecttarget> list = GetTeamSelectTarget(chapter, stage);
            return list == null ? null : list.Find(data => data.DiffIndex == diff);
        }
    }
}
