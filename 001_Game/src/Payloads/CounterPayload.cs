/*
 * CounterPayload matches UintPayload field for field, with one uint Counter, and differs only in
 * type code 8, so the two are told apart only by their identifier.
 */
using System;
using Catalog;

namespace Payloads {
	public class CounterPayload : global::Frames.Block {
		/// ID of the message
		protected const byte TypeCode = 8;

		/// ID of the message
		public const ushort TypeId = (TypeCode << 8) + 7;

		public uint Counter;

		/// Constructor
		public CounterPayload() {
			// TypeId = (8 << 8) + 7 = 2055 (0x0807).
			this.A(TypeId);
		}



		/// <summary>
		/// Serializing method
		/// </summary>
		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(Counter);
		}


		/// <summary>
		/// Deserializing method
		/// </summary>
		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out Counter);
		}
	}
}
