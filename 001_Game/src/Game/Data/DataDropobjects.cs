using System.Collections.Generic;

namespace Game
{
    public class DataDropobjects : IDynamicData
    {
        public int ObjectID { get; private set; }
        public int TimeLimit { get; private set; }
        public string Model { get; private set; }
        public int AddHPPercent { get; private set; }
        public float Distance { get; private set; }
        public string Sound { get; private set; }
        public int Money { get; private set; }
        public int Exp { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ObjectID);
            packet.Write(TimeLimit);
            packet.Write(Model);
            packet.Write(AddHPPercent);
            packet.Write(Distance);
            packet.Write(Sound);
            packet.Write(Money);
            packet.Write(Exp);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ObjectID = packet.ReadInt32();
            TimeLimit = packet.ReadInt32();
            Model = packet.ReadString();
            AddHPPercent = packet.ReadInt32();
            Distance = packet.ReadFloat();
            Sound = packet.ReadString();
            Money = packet.ReadInt32();
            Exp = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataDropobjectsManager
    {
        private static readonly DataDropobjectsManager s_Instance = new DataDropobjectsManager();
        public static DataDropobjectsManager Instance { get { return s_Instance; } }

        private List<DataDropobjects> m_DataList = new List<DataDropobjects>();
        public List<DataDropobjects> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataDropobjects data = new DataDropobjects();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataDropobjects data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataDropobjects GetDataByObjectID(int key)
        {
            return m_DataList.Find(data => data.ObjectID == key);
        }
    }
}
