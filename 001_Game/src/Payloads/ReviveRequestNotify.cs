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
			aa.Write(cost);
			aa.Write(lifeTime);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out cost);
			aa.Read(out lifeTime);
		}
	}
}
