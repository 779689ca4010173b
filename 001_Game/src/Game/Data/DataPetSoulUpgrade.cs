using System.Collections.Generic;

namespace Game
{
    public class DataPetSoulUpgrade : IDynamicData
    {
        public int SealLv { get; private set; }

        public DataPetSoulUpgrade()
        {
        }

        public DataPetSoulUpgrade(int sealLv)
        {
            SealLv = sealLv;
        }

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(SealLv);
        }

        public void Deserialize(DynamicPacket packet)
        {
            SealLv = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }
    }
}
