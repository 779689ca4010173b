/*
 * Holds one reward row as eight integers and moves it through a DynamicPacket, with Serialize and
 * Deserialize using the same field order so that a round trip restores every value.
 */
using UnityEngine;

namespace Game
{
    public class DataWorldbossreward : IDynamicData
    {
        public void Serialize(DynamicPacket packet)
        {
            packet.Write(RewardID);
            packet.Write(RewardType);
            packet.Write(PlayerRank);
            packet.Write(RewardMoney);
            packet.Write(RewardGold);
            packet.Write(RewardExp);
            packet.Write(RewardItem);
            packet.Write(ItemNum);
        }

        /// <summary>
        /// Reads must match Serialize's order exactly: all eight fields are Int32, so swapping two
        /// lines would silently put values into the wrong properties.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            RewardID = packet.ReadInt32();
            RewardType = packet.ReadInt32();
            PlayerRank = packet.ReadInt32();
            RewardMoney = packet.ReadInt32();
            RewardGold = packet.ReadInt32();
            RewardExp = packet.ReadInt32();
            RewardItem = packet.ReadInt32();
            ItemNum = packet.ReadInt32();
        }

        /// <summary>
        /// Left empty because the record holds no text fields to correct.
        /// </summary>
        public void CorrectString(StringFileReader reader) { }

        /// <summary>
        /// The setters are private, so outside code can set these values only through Deserialize.
        /// </summary>
        public int RewardID { get; private set; }
        public int RewardType { get; private set; }
        public int PlayerRank { get; private set; }
        public int RewardMoney { get; private set; }
        public int RewardGold { get; private set; }
        public int RewardExp { get; private set; }
        public int RewardItem { get; private set; }
        public int ItemNum { get; private set; }
    }
}
