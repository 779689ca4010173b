/*
 * Marks the mail mail_id as read.
 */
namespace Flags {
	public class MailReadRequest : global::Frames.Block {
		public uint mail_id;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(mail_id);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out mail_id);
		}
	}
}
