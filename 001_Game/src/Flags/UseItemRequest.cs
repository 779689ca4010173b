/*
 * The use-item request: the item by id (ItemID or itemId), its slot and a target targetId (0 for none).
 */
namespace Flags {
	public class UseItemRequest : global::Frames.Block {
		public int ItemID;
		public uint itemId;
		public byte slot;
		public uint targetId;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.Write(ItemID);
			aa.Write(itemId);
			aa.Write(slot);
			aa.Write(targetId);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out ItemID);
			aa.Read(out itemId);
			aa.Read(out slot);
			aa.Read(out targetId);
		}
	}
}
