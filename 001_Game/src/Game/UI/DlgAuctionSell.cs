/*
 * Runs the auction-house sell confirmation dialog for one held item. Open stores the item and
 * shows the dialog. OnOpen then resets the currency to Brick and the price to 1, and fills in the
 * name, count, fee, total and tip item. The price button opens a number input limited to a range,
 * and its result flows through OnNumberInput into m_SellPrice and the total. The sell button
 * checks coins and price bounds, then passes the item id, count, price and currency to
 * AuctionManager.SellItem and hides the dialog.
 */
namespace Game.UI
{
	using UnityEngine;
	using System;
	using Game.UI.UICommon;
	using global::Core;
	using global::Catalog;
	using global::Gameplay;
	using global::Codes;
	using global::Localization;
	using global::App.Configuration;
	using global::App.Tiles;

	//拍卖市场出售确认dlg.
	public class DlgAuctionSell : DlgBase<DlgAuctionSell, DlgAuctionSellBehaviour>
	{
		private uint m_SellPrice = 1; //卖出价格(不包括交易税).
		
		//05银票单笔出售最低数量限制(参考策划案邮件).
		private const uint EVERY_TIME_SELL_SILVER_MIN_LIMIT_05 = 1;
		//05银票单笔出售最大数量限制(参考策划案邮件).
		private const uint EVERY_TIME_SELL_SILVER_MAX_LIMIT_05 = 1000000000;
		//05铜钱单笔出售最大数量限制(参考策划案邮件).
		private const uint EVERY_TIME_SELL_MONEY_MAX_LIMIT_05 = 100000;
		/// <summary>
		/// The item being sold. Open sets it, and OnOpen and UpdatePriceType read it without a null
		/// check, so it must be assigned before the dialog opens.
		/// </summary>
		EquipItem _itemData;
		AuctionPriceType _sellType;
		
		public override string fileName
		{
			get
			{
				return StringTable.AuctionSellFileName();
			}
		}

		public override int layer
		{
		    get
			{  
			    return 0;
			}
		}
		
		protected override void OnOpen()
		{
			// Checking the money box matches the Brick type set on the next line. Both are reset
			// on every open, so a Gold choice from before does not carry over.
			this.GetBehaviour().m_Checkbox_Money.bChecked = true;
			
			_sellType = AuctionPriceType.Brick;
			m_SellPrice = EVERY_TIME_SELL_SILVER_MIN_LIMIT_05;
			
			this.GetBehaviour().m_Input_Price.SetCaption(m_SellPrice.ToString());
			this.GetBehaviour().m_Label_Poundage.SetText(100.ToString());
			this.GetBehaviour().m_Label_Number.SetText(_itemData.type_has.hasNum.ToString());

			// The total is the unit price times the held count. For example, a price of 5 with 3
			// held items shows 15.
			this.GetBehaviour().m_Label_SumPrice.SetText((m_SellPrice*_itemData.type_has.hasNum).ToString());

			global::Game.UI.UICommon.IXUIListItem item = this.GetBehaviour().m_List_Tips.GetItemByIndex(0);
			if(null != item)
			{
				item.Data = _itemData;
				item.DataType = 2;
				
				//设置该道具图片.
				ItemData itemInfo = global::Catalog.ItemManager.Instance().GetItemData(_itemData.type_has.typeId);
				if(null != itemInfo)
				{
					item.SetText(StringTable.AuctionSellNumText(), _itemData.type_has.hasNum.ToString());
					item.SetIconTexture(itemInfo.GetDisplay().GetIconSmall());
					
					//设置拍卖面板道具显示名字.
					this.GetBehaviour().m_Label_Name.SetText(itemInfo.GetDisplay().GetGoodName());
				}
			}
			
			UpdatePriceType();
			
			// On guide step 505 the Gold checkbox is hidden, leaving only Brick selectable.
			if(GameState.Instance().GetCurrentGuideStep() == 505 )
			{
				this.GetBehaviour().m_Checkbox_Gold.SetVisible(false);
			}
		}
		
		public override void RegisterEvent()
		{
			this.GetBehaviour().m_ImageButton_Sell.RegisterClickEventHandler(_SellForSilver);
			this.GetBehaviour().m_ImageButton_Cancel.RegisterClickEventHandler(_Cancel);
			this.GetBehaviour().m_Input_Price.RegisterClickEventHandler(ShowInputNumberDlg);
			this.GetBehaviour().m_Checkbox_Gold.RegisterOnCheckEventHandler(_CheckGoldPriceType);			
			this.GetBehaviour().m_Checkbox_Money.RegisterOnCheckEventHandler(_CheckMoneyPriceType);			
		}
		
		protected override void OnClose()
		{
		}
		

		public void Open(EquipItem entityData)
		{
			_itemData = entityData;
			
			SetVisible(true); //使dlg显示.
		}

		//更新总价及货币类型的显示.
		private void UpdatePriceType()
		{
			// Recomputes the total from the current price and count, then shows the picture for
			// the current price type. Any other enum value leaves both pictures as they were.
			this.GetBehaviour().m_Label_SumPrice.SetText((m_SellPrice * _itemData.type_has.hasNum).ToString());
			switch (_sellType)
			{
			case AuctionPriceType.Gold:
				{
					GetBehaviour().m_Texture_SumPriceMoney.SetVisible(false);
					GetBehaviour().m_Texture_SumPriceGold.SetVisible(true);
					break;
				}
			case AuctionPriceType.Brick:
				{
					GetBehaviour().m_Texture_SumPriceMoney.SetVisible(true);
					GetBehaviour().m_Texture_SumPriceGold.SetVisible(false);
					break;
				}
			}
		}

		//按钮"出售".
		private bool _SellForSilver(IXUIButton btn)
		{
			if(null == _itemData)
			{
				return false;
			}

			//Check coin is enough or not.
			if(100u > PlayerData2.Instance().GetCoin())
			{
				DlgFlyText.singleton.Show(TextLocalizer.Instance().GetClientDictionaryString(StringTable.CoinNotEnoughText()));
				return false;
			}
			
			// m_SellPrice is unsigned, so this rejects only 0, which the input dialog allows
			// because its range starts at 0.
			if(m_SellPrice < 1)
			{
				DlgFlyText.singleton.Show(TextLocalizer.Instance().GetClientDictionaryString(StringTable.PriceTooLowText()));
				return false;
			}

			// The upper bound depends on the currency: 1000000000 for Brick and 100000 for Gold.
			if (_sellType == AuctionPriceType.Brick && m_SellPrice > EVERY_TIME_SELL_SILVER_MAX_LIMIT_05)
			{
				DlgFlyText.singleton.Show(TextLocalizer.Instance().GetClientDictionaryString(StringTable.PriceTooHighText()));
				return false;
			}
			if (_sellType == AuctionPriceType.Gold && m_SellPrice > EVERY_TIME_SELL_MONEY_MAX_LIMIT_05)
			{
				DlgFlyText.singleton.Show(TextLocalizer.Instance().GetClientDictionaryString(StringTable.PriceTooHighText()));
				return false;
			}
			
			// The dialog closes only after the request goes to AuctionManager. Every rejected case
			// above returns false and leaves the dialog open.
			AuctionManager.Instance.SellItem(_itemData.type_has.typeGuId, (int)_itemData.type_has.hasNum, m_SellPrice, _sellType);
			SetVisible(false);
			
			return true;
		}
		
		//按钮"取消".
		private bool _Cancel(IXUIButton btn)
		{
			SetVisible(false);
			return true;
		}

		private bool ShowInputNumberDlg(IXUIButton btn)
		{
			uint maxLimit = 0;
			if(_sellType == AuctionPriceType.Brick)
			{
				maxLimit = EVERY_TIME_SELL_SILVER_MAX_LIMIT_05;
			}
			if(_sellType == AuctionPriceType.Gold)
			{
				maxLimit = EVERY_TIME_SELL_MONEY_MAX_LIMIT_05;
			}
			DlgInputNumber.singleton.ShowWithRange(new System.Action<UInt32>(OnNumberInput), 0, maxLimit);
			return true;
		}

		private void OnNumberInput(UInt32 number)
		{
			// The input callback can arrive after this dialog has closed or before it is prepared.
			// In that case the value is dropped instead of overwriting the price.
			if (!Prepared || !IsVisible())
			{
				return;
			}
			
			m_SellPrice = number;
			GetBehaviour().m_Input_Price.SetCaption(m_SellPrice.ToString());
			UpdatePriceType();
		}

		private bool _CheckGoldPriceType(IXUICheckBox icb)
		{
			// Only the check event acts, and unchecking is ignored, so the price type changes only
			// when a box becomes checked. The total is not recomputed here because it does not
			// depend on the currency.
			if (icb.bChecked)
			{
				_sellType = AuctionPriceType.Gold;
				GetBehaviour().m_Texture_SumPriceMoney.SetVisible(false);
				GetBehaviour().m_Texture_SumPriceGold.SetVisible(true);
			}
			return true;
		}

		private bool _CheckMoneyPriceType(IXUICheckBox icb)
		{
			if (icb.bChecked)
			{
				_sellType = AuctionPriceType.Brick;
				GetBehaviour().m_Texture_SumPriceMoney.SetVisible(true);
				GetBehaviour().m_Texture_SumPriceGold.SetVisible(false);
			}
			return true;
		}
	}
}
