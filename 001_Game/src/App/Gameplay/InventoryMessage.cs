/*
 * Inventory gameplay message that writes and reads its fields through an ItemInfo stream in one
 * fixed order.
 */
using System;

namespace App.Gameplay
{
    public class InventoryMessage : GameplayMessage
    {
        protected const byte Category = 10;
        /// <summary>
        /// Category goes in the high byte, so (10 &lt;&lt; 8) | 8 gives 2568.
        /// </summary>
        public const ushort MessageId = (Category << 8) | 8;
        public ushort ItemCount;
        public uint Timestamp;
        public uint Checksum;
        public byte Flags;
        public byte[] Data = new byte[0];

        public InventoryMessage()
        {
            A(MessageId);
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(ItemCount);
            stream.Write(Timestamp);
            stream.Write(Checksum);
            stream.Write(Flags);
            stream.Write(Data, 24);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            // Reads must follow the exact order and types of Serialize, or every later field is
            // misaligned.
            stream.Read(out ItemCount);
            stream.Read(out Timestamp);
            stream.Read(out Checksum);
            stream.Read(out Flags);
            stream.Read(out Data, 24);
        }
    }
}
