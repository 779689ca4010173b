/*
 * TagRecord holds one byte, Value, which is written and read back by a single A call on ItemInfo
 * under its own combined identifier.
 */
using System;
using Catalog;

namespace Network.Messages {
	public class TagRecord : MessageBase {
		/// ID of the message
		protected const byte TypeCode = 20;

		/// ID of the message
		public const ushort TypeId = (TypeCode << 8) + 0x10;

		public byte Value;

		/// Constructor
		public TagRecord() {
			// TypeId = (20 << 8) + 0x10 = 5136 (0x1410), so the high byte carries type code 20.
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
