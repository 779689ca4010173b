/*
 * A network message that carries a sequence number and flags. It writes and reads the fields in a
 * fixed order.
 */
using System;
namespace App.Gameplay {
	public class SequencedMessage : GameplayMessage {
		//内部序号 只取一个字节
		protected const byte TypeCode = 17;
		public const ushort MessageId = 4360;
		public uint Sequence;
        public ushort Flags;

        public SequencedMessage() {
            this.A(MessageId);
        }

        public override void Write(Catalog.ItemInfo bit) {
			bit.Write(Sequence);
			bit.Write(Flags);
		}

		/// <summary>
		/// Fields are read in the order Write emits them, Sequence then Flags.
		/// </summary>
		public override void Read(Catalog.ItemInfo bit) {
			bit.Read(out Sequence);
			bit.Read(out Flags);
		}
	}
}
