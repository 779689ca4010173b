/*
 * The bag sort request: bagType is the bag type to sort.
 */
namespace Payloads {
	public class SortRequest : global::Frames.Block {
		public byte bagType;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.Write(bagType);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out bagType);
		}
	}
}
