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
			aa.A(order_id);
			aa.A(product_id);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out order_id);
			aa.A(out product_id);
		}
	}

	public class ReceiptErrorNotice : global::Frames.Block {
		public ulong user_id;
		public string title;
		public string message;
		public uint error_code;

		public void decode(global::Catalog.ItemInfo aa) { ReadFields(aa); }

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.A(user_id);
			aa.A(title);
			aa.A(message);
			aa.A(error_code);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out user_id);
			aa.A(out title);
			aa.A(out message);
			aa.A(out error_code);
		}
	}

	public class ReceiptSendRequest : global::Frames.Block {
		public uint level;
		public ulong user_id;
		public string receipt;
		public string title;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.A(level);
			aa.A(user_id);
			aa.A(receipt);
			aa.A(title);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out level);
			aa.A(out user_id);
			aa.A(out receipt);
			aa.A(out title);
		}
	}

	public class MailErrorNotice : global::Frames.Block {
		public uint code;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.A(code);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out code);
		}
	}
}
