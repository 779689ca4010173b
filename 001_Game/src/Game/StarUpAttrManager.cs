using System.Collections.Generic;

namespace Game
{
    // Star-up attribute rows by id (DataEquip.StarUpAttr), built from the star-up attribute table once it is loaded.
    sealed class StarUpAttrManager
    {
        static readonly StarUpAttrManager m_Instance = new StarUpAttrManager();
        Dictionary<int, List<DataStarupattr>> m_Attrs = new Dictionary<int, List<DataStarupattr>>();

        public static StarUpAttrManager Instance
        {
            get { return m_Instance; }
        }

        public bool Load()
        {
            m_Attrs.Clear();
            foreach (DataStarupattr data in DataStarupattrManager.Instance.DataList)
            {
                List<DataStarupattr> list;
                if (!m_Attrs.TryGetValue(data.ID, out list))
                {
                    list = new List<DataStarupattr>();
                    m_Attrs[data.ID] = list;
                }
                list.Add(data);
            }
            return true;
        }

        public List<DataStarupattr> GetStarUpAttr(int id)
        {
            List<DataStarupattr> list;
            return m_Attrs.TryGetValue(id, out list) ? list : null;
        }
    }
}
