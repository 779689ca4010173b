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
			aa.Write(Counter);
			aa.Write(Tag);
			aa.Write(Total);
		}


		/// <summary>
		/// Deserializing method
		/// </summary>
		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out Counter);
			aa.Read(out Tag);
			aa.Read(out Total);
		}
	}
}
