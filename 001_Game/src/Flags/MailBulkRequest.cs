/*
 * Takes the attachments of several mails at once: mail_ids, written as a count and the ids.
 */
using System.Collections.Generic;

namespace Flags {
	public class MailBulkRequest : global::Frames.Block {
		public List<uint> mail_ids = new List<uint>();

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.Write((ushort)mail_ids.Count);
			foreach (uint id in mail_ids) {
				aa.Write(id);
			}
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			ushort count;
			aa.Read(out count);
			mail_ids = new List<uint>(count);
			for (int i = 0; i < count; i++) {
				uint id;
				aa.Read(out id);
				mail_ids.Add(id);
			}
		}
	}
}
