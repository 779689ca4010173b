/*
 * Reads a task's completion conditions and its reward from a binary stream, each class reading its
 * fixed fields in a set order with BinaryReader. TaskReward.Load first reads the broadcast
 * settings and a length-prefixed UTF-8 script, then passes the same reader to its nested Reward,
 * so the stream must hold these blocks back to back. Load returns false only for a null reader; a
 * stream that ends too early makes a fixed-size read throw.
 */
using System;
using System.IO;
using Game.Common;
using Game.Data;
using Game.UI;
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;
using Common.ShareData;
using Tasks;
using client.protocol;
using Game.UI.DlgInfo;
using Game.UI.DlgInfo.Enums;
using Game.Utility;
using Common;
using GameMessage;
using GameMessage.Utility;
using Game.Logic.Event;
using Sys;

namespace Game
{
    /// <summary>
    /// A record is always 73 bytes: two 4-byte fields, five 8-byte monster pairs, three 4-byte
    /// fields, one byte, then three 4-byte fields.
    /// </summary>
    class TaskComplete
    {
        public const Int32 MaxNeedMonsterNum = 5;

        public Int32 Mode { get; set; }
        public UInt32 NpcId { get; set; }           //需要NPC的ID
        public UInt32[] MonsterId { get; set; }
        public UInt32[] MonsterCount { get; set; }
        public UInt32 RoleLevel { get; set; }       //需要角色的等级
        public UInt32 RoleMoney { get; set; }       //需要角色的金钱
        public UInt32 Title { get; set; }           //需要角色的称号
        public Byte PrestigeType { get; set; }      //威望类型
        public UInt32 Prestige { get; set; }        //角色的威望
        public UInt32 VarType { get; set; }
        public UInt32 VarValue { get; set; }

        public TaskComplete()
        {
            // Both arrays always hold MaxNeedMonsterNum entries, and Load overwrites them in
            // place, so unused slots take whatever values the stream holds.
            MonsterId = new UInt32[MaxNeedMonsterNum];
            MonsterCount = new UInt32[MaxNeedMonsterNum];
        }

        public bool Load(BinaryReader r)
        {
            if (null == r) return false;
            Mode = r.ReadInt32();
            NpcId = r.ReadUInt32();
            // ID and count are interleaved per monster slot, not stored as two separate arrays.
            for (int i = 0; i < MaxNeedMonsterNum; ++i)
            {
                MonsterId[i] = r.ReadUInt32();
                MonsterCount[i] = r.ReadUInt32();
            }
            RoleLevel = r.ReadUInt32();
            RoleMoney = r.ReadUInt32();
            Title = r.ReadUInt32();
            // PrestigeType is a single byte, unlike the 4-byte fields around it.
            PrestigeType = r.ReadByte();
            Prestige = r.ReadUInt32();
            VarType = r.ReadUInt32();
            VarValue = r.ReadUInt32();
            return true;
        }
    }

    class TaskReward
    {
        public const Int32 MaxRewardItemNum = 10;
        public class Reward
        {
            public UInt32 Money { get; set; }       //成功接受的奖励：　金钱
            public UInt32 Exp { get; set; }         //成功接受的奖励：　经验
            public UInt32[] ItemId { get; set; }        //成功接受的奖励：　道具
            /// <summary>
            /// Counts are single bytes, so each reward slot holds at most 255 items.
            /// </summary>
            public byte[] ItemCount { get; set; }      //成功接受的奖励：　数量
            public UInt32 TaskId { get; set; }      //成功接受的奖励：　成功后触发的任务
            public byte PrestigeType { get; set; }       //威望类型   
            public UInt32 Prestige { get; set; }                //威望奖励
            public Reward()
            {
                ItemId = new UInt32[MaxRewardItemNum];
                ItemCount = new byte[MaxRewardItemNum];
            }

            /// <summary>
            /// A Reward block is always 67 bytes: money and exp, ten 5-byte item pairs (4-byte ID
            /// then 1-byte count), then the task ID, one prestige-type byte and the 4-byte
            /// prestige.
            /// </summary>
            public bool Load(BinaryReader r)
            {
                if (null == r) return false;
                Money = r.ReadUInt32();
                Exp = r.ReadUInt32();
                for (int i = 0; i < MaxRewardItemNum; ++i)
                {
                    ItemId[i] = r.ReadUInt32();
                    ItemCount[i] = r.ReadByte();
                }
                TaskId = r.ReadUInt32();
                PrestigeType = r.ReadByte();
                Prestige = r.ReadUInt32();

                return true;
            }
        }

        /// <summary>
        /// Created once with the object and returned by SuccessReward; each Load overwrites it in
        /// place rather than replacing it.
        /// </summary>
        Reward m_Reward = new Reward();
        public Int32 BoardcastType { get; set; }                   //广播类型
        public Int32 BoardcastPosition { get; set; }               //显示地方
        public String Script { get; set; }                         //剧情
       
		public Reward SuccessReward 
		{
			get 
			{   return m_Reward;}
		}

        public bool Load(BinaryReader r)
        {
            if (null == r) return false;
            BoardcastType = r.ReadInt32();
            BoardcastPosition = r.ReadInt32();
            // The script is prefixed by a plain Int32 byte count, not BinaryReader's 7-bit length
            // encoding, so ReadString cannot read it.
            int strLen = r.ReadInt32();
            byte[] bytes = r.ReadBytes(strLen);
            Script = System.Text.Encoding.UTF8.GetString(bytes);

            // The reward block directly follows the script bytes in the same stream.
            if (!SuccessReward.Load(r))
            {
                return false;
            }
            return true;
        }

    }
}
