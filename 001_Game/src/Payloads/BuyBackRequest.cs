/*
 * Buy-back request of DlgBuyBack: the server guid of the sold item to buy back.
 */
namespace Payloads {
	public class BuyBackRequest : global::Frames.Block {
		public ulong uiID;

		public override void WriteFields(global::Catalog.ItemInfo stream) { stream.Write(uiID); }

		public override void ReadFields(global::Catalog.ItemInfo stream) { stream.Read(out uiID); }
	}
}
