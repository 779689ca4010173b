/*
 * The use-item request: the item by id (ItemID or grw), its slot B and a target grx (0 for none).
 */
namespace Flags {
	public class UseItemRequest : global::Frames.Block {
		public int ItemID;
		public uint grw;
		public byte B;
		public uint grx;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.A(ItemID);
			aa.A(grw);
			aa.A(B);
			aa.A(grx);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out ItemID);
			aa.A(out grw);
			aa.A(out B);
			aa.A(out grx);
		}
	}
}
