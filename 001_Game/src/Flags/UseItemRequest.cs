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
			aa.Write(ItemID);
			aa.Write(grw);
			aa.Write(B);
			aa.Write(grx);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out ItemID);
			aa.Read(out grw);
			aa.Read(out B);
			aa.Read(out grx);
		}
	}
}
