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

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(type);
			stream.Write(kindId);
			stream.Write(dangerId);
			stream.Write(sortingId);
			stream.Write(subSortingId);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out type);
			stream.Read(out kindId);
			stream.Read(out dangerId);
			stream.Read(out sortingId);
			stream.Read(out subSortingId);
		}
	}
}
