/*
 * The store messages of App.Tiles.PlayerWallet: the server's order for a product (3841), its
 * notice about a receipt (6913), the receipt the client reports, and the error code it reports.
 */
namespace Flags {
	public class ErrorReportPacket : global::Frames.Block {
		public ulong order_id;
		public uint product_id;

		public void decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(order_id);
			stream.Write(product_id);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out order_id);
			stream.Read(out product_id);
		}
	}

	public class ReceiptErrorNotice : global::Frames.Block {
		public ulong user_id;
		public string title;
		public string message;
		public uint error_code;

		public void decode(global::Catalog.ItemInfo stream) { ReadFields(stream); }

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(user_id);
			stream.Write(title);
			stream.Write(message);
			stream.Write(error_code);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out user_id);
			stream.Read(out title);
			stream.Read(out message);
			stream.Read(out error_code);
		}
	}

	public class ReceiptSendRequest : global::Frames.Block {
		public uint level;
		public ulong user_id;
		public string receipt;
		public string title;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(level);
			stream.Write(user_id);
			stream.Write(receipt);
			stream.Write(title);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out level);
			stream.Read(out user_id);
			stream.Read(out receipt);
			stream.Read(out title);
		}
	}

	public class MailErrorNotice : global::Frames.Block {
		public uint code;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(code);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out code);
		}
	}
}
