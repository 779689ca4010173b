/*
 * Inlays bag gems into the equipment at uEquipNewIndex: vInlayInfo, written as a count and each hole with its gem.
 */
using System.Collections.Generic;

namespace Flags {
	public class InlayRequest : global::Frames.Block {
		public byte uEquipNewIndex;
		public List<InlayEntry> vInlayInfo = new List<InlayEntry>();

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(uEquipNewIndex);
			stream.Write((ushort)vInlayInfo.Count);
			foreach (InlayEntry entry in vInlayInfo) {
				stream.Write(entry.bGemIndex);
				stream.Write(entry.nGemID);
			}
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out uEquipNewIndex);
			ushort count;
			stream.Read(out count);
			vInlayInfo = new List<InlayEntry>(count);
			for (int i = 0; i < count; i++) {
				InlayEntry entry = new InlayEntry();
				stream.Read(out entry.bGemIndex);
				stream.Read(out entry.nGemID);
				vInlayInfo.Add(entry);
			}
		}
	}
}
