/*
 * Inlays bag gems into the equipment at uEquipNewIndex: vInlayInfo, written as a count and each hole with its gem.
 */
using System.Collections.Generic;

namespace Flags {
	public class InlayRequest : global::Frames.Block {
		public byte uEquipNewIndex;
		public List<InlayEntry> vInlayInfo = new List<InlayEntry>();

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.Write(uEquipNewIndex);
			aa.Write((ushort)vInlayInfo.Count);
			foreach (InlayEntry entry in vInlayInfo) {
				aa.Write(entry.bGemIndex);
				aa.Write(entry.nGemID);
			}
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out uEquipNewIndex);
			ushort count;
			aa.Read(out count);
			vInlayInfo = new List<InlayEntry>(count);
			for (int i = 0; i < count; i++) {
				InlayEntry entry = new InlayEntry();
				aa.Read(out entry.bGemIndex);
				aa.Read(out entry.nGemID);
				vInlayInfo.Add(entry);
			}
		}
	}
}
