/*
 * Shows a two-tab power panel, with the tab chosen by the award checkbox. The award tab lists the
 * reward items of one AwardTable entry, along with the current power and the target. The method
 * tab lists the MethodTable entries for the player's level, sorted by sequence. Both tabs are
 * rebuilt in RefreshContent, which runs through Refresh on show and on each checkbox change.
 * Clicking a method reveals its GoTo button, which hands the entry to DlgFAQ and hides this panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.UI.UICommon;
using Core;
using Platform;
using Gameplay;
using Dispatch;
using Catalog;
using Flags;
using c;
using Records;

namespace Game.UI
{
    public class DlgPowerAward : DlgBase<DlgPowerAward, DlgPowerAwardBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "module/Welfare/AmuseHall/Dlg_PowerAward";
            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshContent()
        {
            // Only the award checkbox decides the tab. When it is unchecked, the method tab shows
            // whatever the methods checkbox state is.
            if (m_pkBehaviour.m_Checkbox_Award.bChecked)
            {
                m_pkBehaviour.m_Group_PowerAward.SetVisible(true);
                m_pkBehaviour.m_Group_PowerMethod.SetVisible(false);
                // An award index of 0 means no award is pending, so the panel previews the next
                // target level's award. For example, target level 3 gives entry 4, or entry 3 if
                // AwardTable has no entry 4.
                int index = GrailNetwork.GetPowerManager().GetAwardIndex();
                if (index == 0)
                {
                    index = GrailNetwork.GetPowerManager().GetCurrentTargetLevel() + 1;
                    if (AwardTable.GetInstance().Get(index) == null)
                    {
                        index--;
                    }
                }
                AwardEntry award = AwardTable.GetInstance().Get(index);
                if (award == null)
                    return;
                // The list is cleared before it is refilled, so repeated refreshes do not stack
                // items.
                m_pkBehaviour.m_List_Award.Clear();
                for (int i = 0; i < award.GetAwardIds().Length; i++)
                {
                    IXUIListItem item = m_pkBehaviour.m_List_Award.AddListItem();
                    // A failed add or an unknown item id stops the loop, and the remaining rewards
                    // are not shown.
                    if (item == null)
                    {
                        break;
                    }
                    ItemData itemData = Catalog.ItemManager.GetInstance().Get(award.GetAwardIds()[i]);
                    if (itemData == null)
                    {
                        break;
                    }
                    item.SetIconTexture(itemData.GetConfig().GetIcon());
                    item.SetQuality(itemData.GetConfig().GetQuality());
                    item.SetText(AppStrings.AddBinded, itemData.GetConfig().GetName());
                    // Counts are optional per id. A missing count or a count of 1 shows no number,
                    // while a count of 5 sets the AddNum text to "5".
                    if (i < award.GetAwardCounts().Length && award.GetAwardCounts()[i] > 1)
                    {
                        item.SetText(AppStrings.AddNum, award.GetAwardCounts()[i].ToString());

                    }
                    item.Data = itemData;
                    // DataType 1 marks the item for TipManager when it is clicked.
                    item.DataType = 1;
                }

                m_pkBehaviour.m_Label_Power.SetText(GrailNetwork.GetPowerManager().GetSwapValue().ToString());
                // The claim button shows only when an award index is pending, so a previewed
                // next-level award has no visible claim button.
                m_pkBehaviour.m_Button_Award.SetVisible(GrailNetwork.GetPowerManager().GetAwardIndex() == 0 ? false : true);
                m_pkBehaviour.m_Label_PowerTarget.SetText(award.GetMaxValue().ToString());
            }
            else
            {
                m_pkBehaviour.m_Group_PowerAward.SetVisible(false);
                m_pkBehaviour.m_Group_PowerMethod.SetVisible(true);
                List<MethodEntry> datalist = new List<MethodEntry>();
                for (int i = 0; i < MethodTable.GetInstance().GetList().Count; i++)
                {
                    MethodEntry data = MethodTable.GetInstance().GetList()[i];
                    // A null table entry ends the filtering, and entries after it are skipped.
                    if (data == null)
                        break;

                    // The level range is half-open: an entry with min 10 and max 20 appears for
                    // levels 10 through 19.
                    if (data.GetLevelMin() <= GameContext.GetMainPlayer().GetLevel() && data.GetLevelMax() > GameContext.GetMainPlayer().GetLevel())
                        datalist.Add(data);
                }

                datalist.Sort(Compare);

                m_pkBehaviour.m_List_Method.Clear();
                for (int i = 0; i < datalist.Count; i++)
                {
                    MethodEntry data = datalist[i];
                    if (data == null)
                        return;

                    MethodItemData approach = GetApproach(data.GetMethodType(), data.GetMethodValue());
                    if (approach == null)
                        return;

                    IXUIListItem item = m_pkBehaviour.m_List_Method.AddListItem();
                    if (item == null)
                        return;

                    item.SetIconTexture(approach.GetIcon());
                    item.SetText(AppStrings.AddBinded, approach.GetName());
                    item.Data = approach;

                    // Each GoTo button starts hidden and is revealed by OnMethodsItemClick. Its
                    // click handler finds the entry through the parent item's Data.
                    IXUIButton button = item.GetUIObject("Button_GoTo") as IXUIButton;
                    if (button != null)
                    {
                        button.RegisterClickEventHandler(OnItemButtonClick);
                        button.SetVisible(false);
                    }
                }


            }
        }
        /// <summary>
        /// Orders method entries by ascending sequence, with nulls first. The reference-equality
        /// check returns 0 early, which also covers two nulls.
        /// </summary>
        private int Compare(MethodEntry A, MethodEntry B)
        {
            if (A == B)
                return 0;
            else if (A == null)
                return -1;
            else if (B == null)
                return 1;
            else
                return A.GetSequence().CompareTo(B.GetSequence());
        }

        /// <summary>
        /// Returns the first non-null entry in the registry list for this type whose type id
        /// matches. It returns null when the type has no list or no entry matches.
        /// </summary>
        private MethodItemData GetApproach(int type, int type_id)
        {
            List<MethodItemData> AList = MethodItemRegistry.GetInstance().GetByType(type);
            if (AList != null)
            {
                for (int i = 0; i < AList.Count; i++)
                {
                    MethodItemData approach = AList[i];
                    if (approach != null)
                    {
                        if (approach.GetTypeId() == type_id)
                        {
                            return approach;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Both checkboxes only call Refresh, because RefreshContent reads the award checkbox
        /// itself to pick the tab.
        /// </summary>
        public override void RegisterEvent()
        {
            m_pkBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
            m_pkBehaviour.m_Button_Award.RegisterClickEventHandler(OnGetPowerClick);
            m_pkBehaviour.m_List_Award.RegisterListOnClickEventHandler(OnItemClick);

            m_pkBehaviour.m_Checkbox_Award.RegisterOnCheckEventHandler(OnPowerAwardCheck);
            m_pkBehaviour.m_Checkbox_Methods.RegisterOnCheckEventHandler(OnPowerMethodCheck);

            m_pkBehaviour.m_List_Method.RegisterListOnClickEventHandler(OnMethodsItemClick);
        }

        bool OnCloseClick(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Only sends the claim request; the panel itself is not refreshed here.
        /// </summary>
        bool OnGetPowerClick(IXUIButton btn)
        {
            GrailNetwork.GetPowerManager().RequestPowerAward();

            return true;
        }
        /// <summary>
        /// Reward items carry their ItemData and DataType 1, which the tip manager receives with
        /// the clicked item.
        /// </summary>
        bool OnItemClick(IXUIListItem item)
        {
            if (item == null)
                return true;
            Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTips(item);

            return true;
        }
        bool OnPowerAwardCheck(IXUICheckBox obj)
        {
            Refresh();
            return true;
        }
        bool OnPowerMethodCheck(IXUICheckBox obj)
        {
            Refresh();
            return true;
        }
        bool OnMethodsItemClick(IXUIListItem item)
        {
            if (item == null)
                return true;

            // Shows the GoTo button on the clicked item and hides it on every other item. A null
            // item stops the walk, leaving later buttons as they were.
            for (int i = 0; i < m_pkBehaviour.m_List_Method.Count; i++)
            {
                IXUIListItem itemTemp = m_pkBehaviour.m_List_Method.GetItemByIndex(i);
                if (itemTemp == null)
                {
                    break;
                }
                IXUIButton button = itemTemp.GetUIObject("Button_GoTo") as IXUIButton;
                if (button != null)
                {
                    button.SetVisible(item == itemTemp);
                }
            }
            return true;
        }
        bool OnItemButtonClick(IXUIButton go)
        {
            if (go == null)
                return true;

            // The list item is reached through the button's parent. Its Data holds the
            // MethodItemData set in RefreshContent.
            IXUIListItem item = go.parent as IXUIListItem;
            if (item == null)
                return true;
            MethodItemData approach = item.Data as MethodItemData;
            if (approach != null)
            {
                DlgBase<DlgFAQ, DlgFAQBehaviour>.singleton.OnGoTo(approach);
            }
            // The panel hides whether or not the item carried an entry.
            SetVisible(false);
            return true;
        }
    }
}
