/*
 * Takes the gem out of hole bGemIndex of the equipment at uEquipNewIndex.
 */
namespace Flags {
	public class InlayRemoveRequest : global::Frames.Block {
		public byte uEquipNewIndex;
		public byte bGemIndex;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.A(uEquipNewIndex);
			aa.A(bGemIndex);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out uEquipNewIndex);
			aa.A(out bGemIndex);
		}
	}
}
