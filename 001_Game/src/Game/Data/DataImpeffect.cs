using System.Collections.Generic;

namespace Game
{
    public class DataImpeffect : IDynamicData
    {
        public int EffectType { get; private set; }
        public int ParameterX { get; private set; }
        public string Icon { get; private set; }
        public string Name { get; private set; }
        public int ImpEffectID { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(EffectType);
            packet.Write(ParameterX);
            packet.Write(Icon);
            packet.Write(Name);
            packet.Write(ImpEffectID);
        }

        public void Deserialize(DynamicPacket packet)
        {
            EffectType = packet.ReadInt32();
            ParameterX = packet.ReadInt32();
            Icon = packet.ReadString();
            Name = packet.ReadString();
            ImpEffectID = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            Name = reader.GetString(Name);
        }
    }

    public class DataImpeffectManager
    {
        private static readonly DataImpeffectManager s_Instance = new DataImpeffectManager();
        public static DataImpeffectManager Instance { get { return s_Instance; } }

        private List<DataImpeffect> m_DataList = new List<DataImpeffect>();
        public List<DataImpeffect> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataImpeffect data = new DataImpeffect();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataImpeffect data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataImpeffect GetDataByImpEffectID(int key)
        {
            return m_DataList.Find(data => data.ImpEffectID == key);
        }
    }
}
