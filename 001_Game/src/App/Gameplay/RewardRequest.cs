/*
 * The reward request: type picks the reward, skill the skill it is taken for.
 */
namespace App.Gameplay {
	public class RewardRequest : GameplayMessage {
		public byte type;
		public byte skill;

		public override void Write(global::Catalog.ItemInfo stream) {
			stream.Write(type);
			stream.Write(skill);
		}

		public override void Read(global::Catalog.ItemInfo stream) {
			stream.Read(out type);
			stream.Read(out skill);
		}
	}
}
