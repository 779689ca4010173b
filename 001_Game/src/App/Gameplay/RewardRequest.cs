/*
 * The reward request: type picks the reward, skill the skill it is taken for.
 */
namespace App.Gameplay {
	public class RewardRequest : GameplayMessage {
		public byte type;
		public byte skill;

		public override void Write(global::Catalog.ItemInfo aa) {
			aa.A(type);
			aa.A(skill);
		}

		public override void Read(global::Catalog.ItemInfo aa) {
			aa.A(out type);
			aa.A(out skill);
		}
	}
}
