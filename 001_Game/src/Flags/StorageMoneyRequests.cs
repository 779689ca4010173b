/*
 * Storage money requests: money moves from the bag into the storage (store) or back (withdraw).
 */
namespace Flags {
	public class StoreItemsRequest : global::Frames.Block {
		public uint money;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(money);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out money);
		}
	}

	public class WithdrawItemsRequest : global::Frames.Block {
		public uint money;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(money);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out money);
		}
	}
}
