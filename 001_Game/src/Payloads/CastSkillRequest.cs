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
			aa.Write(Slot);
			aa.Write(TargetId);
			aa.Write(X);
			aa.Write(Z);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out Slot);
			aa.Read(out TargetId);
			aa.Read(out X);
			aa.Read(out Z);
		}
	}
}
