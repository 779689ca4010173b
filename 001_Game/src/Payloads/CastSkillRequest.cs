/*
 * The cast request: the skill in Slot, on the entity TargetId or at the ground point X/Z.
 */
namespace Payloads {
	public class CastSkillRequest : global::Frames.Block {
		public ushort Slot;
		public uint TargetId;
		public float X;
		public float Z;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.A(Slot);
			aa.A(TargetId);
			aa.A(X);
			aa.A(Z);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out Slot);
			aa.A(out TargetId);
			aa.A(out X);
			aa.A(out Z);
		}
	}
}
