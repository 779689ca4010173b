/*
 * UintPayload sends one 32-bit Counter through a Frames.Block subclass, passing its combined
 * identifier to A in the constructor and moving Counter through ItemInfo's A overloads on write
 * and read.
 */
using System;
using Catalog;

namespace Payloads {
	public class UintPayload : global::Frames.Block {
		/// ID of the message
		protected const byte TypeCode = 7;

		/// ID of the message
		public const ushort TypeId = (TypeCode << 8) + 7;

		public uint Counter;

		/// Constructor
		public UintPayload() {
			// TypeId = (7 << 8) + 7 = 1799 (0x0707); these Block-derived messages all use 7 as the
			// low byte.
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
