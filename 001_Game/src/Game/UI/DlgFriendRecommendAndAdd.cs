/*
 * Two friend dialogs. DlgFriendRecommend lists recommended players from RoleRelation, one page at
 * a time, and sends add-friend requests one by one or for everyone shown. It clears the
 * recommendation list and rechecks the friend-recommend notification once nobody is left, or when
 * the dialog closes. DlgFriendAdd searches players by typed role id or name, or by a personal tag
 * picked from a paged tag list; in guild mode its labels change. Each list row's Data field
 * doubles as the "still actionable" marker, set when a row is filled and cleared once it has been
 * used or the dialog hides.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.UI;
using client.protocol;
using Game.Data;
using Game.UI.UICommon;
using Game.Logic;


namespace Game.UI
{
    /// <summary>
    /// Shows up to one page of recommended players. Each row's Data holds its RelationWrapper until
    /// a request has been sent for it.
    /// </summary>
    public class DlgFriendRecommend : DlgBase<DlgFriendRecommend, DlgFriendRecommendBehaviour>
    {
        /// <summary>
        /// Replaced in Init by the number of rows the UI list has, so a page always matches the
        /// visible rows.
        /// </summary>
        private int nResultNumPerPage = 3;
        private int nCurPageIdx = 0;

        public override string fileName
        {
            get
            {
                return "DlgFriendRecommend.UI";
            }
        }

        public override void Init()
        {
            nResultNumPerPage = uiBehaviour.m_List_Friend.Count;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_List_Friend.RegisterListOnClickEventHandler(OnRecommandPlayerClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_Button_All.RegisterClickEventHandler(OnAddAllFriend);
        }

        /// <summary>
        /// Sends a request for every row that still has Data, then clears the recommendations and
        /// closes, whether or not every request succeeds.
        /// </summary>
        public bool OnAddAllFriend( IXUIButton iButton)
        {
            for(int i = 0; i < uiBehaviour.m_List_Friend.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_List_Friend.GetItemByIndex(i);
                if (item != null && item.Data != null)
                {
                    RelationWrapper relation = item.Data as RelationWrapper;
                    RoleRelation.Instance.SendReqAddFriend(relation);
                    // Clearing Data marks the row as handled, the same marker
                    // OnRecommandPlayerClick checks.
                    item.Data = null;
                }
            }
            RoleRelation.Instance.m_RecommandPlayerList.Clear();
            NotifyCenter.Instance.CheckNotifyTypeState(NotifyType.NotifyFriendRecommend);
            SetVisible(false);
            return true;
        }

        public bool OnCloseClick(IXUIButton iButton)
        {
            RoleRelation.Instance.m_RecommandPlayerList.Clear();
            NotifyCenter.Instance.CheckNotifyTypeState(NotifyType.NotifyFriendRecommend);
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// A row whose Data is already null was requested before or is empty, so clicking it again
        /// does nothing.
        /// </summary>
        public bool OnRecommandPlayerClick( IXUIListItem iXUIListItem)
        {
            if (iXUIListItem.Data == null)
                return true;

            RelationWrapper relation = iXUIListItem.Data as RelationWrapper;
            if (relation != null)
            {
                RoleRelation.Instance.SendReqAddFriend(relation);
                // Disables the row's last button, the one SetItemTag never uses for a tag.
                iXUIListItem.Buttons[iXUIListItem.Buttons.Count - 1].SetEnable(false);
                iXUIListItem.Data = null;
            }
            // After each add it scans all rows. Once none still holds Data, it treats the
            // recommendations as used up and closes like OnCloseClick.
            bool bNoLeft = true;
            for (int i = 0; i < uiBehaviour.m_List_Friend.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_List_Friend.GetItemByIndex(i);
                if (item != null && item.Data != null)
                {
                    bNoLeft = false;
                }
            }
            if (bNoLeft)
            {
                RoleRelation.Instance.m_RecommandPlayerList.Clear();
                NotifyCenter.Instance.CheckNotifyTypeState(NotifyType.NotifyFriendRecommend);
                SetVisible(false);
            }
            return true;
        }

       

        protected override void RefreshImplement()
        {
            var recommandList = RoleRelation.Instance.GetRecommandPlayerList();

            // nCurPageIdx is passed by ref because ShowRelationListInfo may reset it to page zero.
            ShowRelationListInfo(recommandList, ref nCurPageIdx, nResultNumPerPage);
        }

        /// <summary>
        /// 显示好友相关操作
        /// </summary>
        protected void ShowRelationListInfo(List<RelationWrapper> infoList, ref int nCurPage, int ItemPerPage)
        {
            if (infoList == null)
                return;

            //防止删除后的越界
            int index = nCurPage * ItemPerPage;
            // For example, page 2 with 3 per page starts at index 6. If only 5 players remain,
            // both the page and start index fall back to 0.
            if(index >= infoList.Count)
            {
                nCurPage = 0;
                index = 0;
            }
            // Always visits ItemPerPage rows. Rows beyond the end of the list get their Data
            // cleared and are hidden, so no player from an earlier refresh remains on them.
            for(int i = 0;i < ItemPerPage;i++)
            {
                int realIndex = index + i;
                IXUIListItem item = uiBehaviour.m_List_Friend.GetItemByIndex(i);
                if (item != null && realIndex < infoList.Count)
                {
                    string playerName = "";
                    Define.GetStringFromOctets(infoList[realIndex].info.m_strname, ref playerName);
                    item.Labels[0].SetText(playerName);
                    item.Labels[1].SetText("LV " + infoList[i].info.m_btlevel.ToString());
                    item.Labels[2].SetText(Define.GetProfessionLocalName(infoList[i].info.m_wProfession));
                    item.Labels[3].SetText(infoList[i].info.m_dwFightPower.ToString());

                    item.Data = infoList[i];
                    item.SetVisible(true);
                    item.Buttons[item.Buttons.Count - 1].SetEnable(true);

                    item.Data = infoList[i];
                    SetItemTag(item, infoList[i].info);
                    ShowEmotion(item, infoList[i].info);
                }
                else if(item != null)
                {
                     // Null Data here keeps the row from counting as pending in the add-all and
                     // single-add checks.
                     item.Data = null;
                     item.SetVisible(false);
                }
            }
        }

        public override void SetVisible(bool bVisible)
        {
            // Prepared guards the row access, so hiding before the UI has loaded only calls the
            // base method.
            if (!bVisible && Prepared)
            {                
                for(int i = 0; i < nResultNumPerPage; i++)
                {
                    IXUIListItem item = uiBehaviour.m_List_Friend.GetItemByIndex(i);
                    item.Data = null;
                }
                // Empties the shared list that GetRecommandPlayerList returns, so reopening the
                // dialog starts without old players.
                RoleRelation.Instance.GetRecommandPlayerList().Clear();
            }
            base.SetVisible(bVisible);
        }

        #region 好友设置
        /// <summary>
        /// Emotion ids come from the player's mood byte. If the table has no matching row, the
        /// sprite keeps its previous image.
        /// </summary>
        private void ShowEmotion( IXUIListItem iXUIItem,   RelationInfo info)
        {
            DataEmotion dataemotion = DataEmotionManager.Instance.GetDataByEmotionID(info.m_btMood);
            if (dataemotion != null)
            {
                iXUIItem.Sprites[0].SetSprite(dataemotion.Expression);
            }
        }
        /// <summary>
        /// Fills the row's buttons with up to three tag texts in order, packing them from the first
        /// button so a missing tag leaves no gap. For example, if only the second tag exists, it
        /// lands on button 0.
        /// </summary>
        private void SetItemTag( IXUIListItem iXUIItem,  RelationInfo info)
        {
            int nPosIdx = 0;
            DataPersonaltag datatag = DataPersonaltagManager.Instance.GetDataByTagID(info.m_btTeag1);
            if(datatag != null)
            {
                iXUIItem.Buttons[nPosIdx].SetVisible(true);
                iXUIItem.Buttons[nPosIdx].SetCaption(datatag.TagText);
                ++nPosIdx;
            }
            datatag = DataPersonaltagManager.Instance.GetDataByTagID(info.m_btTeag2);
            if(datatag != null)
            {
                iXUIItem.Buttons[nPosIdx].SetVisible(true);
                iXUIItem.Buttons[nPosIdx].SetCaption(datatag.TagText);
                ++nPosIdx;
            }
            datatag = DataPersonaltagManager.Instance.GetDataByTagID(info.m_btTeag3);
            if(datatag != null)
            {
                iXUIItem.Buttons[nPosIdx].SetVisible(true);
                iXUIItem.Buttons[nPosIdx].SetCaption(datatag.TagText);
                ++nPosIdx;
            }
            // Stops before the last button, so the add button is never hidden or renamed here.
            for(; nPosIdx < iXUIItem.Buttons.Count - 1; ++nPosIdx)
            {
                iXUIItem.Buttons[nPosIdx].SetVisible(false);
                iXUIItem.Buttons[nPosIdx].SetCaption("");
            }
        }

        #endregion

    };

    /// <summary>
    /// Player search dialog, opened either for adding friends or for adding to a guild. The mode
    /// only changes the title and id labels.
    /// </summary>
    public class DlgFriendAdd : DlgBase<DlgFriendAdd, DlgFriendAddBehaviour>
    {
        public enum ShowMode
        {
            AddFriend= 0,
            AddGuild,
        }
        private ShowMode m_Mode ;
        /// <summary>
        /// Number of tag pages, computed in Init; tagPageIdx runs from 0 to one less than this.
        /// </summary>
        private int m_nTagmaxPageNum = 0;
        private int tagPageIdx = 0 ;
        public void ShowAddPlayerForGuild()
        {
            m_Mode = ShowMode.AddGuild; 
            SetVisible(true);
        }

        /// <summary>
        /// Refreshes on every show, so switching modes between openings updates the labels.
        /// </summary>
        protected override void OnShow()
        {
            Refresh();
        }

        public void ShowAddFriend()
        {
            m_Mode = ShowMode.AddFriend;
            SetVisible(true);
        }

        public override string fileName
        {
            get
            {
                return "DlgFriendAdd.UI";
            }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed tag rows; it gets eight, each with the label
            // ShowTagInfo writes.
            for (int i = uiBehaviour.m_List_Tag.Count; i < 8; i++) uiBehaviour.m_List_Tag.AddListItem().SetText(0, string.Empty);
            // Ceiling division of the tag count by rows per page. For example, 25 tags with 8 rows
            // gives (25 + 7) / 8 = 4 pages.
            m_nTagmaxPageNum = (DataPersonaltagManager.Instance.DataList.Count + uiBehaviour.m_List_Tag.Count - 1) / uiBehaviour.m_List_Tag.Count;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Search.RegisterClickEventHandler(OnSearchClick);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnLeftClick);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnRightClick);
            uiBehaviour.m_List_Tag.RegisterListOnClickEventHandler(OnTagListClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
        }

        /// <summary>
        /// Only rows filled from the tag table carry a DataPersonaltag in Data, so empty rows send
        /// nothing.
        /// </summary>
        public bool OnTagListClick( IXUIListItem iXUIListItem)
        {
            if (iXUIListItem != null && iXUIListItem.Data != null)
            {
                DataPersonaltag tag = iXUIListItem.Data as DataPersonaltag;
                RoleRelation.Instance.SendSearchByTag((byte)tag.TagID);
            }
            return true;
        }

        public override void SetVisible(bool bVisible)
        {
            if (!bVisible && Prepared)
            {
                for (int i = 0; i < uiBehaviour.m_List_Tag.Count; i++)
                {
                    IXUIListItem item = uiBehaviour.m_List_Tag.GetItemByIndex(i);
                    item.Data = null;
                }
            }
            // Runs on both show and hide, so the tag list always opens on its first page.
            tagPageIdx = 0;
            base.SetVisible(bVisible);
        }

        public bool OnClose(IXUIButton IXUIButton)
        {
            SetVisible(false);
            return true;
        }

        public bool OnSearchClick(IXUIButton IXUIButton)
        {
            string strInput = uiBehaviour.m_Input_Other.GetText();
            // The length must be above zero and strictly below the configured limit. Input that is
            // exactly the limit reports "exceeded".
            if (strInput.Length > 0 && strInput.Length < GameConfig.Instance.FriendSearchMaxInputLength)
            {
                int id = 0;
                // Any input that parses as an int is searched as a role id, so a purely numeric
                // name is never searched by name.
                if (int.TryParse(strInput, out id))
                {
                    // Searching for one's own id or name only shows a message, and no request is
                    // sent.
                    if (id == PlayerRole.Instance.Id)
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_Search_SelfRoleID"));
                    }
                    else
                    {
                        RoleRelation.Instance.SendSearchByRoleId((uint)id);
                    }
                }
                else
                {
                    if (string.Compare(strInput, PlayerRole.Instance.Name) != 0)
                    {
                        RoleRelation.Instance.SendSearchByName(strInput);
                    }
                    else
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_Search_SelfRoleName"));
                    }
                }
            }
            else if (strInput.Length <= 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_Search_Input_Empty"));
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_Search_Input_Exceeded"));
            }
            return true;
        }

        public bool OnRightClick(IXUIButton IXUIButton)
        {
            // Page changes are clamped to the range from 0 to m_nTagmaxPageNum minus 1. A click at
            // either end does nothing.
            if (tagPageIdx < m_nTagmaxPageNum - 1)
            {
                tagPageIdx++;
                Refresh();
            }
            return true;
        }

        public bool OnLeftClick(IXUIButton IXUIButton)
        {
            if (tagPageIdx > 0)
            {
                tagPageIdx--;
                Refresh();
            }
            return true;
        }

        protected override void RefreshImplement()
        {
            if (m_Mode == ShowMode.AddFriend)
            {
                uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Frined_Add_Title"));
                
                uiBehaviour.m_Label_MyID1.SetText(LocalString.Instance.Get("Friend_ADD_ROLEID"));
                // The own-id label is shown only in friend mode, and is emptied and hidden for
                // guild mode.
                uiBehaviour.m_Label_MyID.SetVisible(true);
                uiBehaviour.m_Label_MyID.SetText(PlayerRole.Instance.Id.ToString());
            }
            else
            {
                uiBehaviour.m_Label_MyID1.SetText(LocalString.Instance.Get("Friend_ADD_GUILD"));
                uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Guild_Add_Title"));
                uiBehaviour.m_Label_MyID.SetText("");
                uiBehaviour.m_Label_MyID.SetVisible(false);
            }
            ShowTagLibs();
            // Shows the page as one-based, for example "2/4" on the second of four pages.
            uiBehaviour.m_Label_Num.SetText(string.Format("{0}/{1}", tagPageIdx + 1, m_nTagmaxPageNum));
        }
        public void ShowTagLibs()
        {
            int showCount = uiBehaviour.m_List_Tag.Count;
            for (int i = 0; i < showCount; ++i)
            {
                // Tag ids start at 1 and run in page order. With 8 rows, page index 1 shows ids 9
                // to 16.
                int showTag = tagPageIdx * showCount + i + 1;
                ShowTagInfo(  uiBehaviour.m_List_Tag, showTag, i, "");
            }
        }
        /// <summary>
        /// Rows are matched to tag table entries by id. An id with no entry gets the default text
        /// and null Data, so clicking it sends no search.
        /// </summary>
        public void ShowTagInfo(IXUIList list ,int tag, int index, string defalutText)
        {
            DataPersonaltag _do = DataPersonaltagManager.Instance.GetDataByTagID(tag);
            IXUIListItem item = list.GetItemByIndex(index);
            if (_do != null)
            {
                if (item != null)
                {
                    item.SetVisible(true);
                    item.Labels[0].SetText(_do.TagText);
                    item.Data = _do;
                }
            }
            else
            {
                item.Labels[0].SetText(defalutText);
                if (defalutText == "")
                {
                    item.SetVisible(true);
                }
                item.Data = null;
            }
        }
    }
}
