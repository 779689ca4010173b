/*
 * The answer to a dungeon invitation (DlgActivity): the dungeon id and whether it was accepted.
 */
namespace Network.Messages {
	public class DungeonInviteAnswer : MessageBase {
		public byte fag;

		public bool fah;

		public override void WriteFields(global::Catalog.ItemInfo aa) {
			aa.A(fag);
			aa.A(fah);
		}

		public override void ReadFields(global::Catalog.ItemInfo aa) {
			aa.A(out fag);
			aa.A(out fah);
		}
	}
}
