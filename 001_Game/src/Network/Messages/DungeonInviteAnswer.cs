/*
 * The answer to a dungeon invitation (DlgActivity): the dungeon id and whether it was accepted.
 */
namespace Network.Messages {
	public class DungeonInviteAnswer : MessageBase {
		public byte dungeonId;

		public bool accepted;

		public override void WriteFields(global::Catalog.ItemInfo stream) {
			stream.Write(dungeonId);
			stream.Write(accepted);
		}

		public override void ReadFields(global::Catalog.ItemInfo stream) {
			stream.Read(out dungeonId);
			stream.Read(out accepted);
		}
	}
}
