using System.Collections.Generic;

namespace Game
{
    public class DataBornskilllib : IDynamicData
    {
        public int LibID { get; private set; }
        public int HolySkillID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(LibID);
            packet.Write(HolySkillID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            LibID = packet.ReadInt32();
            HolySkillID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataBornskilllibManager
    {
        private static readonly DataBornskilllibManager s_Instance = new DataBornskilllibManager();
        public static DataBornskilllibManager Instance { get { return s_Instance; } }

        private List<DataBornskilllib> m_DataList = new List<DataBornskilllib>();
        public List<DataBornskilllib> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataBornskilllib data = new DataBornskilllib();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataBornskilllib data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataBornskilllib> GetDataListByLibID(int key)
        {
            return m_DataList.FindAll(data => data.LibID == key);
        }
    }
}
