using System.Collections.Generic;

namespace Game
{
    public class DataBombaction : IDynamicData
    {
        public int ActionID { get; private set; }
        public float CallDelayTime { get; private set; }
        public int CallNumber { get; private set; }
        public float CallInterval { get; private set; }
        public int EffectID { get; private set; }
        public float AbsorbTargetRadius { get; private set; }
        public float AbsorbSpeed { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(ActionID);
            packet.Write(CallDelayTime);
            packet.Write(CallNumber);
            packet.Write(CallInterval);
            packet.Write(EffectID);
            packet.Write(AbsorbTargetRadius);
            packet.Write(AbsorbSpeed);
        }

        public void Deserialize(DynamicPacket packet)
        {
            ActionID = packet.ReadInt32();
            CallDelayTime = packet.ReadFloat();
            CallNumber = packet.ReadInt32();
            CallInterval = packet.ReadFloat();
            EffectID = packet.ReadInt32();
            AbsorbTargetRadius = packet.ReadFloat();
            AbsorbSpeed = packet.ReadFloat();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataBombactionManager
    {
        private static readonly DataBombactionManager s_Instance = new DataBombactionManager();
        public static DataBombactionManager Instance { get { return s_Instance; } }

        private List<DataBombaction> m_DataList = new List<DataBombaction>();
        public List<DataBombaction> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataBombaction data = new DataBombaction();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataBombaction data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataBombaction GetDataByActionID(int key)
        {
            return m_DataList.Find(data => data.ActionID == key);
        }
    }
}
