using System;

namespace App.Gameplay
{
    public class InventoryMessage : GameplayMessage
    {
        protected const byte Category = 10;
        /// <summary>
        /// Category 10 with 8 gives 0x0A08 (2568). Its low byte matches the message with category
        /// 9.
        /// </summary>
        public const ushort MessageId = (Category << 8) | 8;
        public ushort ItemCount;
        public uint Timestamp;
        public uint Checksum;
        public byte Flags;
        /// <summary>
        /// Starts empty rather than null, so Serialize has an array to pass before any Deserialize.
        /// </summary>
        public byte[] Data = new byte[0];

        public InventoryMessage()
        {
            A((ushort)MessageId);
        }

        public override void Serialize(global::Catalog.ItemInfo aa)
        {
            aa.A(ItemCount);
            aa.A(Timestamp);
            aa.A(Checksum);
            aa.A(Flags);
            // Data is written last with 24, and Deserialize reads it with the same 24. Change both
            // together.
            aa.A(Data, 24);
        }

        public override void Deserialize(global::Catalog.ItemInfo aa)
        {
            aa.A(out ItemCount);
            aa.A(out Timestamp);
            aa.A(out Checksum);
            aa.A(out Flags);
            aa.A(out Data, 24);
        }
    }
}
