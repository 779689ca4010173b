/*
 * The bag: one page of the current pack (RoleBag.CurrentPackType) in the item list, the pack tabs,
 * page buttons, sorting, and the money, gold, action point and PK value labels. A click on an item
 * shows its tip; a click on a slot past the pack's capacity offers the slots up to it for their price.
 */
using Game.Common;
using Game.Logic;
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
    public class DlgBag : DlgBase<DlgBag, DlgBagBehaviour>
    {
        public override string fileName { get { return "DlgBag.UI"; } }

        // The first item row of the page on show.
        public int FirtDataRow
        {
            get { return RoleBag.Instance.CurPageIdxOfBag * RoleBag.Instance.ItemPerPage / RoleBag.Instance.ItemPerRow; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_List_Item.RegisterListOnClickEventHandler(OnItemClick);
            uiBehaviour.m_List_Item.RegisterListOnSelectEventHandler(OnItemClick);
            uiBehaviour.m_List_PackType.RegisterListOnSelectEventHandler(OnPackTypeSelect);
            uiBehaviour.m_List_PackType.RegisterListOnClickEventHandler(OnPackTypeSelect);
            uiBehaviour.m_Button_PrePage.RegisterClickEventHandler(OnPrePageClick);
            uiBehaviour.m_Button_NextPage.RegisterClickEventHandler(OnNextPageClick);
            uiBehaviour.m_Button_Sort.RegisterClickEventHandler(OnSortClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        protected override void OnShow()
        {
            IXUIList tabs = uiBehaviour.m_List_PackType;
            while (tabs.Count < (int)EPACKTYPE.PACKTYPE_MAXTYPE && null != tabs.AddListItem())
            {
            }
            for (int i = 0; i < tabs.Count; ++i)
            {
                tabs.GetItemByIndex(i).Id = i;
            }
            tabs.SetSelectedIndex(RoleBag.Instance.CurrentPackType);
            Refresh();
        }

        protected override void OnRefresh()
        {
            RefreshItemInfo();
            RefreshBagInfo();
            RefreshAp();
            RefreshPK();
        }

        public void RefreshItemInfo()
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }
            RoleBag bag = RoleBag.Instance;
            IXUIList list = uiBehaviour.m_List_Item;
            while (list.Count < bag.ItemPerPage && null != list.AddListItem())
            {
            }
            int nStart = bag.CurPageIdxOfBag * bag.ItemPerPage;
            for (int i = 0; i < list.Count; ++i)
            {
                IXUIListItem item = list.GetItemByIndex(i);
                CItemData itemData = nStart + i > byte.MaxValue ? null : bag.GetItemByIndex(bag.CurrentPackType, (byte)(nStart + i));
                if (null == itemData || 0 == itemData.m_oItemBase.m_dwItemID)
                {
                    item.Clear();
                    item.Data = null;
                    continue;
                }
                Item itemInfo = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
                if (null != itemInfo)
                {
                    if (!string.IsNullOrEmpty(itemInfo.Base.IconFile))
                    {
                        item.SetIconTexture(itemInfo.Base.IconFile);
                    }
                    item.SetQuality(itemInfo.Base.Quality);
                }
                item.Id = (int)itemData.m_oItemBase.m_dwItemID;
                item.SetText("Label_Num", itemData.m_oItemBase.m_wItemCount.ToString());
                item.DataType = (int)enumDataType.CITEMDATA;
                item.Data = itemData;
            }
            uiBehaviour.m_Label_Page.SetText(string.Format("{0} / {1}", bag.CurPageIdxOfBag + 1, bag.MaxPageCount[bag.CurrentPackType]));
        }

        // The item grid under the name the equipment dialogs call.
        public void RefreshIconGridCtrler()
        {
            RefreshItemInfo();
        }

        public void RefreshBagInfo()
        {
            if (Prepared && IsVisible())
            {
                uiBehaviour.m_Label_Money.SetText(RoleBag.Instance.Money.ToString());
                uiBehaviour.m_Label_Gold.SetText(RoleBag.Instance.Gold.ToString());
            }
        }

        public void RefreshAp()
        {
            if (Prepared && IsVisible())
            {
                uiBehaviour.m_Label_Ap.SetText(PlayerRole.Instance.ActionPointNum.ToString());
            }
        }

        public void RefreshPK()
        {
            if (Prepared && IsVisible())
            {
                uiBehaviour.m_Label_PK.SetText(RoleBag.Instance.PKValue.ToString());
            }
        }

        // The bag opens no item-source panel of its own, so a press elsewhere has nothing to close.
        public void ProcessMousePressForItem()
        {
        }

        private bool OnItemClick(IXUIListItem item)
        {
            if (null != item && null != item.Data)
            {
                Singleton<TipManager>.singleton.OnListClickShowTips(item);
            }
            else if (null != item && RoleBag.Instance.SetUnLockItemIdx(RoleBag.Instance.CurPageIdxOfBag * RoleBag.Instance.ItemPerPage + item.Index) > 0)
            {
                int gold = 0, red = 0, blue = 0;
                RoleBag.Instance.GetUnLockMoney(ref gold, ref red, ref blue);
                DlgWorldBossConfirmBox.singleton.ShowInfo(string.Format(LocalString.Instance.Get("Bag_UnLock_Confirm"), gold, red, blue), OnUnLockConfirm);
            }
            return true;
        }

        private void OnUnLockConfirm(bool bOK)
        {
            if (bOK)
            {
                RoleBag.Instance.SendUnLockReq();
            }
            else
            {
                RoleBag.Instance.CancelUnLock();
            }
        }

        private bool OnPackTypeSelect(IXUIListItem item)
        {
            if (null != item && item.Id >= 0 && item.Id < (int)EPACKTYPE.PACKTYPE_MAXTYPE)
            {
                RoleBag.Instance.CurrentPackType = (byte)item.Id;
                RefreshItemInfo();
            }
            return true;
        }

        private bool OnPrePageClick(IXUIButton button)
        {
            if (RoleBag.Instance.PrePage())
            {
                RefreshItemInfo();
            }
            return true;
        }

        private bool OnNextPageClick(IXUIButton button)
        {
            if (RoleBag.Instance.NextPage())
            {
                RefreshItemInfo();
            }
            return true;
        }

        private bool OnSortClick(IXUIButton button)
        {
            RoleBag.Instance.SendMsgSortCurrentBag();
            return true;
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
