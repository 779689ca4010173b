using System.Collections.Generic;

namespace Game
{
    public class DataPetteam : IDynamicData
    {
        public int PetOrder { get; private set; }
        public int CostGold { get; private set; }
        public int NeedLevel { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(PetOrder);
            packet.Write(CostGold);
            packet.Write(NeedLevel);
        }

        public void Deserialize(DynamicPacket packet)
        {
            PetOrder = packet.ReadInt32();
            CostGold = packet.ReadInt32();
            NeedLevel = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataPetteamManager
    {
        private static readonly DataPetteamManager s_Instance = new DataPetteamManager();
        public static DataPetteamManager Instance { get { return s_Instance; } }

        private List<DataPetteam> m_DataList = new List<DataPetteam>();
        public List<DataPetteam> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPetteam data = new DataPetteam();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPetteam data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPetteam GetDataByPetOrder(int key)
        {
            return m_DataList.Find(data => data.PetOrder == key);
        }
    }
}
