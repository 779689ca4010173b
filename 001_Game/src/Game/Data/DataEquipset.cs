using System.Collections.Generic;

namespace Game
{
    public class DataEquipset : IDynamicData
    {
        public int SetID { get; private set; }
        public string SetName { get; private set; }
        public int SetNum { get; private set; }
        public int NeedSetNum { get; private set; }
        public string Attr { get; private set; }
        public float AttrValue { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(SetID);
            packet.Write(SetName);
            packet.Write(SetNum);
            packet.Write(NeedSetNum);
            packet.Write(Attr);
            packet.Write(AttrValue);
        }

        public void Deserialize(DynamicPacket packet)
        {
            SetID = packet.ReadInt32();
            SetName = packet.ReadString();
            SetNum = packet.ReadInt32();
            NeedSetNum = packet.ReadInt32();
            Attr = packet.ReadString();
            AttrValue = packet.ReadFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
            SetName = reader.GetString(SetName);
        }
    }

    public class DataEquipsetManager
    {
        private static readonly DataEquipsetManager s_Instance = new DataEquipsetManager();
        public static DataEquipsetManager Instance { get { return s_Instance; } }

        private List<DataEquipset> m_DataList = new List<DataEquipset>();
        public List<DataEquipset> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataEquipset data = new DataEquipset();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataEquipset data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public List<DataEquipset> GetDataListBySetID(int key)
        {
            return m_DataList.FindAll(data => data.SetID == key);
        }
    }
}
