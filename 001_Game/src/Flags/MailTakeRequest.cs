/*
 * Takes the attachments of the mail mail_id.
 */
namespace Flags {
	public class MailTakeRequest : global::Frames.Block {
		public uint mail_id;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(mail_id);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out mail_id);
		}
	}
}
