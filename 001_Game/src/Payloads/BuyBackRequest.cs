/*
 * Buy-back request of DlgBuyBack: the server guid of the sold item to buy back.
 */
namespace Payloads {
	public class BuyBackRequest : global::Frames.Block {
		public ulong uiID;

		public override void WriteFields(global::Catalog.ItemInfo aa) { aa.Write(uiID); }

		public override void ReadFields(global::Catalog.ItemInfo aa) { aa.Read(out uiID); }
	}
}
