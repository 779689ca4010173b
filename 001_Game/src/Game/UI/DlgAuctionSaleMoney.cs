/*
 * Runs the dialog for selling one of five preset currency amounts at auction, keeping the chosen
 * slot, its amount and the asking price in three fields that OnShow clears each time the dialog
 * opens. Picking a checkbox stores the slot and amount and asks the server for a reference price,
 * which SetRefPrice shows only if it still matches the current slot. Entering a price through the
 * number-input dialog calls back into SetSaleGold, which refreshes the fee and net-proceeds
 * labels. Selling checks that both a slot and a price are set, optionally asks for confirmation,
 * then sends the sale request and closes.
 */
using Game.Common;
using UnityEngine;
using Game.Logic;
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI {
    public class DlgAuctionSaleMoney : DlgBase<DlgAuctionSaleMoney, DlgAuctionSaleMoneyBehaviour>{
        /// <summary>
        /// One-based slot number, 1 to 5, with 0 meaning nothing is chosen; slot n reads
        /// m_MoneyArray[n - 1] and is also the subtype used to match reference-price replies.
        /// </summary>
        private int m_iSelectedIndex = 0;
        private uint m_iSelectedMoney = 0;
        /// <summary>
        /// Asking price typed by the player; 0 means not yet entered and blocks both the fee
        /// display and the sale.
        /// </summary>
        private uint m_iSaleGold = 0;

  
        public override string fileName
        {
            get { return "DlgAuctionSaleMoney.UI"; }
        }

        public override void Init()
        {

        }


        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_ButtonSale.RegisterClickEventHandler(OnClickButtonSale);

            // The five amount choices are checkboxes, so they use the OnClick registration rather
            // than the button click registration above.
            uiBehaviour.m_Button1.RegisterOnClickEventHandler(OnClickButton1);
            uiBehaviour.m_Button2.RegisterOnClickEventHandler(OnClickButton2);
            uiBehaviour.m_Button3.RegisterOnClickEventHandler(OnClickButton3);
            uiBehaviour.m_Button4.RegisterOnClickEventHandler(OnClickButton4);
            uiBehaviour.m_Button5.RegisterOnClickEventHandler(OnClickButton5);

            // The price field is wired as a button: clicking it opens the number-input dialog
            // instead of taking typed text directly.
            uiBehaviour.m_Input_Cost.RegisterClickEventHandler(OnClickInputCost);
        }

        private bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        protected override void OnShow()
        {
            m_iSelectedMoney = 0;
            m_iSaleGold = 0;
            m_iSelectedIndex = 0;

            uiBehaviour.m_Label1.SetText("");
            uiBehaviour.m_Input_Cost.SetCaption("");
            uiBehaviour.m_Label3.SetText("");

            uiBehaviour.m_Label4.SetText("");
            uiBehaviour.m_Label6.SetText(string.Empty);

            uiBehaviour.m_Button1.bChecked = false;
            uiBehaviour.m_Button2.bChecked = false;
            uiBehaviour.m_Button3.bChecked = false;
            uiBehaviour.m_Button4.bChecked = false;
            uiBehaviour.m_Button5.bChecked = false;


            UpdateAuctionInfo();
            // m_iSaleGold was just set to 0, so this returns at once and the fee and net labels
            // stay blank until a price is entered.
            SetHandleCost();
        }

        /// <summary>
        /// Public so the balance label can be refreshed from outside; it does nothing while the
        /// dialog is hidden or its UI is not yet prepared.
        /// </summary>
        public void UpdateAuctionInfo()
        {
            if (this.IsVisible() == false || this.Prepared == false)
            {
                return;
            }

            uiBehaviour.m_Label_Money.SetText(Game.Logic.RoleBag.Instance.Money.ToString());
        }


        public bool OnClickButton1(IXUICheckBox iXUICheckBox)
        {
            m_iSelectedIndex = 1;

            SetSelectedMoney(Game.Logic.Auction.Instance.m_MoneyArray[0]);
            return true;
        }
        public bool OnClickButton2(IXUICheckBox iXUICheckBox)
        {
            m_iSelectedIndex = 2;
            SetSelectedMoney(Game.Logic.Auction.Instance.m_MoneyArray[1]);
            return true;

        }
        public bool OnClickButton3(IXUICheckBox iXUICheckBox)
        {
            m_iSelectedIndex = 3;
            SetSelectedMoney(Game.Logic.Auction.Instance.m_MoneyArray[2]);
            return true;

        }
        public bool OnClickButton4(IXUICheckBox iXUICheckBox)
        {
            m_iSelectedIndex = 4;
            SetSelectedMoney(Game.Logic.Auction.Instance.m_MoneyArray[3]);
            return true;
        }
        public bool OnClickButton5(IXUICheckBox iXUICheckBox)
        {
            m_iSelectedIndex = 5;
            SetSelectedMoney(Game.Logic.Auction.Instance.m_MoneyArray[4]);
            return true;
        }

        /// <summary>
        /// Only the amount is shown at once; the reference-price label changes later, when the
        /// server's reply reaches SetRefPrice.
        /// </summary>
        public void SetSelectedMoney(uint money)
        {
            m_iSelectedMoney = money;
            uiBehaviour.m_Label1.SetText(m_iSelectedMoney.ToString());

            //请求参考价
            Game.Logic.Auction.Instance.SendMsgReqMoneyRefPrice((uint)m_iSelectedIndex);
        }

        /// <summary>
        /// Replies for a slot the player has since left are dropped: after clicking slot 2 and then
        /// slot 4, a late reply with subtype 2 does not match 4 and is ignored.
        /// </summary>
        public void SetRefPrice(PtcG2CRes_AuctionRefMoneyPrice msg)
        {
            if ( this.IsVisible() == false || this.Prepared == false )
                return;

            if (msg.m_btSubType == (byte)m_iSelectedIndex)
                uiBehaviour.m_Label3.SetText(msg.m_dwRefPrice.ToString());
        }

        public bool OnClickInputCost(IXUIButton iXUIButton)
        {
            // SetSaleGold is handed over as the callback, and 1 and uint.MaxValue are passed as
            // the input dialog's limits.
            DlgInputNumber.singleton.Show(SetSaleGold, 1, uint.MaxValue);
            return true;
        }

        public void SetSaleGold(uint gold)
        {
            m_iSaleGold = gold;

            uiBehaviour.m_Input_Cost.SetCaption(m_iSaleGold.ToString());
            SetHandleCost();
        }
                
        /// <summary>
        /// The fee label shows the configured AuctionPoundage as it is, not an amount worked out
        /// from the price. Net proceeds are the price times BlueRedGoldRatio minus the tax share,
        /// with the product cut down to a whole number: a price of 10 at ratio 100 gives 1000,
        /// and a tax ratio of 0.05 takes 50, leaving 950.
        /// </summary>
        public void SetHandleCost()
        {
            if( m_iSaleGold == 0)
                return;

            uiBehaviour.m_Label4.SetText(GameConfig.Instance.AuctionPoundage.ToString());

            ulong iMoney = (ulong)m_iSaleGold * (uint)GameConfig.Instance.BlueRedGoldRatio;
            ulong iTrueMoney = iMoney - (ulong)(GameConfig.Instance.AuctionTaxRatio * (double)iMoney);
            uiBehaviour.m_Label6.SetText(iTrueMoney.ToString());
        }

        public bool OnClickButtonSale(IXUIButton iXUIButton)
        {
            // The slot is checked before the price, so a player missing both sees only the
            // select-amount message; every path returns true.
            if(m_iSelectedMoney == 0 || m_iSelectedIndex == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Select_Money_First"));
                return true;
            }

            if(m_iSaleGold == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Auction_Select_MoneyPrice_First"));
                return true;
            }

            string str = LocalString.Instance.Get("Auction_Sale_Confirm");
            // When the confirmation text is empty, the sale is sent at once without asking.
            if (string.IsNullOrEmpty(str) == false)
            {
                DlgWorldBossConfirmBox.singleton.ShowInfo(str, SaleMoneyHandler);
            }
            else
            {
                SaleMoneyHandler(true);
            }

            return true;
        }

        /// <summary>
        /// On cancel nothing happens and the dialog stays open. On confirm, the request carries the
        /// slot number, not the amount, and the dialog closes without waiting for the server's
        /// answer.
        /// </summary>
        public void SaleMoneyHandler( bool bOK)
        {
            if ( bOK )
            {
                Game.Logic.Auction.Instance.SendMsgReqSaleMoney(7, m_iSelectedIndex, m_iSaleGold);
                SetVisible(false);
            }
        }
    }
}
