/*
 * The shop purchase box for one commodity. It opens from a commodity record, from a commodity id
 * or from the item id the commodity sells; the quantity is chosen through DlgInputNumber between 1
 * and the count ShopCommodityManager allows, and Buy sends the purchase request. The server
 * answers through ShopCommodityManager.
 */
using System.Collections.Generic;
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
	public class DlgShopBuy : DlgBase<DlgShopBuy, DlgShopBuyBehaviour>
	{
		private CommodityInfo m_Info;
		private uint m_Count = 1;
		private uint m_MaxCount = 1;

		public override string fileName { get { return "DlgShopBuy.UI"; } }

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Buy.RegisterClickEventHandler(OnClickButtonBuy);
			uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnClickButtonCancel);
			uiBehaviour.m_Input.RegisterClickEventHandler(OnClickInputNum);
		}

		public void ShowDlg(CommodityInfo info)
		{
			if (info == null)
			{
				return;
			}
			m_Info = info;
			int max = ShopCommodityManager.Instance.GetMaxBuyCount(info, false);
			m_MaxCount = max > 0 ? (uint)max : 1;
			m_Count = 1;
			if (IsVisible() && Prepared)
			{
				OnShow();
			}
			else
			{
				SetVisible(true);
			}
		}

		// By the item the commodity sells.
		public void Show(int itemId)
		{
			ShowDlg(ShopCommodityManager.Instance.GetCommodityInfoByItemID((uint)itemId));
		}

		public void SetItem(int itemId)
		{
			Show(itemId);
		}

		// By commodity id.
		public void ShowCommodity(int commodityId)
		{
			List<CommodityInfo> list = ShopCommodityManager.Instance.m_ShopCommodityList;
			ShowDlg(list.Find(c => c.m_dwID == (uint)commodityId));
		}

		protected override void OnShow()
		{
			if (m_Info == null)
			{
				return;
			}
			uiBehaviour.m_Button_Buy.SetEnable(true);
			Item item = ItemManager.Instance.GetItem((int)m_Info.m_dwItemId);
			if (item != null)
			{
				uiBehaviour.m_Text_Item.SetTexture(item.Base.IconFile);
				uiBehaviour.m_Label_Item.SetText(item.Base.ItemName);
			}
			uiBehaviour.m_Label_Money.SetText(RoleBag.Instance.Money.ToString());
			uiBehaviour.m_Label_Gold.SetText(RoleBag.Instance.Gold.ToString());
			uiBehaviour.m_Label_RedGold.SetText(RoleBag.Instance.LockedGold.ToString());
			SetInputNum(m_Count);
		}

		public void SetInputNum(uint count)
		{
			m_Count = count;
			uiBehaviour.m_Input.SetCaption(m_Count.ToString());
			uiBehaviour.m_Label_PriceNum.SetText((m_Info.m_dwPrice * m_Count).ToString());
		}

		private bool OnClickInputNum(IXUIButton button)
		{
			DlgInputNumber.singleton.Show(SetInputNum, 1, m_MaxCount);
			return true;
		}

		private bool OnClickButtonBuy(IXUIButton button)
		{
			if (m_Info != null)
			{
				ShopCommodityManager.Instance.SendMsgBuyCommodity(m_Info.m_dwID, m_Count);
			}
			SetVisible(false);
			return true;
		}

		private bool OnClickButtonCancel(IXUIButton button)
		{
			SetVisible(false);
			return true;
		}
	}
}
