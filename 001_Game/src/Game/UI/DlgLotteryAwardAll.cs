/*
 * Lists every possible reward of the free or paid lottery as a list of item icons and opens an
 * item tip when one is clicked. ShowFreeAward and ShowPayAward make the dialog visible and set the
 * mode that RefreshImplement reads. OnShow calls Refresh, which leads to the free or paid id set
 * from RoleLottery. RefreshAward fills rows in the set's order, adds rows when the set has more
 * ids than the list has rows, and hides any rows left over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
    public class DlgLotteryAwardAll : DlgBase<DlgLotteryAwardAll, DlgLotteryAwardAllBehaviour>
    {
        public enum ShowMode
        {
            Free,
            Pay,
        }
        /// <summary>
        /// RefreshImplement reads this to choose which reward set to draw; it keeps its last value
        /// between showings.
        /// </summary>
        public ShowMode eShowMode;

        public override string fileName
        {
            get { return "DlgLotteryAwardAll.UI"; }
        }

        public override void Init()
        {

        }
        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Group_AwardItem.RegisterListOnClickEventHandler(OnAwardClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
        }
        bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        bool OnAwardClick(IXUIListItem iListItem)
        {
            if (iListItem != null && iListItem.Data != null)
            {
                // Only rows filled by showAwardItem carry a DataItem in Data, and rows that are
                // cleared or hidden hold null and are ignored here.
                DataItem dataItem = iListItem.Data as DataItem;
                Item item = ItemManager.Instance.GetItem(dataItem.ID);
                Game.Common.Singleton<TipManager>.singleton.ShowTipForItemCsv(item);
            }
            return true;
        }
        public void ShowFreeAward()
        {
            eShowMode = ShowMode.Free;
            SetVisible(true);
        }
        public void ShowPayAward()
        {
            eShowMode = ShowMode.Pay;
            SetVisible(true);
        }
        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            if (eShowMode == ShowMode.Pay)
            {
                RefreshPayAward();
            }
            if (eShowMode == ShowMode.Free)
            {
                RefreshFreeAward();
            }
        }

        /// <summary>
        /// Fills one row from the item table; an id with no entry deactivates the row's game object
        /// and clears its Data, so clicking it does nothing.
        /// </summary>
        void showAwardItem(IXUIListItem listitem, int id)
        {
            if (listitem == null)
            {
                return;
            }
            listitem.SetVisible(true);
            DataItem award = DataItemManager.Instance.GetDataByID(id);
            if (award != null)
            {
                listitem.SetIconTexture(award.IconFile);
                // Text slot 1 receives the item name.
                listitem.SetText(1, award.ItemName);
                listitem.Data = award;
                listitem.SetQuality(award.Quality);
            }
            else
            {
                listitem.gameObject.active = false ;
                listitem.Data = null;
            }
        }

        public void RefreshFreeAward()
        {
            if (!Prepared)
            {
                return;
            }
            uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Lottery_AllAward_FreeTitle"));
            uiBehaviour.m_Label_Tip.SetText(LocalString.Instance.Get("Lottery_AllAward_FreeHint"));
            RefreshAward(RoleLottery.Instance.FreeAward);
        }

        public void RefreshPayAward()
        {
            if (!Prepared)
            {
                return;
            }
            uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Lottery_AllAward_PayTitle"));
            uiBehaviour.m_Label_Tip.SetText(LocalString.Instance.Get("Lottery_AllAward_PayHint"));
            RefreshAward(RoleLottery.Instance.PayAward);
        }
        /// <summary>
        /// The HashSet's enumeration order decides the order of the icons, and since the set holds
        /// each id once, no reward appears twice.
        /// </summary>
        protected void RefreshAward(HashSet<Int32> awardIds)
        {
            int i = 0;
            foreach (var awardId in awardIds)
            {
                IXUIListItem item = GetItem(i);
                showAwardItem(item, awardId);
                ++i;
            }
            // Continues from the first unused index, so rows left over from a larger earlier set
            // are hidden and lose their data: 5 ids in a 12-row list hide rows 5 to 11.
            for (; i < uiBehaviour.m_Group_AwardItem.Count; ++i)
            {
                IXUIListItem item = GetItem(i);
                item.Data = null;
                item.SetVisible(false);
            }
        }

        /// <summary>
        /// An index past the current row count adds a new row instead of failing, so the list grows
        /// to fit the reward set.
        /// </summary>
        IXUIListItem GetItem(int idx)
        {
            if (idx < uiBehaviour.m_Group_AwardItem.Count)
            {
                return uiBehaviour.m_Group_AwardItem.GetItemByIndex(idx);
            }
            return uiBehaviour.m_Group_AwardItem.AddListItem();
        }
	}
}
