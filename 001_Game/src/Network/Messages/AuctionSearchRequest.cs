/*
 * The auction search: money type, kind (kindId and its level dangerId) and sorting; sortingId 255 asks for the default list.
 */
namespace Network.Messages {
	public class AuctionSearchRequest : MessageBase {
		public byte type;
		public uint kindId;
		public byte dangerId;
		public byte sortingId;
		public byte subSortingId;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.A(type);
			aa.A(kindId);
			aa.A(dangerId);
			aa.A(sortingId);
			aa.A(subSortingId);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out type);
			aa.A(out kindId);
			aa.A(out dangerId);
			aa.A(out sortingId);
			aa.A(out subSortingId);
		}
	}
}
