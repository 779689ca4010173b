/*
 * Takes the gem out of hole bGemIndex of the equipment at uEquipNewIndex.
 */
namespace Flags {
	public class InlayRemoveRequest : global::Frames.Block {
		public byte uEquipNewIndex;
		public byte bGemIndex;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.Write(uEquipNewIndex);
			aa.Write(bGemIndex);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out uEquipNewIndex);
			aa.Read(out bGemIndex);
		}
	}
}
