using System.Collections.Generic;

namespace Game
{
    public class DataPetlevelup : IDynamicData
    {
        public int LevelUpMoney { get; private set; }
        public int LevelUpItemId { get; private set; }
        public int LevelUpItemNum { get; private set; }
        public int Level { get; private set; }
        public int ReturnId { get; private set; }
        public int ReturnMoney { get; private set; }
        public int ReturnGold { get; private set; }
        public int ReturnItemNum { get; private set; }
        public int PayReturnId { get; private set; }
        public int PayReturnMoney { get; private set; }
        public int PayReturnGold { get; private set; }
        public int PayReturnItemNum { get; private set; }
        public int ReturnCost { get; private set; }
        public int ReturnCostMoney { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(LevelUpMoney);
            packet.Write(LevelUpItemId);
            packet.Write(LevelUpItemNum);
            packet.Write(Level);
            packet.Write(ReturnId);
            packet.Write(ReturnMoney);
            packet.Write(ReturnGold);
            packet.Write(ReturnItemNum);
            packet.Write(PayReturnId);
            packet.Write(PayReturnMoney);
            packet.Write(PayReturnGold);
            packet.Write(PayReturnItemNum);
            packet.Write(ReturnCost);
            packet.Write(ReturnCostMoney);
        }

        public void Deserialize(DynamicPacket packet)
        {
            LevelUpMoney = packet.ReadInt32();
            LevelUpItemId = packet.ReadInt32();
            LevelUpItemNum = packet.ReadInt32();
            Level = packet.ReadInt32();
            ReturnId = packet.ReadInt32();
            ReturnMoney = packet.ReadInt32();
            ReturnGold = packet.ReadInt32();
            ReturnItemNum = packet.ReadInt32();
            PayReturnId = packet.ReadInt32();
            PayReturnMoney = packet.ReadInt32();
            PayReturnGold = packet.ReadInt32();
            PayReturnItemNum = packet.ReadInt32();
            ReturnCost = packet.ReadInt32();
            ReturnCostMoney = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }

    public class DataPetlevelupManager
    {
        private static readonly DataPetlevelupManager s_Instance = new DataPetlevelupManager();
        public static DataPetlevelupManager Instance { get { return s_Instance; } }

        private List<DataPetlevelup> m_DataList = new List<DataPetlevelup>();
        public List<DataPetlevelup> DataList { get { return m_DataList; } }

        public void Deserialize(DynamicPacket packet)
        {
            m_DataList.Clear();
            int count = packet.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                DataPetlevelup data = new DataPetlevelup();
                data.Deserialize(packet);
                m_DataList.Add(data);
            }
        }

        public void CorrectString(StringFileReader reader)
        {
            foreach (DataPetlevelup data in m_DataList)
            {
                data.CorrectString(reader);
            }
        }

        public DataPetlevelup GetDataByLevel(int key)
        {
            return m_DataList.Find(data => data.Level == key);
        }
    }
}
