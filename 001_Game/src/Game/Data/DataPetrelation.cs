using System.Collections.Generic;

namespace Game
{
    public class DataPetrelation : IDynamicData
    {
        public List<string> Attr { get; private set; }
        public List<int> AttrValue { get; private set; }
        public string RelationName { get; private set; }
        public List<int> RelationPet { get; private set; }
        public string RelationTip { get; private set; }
        public int RelationId { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Attr);
            packet.Write(AttrValue);
            packet.Write(RelationName);
            packet.Write(RelationPet);
            packet.Write(RelationTip);
            packet.Write(RelationId);
        }

        public void Deserialize(DynamicPacket packet)
        {
            { List<string> v; packet.Read(out v); Attr = v; }
            AttrValue = packet.ReadListInt32();
            RelationName = packet.ReadString();
            RelationPet = packet.ReadListInt32();
            RelationTip = packet.ReadString();
            RelationId = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            RelationName = reader.GetString(RelationName);
            RelationTip = reader.GetString(RelationTip);
        }
    }

    public class DataPetrelationManager
    {
        private static readonly DataPetrelationManager s_Instance = new DataPetrelationManager();
        public static DataPetrelationManager Instance { get { return s_Instance; } }

        private List<DataPetrelation> m_DataList = new List<DataPetrelation>();
        public List<DataPetrelation> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPetrelation data = new DataPetrelation();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPetrelation data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPetrelation GetDataByRelationId(int key)
        {
            return m_DataList.Find(data => data.RelationId == key);
        }
    }
}
