using System.Collections.Generic;

namespace Game
{
    public class DataBuff : IDynamicData
    {
        public int BuffID { get; private set; }
        public int Time { get; private set; }
        public int Effect { get; private set; }
        public int ResistHurtRevise { get; private set; }
        public int ResistBackRevise { get; private set; }
        public int AIActTimeReduce { get; private set; }
        public int AIWaitTimeReduce { get; private set; }
        public int EffectModify { get; private set; }
        public float BodyModifyRevise { get; private set; }
        public float SpeedRevise { get; private set; }
        public string Color { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(BuffID);
            packet.Write(Time);
            packet.Write(Effect);
            packet.Write(ResistHurtRevise);
            packet.Write(ResistBackRevise);
            packet.Write(AIActTimeReduce);
            packet.Write(AIWaitTimeReduce);
            packet.Write(EffectModify);
            packet.Write(BodyModifyRevise);
            packet.Write(SpeedRevise);
            packet.Write(Color);
        }

        public void Deserialize(DynamicPacket packet)
        {
            BuffID = packet.ReadInt32();
            Time = packet.ReadInt32();
            Effect = packet.ReadInt32();
            ResistHurtRevise = packet.ReadInt32();
            ResistBackRevise = packet.ReadInt32();
            AIActTimeReduce = packet.ReadInt32();
            AIWaitTimeReduce = packet.ReadInt32();
            EffectModify = packet.ReadInt32();
            BodyModifyRevise = packet.ReadFloat();
            SpeedRevise = packet.ReadFloat();
            Color = packet.ReadString();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataBuffManager
    {
        private static readonly DataBuffManager s_Instance = new DataBuffManager();
        public static DataBuffManager Instance { get { return s_Instance; } }

        private List<DataBuff> m_DataList = new List<DataBuff>();
        public List<DataBuff> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataBuff data = new DataBuff();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataBuff data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataBuff GetDataByBuffID(int key)
        {
            return m_DataList.Find(data => data.BuffID == key);
        }
    }
}
