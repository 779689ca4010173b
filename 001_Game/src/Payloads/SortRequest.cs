/*
 * The bag sort request: bagType is the bag type to sort.
 */
namespace Payloads {
	public class SortRequest : global::Frames.Block {
		public byte bagType;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(bagType);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out bagType);
		}
	}
}
