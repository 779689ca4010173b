/*
 * FlagPayload sends one bool, Enabled, with identifier (21 << 8) + 7 = 5383 (0x1507); the
 * constructor passes it to A, and the two overrides write and read the flag through ItemInfo.
 */
using System;
using Catalog;

namespace Payloads {
	public class FlagPayload : global::Frames.Block {
		/// ID of the message
		protected const byte TypeCode = 21;

		/// ID of the message
		public const ushort TypeId = (TypeCode << 8) + 7;

		public bool Enabled;

		/// Constructor
		public FlagPayload() {
			this.A(TypeId);
		}


		/// <summary>
		/// Serializing method
		/// </summary>
		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(Enabled);
		}


		/// <summary>
		/// Deserializing method
		/// </summary>
		public override void ReadFields(global::Catalog.ItemInfo stream) {
			// Enabled is filled through an out argument, so every read overwrites whatever value
			// it held before.
			stream.Read(out Enabled);
		}
	}
}
