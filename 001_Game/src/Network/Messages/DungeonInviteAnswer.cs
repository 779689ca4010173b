/*
 * The answer to a dungeon invitation (DlgActivity): the dungeon id and whether it was accepted.
 */
namespace Network.Messages {
	public class DungeonInviteAnswer : MessageBase {
		public byte dungeonId;

		public bool accepted;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.A(dungeonId);
			aa.A(accepted);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out dungeonId);
			aa.A(out accepted);
		}
	}
}
