using System.Collections.Generic;

namespace Game
{
    public class DataPet : IDynamicData
    {
        public string Name { get; private set; }
        public float Scale { get; private set; }
        public string ModelPath { get; private set; }
        public float NameYOffset { get; private set; }
        public int SkillId { get; private set; }
        public int ID { get; private set; }
        public int StarMax { get; private set; }
        public int StarUpNeedExp { get; private set; }
        public int StarLimit { get; private set; }
        public uint StarLimitNum { get; private set; }
        public string PetIcon { get; private set; }
        public float ViewScale { get; private set; }
        public int Intel { get; private set; }
        public int Star { get; private set; }
        public string SkillTip { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Name);
            packet.Write(Scale);
            packet.Write(ModelPath);
            packet.Write(NameYOffset);
            packet.Write(SkillId);
            packet.Write(ID);
            packet.Write(StarMax);
            packet.Write(StarUpNeedExp);
            packet.Write(StarLimit);
            packet.Write((int)StarLimitNum);
            packet.Write(PetIcon);
            packet.Write(ViewScale);
            packet.Write(Intel);
            packet.Write(Star);
            packet.Write(SkillTip);
        }

        public void Deserialize(DynamicPacket packet)
        {
            Name = packet.ReadString();
            Scale = packet.ReadFloat();
            ModelPath = packet.ReadString();
            NameYOffset = packet.ReadFloat();
            SkillId = packet.ReadInt32();
            ID = packet.ReadInt32();
            StarMax = packet.ReadInt32();
            StarUpNeedExp = packet.ReadInt32();
            StarLimit = packet.ReadInt32();
            StarLimitNum = (uint)packet.ReadInt32();
            PetIcon = packet.ReadString();
            ViewScale = packet.ReadFloat();
            Intel = packet.ReadInt32();
            Star = packet.ReadInt32();
            SkillTip = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
            Name = reader.GetString(Name);
            SkillTip = reader.GetString(SkillTip);
        }
    }

    public class DataPetManager
    {
        private static readonly DataPetManager s_Instance = new DataPetManager();
        public static DataPetManager Instance { get { return s_Instance; } }

        private List<DataPet> m_DataList = new List<DataPet>();
        public List<DataPet> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPet data = new DataPet();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPet data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPet GetDataByID(int key)
        {
            return m_DataList.Find(data => data.ID == key);
        }
    }
}
