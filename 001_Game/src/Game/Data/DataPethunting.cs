using System.Collections.Generic;

namespace Game
{
    public class DataPethunting : IDynamicData
    {
        public int EctypeId { get; private set; }
        public int Index { get; private set; }
        public int MonsterId { get; private set; }
        public string UnlockTip { get; private set; }
        public List<int> DropItem { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(EctypeId);
            packet.Write(Index);
            packet.Write(MonsterId);
            packet.Write(UnlockTip);
            packet.Write(DropItem);
        }

        public void Deserialize(DynamicPacket packet)
        {
            EctypeId = packet.ReadInt32();
            Index = packet.ReadInt32();
            MonsterId = packet.ReadInt32();
            UnlockTip = packet.ReadString();
            DropItem = packet.ReadListInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
            UnlockTip = reader.GetString(UnlockTip);
        }
    }

    public class DataPethuntingManager
    {
        private static readonly DataPethuntingManager s_Instance = new DataPethuntingManager();
        public static DataPethuntingManager Instance { get { return s_Instance; } }

        private List<DataPethunting> m_DataList = new List<DataPethunting>();
        public List<DataPethunting> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPethunting data = new DataPethunting();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPethunting data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPethunting GetDataByIndex(int key)
        {
            return m_DataList.Find(data => data.Index == key);
        }
    }
}
