/*
 * Runs a sell dialog for one shop entry. OpenForEntry stores the entry and shows the panel.
 * RefreshView then looks up the catalog item, shows its name and unit price, and resets the
 * quantity to 1. The input and max buttons change the quantity and recompute the total. Selling
 * goes straight to PlayerData2, or, when the item's owned count is at least 3, first through a
 * two-button message box whose OK result makes the same sale. The handlers read m_shopItemBase,
 * which only RefreshView assigns.
 */
using UnityEngine;
using Game.UI.UICommon;
using Catalog;
using Gameplay;
using Flags;
using App.Tiles;
using Localization;

namespace Game.UI
{
    public class DlgShopSell : DlgBase<DlgShopSell, DlgShopSellBehaviour>
    {
        ItemData m_shopItemBase;
        uint m_itemId;
        ShopEntry m_SellShopItemData; 
        /// <summary>
        /// Quantity to sell. RefreshView sets it back to 1, and it is passed to the sale call cast
        /// to byte.
        /// </summary>
        uint m_NumSell = 1;

        public override string fileName
        {
            get { return Util.GetUIPath("Shopping/DlgShopSell"); }
        }

        public override int layer
        {
            get { return -2; }
        }

        public override void Init()
        {
            base.Init();
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            base.uiBehaviour.m_Button_Sell.RegisterClickEventHandler(OnClickSell);
            base.uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnReturn);
            base.uiBehaviour.m_Input.RegisterClickEventHandler(OnInputNumberOfItemNeedSell);
            base.uiBehaviour.m_ImageButton_Max.RegisterClickEventHandler(OnMaxClicked);
        }

        bool OnClickSell(IXUIButton go)
        {
            // At an owned count of 3 or more the sale waits for confirmation; below 3 it runs at
            // once.
            if (m_shopItemBase.Data().OwnNum() >= 3)
            {
                string content = NetworkManager.Instance().GetText(StringTable.SellBackTipKey());
                Debug.LogError("大于三次" + content);
                // The callback here is the two-argument OnSureSellBack overload, which sells only
                // when the box returns OK.
                Dlg_MessageBox.singleton.ShowMessageBox(content, string.Empty, Dlg_MessageBox.MessageBoxType.TwoButton, null, null, null, null, OnSureSellBack, 0f, Dlg_MessageBox.MessageBoxReturn.Cancel, null);
                return true;
            }

            OnSureSellBack();

            return true;
        }


        bool OnReturn(IXUIButton go)
        {
            SetVisible(false);

            return true;
        }

        bool OnInputNumberOfItemNeedSell(IXUIButton go)
        {

            // Asks for a quantity from 1 to the entry's count; the chosen value arrives in
            // OnNumberInput.
            DlgInputNumber.singleton.Show(OnNumberInput, 1, m_SellShopItemData.m_byCount);

            return true;
        }

        public bool OnMaxClicked(IXUIButton go)
        {
            OnNumberInput(m_SellShopItemData.m_byCount);

            return true;
        }


        void OnNumberInput(uint num)
        {
            // Drops a value that arrives while the panel is hidden or not yet prepared.
            if (!Prepared || IsVisible() == false) return;
            m_NumSell = num;
            base.uiBehaviour.m_Input.SetCaption(m_NumSell.ToString());
            UpdateSellPrice();
        }

        public void OpenForEntry(ShopEntry msg)
        {
            m_SellShopItemData = msg;
            m_itemId = m_SellShopItemData.m_idItem;

            SetVisible(true);
        }

        protected override void RefreshView()
        {
            m_shopItemBase = global::Catalog.ItemManager.Instance().GetShopItembase((int)m_SellShopItemData.m_idItem);

            base.uiBehaviour.m_Label_2Item.SetText(m_shopItemBase.Data().Name());
            m_NumSell = 1;
            base.uiBehaviour.m_Label_4PriceNum.SetText(m_shopItemBase.Data().currentPrice().ToString());
            base.uiBehaviour.m_Input.SetCaption(m_NumSell.ToString());
        }


        void UpdateSellPrice()
        {
            if (!Prepared) return;

            long curPrice = 0;

            // Total is unit price times quantity, e.g. price 40 and quantity 5 shows 200.
            curPrice = (m_shopItemBase.Data().currentPrice() * m_NumSell);
            base.uiBehaviour.m_Label_4PriceNum.SetText(curPrice.ToString());

            base.uiBehaviour.m_Button_Sell.SetEnable(true);
        }

        void OnSureSellBack()
        {
            // Sells from the entry's pack type and slot index, then closes the dialog.
            PlayerData2.Instance().SellShopItem(m_SellShopItemData.m_byPackType, m_SellShopItemData.m_byIndex, (byte)m_NumSell);

            SetVisible(false);
        }

        void OnSureSellBack(Dlg_MessageBox.MessageBoxReturn ret, object o)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.OK)
            {
                OnSureSellBack();
            }
        }

    }

}
