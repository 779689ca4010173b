using System.Collections.Generic;

namespace Game
{
    public class DataPetcollection : IDynamicData
    {
        public int PetId { get; private set; }
        public string Desc { get; private set; }
        public List<int> Relations { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(PetId);
            packet.Write(Desc);
            packet.Write(Relations);
        }

        public void Deserialize(DynamicPacket packet)
        {
            PetId = packet.ReadInt32();
            Desc = packet.ReadString();
            Relations = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Desc = reader.GetString(Desc);
        }
    }

    public class DataPetcollectionManager
    {
        private static readonly DataPetcollectionManager s_Instance = new DataPetcollectionManager();
        public static DataPetcollectionManager Instance { get { return s_Instance; } }

        private List<DataPetcollection> m_DataList = new List<DataPetcollection>();
        public List<DataPetcollection> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPetcollection data = new DataPetcollection();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPetcollection data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPetcollection GetDataByPetId(int key)
        {
            return m_DataList.Find(data => data.PetId == key);
        }
    }
}
