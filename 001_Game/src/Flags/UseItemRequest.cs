/*
 * The use-item request: the item by id (ItemID or itemId), its slot and a target targetId (0 for none).
 */
namespace Flags {
	public class UseItemRequest : global::Frames.Block {
		public int ItemID;
		public uint itemId;
		public byte slot;
		public uint targetId;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(ItemID);
			stream.Write(itemId);
			stream.Write(slot);
			stream.Write(targetId);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out ItemID);
			stream.Read(out itemId);
			stream.Read(out slot);
			stream.Read(out targetId);
		}
	}
}
