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

		public void Decode(global::Catalog.ItemInfo aa) {
			ReadFields(aa);
		}

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.A(cost);
			aa.A(lifeTime);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out cost);
			aa.A(out lifeTime);
		}
	}
}
