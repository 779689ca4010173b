using System.Collections.Generic;

namespace Game
{
    public class DataGuildbuilding : IDynamicData
    {
        public string IntroText { get; private set; }
        public int Cost { get; private set; }
        public int NeedGuildLv { get; private set; }
        public string BuildingName { get; private set; }
        public int BuildingLv { get; private set; }
        public int BuildingID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(IntroText);
            packet.Write(Cost);
            packet.Write(NeedGuildLv);
            packet.Write(BuildingName);
            packet.Write(BuildingLv);
            packet.Write(BuildingID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            IntroText = packet.ReadString();
            Cost = packet.ReadInt32();
            NeedGuildLv = packet.ReadInt32();
            BuildingName = packet.ReadString();
            BuildingLv = packet.ReadInt32();
            BuildingID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            IntroText = reader.GetString(IntroText);
            BuildingName = reader.GetString(BuildingName);
        }
    }

    public class DataGuildbuildingManager
    {
        private static readonly DataGuildbuildingManager s_Instance = new DataGuildbuildingManager();
        public static DataGuildbuildingManager Instance { get { return s_Instance; } }

        private List<DataGuildbuilding> m_DataList = new List<DataGuildbuilding>();
        public List<DataGuildbuilding> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataGuildbuilding data = new DataGuildbuilding();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataGuildbuilding data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataGuildbuilding GetDataByBuildingID(int key)
        {
            return m_DataList.Find(data => data.BuildingID == key);
        }

        public List<DataGuildbuilding> GetDataListByBuildingLv(int key)
        {
            return m_DataList.FindAll(data => data.BuildingLv == key);
        }
    }
}
