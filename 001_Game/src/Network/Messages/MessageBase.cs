/*
 * Base of the Frames records (ByteFrame): a network message whose fields are written and read
 * through the Catalog.ItemInfo stream.
 */
namespace Network.Messages {
	public abstract class MessageBase : global::B.NetMessage {
		public abstract void WriteFields(global::Catalog.ItemInfo stream);

		public abstract void ReadFields(global::Catalog.ItemInfo stream);
	}
}
