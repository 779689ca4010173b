/*
 * The restore-item reply (code 4359): itemId is the item id the server set, 0 for none.
 */
namespace Payloads {
	public class RestoreItemReply : global::Frames.Block {
		/// ID of the message
		public const ushort TypeId = (17 << 8) + 7;

		public uint itemId;

		public RestoreItemReply() {
			this.A(TypeId);
		}

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(itemId);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out itemId);
		}
	}
}
