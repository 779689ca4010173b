/*
 * The revive offer (code 4615) that DlgRevive shows: its cost and how long it stands, in ms.
 */
namespace Payloads {
	public class ReviveRequestNotify : global::Frames.Block {
		public const ushort TypeId = 4615;

		public uint cost;

		public uint lifeTime;

		public ReviveRequestNotify() {
			this.A(TypeId);
		}

		public void Decode(global::Catalog.ItemInfo stream) {
			ReadFields(stream);
		}

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(cost);
			stream.Write(lifeTime);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out cost);
			stream.Read(out lifeTime);
		}
	}
}
