/*
 * The restore-item request: itemId is the item id UserConfig asks the server to use for restoring.
 */
namespace Payloads {
	public class RestoreItemRequest : global::Frames.Block {
		/// ID of the message: the code its reply (Payloads.RestoreItemReply) is registered under, 4359.
		public const ushort TypeId = (17 << 8) + 7;

		public uint itemId;

		public RestoreItemRequest() {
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
