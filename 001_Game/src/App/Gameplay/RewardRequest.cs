/*
 * The reward request: type picks the reward, skill the skill it is taken for.
 */
namespace App.Gameplay {
	public class RewardRequest : GameplayMessage {
		public byte type;
		public byte skill;

		public override void Write(global::Catalog.ItemInfo aa) {
			aa.Write(type);
			aa.Write(skill);
		}

		public override void Read(global::Catalog.ItemInfo aa) {
			aa.Read(out type);
			aa.Read(out skill);
		}
	}
}
