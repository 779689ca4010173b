using System.Collections.Generic;

namespace Game
{
    public class DataEquipgrade : IDynamicData
    {
        public int Grade { get; private set; }
        public string Desc { get; private set; }
        public int Request { get; private set; }
        public List<string> Attribute { get; private set; }
        public List<int> Value { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Grade);
            packet.Write(Desc);
            packet.Write(Request);
            packet.Write(Attribute);
            packet.Write(Value);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Grade = packet.ReadInt32();
            Desc = packet.ReadString();
            Request = packet.ReadInt32();
            { List<string> v; packet.Read(out v); Attribute = v; }
            Value = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Desc = reader.GetString(Desc);
        }
    }

    public class DataEquipgradeManager
    {
        private static readonly DataEquipgradeManager s_Instance = new DataEquipgradeManager();
        public static DataEquipgradeManager Instance { get { return s_Instance; } }

        private List<DataEquipgrade> m_DataList = new List<DataEquipgrade>();
        public List<DataEquipgrade> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataEquipgrade data = new DataEquipgrade();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataEquipgrade data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }
    }
}
