using System;
using client.protocol;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
	// Buys a number of one item listing of the auction through Auction's buy request.
	public class DlgAuctionBuy : DlgBase<DlgAuctionBuy, DlgAuctionBuyBehaviour>
	{
		private AuctionItemData m_AuctionItem;
		private CItemData m_ItemData;
		private uint m_Count = 1;

		public override string fileName
		{
			get { return "UI/Dialog/DlgAuctionBuy"; }
		}

		public override int layer
		{
			get { return 0; }
		}

		public void ShowBuy(AuctionItemData auctionItem, CItemData itemData)
		{
			m_AuctionItem = auctionItem;
			m_ItemData = itemData;
			m_Count = 1;
			SetVisible(true);
		}

		public override void RegisterEvent()
		{
			uiBehaviour.m_ImageButton_Buy.RegisterClickEventHandler(OnClickBuy);
			uiBehaviour.m_ImageButton_Cancel.RegisterClickEventHandler(OnClickCancel);
			uiBehaviour.m_Input_Number.RegisterClickEventHandler(OnClickInputNumber);
		}

		protected override void OnShow()
		{
			if (m_AuctionItem == null)
			{
				return;
			}
			Item item = ItemManager.Instance.GetItem(m_AuctionItem.m_dwItemID);
			if (item != null && item.Base != null)
			{
				uiBehaviour.m_Label_Name.SetText(item.Base.ItemName);
			}
			IXUIListItem tip = uiBehaviour.m_List_Tips.GetItemByIndex(0);
			if (tip != null)
			{
				tip.Data = m_ItemData;
				tip.DataType = 2;
			}
			RefreshCount();
		}

		private void RefreshCount()
		{
			uiBehaviour.m_Input_Number.SetCaption(m_Count.ToString());
			uiBehaviour.m_Label_Price.SetText(((ulong)m_AuctionItem.m_dwPrice * m_Count).ToString());
		}

		private bool OnClickInputNumber(IXUIButton button)
		{
			if (m_AuctionItem != null)
			{
				DlgInputNumber.singleton.Show(OnNumberInput, 1u, Math.Max(1u, m_AuctionItem.m_dwNum));
			}
			return true;
		}

		private void OnNumberInput(uint value)
		{
			if (!Prepared || !IsVisible() || m_AuctionItem == null)
			{
				return;
			}
			m_Count = value;
			RefreshCount();
		}

		private bool OnClickBuy(IXUIButton button)
		{
			if (m_AuctionItem == null)
			{
				return false;
			}
			Auction.Instance.SendMsgReqBuyItem(m_AuctionItem, m_Count);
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
