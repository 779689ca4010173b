using App.Tiles;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
	// Confirms buying one currency listing through Auction's buy request.
	public class DlgAuctionMoneyBuy : DlgBase<DlgAuctionMoneyBuy, DlgAuctionMoneyBuyBehaviour>
	{
		private AuctionListing m_Listing;

		public override string fileName
		{
			get { return "UI/Dialog/DlgAuctionMoneyBuy"; }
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
			uiBehaviour.m_ImageButton_Buy.RegisterClickEventHandler(OnClickBuy);
			uiBehaviour.m_ImageButton_Cancel.RegisterClickEventHandler(OnClickCancel);
		}

		protected override void OnShow()
		{
			if (m_Listing == null)
			{
				return;
			}
			uiBehaviour.m_Label_Number.SetText((m_Listing.Units * AuctionManager.UnitScale).ToString());
			uiBehaviour.m_Label_Price.SetText(m_Listing.Source.m_dwPrice.ToString());
		}

		private bool OnClickBuy(IXUIButton button)
		{
			if (m_Listing == null)
			{
				return false;
			}
			Auction.Instance.SendMsgReqBuyMoney(m_Listing.Source);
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
