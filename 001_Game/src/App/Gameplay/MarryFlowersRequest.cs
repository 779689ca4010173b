/*
 * The send-flowers request: roleid is the receiver, flower_num the number of flowers.
 */
namespace App.Gameplay {
	public class MarryFlowersRequest : GameplayMessage {
		public uint roleid;
		public byte flower_num;

		public override void Write(global::Catalog.ItemInfo aa) {
			aa.A(roleid);
			aa.A(flower_num);
		}

		public override void Read(global::Catalog.ItemInfo aa) {
			aa.A(out roleid);
			aa.A(out flower_num);
		}
	}
}
