/*
 * Marks the mail mail_id as read.
 */
namespace Flags {
	public class MailReadRequest : global::Frames.Block {
		public uint mail_id;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.Write(mail_id);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out mail_id);
		}
	}
}
