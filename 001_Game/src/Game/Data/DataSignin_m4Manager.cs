using System.Collections.Generic;

namespace Game
{
    public class DataSignin_m4Manager
    {
        private static readonly DataSignin_m4Manager s_Instance = new DataSignin_m4Manager();
        public static DataSignin_m4Manager Instance { get { return s_Instance; } }

        private List<DataSignin_m4> m_DataList = new List<DataSignin_m4>();
        public List<DataSignin_m4> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataSignin_m4 data = new DataSignin_m4();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataSignin_m4 data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
