using System.Collections.Generic;

namespace Game
{
    public class DataPlundername : IDynamicData
    {
        public int TreasureType { get; private set; }
        public string FirstName { get; private set; }
        public string LastName { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(TreasureType);
            packet.Write(FirstName);
            packet.Write(LastName);
        }

        public void Deserialize(DynamicPacket packet)
        {
            TreasureType = packet.ReadInt32();
            FirstName = packet.ReadString();
            LastName = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            FirstName = reader.GetString(FirstName);
            LastName = reader.GetString(LastName);
        }
    }

    public class DataPlundernameManager
    {
        private static readonly DataPlundernameManager s_Instance = new DataPlundernameManager();
        public static DataPlundernameManager Instance { get { return s_Instance; } }

        private List<DataPlundername> m_DataList = new List<DataPlundername>();
        public List<DataPlundername> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPlundername data = new DataPlundername();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPlundername data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataPlundername> GetDataListByTreasureType(int key)
        {
            return m_DataList.FindAll(data => data.TreasureType == key);
        }
    }
}
