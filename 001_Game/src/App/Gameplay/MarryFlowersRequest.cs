/*
 * The send-flowers request: roleid is the receiver, flower_num the number of flowers.
 */
namespace App.Gameplay {
	public class MarryFlowersRequest : GameplayMessage {
		public uint roleid;
		public byte flower_num;

		public override void Write(global::Catalog.ItemInfo stream) {
			stream.Write(roleid);
			stream.Write(flower_num);
		}

		public override void Read(global::Catalog.ItemInfo stream) {
			stream.Read(out roleid);
			stream.Read(out flower_num);
		}
	}
}
