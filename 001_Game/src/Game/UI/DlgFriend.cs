/*
 * Drives a paged social panel that switches between five relation lists (friends, contacts, nearby
 * players, team and block list) and also edits the local player's mood, tags and motto. Tab and
 * entry handlers set m_Mode and call Refresh, which reaches RefreshImplement. That method first
 * paints the player's own motto, mood sprite and tags. It then dispatches to one Show*Info method,
 * which fetches the matching list from RoleRelation and hands it to ShowRelationListInfo for
 * drawing. Each mode keeps its own page index in ModePageIdx, moved by the left and right buttons.
 * Update re-requests fight power at most once an hour while the panel is visible.
 */
using System;
using System.Collections.Generic;
using Game.Common;
using Game.UI.UICommon;
using Game.Data;
using Game.Logic;
using client.protocol;
using UnityEngine;

namespace Game.UI
{
    public class DlgFriend : DlgBase<DlgFriend, DlgFriendBehaviour>
    {
        /// <summary>
        /// Values double as indexes into ModePageIdx, and Max is the array length rather than a
        /// real mode, so any new mode has to be declared before Max.
        /// </summary>
        public enum Mode
        {
            Friend = 0,
            Contact,
            Around,
            BlackList,
            Team,
            Max,
            
        };

        /// <summary>
        /// Rows per page: list item indexes 0 to nItemPerPage-1 are filled for each page. With 7
        /// entries the page count is (7+3-1)/3 = 3.
        /// </summary>
        const int nItemPerPage = 3;
        Mode m_Mode = Mode.Friend;
        /// <summary>
        /// One current page per mode, indexed by (int)Mode. It is passed by ref to
        /// ShowRelationListInfo, which may reset an entry to 0.
        /// </summary>
        int []ModePageIdx = new int[(int)Mode.Max];
        /// <summary>
        /// Realtime stamp of the last fight-power request, compared in Update against a one-hour
        /// interval.
        /// </summary>
        float m_fUpdateFightPowerTime = 0.0f;

        public Mode ShowMode
        {
            get
            {
                return m_Mode;
            }
        }

        #region override

        public override string fileName
        {
            get { return "DlgFriend.UI"; }
        }

        /// <summary>
        /// Alone among the Show entry points, this one requests the relation list and fight power and restarts the hourly
        /// timer that Update checks.
        /// </summary>
        public void ShowFriend()
        {
            RoleRelation.Instance.SendRelationListrRequest();
            RoleRelation.Instance.SendRelationPowerRequest();
            m_fUpdateFightPowerTime = Time.realtimeSinceStartup;
            m_Mode = Mode.Friend;
            SetVisible(true);
            this.Refresh();
        }

        /// <summary>
        /// Redraws only when the nearby tab is both current and visible, so outside callers can
        /// invoke it unconditionally without reopening a hidden panel.
        /// </summary>
        public void RefreshAround()
        {
            if (m_Mode == Mode.Around && IsVisible())
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Unlike OnAroundClick, this entry point sends no nearby request and draws whatever list
        /// RoleRelation currently returns.
        /// </summary>
        public void ShowAround()
        {
            m_Mode = Mode.Around;
            SetVisible(true);
            this.Refresh();
        }

        public void ShowContact()
        {
            m_Mode = Mode.Contact;
            SetVisible(true);
            this.Refresh();
        }
   


        /// <summary>
        /// override
        /// </summary>
        public override void Init()
        {
            // Both popups start hidden: Panel1 is the motto editor and Panel2 is the mood picker.
            // The handlers below toggle them.
            uiBehaviour.m_Group_Panel1.SetVisible(false);
            uiBehaviour.m_Group_Panel2.SetVisible(false);
            // A panel without its layout (development mode) has no fixed own-tag slots; it gets the three RefreshTagInfo writes.
            for (int i = uiBehaviour.m_Style_Me.Count; i < 3; i++) uiBehaviour.m_Style_Me.AddListItem().SetText(0, string.Empty);
            // Nor fixed relation rows: it gets a page of them, each with the five labels ShowRelationListInfo writes.
            for (int i = uiBehaviour.m_List_Team.Count; i < nItemPerPage; i++) uiBehaviour.m_List_Team.AddListItem().SetText(4, string.Empty);
            // Nor mood rows: it gets one per row of the emotion table, showing its sprite.
            for (int i = uiBehaviour.m_List_Emotion.Count; i < DataEmotionManager.Instance.DataList.Count; i++) uiBehaviour.m_List_Emotion.AddListItem().SetIconSprite(DataEmotionManager.Instance.DataList[i].Expression);
        }
        

        public override void Reset()
        {
        }

        /// <summary>
        /// Several controls share one toggle. The background sprite and the mood button both flip
        /// Panel2, while the motto button and Close1 both flip Panel1.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Sprite_BGStretch2.RegisterSpriteClickEventHandler(HideEmotion);
            uiBehaviour.m_List_Team.RegisterListOnClickEventHandler(OnItemSelect);
            uiBehaviour.m_Checkbox_Around.RegisterClickEventHandler(OnAroundClick);
            uiBehaviour.m_Checkbox_Friend.RegisterClickEventHandler(OnFriendClick);
            uiBehaviour.m_Checkbox_LinkMan.RegisterClickEventHandler(OnContactClick);
            uiBehaviour.m_Checkbox_TeamMember.RegisterClickEventHandler(OnTeamClick);
            uiBehaviour.m_Checkbox_BlackList.RegisterClickEventHandler(OnBlackListClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Button_Join.RegisterClickEventHandler(OnEdictRoleRelationInfo);
            uiBehaviour.m_Button_GetFriend.RegisterClickEventHandler(OnSearchClick);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnLeftButtonClick);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnRightButon);
            uiBehaviour.m_Button_Manifesto.RegisterClickEventHandler(OnChgDecl);
            uiBehaviour.m_Button_SetUp_Sp.RegisterClickEventHandler(OnSubmitDecl);
            uiBehaviour.m_List_Emotion.RegisterListOnClickEventHandler(OnEmotionClick);
            uiBehaviour.m_My_Emotion.RegisterClickEventHandler(SelectEmotion);
            uiBehaviour.m_Button_Close1.RegisterClickEventHandler(CloseDecl);
            uiBehaviour.m_Style_Me.RegisterListOnClickEventHandler(OnStyleClick);
        }
        #endregion

        #region EventHandle
        /// <summary>
        /// item.Index is the slot 0–2 in m_Style_Me, which matches tag fields 1–3 as drawn by
        /// RefreshTagInfo.
        /// </summary>
        public bool OnStyleClick(IXUIListItem item)
        {
            if (item != null)
            {
                DlgFriendPersonality.singleton.SetVisible(true);
                DlgFriendPersonality.singleton.Refresh();
                DlgFriendPersonality.singleton.Id = item.Index;
            }
            return true;
        }
        public bool CloseDecl(IXUIButton iXUIButton)
        {
            uiBehaviour.m_Group_Panel1.SetVisible(!uiBehaviour.m_Group_Panel1.IsVisible());
            return true;
        }

        public bool HideEmotion(IXUISprite iXUISprite3)
        {
            uiBehaviour.m_Group_Panel2.SetVisible(!uiBehaviour.m_Group_Panel2.IsVisible());
            return true;
        }
        public bool SelectEmotion(IXUIButton iXUIButton)
        {
            uiBehaviour.m_Group_Panel2.SetVisible(!uiBehaviour.m_Group_Panel2.IsVisible());
            return true;
        }
        /// <summary>
        /// The clicked item's first sprite name becomes the mood sprite at once. The picker is then
        /// toggled, and OnUpdateEmotion maps that name back to an emotion ID and sends it.
        /// </summary>
        public bool OnEmotionClick(IXUIListItem item)
        {
            string texture = item.Sprites[0].spriteName;

            uiBehaviour.m_Sprite_BG.SetSprite(texture);

            uiBehaviour.m_Group_Panel2.SetVisible(!uiBehaviour.m_Group_Panel2.IsVisible());
            OnUpdateEmotion(null);
            return true;
        }

        /// <summary>
        /// Reads the mood back from the displayed sprite name rather than a stored ID, and ignores
        /// its button argument, which is why OnEmotionClick can pass null. A sprite name with no
        /// emotion entry sends nothing, so only the local sprite changes until the next Refresh.
        /// </summary>
        public bool OnUpdateEmotion(IXUIButton iButton)
        {
            string spriteName = uiBehaviour.m_Sprite_BG.spriteName;
            DataEmotion data = DataEmotionManager.Instance.GetDataByExpression(spriteName);
            if( data != null )
            {
                RoleRelation.Instance.SendUpdateMood(data.EmotionID);
            }
            
            return true;
        }
              
        /// <summary>
        /// Filtering runs first, with s passed by ref; when FilterName returns true, a notice is
        /// shown and the panel stays open. Otherwise the length is checked against MaxDeclLength,
        /// and an over-long motto also keeps the panel open. Only an accepted motto is sent, and
        /// only then does Panel1 close.
        /// </summary>
        public bool OnSubmitDecl(IXUIButton iXUIButton)
        {
            string s = uiBehaviour.m_Input_Other_Sp.GetText();
            if (Define.FilterName(ref s) == true)
            {
                // show invalid info
				DlgBase<DlgFlyText,DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_NoticeInvalid"));
                return true;
            }

            if (s.Length > GameConfig.Instance.MaxDeclLength)
            {
			DlgBase<DlgFlyText,DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Frined_DeclTooLong"));
            }
            else
            {
                // 发送更换宣言协议
                RoleRelation.Instance.SendUpdateDecl(s);
                uiBehaviour.m_Group_Panel1.SetVisible(false);
            }

            return true;
        }

        public bool OnChgDecl(IXUIButton iXUIButton)
        {
            uiBehaviour.m_Group_Panel1.SetVisible(!uiBehaviour.m_Group_Panel1.IsVisible());
            return true;
        }

        /// <summary>
        /// Fetches the list for the current mode only to count its pages. RefreshImplement then
        /// fetches the same list again to draw it.
        /// </summary>
        public bool OnRightButon(IXUIButton iXUIButton)
        {
            System.Collections.Generic.List<RelationWrapper> infoList = null;
            switch (m_Mode)
            {
                case Mode.Around:
                    infoList =  RoleRelation.Instance.GetPlayerAround();
                    break;
                case Mode.BlackList:
                    infoList =  RoleRelation.Instance.GetBlackList();
                    break;
                case Mode.Contact:
                    infoList =  RoleRelation.Instance.GetContackList();
                    break;
                case Mode.Friend:
                    infoList =  RoleRelation.Instance.GetFriendList();
                    break;
                case Mode.Team:
                    infoList =  RoleRelation.Instance.GetTeamList();
                    break;
            }

            NextPage(infoList);
            return true;
        }


        public bool OnLeftButtonClick(IXUIButton iXUIButton)
        {
            PreviousPage();

            return true;
        }

        /// <summary>
        /// Stops at page 0. Refresh runs even when the index did not move.
        /// </summary>
        public void PreviousPage()
        {
            if (ModePageIdx[(int)m_Mode] > 0)
            {
                --ModePageIdx[(int)m_Mode];
            }
            this.Refresh();
        }

        /// <summary>
        /// Ceiling division gives the page count: 7 entries at 3 per page gives (7+2)/3 = 3 pages,
        /// so the index can reach 2. With an empty list nCount is 0, the test index &lt; -1 fails,
        /// and the index stays put.
        /// </summary>
        public void NextPage(List<RelationWrapper >infoList)
        {
            int  nCount = (infoList.Count + DlgFriend.nItemPerPage - 1) / DlgFriend.nItemPerPage;
            if (ModePageIdx[(int)m_Mode] < nCount - 1)
            {
                ++ModePageIdx[(int)m_Mode];
            }

            this.Refresh();
        }

        public bool OnSearchClick(IXUIButton iXUIButton)
        {
            DlgFriendAdd.singleton.ShowAddFriend();
            return true;
        }

        /// <summary>
        /// Opens the personality editor without assigning Id, unlike OnStyleClick.
        /// </summary>
        public bool OnEdictRoleRelationInfo(IXUIButton iXUIButton)
        {
            DlgFriendPersonality.singleton.SetVisible(true);
            DlgFriendPersonality.singleton.Refresh();
            return true;
        }

        public bool OnClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }


        /// <summary>
        /// Tab handlers only change m_Mode and redraw, so the new mode resumes at the page index
        /// left from its last visit.
        /// </summary>
        public bool OnBlackListClick(IXUIButton iXUIButton)
        {
            m_Mode = Mode.BlackList;

            this.Refresh();
            return true;
        }

          public bool OnTeamClick(IXUIButton iXUIButton)
        {
            m_Mode = Mode.Team;

            this.Refresh();
            return true;
        }
          public bool OnContactClick(IXUIButton iXUIButton)
          {
              m_Mode = Mode.Contact;

              this.Refresh();
              return true;
        }

          public bool OnFriendClick(IXUIButton iXUIButton)
          {
              m_Mode = Mode.Friend;

              this.Refresh();
              return true;
          }

          /// <summary>
          /// Only the nearby tab sends a request for nearby players before drawing. RefreshAround
          /// can redraw that tab later without switching to it.
          /// </summary>
          public bool OnAroundClick(IXUIButton iXUIButton)
          {

              RoleRelation.Instance.SendReqNearRelation();
              m_Mode = Mode.Around;

              this.Refresh();
              return true;
          }
          /// <summary>
          /// A row's Data holds the RelationWrapper set by ShowRelationListInfo. Hidden rows have
          /// Data set to null and are ignored here.
          /// </summary>
          public bool OnItemSelect(IXUIListItem iXUIListitem)
        {
            if (iXUIListitem != null && iXUIListitem.Data != null)
            {
                RelationWrapper info = iXUIListitem.Data as RelationWrapper;
                DlgChatSelect.singleton.ShowSelect(info);
            }
            return true;
        }
        #endregion


        #region Refresh

        /// <summary>
        /// The own-player header is drawn before the list in every mode. When no own relation info
        /// exists, the header keeps its earlier contents and only the list is redrawn.
        /// </summary>
        protected override void RefreshImplement()
        {
            RelationWrapper myInfo = RoleRelation.Instance.GetRoleRelationInfo();
            if (myInfo != null)
            {
                uiBehaviour.m_Label_ledear_T.SetText( PlayerRole.Instance.Name );
                if (string.IsNullOrEmpty(myInfo.decl))
                {
                    uiBehaviour.m_Label_Manifesto.SetText(LocalString.Instance.Get("Friend_EmptyDecl"));
                }
                else
                {
                    uiBehaviour.m_Label_Manifesto.SetText(myInfo.decl);
                }

                // Mood ID comes from the player's own info. An ID with no emotion entry sets an
                // empty sprite name instead.
                int index = myInfo.info.m_btMood;
                DataEmotion data = DataEmotionManager.Instance.GetDataByEmotionID(index);
                if (data != null)
                {
                 uiBehaviour.m_Sprite_BG.SetSprite(data.Expression);
                }
                else
                {
                    uiBehaviour.m_Sprite_BG.SetSprite("");
                } 
                RefreshTagInfo(myInfo); 
            }
            switch (m_Mode)
            {
                case Mode.Friend:
                    ShowFriendInfo();
                    break;
                case Mode.Around:
                    ShowAroundInfo();
                    break;
                case Mode.Contact:
                    ShowContactFriendInfo();
                    break;
                case Mode.Team:
                    ShowTeamFriendInfo();
                    break;
                case Mode.BlackList:
                    ShowBlackList();
                    break;

            }
        }
        /// <summary>
        /// Each Show* method follows one pattern: draw the list for its mode's stored page, then
        /// show a mode-specific message when the list is null or empty.
        /// </summary>
        protected void ShowBlackList()
        {
            List<RelationWrapper> infoList = RoleRelation.Instance.GetBlackList();
            this.ShowRelationListInfo(infoList, ref ModePageIdx[(int)Mode.BlackList], DlgFriend.nItemPerPage);
            if (infoList == null || infoList.Count == 0)
            {
                uiBehaviour.m_NoFriend.SetVisible(true);
                uiBehaviour.m_NoFriend.SetText(LocalString.Instance.Get("Friend_No_Black"));
            }
            else
            {
                uiBehaviour.m_NoFriend.SetVisible(false);
            }
        }

        protected void ShowTeamFriendInfo()
        {
            List<RelationWrapper> infoList = RoleRelation.Instance.GetTeamList();
            this.ShowRelationListInfo(infoList, ref ModePageIdx[(int)Mode.Team], DlgFriend.nItemPerPage);
            if (infoList == null || infoList.Count == 0)
            {
                uiBehaviour.m_NoFriend.SetVisible(true);
                uiBehaviour.m_NoFriend.SetText(LocalString.Instance.Get("Friend_No_Team"));
            }
            else
            {
                uiBehaviour.m_NoFriend.SetVisible(false);
            }
        }
        protected void ShowContactFriendInfo()
        {
            List<RelationWrapper> infoList = RoleRelation.Instance.GetContackList();
            this.ShowRelationListInfo(infoList, ref ModePageIdx[(int)Mode.Contact], DlgFriend.nItemPerPage);
            if (infoList == null || infoList.Count == 0)
            {
                uiBehaviour.m_NoFriend.SetVisible(true);
                uiBehaviour.m_NoFriend.SetText(LocalString.Instance.Get("Friend_No_Contact"));
            }
            else
            {
                uiBehaviour.m_NoFriend.SetVisible(false);
            }

        }

        protected void ShowAroundInfo()
        {
            List<RelationWrapper> infoList = RoleRelation.Instance.GetPlayerAround();
            this.ShowRelationListInfo(infoList, ref ModePageIdx[(int)Mode.Around], DlgFriend.nItemPerPage);
            if (infoList == null || infoList.Count == 0)
            {
                uiBehaviour.m_NoFriend.SetVisible(true);
                uiBehaviour.m_NoFriend.SetText(LocalString.Instance.Get("Friend_No_Around"));
            }
            else
            {
                uiBehaviour.m_NoFriend.SetVisible(false);
            }
        }

        protected void ShowFriendInfo()
        {
            List<RelationWrapper> infoList = RoleRelation.Instance.GetFriendList();
            this.ShowRelationListInfo(infoList, ref ModePageIdx[(int)Mode.Friend], DlgFriend.nItemPerPage);
            if (infoList == null || infoList.Count == 0)
            {
                uiBehaviour.m_NoFriend.SetVisible(true);
                uiBehaviour.m_NoFriend.SetText(LocalString.Instance.Get("Friend_No_Friend"));
            }
            else
            {
                uiBehaviour.m_NoFriend.SetVisible(false);
            }
        }
        /// <summary>
        /// Looks up the tag ID. A known tag shows its text and stores its data on the item. An
        /// unknown ID shows defalutText and sets Data to null.
        /// </summary>
        public void ShowTagInfo(IXUIList list,int tag,int index, string defalutText)
        {

            DataPersonaltag data = DataPersonaltagManager.Instance.GetDataByTagID(tag);
            IXUIListItem item= list.GetItemByIndex(index);
            
            if(data != null)
            {

                if (item != null)
                {
                    item.SetVisible(true);
                    item.Labels[0].SetText(data.TagText);
                    item.Data = data;
                }
            }
            else
            {
                item.Labels[0].SetText(defalutText);
                if(defalutText == "")
                {
                    item.SetVisible( true );
                } 
                item.Data = null;
            }
        }

        /// <summary>
        /// Draws nothing while Prepared is false. The three tag fields map in order to slots 0, 1
        /// and 2 of m_Style_Me, and each slot falls back to the add-tag prompt.
        /// </summary>
        private void RefreshTagInfo(RelationWrapper info)
        {
            if (Prepared )
            {
            int tagI = info.info.m_btTeag1;
            this.ShowTagInfo(uiBehaviour.m_Style_Me, tagI, 0, LocalString.Instance.Get("Friend_RequestAddTag"));
            tagI = info.info.m_btTeag2;
            this.ShowTagInfo(uiBehaviour.m_Style_Me, tagI, 1,LocalString.Instance.Get("Friend_RequestAddTag"));
            tagI = info.info.m_btTeag3;
            this.ShowTagInfo(uiBehaviour.m_Style_Me, tagI, 2, LocalString.Instance.Get("Friend_RequestAddTag"));
            }
        }
        /// <summary>
        /// Fills up to ItemPerPage rows from the slice that starts at nCurPage*ItemPerPage, then
        /// writes the page label. A page past the end resets to 0 through the ref parameter; for
        /// example, with 4 entries and page 2, nStart is 6, which is &gt;= 4, so page 0 is shown. A
        /// null list returns before touching any row or the label.
        /// </summary>
        protected void ShowRelationListInfo(List<RelationWrapper> infoList, ref int nCurPage, int ItemPerPage)
        {
            if (infoList == null )
            {
                return;
            }

            int nStart = nCurPage * ItemPerPage;

            //超出了范围 则将页归0
            if (nStart >= infoList.Count)
            {
                nCurPage = 0;
                nStart = 0;
            }

            for (int i = 0; i < ItemPerPage; ++i)
            {
                int nPos = nStart + i;
                IXUIListItem iXUIItem = uiBehaviour.m_List_Team.GetItemByIndex(i);
                if (iXUIItem != null && nPos < infoList.Count)
                {
                    iXUIItem.Clear();
                    string name = "";
                    // Names arrive as octets and are converted to a string before display.
                    Define.GetStringFromOctets(infoList[nPos].info.m_strname,ref name);
                    iXUIItem.Labels[0].SetText(name);
                    iXUIItem.Labels[1].SetText("Lv " + infoList[nPos].info.m_btlevel.ToString());
                    iXUIItem.Labels[2].SetText(Define.GetProfessionLocalName(infoList[nPos].info.m_wProfession));
                    // Starts from the fight power stored in the relation info. The value is passed
                    // by ref so GetFightPower can replace it with one looked up by player ID.
                    uint nFightPower = infoList[nPos].info.m_dwFightPower;
                    RoleRelation.Instance.GetFightPower(infoList[nPos].info.m_dwPlayerID,ref nFightPower);
                    iXUIItem.Labels[3].SetText(nFightPower.ToString());

                    // Only an m_btOnLine of exactly 1 counts as online. Any other value shows
                    // offline.
                    if (infoList[nPos].info.m_btOnLine == 1)
                    {
                        iXUIItem.Labels[4].SetText(LocalString.Instance.Get("Friend_Online"));
                    }
                    else
                    {
                        iXUIItem.Labels[4].SetText(LocalString.Instance.Get("Friend_Offline"));
                    }

                    int profession = infoList[nPos].info.m_wProfession;
                    // The bounds check keeps an out-of-range profession from indexing past the end
                    // of PlayerHead.
                    if (profession >= 0 && profession < Define.PlayerHead.Length)
                    {
                        iXUIItem.SetIconTexture(Define.PlayerHead[profession]);
                    }

                    // This is the object OnItemSelect reads back when the row is clicked.
                    iXUIItem.Data = infoList[nPos];
                    iXUIItem.SetVisible(true);
                    this.SetItemTag(iXUIItem, infoList[nPos].info);
                    this.ShowEmotion(iXUIItem, infoList[nPos].info);
                }
                else
                {
                    if (iXUIItem != null)
                    {
                        iXUIItem.Data = null;
                        iXUIItem.SetVisible(false);
                    }

                }
            }
            // An empty list still reports one page, so the label reads 1/1 rather than 1/0. With 7
            // entries at 3 per page, page index 2 shows 3/3.
            int nMaxPage = (infoList.Count == 0) ? 1 : (infoList.Count + ItemPerPage - 1) / ItemPerPage;
            uiBehaviour.m_Label_Num.SetText(string.Format("{0}/{1}", nCurPage + 1, nMaxPage));
        }

        /// <summary>
        /// Leaves the row's sprite unchanged when the mood has no emotion entry.
        /// </summary>
        void ShowEmotion(IXUIListItem iXUIItem, RelationInfo info)
        {
            DataEmotion data = DataEmotionManager.Instance.GetDataByEmotionID(info.m_btMood);
            if (data != null)
            {
                iXUIItem.Sprites[0].SetSprite(data.Expression);
            }
        }


        /// <summary>
        /// Packs the known tags into the leftmost buttons. If only tags 1 and 3 are known, they
        /// fill buttons 0 and 1, and the loop hides and blanks every button from index 2 onward.
        /// When all three tags are known, Buttons must hold at least three entries.
        /// </summary>
        void SetItemTag(IXUIListItem iXUIItem, RelationInfo info)
        {
            int index = 0;
            DataPersonaltag data = DataPersonaltagManager.Instance.GetDataByTagID(info.m_btTeag1);
            if (data != null)
            {
                iXUIItem.Buttons[index].SetVisible(true);
                iXUIItem.Buttons[index].SetCaption(data.TagText);
                ++index;
            }
            data = DataPersonaltagManager.Instance.GetDataByTagID(info.m_btTeag2);
            if (data != null)
            {

                iXUIItem.Buttons[index].SetVisible(true);
                iXUIItem.Buttons[index].SetCaption(data.TagText);
                ++index;
            }
            data = DataPersonaltagManager.Instance.GetDataByTagID(info.m_btTeag3);
            if (data != null)
            {
                iXUIItem.Buttons[index].SetVisible(true);
                iXUIItem.Buttons[index].SetCaption(data.TagText);
                ++index;

            }

            for (; index < iXUIItem.Buttons.Count; ++index)
            {
                iXUIItem.Buttons[index].SetVisible(false);
                iXUIItem.Buttons[index].SetCaption("");
            }
        }




        #endregion Refresh

        #region  override 
        /// <summary>
        /// Runs every frame but requests fight power only while the panel is prepared and visible,
        /// and only after more than 3600 seconds of real time since the last request. Time spent
        /// hidden still counts, so reopening after an hour triggers a request on the next frame.
        /// </summary>
        public override void Update()
        {
            if (Prepared == true && IsVisible())
            {
                if (Time.realtimeSinceStartup - this.m_fUpdateFightPowerTime > 3600.0f)
                {
                    RoleRelation.Instance.SendRelationPowerRequest();
                    m_fUpdateFightPowerTime = Time.realtimeSinceStartup;

                }
            }
        }
        #endregion
    };
}
