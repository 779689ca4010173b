/*
 * Shows the online-time reward dialog. When a reward is pending or can be claimed, it shows a
 * single reward panel. Otherwise it fills a scrolling list with every configured reward and marks
 * each one as claimed or waiting. Refresh reads the reward state from RoleOnlineAward and the
 * reward rows from DataOnlineawardManager. The list's reposition event then calls AdjustSelf,
 * which scrolls the current reward into view. Clicking a reward icon opens an item tip, and Ok
 * sends the claim request and closes the dialog.
 */
using Game.Logic;
using Game.Common;
using UnityEngine;
using System;
using Game.UI.UICommon;
using System.Collections.Generic;
using Game.Data;

namespace Game.UI
{
    /// <summary>
    /// Dialog controller paired with DlgOnlineAwardBehaviour, which holds the widget references
    /// used throughout as uiBehaviour.
    /// </summary>
    public class DlgOnlineAward : DlgBase<DlgOnlineAward, DlgOnlineAwardBehaviour>
    {
        Vector3 m_PrevPos = Vector3.zero;
        /// <summary>
        /// Holds the award list panel's clip range, captured at the end of each refresh.
        /// </summary>
        Vector4 m_ClipArea = Vector4.zero;

        public override string fileName
        {
            get { return "DlgOnlineAward.UI"; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Wires the close and claim buttons, clicks on list rows and clicks on the single-award
        /// icon.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnGet);
            uiBehaviour.m_List_Content.RegisterListOnClickEventHandler(OnItemSel);
            uiBehaviour.m_Item00.RegisterClickEventHandler(OnAwardItemSel);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// Item ID shown in the single-award panel, written by the four-argument ShowAward and read
        /// by OnAwardItemSel; set to -1 when no item data was found.
        /// </summary>
        int nAwardItem;
        /// <summary>
        /// Opens a tip for the single-award icon; returns without a tip when the stored ID has no
        /// item data.
        /// </summary>
        private bool OnAwardItemSel(IXUIButton iXUIButton)
        {
            DataItem db = DataItemManager.Instance.GetDataByID(nAwardItem);
            if (db == null)
                return true;
            Item cvsItem = ItemManager.Instance.GetItem(db.ID);
            Singleton<TipManager>.singleton.ShowTipForItemCsv(cvsItem);
            return true;
        }

        /// <summary>
        /// List rows carry their DataItem in Data, set by the list ShowAward, so a row without item
        /// data shows no tip.
        /// </summary>
        bool OnItemSel(IXUIListItem listItem)
        {
            if (listItem != null && listItem.Data != null)
            {
                DataItem data = listItem.Data as DataItem;
                if (data != null)
                {
                    Item cvsItem = ItemManager.Instance.GetItem(data.ID);
                    Singleton<TipManager>.singleton.ShowTipForItemCsv(cvsItem);
                }
            }
            return true;
        }

        bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Sends the claim request and closes at once without waiting for a reply; the next Refresh
        /// shows the updated state.
        /// </summary>
        bool OnGet(IXUIButton iButton)
        {
            RoleOnlineAward.singleton.SendReqForGetAward();
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Reuses an existing row when idx is in range and appends a new one otherwise. Callers
        /// pass indexes in ascending order from 0, so each appended row lands at index idx.
        /// </summary>
        IXUIListItem GetAwardItem(int idx)
        {
            if (idx >= uiBehaviour.m_List_Content.Count)
            {
                return uiBehaviour.m_List_Content.AddListItem();
            }
            else
            {
                return uiBehaviour.m_List_Content.GetItemByIndex(idx);
            }
        }

        /// <summary>
        /// Fills a list row with one reward. Each later check overwrites the earlier ones, so the
        /// priority is item, then exp, then diamond, then money. For example, a row with MoneyAward
        /// 500 and ExpAward 200 shows the exp icon with 200. Only the first entry of ItemID and
        /// ItemNum is used.
        /// </summary>
        void ShowAward(DataOnlineaward awardInfo, IXUIListItem iXUIListitem)
        {
            if (awardInfo == null)
                return;

            DataItem data = null;
            long num = 0;
            if (awardInfo.MoneyAward > 0)
            {
                data = DataItemManager.Instance.GetDataByID(Define.MoneyItemID);
                num = awardInfo.MoneyAward;
            }
            if (awardInfo.GoldAward > 0)
            {
                data = DataItemManager.Instance.GetDataByID(Define.DiamondItemID);
                num = awardInfo.GoldAward;
            }
            if (awardInfo.ExpAward > 0)
            {
                data = DataItemManager.Instance.GetDataByID(Define.ExpItemID);
                num = awardInfo.ExpAward;
            }
            if (awardInfo.ItemID.Count > 0 && awardInfo.ItemNum.Count > 0 )
            {
                data = DataItemManager.Instance.GetDataByID(awardInfo.ItemID[0]);
                num = awardInfo.ItemNum[0];
            }
            // With no matching item data, the row's text and icon keep whatever an earlier refresh
            // put there, but Data is still cleared to null.
            if (data != null)
            {
                iXUIListitem.Labels[0].SetText(num.ToString());
                iXUIListitem.SetIconTexture(data.IconFile);
                iXUIListitem.SetQuality(data.Quality);
            }
            iXUIListitem.Data = data;
        }

        /// <summary>
        /// Same reward selection as the list version, but it writes to the single-award widgets. It
        /// also records the chosen item ID so that clicking the icon can show its tip.
        /// </summary>
        void ShowAward(DataOnlineaward awardInfo, IXUILabel iNumLabel, IXUIPicture iconTexture, IXUISprite qualitySprite)
        {
            if (awardInfo == null)
                return;

            DataItem data = null;
            long num = 0;
            if (awardInfo.MoneyAward > 0)
            {
                data = DataItemManager.Instance.GetDataByID(Define.MoneyItemID);
                num = awardInfo.MoneyAward;
            }
            if (awardInfo.GoldAward > 0)
            {
                data = DataItemManager.Instance.GetDataByID(Define.DiamondItemID);
                num = awardInfo.GoldAward;
            }
            if (awardInfo.ExpAward > 0)
            {
                data = DataItemManager.Instance.GetDataByID(Define.ExpItemID);
                num = awardInfo.ExpAward;
            }
            if (awardInfo.ItemID.Count > 0 && awardInfo.ItemNum.Count > 0)
            {
                data = DataItemManager.Instance.GetDataByID(awardInfo.ItemID[0]);
                num = awardInfo.ItemNum[0];
            }
            if (data != null)
            {
                iNumLabel.SetText(num.ToString());
                iconTexture.SetTexture(data.IconFile);
                qualitySprite.SetSprite(Function.GetQualitySprite(data.Quality));
                nAwardItem = data.ID;
            }
            else
                nAwardItem = -1;
        }

        # region adjust
        /// <summary>
        /// Scrolls the list so the current reward row sits where the third row (index 2) is. The
        /// row index is the reward ID minus one, and scrolling happens only when that index is
        /// between 3 and Count-2. For example, ID 6 gives index 5, which scrolls when Count is 7 or
        /// more. The list is moved by the negative of the distance between the two rows.
        /// </summary>
        public void AdjustSelf()
        {
            if (IsVisible() && Prepared)
            {
                if (RoleOnlineAward.singleton.AwardInfo != null)
                {
                    int onlineTime = (int)RoleOnlineAward.singleton.AwardInfo.m_dwCanGetRewardID;
                    int nAdjust = (onlineTime - 1);
                    if (nAdjust >= 3 && nAdjust <= uiBehaviour.m_List_Content.Count - 2)
                    {
                        IXUIListItem adjustiItem = uiBehaviour.m_List_Content.GetItemByIndex(nAdjust);
                        IXUIListItem item2 = uiBehaviour.m_List_Content.GetItemByIndex(2);
                        if (adjustiItem != null && item2 != null)
                        {
                            Vector3 delta = adjustiItem.gameObject.transform.position - item2.gameObject.transform.position;
                            // DontRequireReceiver keeps SendMessage from logging an error when no
                            // component on the list handles MoveAbsolute.
                            uiBehaviour.m_List_Content.gameObject.SendMessage("MoveAbsolute", -delta, SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
            }
        }
        # endregion

        /// <summary>
        /// Chooses between the single-award panel and the full list. Nothing changes while
        /// AwardInfo is null.
        /// </summary>
        protected override void RefreshImplement()
        {
            if (RoleOnlineAward.singleton.AwardInfo != null)
            {
                // A reward that is claimable or not yet collected takes priority, and only that
                // reward's config row is shown.
                if (RoleOnlineAward.singleton.HasNotGotAward || RoleOnlineAward.singleton.CanGetAward)
                {
                    uiBehaviour.m_Group_Get.gameObject.active = true;
                    // show one single award
                    uiBehaviour.m_Group_AwardList.gameObject.active = false;
                    int onlineTime = (int)RoleOnlineAward.singleton.AwardInfo.m_dwCanGetRewardID;
                    DataOnlineaward db = DataOnlineawardManager.Instance.GetDataByID(onlineTime);
                    if (db != null)
                    {
                        ShowAward(db, uiBehaviour.m_Label_0Num, uiBehaviour.m_Text_Icon, uiBehaviour.m_Sprite_Quality);
                    }
                }
                else
                {
                    uiBehaviour.m_Group_Get.gameObject.active = false;
                    uiBehaviour.m_Group_AwardList.gameObject.active = true;

                    // The list's reposition event runs AdjustSelf, so the list scrolls after the
                    // rows have been laid out.
                    uiBehaviour.m_List_Content.RegisterListOnRepositionEventHandler(AdjustSelf);

                    int onlineTime = (int)RoleOnlineAward.singleton.AwardInfo.m_dwCanGetRewardID;

                    List<DataOnlineaward> lstAward = DataOnlineawardManager.Instance.DataList;
                    // Only the first unclaimed row gets the "go" marker (Sprites[0]). Later
                    // unclaimed rows hide their status label and both sprites.
                    bool isNeedGo = true;
                    // Rows match DataList order. The display rank and the IsAwarded ID are both i
                    // + 1, so reward IDs are treated as 1-based positions in this list.
                    for (int i = 0; i < lstAward.Count; i++)
                    {
                        DataOnlineaward db = lstAward[i];
                        if (db != null)
                        {
                            IXUIListItem iXUIItem = GetAwardItem(i);
                            if (iXUIItem != null)
                            {
                                ShowAward(db, iXUIItem);
                                iXUIItem.Labels[2].SetText(string.Format(LocalString.Instance.Get("OnlineAward_Trank"), i + 1));
                                iXUIItem.Labels[3].SetText(string.Format(LocalString.Instance.Get("OnlineAward_WaitTime"), db.TimeTarget));
                                // The status label is switched back on for every row, because a
                                // row hidden as a later unclaimed entry may be reused after its
                                // state changes.
                                iXUIItem.Labels[1].gameObject.active = true;
                                // Every branch below sets both sprites, so a reused row never
                                // keeps a marker from an earlier refresh.
                                if (RoleOnlineAward.singleton.IsAwarded(i + 1))
                                {
                                    iXUIItem.Labels[1].SetText(LocalString.Instance.Get("OnlineAward_Accepted"));
                                    iXUIItem.Sprites[1].gameObject.active = true;
                                    iXUIItem.Sprites[0].gameObject.active = false;
                                }
                                else
                                {
                                    iXUIItem.Labels[1].SetText(LocalString.Instance.Get("OnlineAward_NotAccepted"));
                                    if (isNeedGo)
                                    {
                                        iXUIItem.Sprites[1].gameObject.active = false;
                                        iXUIItem.Sprites[0].gameObject.active = true;
                                        isNeedGo = false;
                                    }
                                    else
                                    {
                                        iXUIItem.Labels[1].gameObject.active = false;
                                        iXUIItem.Sprites[0].gameObject.active = false;
                                        iXUIItem.Sprites[1].gameObject.active = false;
                                    }
                                }
                            }
                        }
                    }
                }
                // Runs in both modes, whenever AwardInfo is present.
                m_ClipArea = uiBehaviour.m_Group_AwardList.GetPanelClipRange();
            }
        }
    }
}
