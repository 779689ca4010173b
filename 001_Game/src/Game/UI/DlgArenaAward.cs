/*
 * Shows the arena reward tables in one shared list, switching between ranking rewards and grade
 * rewards with two checkboxes. Both refresh methods reuse list rows by index, add rows when the
 * list is short and hide rows past the table size. Each row's item slots are filled from the
 * reward's ItemID and ItemNum arrays. ShowInfo stores the claim states before showing the screen:
 * OnShow opens the ranking tab, and the grade tab later reads those states to mark claimed
 * rewards. Clicking an item slot shows its tips without buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Common;
using Game.UI;
using Game.UI.UICommon;
using Game.Logic;
using client.protocol;

namespace Game.UI
{
    public class DlgArenaAward : DlgBase<DlgArenaAward, DlgArenaAwardBehaviour>
    {
        /// <summary>
        /// Claim states from the last ShowInfo call. It is null until then, and in that case every
        /// grade reward shows as not claimed.
        /// </summary>
        List<ArenaAwardState> m_StateList;
        public override string fileName
        {
            get { return "DlgArenaAward.UI"; }
        }

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Checkbox_RankingAward.RegisterOnClickEventHandler(this.OnClickCheckboxRankingAward);
            uiBehaviour.m_Checkbox_IntegralAward.RegisterOnClickEventHandler(this.OnClickCheckboxIntegralAward);
            uiBehaviour.m_Button_Return.RegisterClickEventHandler(this.OnClickButtonReturn);
        }

        protected override void OnShow()
        {
            // Sets the checkbox state directly and calls the handler with null, since the handler
            // does not use its argument. This makes the ranking tab the default every time the
            // screen opens.
            uiBehaviour.m_Checkbox_RankingAward.bChecked = true;
            this.OnClickCheckboxRankingAward(null);
        }

        public bool OnClickCheckboxRankingAward(IXUICheckBox iXUICheckBox)
        {
            uiBehaviour.m_Label_RankingAward.gameObject.SetActive(true);
            uiBehaviour.m_Label_IntegralAward.gameObject.SetActive(false);

            this.RefreshRankList();
            // Rows are filled before the list is refreshed, so the refresh lays out the rows just
            // activated or hidden.
            uiBehaviour.m_List_Award.Refresh();

            return true;
        }

        public bool OnClickCheckboxIntegralAward(IXUICheckBox iXUICheckBox)
        {
            uiBehaviour.m_Label_RankingAward.gameObject.SetActive(false);
            uiBehaviour.m_Label_IntegralAward.gameObject.SetActive(true);
            
            this.RefreshGradeList();
            uiBehaviour.m_List_Award.Refresh();

            return true;
        }

        public bool OnClickButtonReturn(IXUIButton iXUIButton)
        {
            this.SetVisible(false);

            return true;
        }

        public void RefreshRankList()
        {
            DataArenarankreward reward;
            IXUIListItem item;
            // Rows follow the table order, so row i shows DataList[i].
            int count = DataArenarankrewardManager.Instance.DataList.Count;
            for (int i = 0; i < count; ++i)
            {
                item = uiBehaviour.m_List_Award.GetItemByIndex(i);
                if (null == item)
                {
                    item = uiBehaviour.m_List_Award.AddListItem();
                }
                // If no row can be added, refreshing stops here, and the remaining table entries
                // and surplus rows are left as they were.
                if (null == item)
                {
                    return;
                }
                item.gameObject.SetActive(true);

                reward = DataArenarankrewardManager.Instance.DataList[i];

                string str = String.Empty;
                // A one-rank band such as RankMin 1 and RankMax 1 uses the single-value text; a
                // band such as 4 to 10 uses the two-value text.
                if (reward.RankMin == reward.RankMax)
                {
                    str = String.Format(LocalString.Instance.Get("OfflineArena_Award_Rank1"), reward.RankMin);
                }
                else
                {
                    str = String.Format(LocalString.Instance.Get("OfflineArena_Award_Rank2"), reward.RankMin, reward.RankMax);
                }
                item.SetText("Label_ArenaAward", str);

                IXUIList list = item.GetUIObject("List_Item") as IXUIList;
                if (list != null)
                {
                    list.RegisterListOnClickEventHandler(OnClickAwardList);
                    IXUIListItem listitem;
                    for (int j = 0; j < list.Count; ++j)
                    {
                        listitem = list.GetItemByIndex(j);
                        // A slot is shown only if the reward has an entry for it with a nonzero id
                        // and count. ItemNum is indexed with the same j, so it must be at least as
                        // long as ItemID. With ItemID {5, 0} and three slots, only slot 0 shows.
                        if (j < reward.ItemID.Length && 0 != reward.ItemID[j] && 0 != reward.ItemNum[j])
                        {
                            listitem.gameObject.SetActive(true);
                            Item itemdata = ItemManager.Instance.GetItem(reward.ItemID[j]);
                            if (null != itemdata)
                            {
                                listitem.DataType = (int)ItemTipsDataType.ITEM_TYPE_ITEM;
                                listitem.Data = itemdata;
                                listitem.SetIconTexture(itemdata.Base.IconFile);
                                listitem.SetQuality(itemdata.Base.Quality);
                                listitem.SetText("Label0_0Num", reward.ItemNum[j].ToString());
                            }
                        }
                        else
                        {
                            listitem.gameObject.SetActive(false);
                        }
                    }
                }

                IXUIGroup group_OK = item.GetUIObject("Group_Ok") as IXUIGroup;
                // Ranking rewards never show the claimed mark; only the grade list uses the claim
                // states.
                if (group_OK != null)
                {
                    ///显示已领取图标
                    group_OK.gameObject.SetActive(false);
                }

                IXUILabel label_OK = item.GetUIObject("Label_Ok") as IXUILabel;
                if (label_OK != null)
                {
                    label_OK.SetText(LocalString.Instance.Get("String_AlreadyGet"));
                }
            }
            
            // Hides rows left over from a longer table, such as when switching from a tab with
            // more entries to one with fewer.
            for (int j = count; j < uiBehaviour.m_List_Award.Count; ++j)
            {
                IXUIListItem listitem = uiBehaviour.m_List_Award.GetItemByIndex(j);
                if (listitem != null)
                {
                    listitem.gameObject.SetActive(false);
                }
            }
        }

        public void RefreshGradeList()
        {
            DataArenagradereward reward;
            IXUIListItem item;
            int count = DataArenagraderewardManager.Instance.DataList.Count;
            for (int i = 0; i < count; ++i)
            {
                item = uiBehaviour.m_List_Award.GetItemByIndex(i);
                if (null == item)
                {
                    item = uiBehaviour.m_List_Award.AddListItem();
                }
                if (null == item)
                {
                    return;
                }
                item.gameObject.SetActive(true);

                reward = DataArenagraderewardManager.Instance.DataList[i];
                // Each grade row is titled with its Grade value, the same value IsAlreadyGet
                // matches against the claim states.
                item.SetText("Label_ArenaAward", String.Format(LocalString.Instance.Get("OfflineArena_Award_Grade"), reward.Grade));

                IXUIList list = item.GetUIObject("List_Item") as IXUIList;
                if (list != null)
                {
                    list.RegisterListOnClickEventHandler(OnClickAwardList);
                    IXUIListItem listitem;
                    for (int j = 0; j < list.Count; ++j)
                    {
                        listitem = list.GetItemByIndex(j);
                        if (j < reward.ItemID.Length && 0 != reward.ItemID[j] && 0 != reward.ItemNum[j])
                        {
                            listitem.gameObject.SetActive(true);
                            Item itemdata = ItemManager.Instance.GetItem(reward.ItemID[j]);
                            if (null != itemdata)
                            {
                                listitem.DataType = (int)ItemTipsDataType.ITEM_TYPE_ITEM;
                                listitem.Data = itemdata;
                                listitem.SetIconTexture(itemdata.Base.IconFile);
                                listitem.SetQuality(itemdata.Base.Quality);
                                listitem.SetText("Label0_0Num", reward.ItemNum[j].ToString());
                            }
                        }
                        else
                        {
                            listitem.gameObject.SetActive(false);
                        }
                    }
                }

                // The claimed mark follows the stored claim state for this grade.
                IXUIGroup group_OK = item.GetUIObject("Group_Ok") as IXUIGroup;
                if (group_OK != null)
                {
                    
                    ///显示已领取图标
                    group_OK.gameObject.SetActive(IsAlreadyGet(reward.Grade));
                }

                IXUILabel label_OK = item.GetUIObject("Label_Ok") as IXUILabel;
                if (label_OK != null)
                {
                    label_OK.SetText(LocalString.Instance.Get("String_AlreadyGet"));
                }
            }

            for (int j = count; j < uiBehaviour.m_List_Award.Count; ++j)
            {
                IXUIListItem listitem = uiBehaviour.m_List_Award.GetItemByIndex(j);
                if (listitem != null)
                {
                    listitem.gameObject.SetActive(false);
                }
            }
        }

        public bool OnClickAwardList(IXUIListItem listItem)
        {
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);

            return true;
        }

        public void ShowInfo(List<ArenaAwardState> stateList)
        {
            // Stored before SetVisible so the states are in place when the rows are first filled.
            m_StateList = stateList;
            SetVisible(true);
        }

        /// <summary>
        /// Scans the stored states in order and returns m_bIsGet of the first state whose grade id
        /// equals id. It returns false when no states are stored or none match.
        /// </summary>
        public bool IsAlreadyGet(int id)
        {
            if (null == m_StateList)
            {
                return false;
            }
            foreach (ArenaAwardState state in m_StateList)
            {
                if ((int)state.m_dwGradeID == id)
                {
                    return state.m_bIsGet;
                }
            }

            return false;
        }
    }
}
