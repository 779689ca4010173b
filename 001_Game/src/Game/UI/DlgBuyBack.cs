/*
 * Shows a buy-back list of up to five items from PlayerData2 and sends a buy-back request when one
 * is clicked. RefreshView fills each list slot from the buy-back list and stores the EquipItem in
 * the slot's Data so the click handler can read it back. Slots with no valid entry are cleared.
 * OnBuyBack refuses with a localized fly-text message when GetItemCount is zero or less. Otherwise
 * it sends a BuyBackRequest carrying the item's inventory uiID.
 */
using System;
using Game.UI.UICommon;
using UnityEngine;
using App.Tiles;
using Catalog;
using Flags;
using Gameplay;
using Localization;
using Payloads;

namespace Game.UI
{
	public class DlgBuyBack : DlgBase<DlgBuyBack, DlgBuyBackBehaviour>
	{
        public override string fileName
		{
			get 
			{
				return StringTable.DlgBuyBackFileName();
			}
		}

		public override void Init()
		{

		}

		public override void Reset ()
		{

		}


		public override void RegisterEvent()
		{
			base.GetBehaviour().m_Button_Close.RegisterClickEventHandler (OnClose);
            base.GetBehaviour().m_ItemList.RegisterListOnClickEventHandler(OnBuyBack);
		}

        /// <summary>
        /// Returns false only on the count refusal. A click on an empty or non-equipment slot
        /// returns true and sends nothing.
        /// </summary>
        bool OnBuyBack(IXUIListItem item)
        {
            if (PlayerData2.Instance().GetItemCount() <= 0)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.PushText(NetworkManager.get().GetLocalText(StringTable.ResourceString59()));
                return false;
            }
            if (item != null && item.Data != null)
            {
                EquipItem info = item.Data as EquipItem;
                if (info != null)
                {
                    BuyBackRequest csPara = new BuyBackRequest();
                    // The request carries only the inventory uiID, and the list is not refreshed
                    // here.
                    csPara.uiID = (ulong) info.inventoryInfo.uiID;
                    NetworkManager.get().GetSender().SendCommand(csPara);

                }
            }
            return true;
        }

		bool OnClose(IXUIButton btn)
		{
			SetVisible (false);
			return true;
		}

		protected override void RefreshView()
		{
            this.UpdateInfo();
		}

        private void UpdateInfo()
        {
            this.RefreshItemList();
        }

        protected override void RefreshItemList()
        {
            // Exactly five slots are visited. List entries past the fifth are not shown, and slots
            // beyond the list's Count are cleared.
            for (int i = 0; i < 5; ++i)
            {
                IXUIListItem item = base.GetBehaviour().m_ItemList.GetItemByIndex(i);
                if (item != null)
                {
                    bool isHaveItem = false;
                    if (PlayerData2.Instance().GetBuyBackList() != null &&
                        i < PlayerData2.Instance().GetBuyBackList().Count)
                    {
                        BuyBackSlot buyBackInfo = PlayerData2.Instance().GetBuyBackList()[i];
                        if (buyBackInfo != null)
                        {
                            EquipItem info = buyBackInfo.item;
                            if (info != null)
                            {
                                // The table entry for the item's ID supplies icon and quality. If
                                // that entry is missing, the slot is cleared like an empty one.
                                ItemData commonInfo = global::Catalog.ItemManager.get().CreateFromTable(info.inventoryInfo.itemID);
                                {
                                    if (commonInfo != null)
                                    {
                                        isHaveItem = true;
                                        // Data is set to the EquipItem so OnBuyBack can cast it
                                        // back.
                                        item.DataType = 2;
                                        item.Data = info;
                                        item.SetText(0, info.inventoryInfo.itemCount.ToString());
                                        item.SetIconTexture(commonInfo.GetCommonItemTableInfo().GetIconPath());
                                        item.SetQuality(commonInfo.GetCommonItemTableInfo().GetQualityType());
                                    }
                                }
                            }
                        }
                    }
                    if (isHaveItem == false)
                    {
                        item.Clear();
                    }
                }
            }
        }
	}
}
