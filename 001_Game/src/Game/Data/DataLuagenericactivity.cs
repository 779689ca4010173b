using System.Collections.Generic;

namespace Game
{
    public class DataLuagenericactivity : IDynamicData
    {
        public int ClearIntegral { get; private set; }
        public string BossPicture { get; private set; }
        public string Description { get; private set; }
        public int DayTimesLimit { get; private set; }
        public string OverDate { get; private set; }
        public int GateID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ClearIntegral);
            packet.Write(BossPicture);
            packet.Write(Description);
            packet.Write(DayTimesLimit);
            packet.Write(OverDate);
            packet.Write(GateID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ClearIntegral = packet.ReadInt32();
            BossPicture = packet.ReadString();
            Description = packet.ReadString();
            DayTimesLimit = packet.ReadInt32();
            OverDate = packet.ReadString();
            GateID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Description = reader.GetString(Description);
        }
    }

    public class DataLuagenericactivityManager
    {
        private static readonly DataLuagenericactivityManager s_Instance = new DataLuagenericactivityManager();
        public static DataLuagenericactivityManager Instance { get { return s_Instance; } }

        private List<DataLuagenericactivity> m_DataList = new List<DataLuagenericactivity>();
        public List<DataLuagenericactivity> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataLuagenericactivity data = new DataLuagenericactivity();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataLuagenericactivity data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataLuagenericactivity GetDataByGateID(int key)
        {
            return m_DataList.Find(data => data.GateID == key);
        }
    }
}
