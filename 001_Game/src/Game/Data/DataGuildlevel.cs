using System.Collections.Generic;

namespace Game
{
    public class DataGuildlevel : IDynamicData
    {
        public int Guildlevel { get; private set; }
        public int MaxNum { get; private set; }
        public int BuildingLvMax { get; private set; }
        public int Cost { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Guildlevel);
            packet.Write(MaxNum);
            packet.Write(BuildingLvMax);
            packet.Write(Cost);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Guildlevel = packet.ReadInt32();
            MaxNum = packet.ReadInt32();
            BuildingLvMax = packet.ReadInt32();
            Cost = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataGuildlevelManager
    {
        private static readonly DataGuildlevelManager s_Instance = new DataGuildlevelManager();
        public static DataGuildlevelManager Instance { get { return s_Instance; } }

        private List<DataGuildlevel> m_DataList = new List<DataGuildlevel>();
        public List<DataGuildlevel> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuildlevel data = new DataGuildlevel();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuildlevel data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataGuildlevel GetDataByGuildlevel(int key)
        {
            return m_DataList.Find(data => data.Guildlevel == key);
        }
    }
}
