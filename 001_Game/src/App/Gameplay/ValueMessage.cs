/*
 * A network message that carries a sequence number and a one-byte status, written and read in a
 * fixed order.
 */
using System;
namespace App.Gameplay {
	public class ValueMessage : GameplayMessage {
		//内部序号 只取一个字节
		protected const byte TypeCode = 18;
		public const ushort MessageId = 4616;
		public uint Sequence;
        public byte Status;

        public ValueMessage() {
            this.A(MessageId);
        }

        public override void Write(Catalog.ItemInfo bit) {
			bit.Write(Sequence);
			bit.Write(Status);
		}

		/// <summary>
		/// The read order has to match Write: Sequence first, then Status.
		/// </summary>
		public override void Read(Catalog.ItemInfo bit) {
			bit.Read(out Sequence);
			bit.Read(out Status);
		}
	}
}
