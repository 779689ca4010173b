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
		public override void WriteFields(global::Catalog.ItemInfo aa) {
			// ReadFields pulls the fields in this same order, Counter, Tag, Total, so reordering
			// either method alone would hand each value to the wrong field.
			aa.A(Counter);
			aa.A(Tag);
			aa.A(Total);
		}


		/// <summary>
		/// Deserializing method
		/// </summary>
		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out Counter);
			aa.A(out Tag);
			aa.A(out Total);
		}
	}
}
