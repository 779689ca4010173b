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
			aa.Write(type);
			aa.Write(kindId);
			aa.Write(dangerId);
			aa.Write(sortingId);
			aa.Write(subSortingId);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out type);
			aa.Read(out kindId);
			aa.Read(out dangerId);
			aa.Read(out sortingId);
			aa.Read(out subSortingId);
		}
	}
}
