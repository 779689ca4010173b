/*
 * ByteFrame is a one-byte message in the Frames namespace that derives from the Network.Messages
 * base; its lone Value field is written and read through single Write and Read calls on ItemInfo.
 */
using System;
using Catalog;

namespace Frames {
	public class ByteFrame : global::Network.Messages.MessageBase {
		/// ID of the message
        protected const byte TypeCode = 33;

		/// ID of the message
        public const ushort TypeId = (TypeCode << 8) + 0x10;

		public byte Value;

		/// Constructor
        public ByteFrame() {
            // TypeId = (33 << 8) + 0x10 = 8464 (0x2110); the low byte 0x10 matches the other
            // MessageBase-derived records.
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
