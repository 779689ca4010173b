/*
 * The revive request: reType 1 revives normally, 2 in full.
 */
namespace Payloads {
	public class ReviveRequest : global::Frames.Block {
		public byte reType;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(reType);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out reType);
		}
	}
}
