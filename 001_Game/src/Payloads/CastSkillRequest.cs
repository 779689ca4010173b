/*
 * The cast request: the skill in Slot, on the entity TargetId or at the ground point X/Z.
 */
namespace Payloads {
	public class CastSkillRequest : global::Frames.Block {
		public ushort Slot;
		public uint TargetId;
		public float X;
		public float Z;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(Slot);
			stream.Write(TargetId);
			stream.Write(X);
			stream.Write(Z);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out Slot);
			stream.Read(out TargetId);
			stream.Read(out X);
			stream.Read(out Z);
		}
	}
}
