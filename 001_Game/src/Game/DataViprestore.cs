/*
 * Holds one VIP restore record of four integers, which are written to and read from a
 * DynamicPacket in a fixed order through the IDynamicData methods. The setters are private, so
 * only Deserialize fills the values.
 */
namespace Game
{
    public class DataViprestore : IDynamicData
    {
        #region property

        public int VIPLv { get; private set; }

        public int RestoreHP { get; private set; }

        public int RestoreTimes { get; private set; }

        public int CD { get; private set; }
        #endregion

        #region implementation of IDynamicData

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(VIPLv);
            packet.Write(RestoreHP);
            packet.Write(RestoreTimes);
            packet.Write(CD);
        }

        /// <summary>
        /// Reads fields in exactly the order Serialize writes them. Reordering either method
        /// without the other shifts every later field.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            VIPLv = packet.ReadInt32();
            RestoreHP = packet.ReadInt32();
            RestoreTimes = packet.ReadInt32();
            CD = packet.ReadInt32();
        }

        public void CorrectString(StringFileReader reader)
        {
        }

        #endregion
    }
}
