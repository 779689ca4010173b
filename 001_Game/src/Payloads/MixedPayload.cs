/*
 * MixedPayload carries three fields, a uint Counter, a ushort Tag and a ulong Total, under
 * identifier (12 << 8) + 7 = 3079 (0x0C07).
 */
using System;
using Catalog;

namespace Payloads {
	public class MixedPayload : global::Frames.Block {
		/// ID of the message
		protected const byte TypeCode = 12;

		/// ID of the message
		public const ushort TypeId = (TypeCode << 8) + 7;

		public uint Counter;

		public ushort Tag;

		public ulong Total;

		/// Constructor
		public MixedPayload() {
			this.A(TypeId);
		}



		/// <summary>
		/// Serializing method
		/// </summary>
		public override void WriteFields(global::Catalog.ItemInfo stream) {
			// ReadFields pulls the fields in this same order, Counter, Tag, Total, so reordering
			// either method alone would hand each value to the wrong field.
			stream.Write(Counter);
			stream.Write(Tag);
			stream.Write(Total);
		}


		/// <summary>
		/// Deserializing method
		/// </summary>
		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out Counter);
			stream.Read(out Tag);
			stream.Read(out Total);
		}
	}
}
