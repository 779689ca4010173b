/*
 * Runs the dialog for offering currency for sale. OnShow resets quantity and price and their
 * captions. Each input button opens the shared number-entry dialog with a range, and its callback
 * stores the value and recomputes the total label. The sell button checks the stored values, hands
 * them to AuctionManager and hides the dialog.
 */
using System;
using Game.UI.UICommon;
using App.Configuration;
using App.Tiles;
using Localization;

namespace Game.UI
{
	public class DlgAuctionMoneySell : DlgBase<DlgAuctionMoneySell, DlgAuctionMoneySellBehaviour>
	{
		public override string fileName
		{
			get
			{
				return StringTable.CachedString2325();
			}
		}

		public override int layer
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Resets to quantity 1 and price 100 each time the dialog appears, so values from an
		/// earlier showing never carry over. The poundage label always gets a fixed 1000.
		/// </summary>
		protected override void OnShow()
		{
			this.unit = 1u;
			this.price = 100u;
			this.GetBehaviour().m_Input_Number.SetCaption(1u.ToString());
			this.GetBehaviour().m_Input_Price.SetCaption(100u.ToString());
			this.GetBehaviour().m_Label_Poundage.SetText(1000.ToString());
			this.UpdateSumPrice();
		}

		protected override void OnRefresh()
		{
		}

		public override void RegisterEvent()
		{
			this.GetBehaviour().m_Input_Number.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClick_Input_Number));
			this.GetBehaviour().m_Input_Price.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClick_Input_Price));
			this.GetBehaviour().m_ImageButton_Sell.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClick_ImageButton_Sell));
			this.GetBehaviour().m_ImageButton_Cancel.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClick_ImageButton_Cancel));
		}

		/// <summary>
		/// Multiplies in uint. At the input caps, 1,000,000 × 1000 = 1,000,000,000, which stays
		/// below uint's maximum.
		/// </summary>
		private void UpdateSumPrice()
		{
			this.GetBehaviour().m_Label_SumPrice.SetText((this.price * this.unit).ToString());
		}

		private bool OnClick_Input_Number(IXUIButton btn)
		{
			// Caps the quantity at the units of money the role holds, and never above 1000.
			uint maxCount = (uint)Math.Min(Game.Logic.RoleBag.Instance.Money / AuctionManager.UnitScale, 1000u);
			DlgBase<DlgInputNumber, DlgInputNumberBehaviour>.singleton.ShowWithRange(new Action<uint>(this.OnNumberInput), 0u, maxCount);
			return true;
		}

		private void OnNumberInput(uint value)
		{
			// The number dialog calls back later, so the value is dropped if this dialog was
			// closed or is not prepared by then.
			if (!this.Prepared || !base.IsVisible())
			{
				return;
			}
			this.unit = value;
			this.GetBehaviour().m_Input_Number.SetCaption(this.unit.ToString());
			this.UpdateSumPrice();
		}

		private bool OnClick_Input_Price(IXUIButton btn)
		{
			DlgBase<DlgInputNumber, DlgInputNumberBehaviour>.singleton.ShowWithRange(new Action<uint>(this.OnPriceInput), 0u, 1000000u);
			return true;
		}

		private void OnPriceInput(uint value)
		{
			if (!this.Prepared || !base.IsVisible())
			{
				return;
			}
			this.price = value;
			this.GetBehaviour().m_Input_Price.SetCaption(value.ToString());
			this.UpdateSumPrice();
		}

		private bool OnClick_ImageButton_Sell(IXUIButton btn)
		{
			// Both input ranges start at 0, so a quantity of 0 can reach here; it is refused with
			// a notice.
			if (this.unit < 1u)
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().GetLocalString(StringTable.CachedString2326()));
				bool result = false;
				return result;
			}
			if (this.price < 100u)
			{
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().GetLocalString(StringTable.CachedString2327()));
				bool result = false;
				return result;
			}
			AuctionManager.Instance.AuctionMoneySell(this.unit, this.price);
			this.SetVisible(false);
			return true;
		}

		private bool OnClick_ImageButton_Cancel(IXUIButton btn)
		{
			this.SetVisible(false);
			return true;
		}

		private const uint UI_TAX_MIN = 1u;

		private const uint UI_TAX_MIN_PRICE = 1000u;

		private const uint UI_TAX_MIN_COUNT = 100u;

		private const uint UI_TAX_OVERFLOW = 1000000u;

		private const uint UI_SILVER_SCALE = 10u;

		private uint unit = 1u;

		private uint price = 100u;
	}
}
