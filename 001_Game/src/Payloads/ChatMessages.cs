/*
 * The chat messages that App.Tiles.ChatManager receives (registered on NetConnect) and reads with Read(packet).
 */
namespace Payloads {
	public abstract class ChatReply : global::Frames.Block {
		public void Read(global::Catalog.ItemInfo stream) { ReadFields(stream); }

		public override void WriteFields(global::Catalog.ItemInfo stream) { }
	}

	// A chat line: channel, sender id, extra value, sender name and text.
	public class IncomingChatPacket : ChatReply {
		public const ushort TypeId = 0x203;
		public byte Channel;
		public uint SenderId;
		public uint Extra;
		public string SenderName;
		public string Content;

		public IncomingChatPacket() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out Channel); stream.Read(out SenderId); stream.Read(out Extra); stream.Read(out SenderName); stream.Read(out Content); }
	}

	// A system line: the id of the name shown and the text.
	public class SystemTextPacket : ChatReply {
		public const ushort TypeId = 0x303;
		public uint TextId;
		public string Content;

		public SystemTextPacket() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out TextId); stream.Read(out Content); }
	}

	public class NoticePacket : ChatReply {
		public const ushort TypeId = 0x403;
		public string Content;

		public NoticePacket() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out Content); }
	}

	public class BroadcastPacket : ChatReply {
		public const ushort TypeId = 0x503;
		public string Content;

		public BroadcastPacket() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out Content); }
	}

	public class TextEffectPacket : ChatReply {
		public const ushort TypeId = 0x603;
		public string Content;

		public TextEffectPacket() { A(TypeId); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out Content); }
	}
}
