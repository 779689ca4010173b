using System.Collections.Generic;

namespace Game
{
    public class DataPowerratio : IDynamicData
    {
        public int AttrType { get; private set; }
        public float AttrRatio { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(AttrType);
            packet.Write(AttrRatio);
        }

        public void Deserialize(DynamicPacket packet)
        {
            AttrType = packet.ReadInt32();
            AttrRatio = packet.ReadFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataPowerratioManager
    {
        private static readonly DataPowerratioManager s_Instance = new DataPowerratioManager();
        public static DataPowerratioManager Instance { get { return s_Instance; } }

        private List<DataPowerratio> m_DataList = new List<DataPowerratio>();
        public List<DataPowerratio> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPowerratio data = new DataPowerratio();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPowerratio data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPowerratio GetDataByAttrType(int key)
        {
            return m_DataList.Find(data => data.AttrType == key);
        }
    }
}
