/*
 * Holds one world boss configuration row and moves it to and from a DynamicPacket. Serialize and
 * Deserialize handle the same twenty values in the same order. CorrectString then replaces four
 * display strings with what a StringFileReader returns for them. Every property has a private
 * setter, so within this class only Deserialize and CorrectString assign them.
 */
using System.Collections.Generic;
using System.Text;
using Binarydata;

namespace Game
{
    public class DataWorldboss : IDynamicData
    {
        /// <summary>
        /// Writes the values by position only, so the sequence and each value's type must match
        /// Deserialize exactly; adding or reordering a field on one side alone shifts every later
        /// value when the row is read back.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            packet.Write(BossID);
            packet.Write(MonsterID);
            packet.Write(EctypeID);
            packet.Write(LevelLimit);
            packet.Write(BossPicture);
            packet.Write(BossType);
            packet.Write(BossDate);
            packet.Write(DateText);
            packet.Write(DayTimesLimit);
            packet.Write(ClearTimesLimit);
            packet.Write(ItemID);
            packet.Write(CostGold);
            packet.Write(CountdownTime);
            packet.Write(StartTime);
            packet.Write(OverTime);
            packet.Write(ShowTime);
            packet.Write(RewardTips);
            packet.Write(RewardType);
            packet.Write(Description);
            packet.Write(AILimit);
        }

        public void Deserialize(DynamicPacket packet)
        {
            // Reads follow the order and types used in Serialize: BossPicture, DateText,
            // StartTime, ShowTime, RewardTips and Description are strings, BossDate is a list of
            // integers, and the rest are 32-bit integers.
            BossID = packet.ReadInt32();
            MonsterID = packet.ReadInt32();
            EctypeID = packet.ReadInt32();
            LevelLimit = packet.ReadInt32();
            BossPicture = packet.ReadString();
            BossType = packet.ReadInt32();
            BossDate = packet.ReadListInt32();
            DateText = packet.ReadString();
            DayTimesLimit = packet.ReadInt32();
            ClearTimesLimit = packet.ReadInt32();
            ItemID = packet.ReadInt32();
            CostGold = packet.ReadInt32();
            CountdownTime = packet.ReadInt32();
            StartTime = packet.ReadString();
            OverTime = packet.ReadInt32();
            ShowTime = packet.ReadString();
            RewardTips = packet.ReadString();
            RewardType = packet.ReadInt32();
            Description = packet.ReadString();
            AILimit = packet.ReadInt32();
        }

        /// <summary>
        /// Replaces DateText, ShowTime, RewardTips and Description with the reader's result for
        /// their current values, so it works on what Deserialize loaded; BossPicture and StartTime
        /// are strings too but are left unchanged.
        /// </summary>
        public void CorrectString(StringFileReader reader)
        {
            DateText = reader.GetString(DateText);
            ShowTime = reader.GetString(ShowTime);
            RewardTips = reader.GetString(RewardTips);
            Description = reader.GetString(Description);
        }

        // BOSSID
        public int BossID 
        { 
            get;
            private set;
        }

        // 显示形象
        public int MonsterID 
        { 
            get;
            private set;
        }

        public int EctypeID 
        { 
            get;
            private set;
        }

        // 玩家能打BOSS的等级下限
        public int LevelLimit 
        { 
            get;
            private set;
        }

        public string BossPicture 
        { 
            get;
            private set;
        }

        public int BossType 
        { 
            get;
            private set;
        }

        /// <summary>
        /// Filled as a whole list by Deserialize and null before that.
        /// </summary>
        public List<int> BossDate 
        { 
            get;
            private set;
        }

        public string DateText 
        { 
            get;
            private set;
        }
        public int DayTimesLimit
        {
            get;
            private set;
        }
        public int ClearTimesLimit 
        { 
            get;
            private set;
        }

        public int ItemID
        {
            get;
            private set;
        }
        // 开启BOSS花费钻石
        public int CostGold 
        { 
            get;
            private set;
        }
        public int CountdownTime
        {
            get;
            private set;
        }

        /// <summary>
        /// StartTime and ShowTime are strings while OverTime and CountdownTime are integers; each
        /// type must stay matched to its Write and Read calls above.
        /// </summary>
        public string StartTime 
        { 
            get;
            private set;
        }

        public int OverTime 
        { 
            get;
            private set;
        }

        public string ShowTime 
        { 
            get;
            private set;
        }

        public string RewardTips 
        { 
            get;
            private set;
        }

        public int RewardType 
        { 
            get;
            private set;
        }

        public string Description 
        { 
            get;
            private set;
        }
        public int AILimit 
        { 
            get;
            private set;
        }
    }
}
