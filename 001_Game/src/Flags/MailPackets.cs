/*
 * The mail replies that App.Tiles.MailManager decodes (codes registered in Gameplay.ServerMessageHandler):
 * the whole list (1550), one new mail (1806), the send result (526), one take/delete result (1038),
 * the take-all result with the mail id (2574) and the bulk results (3086). MailRecord is one mail's
 * wire form.
 */
using System.Collections.Generic;
using App.Tiles;

namespace Flags {
	public static class MailRecord {
		public static ItemAttribute Read(global::Catalog.ItemInfo stream) {
			ItemAttribute m = new ItemAttribute();
			byte unread;
			ushort n;
			stream.Read(out m.FId);
			stream.Read(out m.u8_mail_type);
			stream.Read(out m.title);
			stream.Read(out m.sender_name);
			stream.Read(out m.QueryTime);
			stream.Read(out unread);
			m.IsNewMail = unread != 0;
			stream.Read(out n);
			for (int i = 0; i < n; i++) {
				ulong item;
				stream.Read(out item);
				m.items.Add(item);
			}
			stream.Read(out m.money);
			stream.Read(out m.bindMoney);
			stream.Read(out m.token);
			return m;
		}
	}

	public enum MailErrorCode {
		Succeed = 0,
		Failed = 1
	}

	// One mail's result: Models.Join.First done, Join.Second failed.
	public class MailAttachmentItem {
		public byte result;
		public uint mail_id;

		public void Read(global::Catalog.ItemInfo stream) {
			stream.Read(out result);
			stream.Read(out mail_id);
		}
	}

	public class MailListPacket : global::Frames.Block {
		public List<ItemAttribute> mail_list = new List<ItemAttribute>();

		public void decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }

		public override void WriteFields(global::Catalog.ItemInfo stream) {
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			ushort n;
			stream.Read(out n);
			mail_list = new List<ItemAttribute>(n);
			for (int i = 0; i < n; i++) {
				mail_list.Add(MailRecord.Read(stream));
			}
		}
	}

	public class MailReceivePacket : global::Frames.Block {
		public ItemAttribute one_mail;

		public void decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }

		public override void WriteFields(global::Catalog.ItemInfo stream) {
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			one_mail = MailRecord.Read(stream);
		}
	}

	public class MailResultPacket : global::Frames.Block {
		public bool succeed;

		public void decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(succeed);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out succeed);
		}
	}

	public class MailAttachmentResponse : global::Frames.Block {
		public MailAttachmentItem attach = new MailAttachmentItem();

		public void decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }

		public override void WriteFields(global::Catalog.ItemInfo stream) {
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			attach = new MailAttachmentItem();
			attach.Read(stream);
		}
	}

	// The take-all reply: result (MailErrorCode) and the mail whose attachments were taken.
	public class MailLookupRequest : global::Frames.Block {
		public byte result;
		public uint mail_id;

		public void decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(result);
			stream.Write(mail_id);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out result);
			stream.Read(out mail_id);
		}
	}

	public class MailBatchResponse : global::Frames.Block {
		public List<MailAttachmentItem> attach_list = new List<MailAttachmentItem>();

		public void decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }

		public override void WriteFields(global::Catalog.ItemInfo stream) {
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			ushort n;
			stream.Read(out n);
			attach_list = new List<MailAttachmentItem>(n);
			for (int i = 0; i < n; i++) {
				MailAttachmentItem item = new MailAttachmentItem();
				item.Read(stream);
				attach_list.Add(item);
			}
		}
	}
}
