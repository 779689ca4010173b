/*
 * Carries a single byte, Value, as a message whose identifier puts type code 18 in the high byte;
 * the constructor passes that identifier to A, and both overrides move Value through ItemInfo's A
 * overloads.
 */
using System;
using Catalog;

namespace Network.Messages {
    public class ShortRecord : MessageBase {
        /// ID of the message
        protected const byte TypeCode = 18;

        /// ID of the message
        public const ushort TypeId = (TypeCode << 8) + 0x10;

        public byte Value;

        /// Constructor
        public ShortRecord() {
            // TypeId works out to (18 << 8) + 0x10 = 4608 + 16 = 4624, or 0x1210.
            this.A(TypeId);
        }



        /// <summary>
        /// Serializing method
        /// </summary>
        public override void WriteFields(global::Catalog.ItemInfo stream) {
            stream.Write(Value);
        }


        /// <summary>
        /// Deserializing method
        /// </summary>
        public override void ReadFields(global::Catalog.ItemInfo stream) {
            stream.Read(out Value);
        }
    }
}
