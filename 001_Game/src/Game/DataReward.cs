/*
 * Holds one reward-pool row whose values arrive only through Deserialize, since every property has
 * a private setter. Serialize and Deserialize walk the same eleven fields in the same order with
 * matching widths, so the packet layout is defined jointly by both methods and they must change
 * together.
 */
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// RewardPool.bytes
    /// </summary>
    public class DataReward : IDynamicData
    {
        /// <summary>
        /// Field order here is the wire layout; reordering or retyping a field on one side shifts
        /// every later read on the other.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Group);//抽奖组ID
            packet.Write(RewardClass);//抽奖存储类型
            packet.Write(Money);
            packet.Write(Gold);
            packet.Write(PKpoint);
            packet.Write(ShowItem1);//展示物品
            packet.Write(ShowItem2);//展示物品
            packet.Write(ShowItem3);//展示物品
            packet.Write(ShowItem4);//展示物品
            packet.Write(ShowItem5);//展示物品
            packet.Write(ShowItem6);//展示物品
        }

        /// <summary>
        /// Group, RewardClass and PKpoint are read as 32-bit ints and Money and Gold as 64-bit,
        /// matching the Write overloads Serialize picks from the property types.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            Group = packet.ReadInt32();
            RewardClass = packet.ReadInt32();
            Money = packet.ReadInt64();
            Gold = packet.ReadInt64();
            PKpoint = packet.ReadInt32();
            ShowItem1 = packet.ReadListInt32();
            ShowItem2 = packet.ReadListInt32();
            ShowItem3 = packet.ReadListInt32();
            ShowItem4 = packet.ReadListInt32();
            ShowItem5 = packet.ReadListInt32();
            ShowItem6 = packet.ReadListInt32();
        }
		
		 /// <summary>
		 /// Left empty because no field holds a string.
		 /// </summary>
		 public void CorrectString(StringFileReader reader)
        {
          
        }


        public int Group
        {
            get;
            private set;
        }

        public int RewardClass
        {
            get;
            private set;
        }

        public long Money
        {
            get;
            private set;
        }

        public long Gold
        {
            get;
            private set;
        }

        public int PKpoint
        {
            get;
            private set;
        }
        /// <summary>
        /// Each ShowItem list stays null until Deserialize assigns it, since nothing else sets
        /// them.
        /// </summary>
        public List<int> ShowItem1
        {
            get;
            private set;
        }
        public List<int> ShowItem2
        {
            get;
            private set;
        }
        public List<int> ShowItem3
        {
            get;
            private set;
        }
        public List<int> ShowItem4
        {
            get;
            private set;
        }
        public List<int> ShowItem5
        {
            get;
            private set;
        }
        public List<int> ShowItem6
        {
            get;
            private set;
        }
    }
}
