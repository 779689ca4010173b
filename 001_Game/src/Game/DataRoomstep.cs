/*
 * Holds one room step record and carries it through a DynamicPacket. Serialize writes every
 * property in a fixed order, and Deserialize reads them back in that order with matching types, so
 * the two together define one wire layout. CorrectString then replaces ShowText with what the
 * StringFileReader returns for it. It belongs after Deserialize, because before that ShowText is
 * still null.
 */
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// Each instance is keyed by RoomID and StepID and carries up to ten monster slots.
    /// </summary>
    public class DataRoomstep : IDynamicData
    {
        /// <summary>
        /// Writes all 42 properties in declaration order, and the Write overload for each
        /// property's type decides its encoding.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
			// Changing, adding or reordering a field here without the same change in Deserialize
			// shifts every later read. For example, swapping Condition and DelayTime would load
			// each value into the other.
			packet.Write(RoomID);
			packet.Write(StepID);
			packet.Write(Condition);
			packet.Write(DelayTime);
			packet.Write(TargetMonsterID);
			packet.Write(TargetMonsterNum);
			packet.Write(CreateFriend);
			packet.Write(DeleteFriend);
			packet.Write(FriendFighting);
			packet.Write(StoryID);
			packet.Write(CreateNpcID);
			packet.Write(NpcPos);
			packet.Write(NpcDir);
			packet.Write(DeleteNpcID);
			packet.Write(HelpID);
			packet.Write(LearnSkillGroupID);
			packet.Write(LearnSkillGroupLv);
			packet.Write(UnlockDevil);
			packet.Write(ShowText);
			packet.Write(OpenWayPoint);
			packet.Write(EctypeClear);
			// The ten monster slots follow, as ID then position pairs from Monster1 to Monster10.
			packet.Write(CreateMonsterDelay);
			packet.Write(Monster1_ID);
			packet.Write(Monster1_Pos);
			packet.Write(Monster2_ID);
			packet.Write(Monster2_Pos);
			packet.Write(Monster3_ID);
			packet.Write(Monster3_Pos);
			packet.Write(Monster4_ID);
			packet.Write(Monster4_Pos);
			packet.Write(Monster5_ID);
			packet.Write(Monster5_Pos);
			packet.Write(Monster6_ID);
			packet.Write(Monster6_Pos);
			packet.Write(Monster7_ID);
			packet.Write(Monster7_Pos);
			packet.Write(Monster8_ID);
			packet.Write(Monster8_Pos);
			packet.Write(Monster9_ID);
			packet.Write(Monster9_Pos);
			packet.Write(Monster10_ID);
			packet.Write(Monster10_Pos);
        }

        /// <summary>
        /// Must mirror Serialize in both order and type, since a bool read where an int was written
        /// misaligns every field after it.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            RoomID = packet.ReadInt32();
			StepID = packet.ReadInt32();
			Condition = packet.ReadInt32();
			DelayTime = packet.ReadInt32();
			TargetMonsterID = packet.ReadInt32();
			TargetMonsterNum = packet.ReadInt32();
			// These three flags are the first booleans, and a missing or extra ReadBoolean would
			// shift StoryID and all later fields.
			CreateFriend = packet.ReadBoolean();
			DeleteFriend = packet.ReadBoolean();
			FriendFighting = packet.ReadBoolean();
			StoryID = packet.ReadInt32();
			CreateNpcID = packet.ReadInt32();
			NpcPos = packet.ReadListFloat();
			NpcDir = packet.ReadInt32();
			DeleteNpcID = packet.ReadInt32();
			HelpID = packet.ReadInt32();
			LearnSkillGroupID = packet.ReadInt32();
			LearnSkillGroupLv = packet.ReadInt32();
			UnlockDevil = packet.ReadBoolean();
			// ShowText is stored as read and only gets its final value in CorrectString.
			ShowText = packet.ReadString();
			OpenWayPoint = packet.ReadBoolean();
			EctypeClear = packet.ReadBoolean();
			CreateMonsterDelay = packet.ReadInt32();
			Monster1_ID = packet.ReadInt32();
			Monster1_Pos = packet.ReadListFloat();
			Monster2_ID = packet.ReadInt32();
			Monster2_Pos = packet.ReadListFloat();
			Monster3_ID = packet.ReadInt32();
			Monster3_Pos = packet.ReadListFloat();
			Monster4_ID = packet.ReadInt32();
			Monster4_Pos = packet.ReadListFloat();
			Monster5_ID = packet.ReadInt32();
			Monster5_Pos = packet.ReadListFloat();
			Monster6_ID = packet.ReadInt32();
			Monster6_Pos = packet.ReadListFloat();
			Monster7_ID = packet.ReadInt32();
			Monster7_Pos = packet.ReadListFloat();
			Monster8_ID = packet.ReadInt32();
			Monster8_Pos = packet.ReadListFloat();
			Monster9_ID = packet.ReadInt32();
			Monster9_Pos = packet.ReadListFloat();
			Monster10_ID = packet.ReadInt32();
			Monster10_Pos = packet.ReadListFloat();
        }

        /// <summary>
        /// Passes the stored ShowText to the reader's GetString and overwrites ShowText with the
        /// result.
        /// </summary>
        public void CorrectString(StringFileReader reader)
        {
			ShowText = reader.GetString(ShowText);
        }

		/// <summary>
		/// The setters are private, so only Deserialize and CorrectString assign values.
		/// </summary>
		public int RoomID { get; private set; }
		public int StepID { get; private set; }
		public int Condition { get; private set; }
		public int DelayTime { get; private set; }
		public int TargetMonsterID { get; private set; }
		public int TargetMonsterNum { get; private set; }
		public bool CreateFriend { get; private set; }
		public bool DeleteFriend { get; private set; }
		public bool FriendFighting { get; private set; }
		public int StoryID { get; private set; }
		public int CreateNpcID { get; private set; }
		public List<float> NpcPos { get; private set; }
		public int NpcDir { get; private set; }
		public int DeleteNpcID { get; private set; }
		public int HelpID { get; private set; }
		public int LearnSkillGroupID { get; private set; }
		public int LearnSkillGroupLv { get; private set; }
		public bool UnlockDevil { get; private set; }
		public string ShowText { get; private set; }
		public bool OpenWayPoint { get; private set; }
		public bool EctypeClear { get; private set; }
		public int CreateMonsterDelay { get; private set; }
		/// <summary>
		/// The slots are fixed properties rather than a collection. An eleventh monster would need
		/// new properties plus matching lines in both serialization methods.
		/// </summary>
		public int Monster1_ID { get; private set; }
		public List<float> Monster1_Pos { get; private set; }
		public int Monster2_ID { get; private set; }
		public List<float> Monster2_Pos { get; private set; }
		public int Monster3_ID { get; private set; }
		public List<float> Monster3_Pos { get; private set; }
		public int Monster4_ID { get; private set; }
		public List<float> Monster4_Pos { get; private set; }
		public int Monster5_ID { get; private set; }
		public List<float> Monster5_Pos { get; private set; }
		public int Monster6_ID { get; private set; }
		public List<float> Monster6_Pos { get; private set; }
		public int Monster7_ID { get; private set; }
		public List<float> Monster7_Pos { get; private set; }
		public int Monster8_ID { get; private set; }
		public List<float> Monster8_Pos { get; private set; }
		public int Monster9_ID { get; private set; }
		public List<float> Monster9_Pos { get; private set; }
		public int Monster10_ID { get; private set; }
		public List<float> Monster10_Pos { get; private set; }
    }
}
