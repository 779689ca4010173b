using App.Tiles;
using Game.UI.UICommon;

namespace Game.UI
{
	// Confirms withdrawing one of the player's own currency sales.
	public class DlgAuctionMoneyCancel : DlgBase<DlgAuctionMoneyCancel, DlgAuctionMoneyCancelBehaviour>
	{
		private AuctionListing m_Listing;

		public override string fileName
		{
			get { return "UI/Dialog/DlgAuctionMoneyCancel"; }
		}

		public override int layer
		{
			get { return 0; }
		}

		public void Show(AuctionListing listing)
		{
			m_Listing = listing;
			SetVisible(true);
		}

		public override void RegisterEvent()
		{
			uiBehaviour.m_ImageButton_ConsignCancel.RegisterClickEventHandler(OnClickConsignCancel);
			uiBehaviour.m_ImageButton_Cancel.RegisterClickEventHandler(OnClickCancel);
		}

		protected override void OnShow()
		{
			if (m_Listing != null)
			{
				uiBehaviour.m_Label_Price.SetText(m_Listing.Source.m_dwPrice.ToString());
			}
		}

		private bool OnClickConsignCancel(IXUIButton button)
		{
			if (m_Listing == null)
			{
				return false;
			}
			AuctionManager.GetInstance().SendWithdrawSale(m_Listing.UID);
			SetVisible(false);
			return true;
		}

		private bool OnClickCancel(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
