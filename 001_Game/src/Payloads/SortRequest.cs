/*
 * The bag sort request: gtl is the bag type to sort.
 */
namespace Payloads {
	public class SortRequest : global::Frames.Block {
		public byte gtl;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.Write(gtl);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out gtl);
		}
	}
}
