using System.Collections.Generic;

namespace Game
{
    // AI template rows by AI id, built from the AI template table once it is loaded.
    sealed class AITemplateManager
    {
        static readonly AITemplateManager m_Instance = new AITemplateManager();
        Dictionary<int, List<DataAitemplate>> m_Templates = new Dictionary<int, List<DataAitemplate>>();

        public static AITemplateManager Instance
        {
            get { return m_Instance; }
        }

        public bool Load()
        {
            m_Templates.Clear();
            foreach (DataAitemplate data in DataAitemplateManager.Instance.DataList)
            {
                List<DataAitemplate> list;
                if (!m_Templates.TryGetValue(data.AIID, out list))
                {
                    list = new List<DataAitemplate>();
                    m_Templates[data.AIID] = list;
                }
                list.Add(data);
            }
            return true;
        }

        public List<DataAitemplate> GetAITemplate(int aiId)
        {
            List<DataAitemplate> list;
            return m_Templates.TryGetValue(aiId, out list) ? list : null;
        }

        // The first row of the AI whose hp-ratio range holds hpRatio and whose distance limits hold dx and dz.
        public DataAitemplate GetAITemplate(int aiId, float hpRatio, float dx, float dz)
        {
            List<DataAitemplate> list = GetAITemplate(aiId);
            if (list == null)
                return null;
            return list.Find(data => hpRatio >= data.HPMin && hpRatio <= data.HPMax && dx <= data.DistanceX && dz <= data.DistanceZ);
        }
    }
}
