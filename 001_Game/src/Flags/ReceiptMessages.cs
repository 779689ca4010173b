/*
 * The store messages of App.Tiles.PlayerWallet: the server's order for a product (3841), its
 * notice about a receipt (6913), the receipt the client reports, and the error code it reports.
 */
namespace Flags {
	public class ErrorReportPacket : global::Frames.Block {
		public ulong order_id;
		public uint product_id;

		public void decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.Write(order_id);
			aa.Write(product_id);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out order_id);
			aa.Read(out product_id);
		}
	}

	public class ReceiptErrorNotice : global::Frames.Block {
		public ulong user_id;
		public string title;
		public string message;
		public uint error_code;

		public void decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.Write(user_id);
			aa.Write(title);
			aa.Write(message);
			aa.Write(error_code);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out user_id);
			aa.Read(out title);
			aa.Read(out message);
			aa.Read(out error_code);
		}
	}

	public class ReceiptSendRequest : global::Frames.Block {
		public uint level;
		public ulong user_id;
		public string receipt;
		public string title;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.Write(level);
			aa.Write(user_id);
			aa.Write(receipt);
			aa.Write(title);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out level);
			aa.Read(out user_id);
			aa.Read(out receipt);
			aa.Read(out title);
		}
	}

	public class MailErrorNotice : global::Frames.Block {
		public uint code;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.Write(code);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.Read(out code);
		}
	}
}
