using System.Collections.Generic;

namespace Game
{
    public class DataPetstar : IDynamicData
    {
        public int StarLevel { get; private set; }
        public int NeedSoul { get; private set; }
        public int NeedMoney { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(StarLevel);
            packet.Write(NeedSoul);
            packet.Write(NeedMoney);
        }

        public void Deserialize(DynamicPacket packet)
        {
            StarLevel = packet.ReadInt32();
            NeedSoul = packet.ReadInt32();
            NeedMoney = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataPetstarManager
    {
        private static readonly DataPetstarManager s_Instance = new DataPetstarManager();
        public static DataPetstarManager Instance { get { return s_Instance; } }

        private List<DataPetstar> m_DataList = new List<DataPetstar>();
        public List<DataPetstar> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPetstar data = new DataPetstar();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPetstar data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPetstar GetDataByStarLevel(int key)
        {
            return m_DataList.Find(data => data.StarLevel == key);
        }
    }
}
