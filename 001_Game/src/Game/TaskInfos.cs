/*
 * Describes three groups of task settings: base data, acceptance conditions and failure
 * conditions. Each group is filled by its own Load from a BinaryReader. Each Load reads its
 * properties one after another in a fixed order, with no length or tag, so the byte layout is set
 * entirely by the order and types of the Read calls.
 */
using System;
using System.IO;

namespace Game
{
    class TaskBase
    {
        public const Int32 MaxItemNum = 4;

        public UInt32 Id { get; set; }
        public Int32 Type { get; set; }
        public Boolean CanBeCancle { get; set; }
        public Boolean Close { get; set; }
        public Boolean AutoPathFind { get; set; }
        /// <summary>
        /// Returns false without reading anything when r is null. Otherwise it reads 11 bytes (two
        /// 4-byte integers and three 1-byte booleans) and returns true. A stream that ends early
        /// makes the reader throw instead of returning false.
        /// </summary>
        public Boolean Load(BinaryReader r)
        {
            if (r == null)
            {
                return false;
            }

            Id = r.ReadUInt32();
            Type = r.ReadInt32();
            CanBeCancle = r.ReadBoolean();
            Close = r.ReadBoolean();
            AutoPathFind = r.ReadBoolean();

            return true;
        }
    }

    class TaskAccept
    {
        public const Int32 MaxItemNum = 4;
        public const Int32 MaxRandomTaskNum = 5;
        public Int32 Mode { get; set; }
        public UInt32 NpcId { get; set; }
        public UInt32 InsZoneId { get; set; }
        public UInt32 InsZoneNpcId { get; set; }
        public UInt32 PreTaskId { get; set; }
        public Boolean TurnOn { get; set; }
        public UInt32 StartTime { get; set; }
        public UInt32 EndTime { get; set; }
        public Byte Week { get; set; }
        public UInt32 LevelMin { get; set; }
        public UInt32 LevelMax { get; set; }
        public Byte PrestigeType { get; set; }
        public UInt32 Prestige { get; set; }

        /// <summary>
        /// Reads 43 bytes: ten 4-byte values (40 bytes) plus single bytes for TurnOn, Week and
        /// PrestigeType. Changing the order or type of any read shifts every field after it.
        /// </summary>
        public Boolean Load(BinaryReader r)
        {
            if (r == null)
            {
                return false;
            }

            Mode = r.ReadInt32();
            NpcId = r.ReadUInt32();
            InsZoneId = r.ReadUInt32();
            InsZoneNpcId = r.ReadUInt32();
            PreTaskId = r.ReadUInt32();
            TurnOn = r.ReadBoolean();
            StartTime = r.ReadUInt32();
            EndTime = r.ReadUInt32();
            Week = r.ReadByte();
            LevelMin = r.ReadUInt32();
            LevelMax = r.ReadUInt32();
            PrestigeType = r.ReadByte();
            Prestige = r.ReadUInt32();

            return true;
        }
    }

    class TaskFailed
    {
        public Boolean RoleDead { get; set; }
        public Boolean PlayerOffline { get; set; }
        /// <summary>
        /// Reads two one-byte booleans. As in the other Loads, false is returned only for a null
        /// reader.
        /// </summary>
        public Boolean Load(BinaryReader r)
        {
            if (r == null)
            {
                return false;
            }

            RoleDead = r.ReadBoolean();
            PlayerOffline = r.ReadBoolean();

            return true;
        }
    }
}
