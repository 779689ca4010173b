/*
 * Shows the items received from opening chests and lets the player open more of the same chest.
 * ShowDlg stores the server's chest result and makes the panel visible, and OnShow reads that
 * stored result to fill either the single slot or the batch slots, then sets the continue button
 * from how many chests remain in the bag. Continuing uses that many chests and hides the panel.
 * Hiding, by either button, also tells the chest main dialog to drop its backdrop and recheck its
 * own visibility.
 */
using client.protocol;
using Network;
using Game.Logic;
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;
using System;
namespace Game.UI
{
    public class DlgItemBoxAward : DlgBase<DlgItemBoxAward, DlgItemBoxAwardBehaviour>
    {
        /// <summary>
        /// Chests the continue button will use: the bag count capped at ten, or one when opening
        /// singly. With 7 left in batch mode it is 7; with 25 left it is 10.
        /// </summary>
        private int m_iNextCount = 1;
        /// <summary>
        /// Set only by ShowDlg, so OnShow relies on ShowDlg having run first.
        /// </summary>
        private client.protocol.PtcG2CNtf_UseChestResult m_ChestResult;
        private bool m_bSingleOpen = false;
        public override string fileName { get { return "DlgItemBoxAward.UI"; } }
        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed slots; it gets the single opening's slot and the
            // batch's ten, each with the count label a slot is written through.
            for (int i = uiBehaviour.m_Group_ItemOne.Count; i < 1; i++) uiBehaviour.m_Group_ItemOne.AddListItem().SetText("Label_0Num", string.Empty);
            for (int i = uiBehaviour.m_Group_ItemTen.Count; i < 10; i++) uiBehaviour.m_Group_ItemTen.AddListItem().SetText("Label_0Num", string.Empty);
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Group_ItemTen.RegisterListOnClickEventHandler(OnClickItemList);
            uiBehaviour.m_Group_ItemOne.RegisterListOnClickEventHandler(OnClickItemList);
            uiBehaviour.m_Button_GoOn.RegisterClickEventHandler(OnClickButtonGoOn);
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnClickButtonOK);
        }

        protected override void OnShow()
        {
            IXUIListItem pItem_0;
            // The single slot is used only when the main dialog is in single-use mode and exactly
            // one item came back; a single opening that yields several items goes to the batch
            // grid.
            if (DlgItemBoxMain.singleton.m_bSingleUse == true && m_ChestResult.m_oVecReceiveItems.Count == 1)
            {
                uiBehaviour.m_Group_ItemTen.gameObject.SetActive(false);
                uiBehaviour.m_Group_ItemOne.gameObject.SetActive(true);
                pItem_0 = uiBehaviour.m_Group_ItemOne.GetItemByIndex(0);
                SetListItemInfo(pItem_0, m_ChestResult.m_oVecReceiveItems[0]);
            }
            else
            {
                uiBehaviour.m_Group_ItemTen.gameObject.SetActive(true);
                uiBehaviour.m_Group_ItemOne.gameObject.SetActive(false);
                // Results beyond the slot count are not shown, and slots past the result count are
                // hidden.
                for (int i = 0; i < uiBehaviour.m_Group_ItemTen.Count; ++i)
                {
                    IXUIListItem pItem = uiBehaviour.m_Group_ItemTen.GetItemByIndex(i);
                    if (i < m_ChestResult.m_oVecReceiveItems.Count)
                    {

                        pItem.gameObject.SetActive(true);
                        SetListItemInfo(pItem, m_ChestResult.m_oVecReceiveItems[i]);
                    }
                    else
                        pItem.gameObject.SetActive(false);
                }
            }

            m_bSingleOpen = DlgItemBoxMain.singleton.m_bSingleUse;
            // Id of the chest being opened, taken from the main dialog and used to count how many
            // remain.
            int itemId = (int)(DlgItemBoxMain.singleton.m_ItemData.m_oItemBase.m_dwItemID);

            int itemNum = RoleBag.Instance.GetItemNum(itemId);
            // With no chests left the button is disabled and m_iNextCount keeps its earlier value.
            if (itemNum == 0)
            {
                uiBehaviour.m_Button_GoOn.SetEnable(false);
                uiBehaviour.m_Button_GoOn.SetCaption(LocalString.Instance.Get("CheckItem_Button_CompleteOpen"));
            }
            else
            {
                m_iNextCount = Mathf.Min(itemNum, 10);
                if (m_bSingleOpen)
                {
                    m_iNextCount = 1;
                }

                uiBehaviour.m_Button_GoOn.SetEnable(true);
                if (m_bSingleOpen)
                    uiBehaviour.m_Button_GoOn.SetCaption(LocalString.Instance.Get("CheckItem_Button_ContinueSingleOpen"));
                else
                    uiBehaviour.m_Button_GoOn.SetCaption(string.Format(LocalString.Instance.Get("ChestItem_Button_ContinueBatchOpen"), m_iNextCount));
            }

            // Refreshes the main dialog only after the button state here is settled.
            DlgItemBoxMain.singleton.RefreshShowInfo();
        }


        public override void SetVisible(bool bIsVisible)
        {
            // The main dialog is updated only when hiding, before the base call hides this panel.
            if (!bIsVisible)
            {
                DlgItemBoxMain.singleton.ShowBack(false);
                DlgItemBoxMain.singleton.CheckSetVisible();
            }

            base.SetVisible(bIsVisible);
        }
        bool OnClickButtonGoOn(IXUIButton iXUIButton)
        {
            Function.CheckIfNeedReconnect();

            // If no stack of this chest is found, nothing is used but the panel still closes.
            CItemData pItem = RoleBag.Instance.GetFirstItemById(DlgItemBoxMain.singleton.m_ItemData.m_oItemBase.m_dwItemID);
            if (pItem != null)
            {
                RoleBag.Instance.UseItem(pItem,m_iNextCount);
            }
            SetVisible(false);
            return true;
        }
        bool OnClickButtonOK(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }
        bool OnClickItemList(IXUIListItem listItem)
        {
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);
            return true;
        }

        /// <summary>
        /// A slot whose item id is not found only gets its count label, keeping any earlier icon
        /// and data. The item stored as list data is what the tip manager reads on click.
        /// </summary>
        void SetListItemInfo(IXUIListItem listItem, ClientItemBrief itemBrief)
        {
            if (listItem == null)
            {
                return;
            }
            Item it = ItemManager.Instance.GetItem(itemBrief.m_dwItemID);
            if (it != null)
            {

                listItem.SetIconTexture(it.Base.IconFile);
                listItem.SetQuality(it.Base.Quality);
                listItem.Data = it;
                listItem.DataType = 1;
            }
            listItem.SetText("Label_0Num", itemBrief.m_dwItemNum.ToString());
        }
        /// <summary>
        /// Entry point for each chest-use result; the message is kept for the next show.
        /// </summary>
        public void ShowDlg(client.protocol.PtcG2CNtf_UseChestResult msg)
        {
            m_ChestResult = msg;
            SetVisible(true);

        }


    }
}
