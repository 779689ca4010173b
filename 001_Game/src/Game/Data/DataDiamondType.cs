using System.Collections.Generic;

namespace Game
{
    public class DataDiamondType : IDynamicData
    {
        public int DataDiamondType_MonthCard { get; private set; }
        public int DataDiamondType_RMB { get; private set; }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(DataDiamondType_MonthCard);
            packet.Write(DataDiamondType_RMB);
        }

        public void Deserialize(DynamicPacket packet)
        {
            DataDiamondType_MonthCard = packet.ReadInt32();
            DataDiamondType_RMB = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }
}
