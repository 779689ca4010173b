/*
 * Base of the Payloads messages: a network message whose fields are written and read through
 * the Catalog.ItemInfo stream, each subclass in its own field order.
 */
namespace Frames {
	public abstract class Block : global::B.NetMessage {
		public abstract void WriteFields(global::Catalog.ItemInfo stream);

		public abstract void ReadFields(global::Catalog.ItemInfo stream);
	}
}
