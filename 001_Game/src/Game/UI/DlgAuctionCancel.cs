/*
 * Shows one of the player's consignments and lets them withdraw it. OpenWithItem stores the
 * listing and makes the dialog visible, and RefreshView fills the first tip-list slot and the name
 * label from that stored listing. The withdraw button sends a withdraw request for the listing's
 * UID to AuctionManager and hides the dialog straight away, while the other button only hides it.
 */
using UnityEngine;
using App.Tiles;
using Catalog;
using Core;
using Game.UI.UICommon;
using Gameplay;
using Localization;
using Platform;
namespace Game.UI
{
    public class DlgAuctionCancel : DlgBase<DlgAuctionCancel, DlgAuctionCancelBehaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.WO();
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
        /// The listing shown. It is set only by OpenWithItem, and while it is null the refresh and
        /// the withdraw handler do nothing.
        /// </summary>
        private ConsignmentInfo m_consignInfo;

        #region override method

        public void OpenWithItem(ConsignmentInfo consignInfo)
        {
            m_consignInfo = consignInfo;
            SetVisible(true);
            return;
        }
        /// <summary>
        /// Uses only the list item at index 0. If the catalog has no entry for the item ID, the
        /// icon and name are left as they were before the call.
        /// </summary>
        protected override void RefreshView()
        {
            if (null == m_consignInfo)
            {
                return;
            }
            IXUIListItem xuiItem = GetBehaviour().m_List_Tips.GetItemByIndex(0);
            if (null != xuiItem)
            {
                xuiItem.Data = m_consignInfo.itemInfo;
                xuiItem.DataType = 2;
                ItemData itemInfo = global::Catalog.ItemManager.Instance().Find(m_consignInfo.itemInfo.itemData.itemID);
                if (itemInfo != null)
                {                    
                    xuiItem.SetIconTexture(itemInfo.Source().d());
                    GetBehaviour().m_Label_Name.SetText(itemInfo.Source().B());
                }
            }
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_ImageButton_ConsignCancel.RegisterClickEventHandler(OnBtnConsignCancel);
            GetBehaviour().m_ImageButton_Cancel.RegisterClickEventHandler(OnBtnCancel);
            // Clicks on the tip list go straight to the shared TipManager handler, which uses the
            // Data and DataType set in RefreshView.
            GetBehaviour().m_List_Tips.RegisterListOnClickEventHandler(Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips);
        }

        protected override void OnHidden()
        {
        }

        #endregion


        #region Event
        /// <summary>
        /// Returns false and sends nothing when no listing is stored. Otherwise the dialog closes
        /// without waiting for any reply from the server.
        /// </summary>
        private bool OnBtnConsignCancel(IXUIButton btn)
        {
            if (null == m_consignInfo)
            {
                return false;
            }
            AuctionManager.GetInstance().SendWithdrawSale(m_consignInfo.UID);
            SetVisible(false);
            return true;
        }
        private bool OnBtnCancel(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }
        #endregion
    }
}
