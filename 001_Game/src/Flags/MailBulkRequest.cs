/*
 * Takes the attachments of several mails at once: mail_ids, written as a count and the ids.
 */
using System.Collections.Generic;

namespace Flags {
	public class MailBulkRequest : global::Frames.Block {
		public List<uint> mail_ids = new List<uint>();

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write((ushort)mail_ids.Count);
			foreach (uint id in mail_ids) {
				stream.Write(id);
			}
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			ushort count;
			stream.Read(out count);
			mail_ids = new List<uint>(count);
			for (int i = 0; i < count; i++) {
				uint id;
				stream.Read(out id);
				mail_ids.Add(id);
			}
		}
	}
}
