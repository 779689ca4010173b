/*
 * Takes the gem out of hole bGemIndex of the equipment at uEquipNewIndex.
 */
namespace Flags {
	public class InlayRemoveRequest : global::Frames.Block {
		public byte uEquipNewIndex;
		public byte bGemIndex;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(uEquipNewIndex);
			stream.Write(bGemIndex);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out uEquipNewIndex);
			stream.Read(out bGemIndex);
		}
	}
}
