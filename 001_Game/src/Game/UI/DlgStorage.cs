/*
 * Runs the storage dialog: a paged grid of stored items, and deposit and withdrawal of money. The
 * only state of its own is curPage, which RefreshItems and InMallBuy both use to turn a slot index
 * into a storage index. The page buttons change curPage within 0 to 4 and refresh the grid.
 * Clicking a filled slot shows its tips, and clicking an empty slot past the stored count opens
 * the buy dialog. The store and withdraw buttons open a number-input dialog whose callback checks
 * the amount again and sends a network request. Opening the dialog also shows the bag dialog, and
 * closing it hides both.
 */
using System;
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;
using Codes;
using Catalog;
using Gameplay;
using App.Configuration;
using App.Tiles;
using Flags;
using Localization;

namespace Game.UI
{
    public class DlgStorage:
        DlgBase<DlgStorage,DlgStorageBehaviour>
    {
        public override string fileName
        {
            get { return DlgStorage_Prefab_Path; }
        }

        public override int layer
        {
            get { return (int)GUILayer.Normal; }
        }

        /// <summary>
        /// With 20 slots a page and 5 pages, indices run from 0 to 99, which also fits the byte
        /// cast used when fetching item info.
        /// </summary>
        private const int ITEM_PIE_PER_PAGE = 20;
        private const int ITEM_PAGE_MAX = 5;
        private const string DlgStorage_Prefab_Path = "DlgStorage.UI";
        private const string STORE_LOCK_ITEM_ICON_PATH = @"texture/t_slock.bundle";
        /// <summary>
        /// Zero-based page index; the page buttons keep it between 0 and ITEM_PAGE_MAX - 1.
        /// </summary>
        private int curPage = 0;
        public override void RegisterEvent()
        {
            pBehaviour.m_List_Item.RegisterListOnClickEventHandler(OnClick);
            pBehaviour.m_ImageButton_Arrange.RegisterClickEventHandler(OnArrange);
            pBehaviour.m_ImageButton_Store.RegisterClickEventHandler(OnStore);
            pBehaviour.m_ImageButton_Withdraw.RegisterClickEventHandler(OnWithdraw);
            pBehaviour.m_Button_Left.RegisterClickEventHandler(OnClickPageButtonLeft);
            pBehaviour.m_Button_Right.RegisterClickEventHandler(OnClickPageButtonRight);
            pBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        /// <summary>
        /// The page is only changed and refreshed when a lower page exists, so a click on page 0
        /// does nothing.
        /// </summary>
        private bool OnClickPageButtonLeft(IXUIButton button)
        {
            if (curPage > 0)
            {
                --curPage;
                Refresh();
            }

            return true;
        }

        private bool OnClickPageButtonRight(IXUIButton button)
        {
            // For ITEM_PAGE_MAX 5 the highest page is 4, and a click there leaves curPage
            // unchanged.
            if(curPage < ITEM_PAGE_MAX - 1)
            {
                ++curPage;
                Refresh();
            }

            return true;
        }

        protected override void OnOpen()
        {
           // The limit label is set to a fixed string and is not read from player data.
           pBehaviour.m_Label_MoneyLimit.SetText("1000000000");
           if (DlgBag.singleton.IsVisible() == false)
           {
               DlgBag.singleton.SetVisible(true);
           }

           Refresh();
        }

        /// <summary>
        /// Draws one page of storage into the 20 list slots. For example, with curPage 2, i runs
        /// from 40 to 59, and i % 20 maps it onto slots 0 to 19. An index below the stored count
        /// shows that item, or clears the slot when its info or catalog entry is missing; an index
        /// at or past the count clears the slot and sets a fixed icon. If the list has fewer slots
        /// than 20, the loop stops at the first missing one.
        /// </summary>
        protected override void RefreshItems()
        {
           pBehaviour.m_Label_Money.SetText(PlayerData2.Get().GetStorageMoney().ToString());

           int storageItemCount = PlayerData2.Get().GetStorageItemCount((byte)ItemList.EType.Store);
           int size = curPage * ITEM_PIE_PER_PAGE + ITEM_PIE_PER_PAGE;

           IXUIListItem listItem;
           for (int i = curPage * ITEM_PIE_PER_PAGE; i < size; ++i)
           {
               listItem = pBehaviour.m_List_Item.GetItemByIndex(i % ITEM_PIE_PER_PAGE);    
               if (listItem == null) break;

               if (i < storageItemCount)
               {
                   EquipItem itemInfo = PlayerData2.Get().GetStorageItemInfoByIndex((byte)ItemList.EType.Store, (byte)i);               

                   if(itemInfo != null)
                   {
                        ItemData itemData = global::Catalog.ItemManager.Get().GetItemByBaseID(itemInfo.baseInfo.itemID);                    
                        if (itemData == null)
                        {
                            listItem.Clear();
                            continue;
                        }
                        // The slot's Id holds the catalog sub-type, not the storage index; the
                        // item info itself goes into Data for OnClick and the tips code.
                        listItem.Id = itemData.GetConfig().GetSubType();
                        listItem.DataType = (int)ListItemDataType.ListItemDataBaseInfo;
                        listItem.Data = itemInfo;
                        listItem.SetText("Num", itemInfo.baseInfo.itemCount.ToString());
                        listItem.SetIconTexture(itemData.GetConfig().GetIcon());
                        listItem.SetQuality(itemData.GetConfig().GetQuality());
                        
                   }
                   else
                   {
                        listItem.Clear();
                   }
               }
               else
               {
                   listItem.Clear();
                   listItem.SetIconTexture(StringTable.ResourceString211());
               }

           }

           // Keeps the page indicator in step with curPage after every redraw.
           pBehaviour.m_List_Page.SetSelectedIndex(curPage);
        }

        /// <summary>
        /// Recomputes the storage index from the page and the slot. For example, slot 5 on page 1
        /// gives 25, and with 25 stored items that index is past the end, so the buy dialog opens;
        /// a lower index does nothing here.
        /// </summary>
        void InMallBuy(IXUIListItem item)
        {
            if (item == null)
            {
                return;
            }
            int Id = curPage * ITEM_PIE_PER_PAGE + item.Index;
            if (Id >= PlayerData2.Get().GetStorageItemCount((byte)ItemList.EType.Store))
            {
                DlgBuyBag.singleton.ShowBuyDlg(Level.Second);
           }
        }

        public void RefreshMoney()
        {
            // Returns early until the dialog is prepared and visible, so money changes can call
            // this at any time without touching widgets that are not ready.
            if (!Prepared || !IsVisible())
            {
                return;
            }

            pBehaviour.m_Label_Money.SetText(PlayerData2.Get().GetStorageMoney().ToString());
        }   

        private bool OnClick(IXUIListItem item)
        {
            // A slot with no Data goes to InMallBuy, which only acts when the slot lies past the
            // stored count.
            if (item.Data == null)
            {
                InMallBuy(item);
                return false;
            }
              
            Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item, null, null);
            return true;
        }
       

        private bool OnCloseClick(IXUIButton iPressedButton)
        {       
            // The bag dialog is hidden along with this one, the reverse of what OnOpen does.
            SetVisible(false);
            if (DlgBag.singleton.IsVisible())
            {
                DlgBag.singleton.SetVisible(false);
            }
            return true;
        }

        private bool OnArrange(IXUIButton iPressedButton)
        {
            // Only asks player data to sort; no refresh is made here.
            PlayerData2.Get().SortStorageItem();
            return true;
        }

        private bool OnStore(IXUIButton iPressedButton)
        {
            // Refuses to open the input dialog when the bag holds no money, and shows a tooltip
            // instead.
            if (PlayerData2.Get().GetBagMoney() <= 0)
            {
                DlgFlyText.singleton.ShowToolTip(TextLocalizer.Get().GetString(XStringDefine.STORAGE_NOMONEYTOSTORE));
                return false;
            }
            DlgInputNumber.singleton.ShowWithStorage(DlgInputNumber.enumDlgType.Storage, OnInputStoreCallBack, true);
            return true;
        }

        private bool OnWithdraw(IXUIButton iPressedButton)
        {
            if (PlayerData2.Get().GetStorageMoney() <= 0)
            {
                DlgFlyText.singleton.ShowToolTip(TextLocalizer.Get().GetString(XStringDefine.STORAGE_NOMONEYTOGET));
                return false;
            }
            DlgInputNumber.singleton.ShowWithStorage(DlgInputNumber.enumDlgType.Storage, OnInputWithdrawCallBack, false);
            return true;
        }

        private void OnInputStoreCallBack(uint iNumber)
        {
            // The bag balance is read again at confirm time rather than reused from OnStore. Zero,
            // or any amount above that balance, is rejected: with a bag balance of 500, an input
            // of 600 shows the tooltip and no request is sent.
            if (iNumber > PlayerData2.Get().GetBagMoney() || iNumber == 0)
            {
                DlgFlyText.singleton.ShowToolTip(TextLocalizer.Get().GetString(XStringDefine.STORAGE_ENOUGH_BAG_MONEY));
                return;
            }
            StoreItemsRequest wMsg = new StoreItemsRequest();
            wMsg.money = iNumber;
            NetworkManager.Get().GetClient().Send(wMsg);
        }

        private void OnInputWithdrawCallBack(uint iNumber)
        {
            // Same check against the storage balance: an amount of 0 or above the storage money is
            // rejected before any WithdrawItemsRequest is built.
            if (iNumber > PlayerData2.Get().GetStorageMoney() || iNumber == 0)
            {
                DlgFlyText.singleton.ShowToolTip(TextLocalizer.Get().GetString(XStringDefine.STORAGE_NOT_ENOUGH_WITHDRAW));
                return;
            }
            WithdrawItemsRequest wMsg = new WithdrawItemsRequest();
            wMsg.money = iNumber;
            NetworkManager.Get().GetClient().Send(wMsg);
        }
    }
}
