/*
 * Drives a paged treasure-site dialog in two modes chosen by m_bMyPlunder. The own view pages
 * through the player's excavations, a raided site, a defended site and a final search page. The
 * query view shows one other player's defended site with join slots. Entry goes through
 * ShowMyPlunder or ShowQueryOtherPlunder; OnShow then counts pages, picks the start page through
 * SetCurrentIndexByUniqueID and calls ShowPageByIndex, which turns on one of four groups and hands
 * the data to the matching Refresh method. The page count, current index and tab layout are shared
 * state that OnShow, RefreshPlunderInfo and the arrow buttons keep consistent, while Update runs a
 * 2.5 second search overlay and a 20 second refresh request to Game.Logic.Plunder, whose
 * m_PlunderInfo every page reads directly.
 */
using System;
using UnityEngine;
using Game.Common;
using Game.Data;
namespace Game.UI
{
    /// <summary>
    /// Keeps only view state; every page is drawn from Game.Logic.Plunder.Instance.m_PlunderInfo,
    /// so new data shows only after RefreshPlunderInfo or RefreshCurrentPage redraws it.
    /// </summary>
    public class DlgPlunder : DlgBase<DlgPlunder, DlgPlunderBehaviour>
    {
        /// <summary>
        /// Message shown as system info when the search overlay closes; it is public so it can be
        /// filled while the overlay is up, and both Update and SearchPlunderHandler reset it to
        /// empty.
        /// </summary>
        public string m_sFindText = string.Empty;
        /// <summary>
        /// Zero-based page index; own sites come first, then the raided site, then the defended
        /// site, with the search page always last.
        /// </summary>
        private int m_iCurrentIndex;
        /// <summary>
        /// Always 1 plus the number of own sites plus one each for the raided and defended sites
        /// when present; with 2 own sites and both others present it is 5.
        /// </summary>
        private int m_iTotalPage;
        /// <summary>
        /// Own site of the page last drawn by RefreshExplorePlunder; the invite buttons act on it
        /// and do nothing while it is null.
        /// </summary>
        private client.protocol.ClientOwnerPlunderData m_CurrPlunderData = null;
        /// <summary>
        /// Time.time at which a search was confirmed, or 0 when no search overlay is up; Update
        /// treats 0 as the off value.
        /// </summary>
        private float m_fShowSearchTime = 0;
        
        /// <summary>
        /// Another player's defended site, used only in query mode; RefreshJoinOtherPlunder and the
        /// join buttons dereference it, so it must be set before the dialog shows in that mode.
        /// </summary>
        private client.protocol.ClientDefendPlunderData m_JoinPlunderData = null;
        /// <summary>
        /// True for the paged own view, false for the single-site query view; OnShow, Update and
        /// the join handlers branch on it.
        /// </summary>
        private bool m_bMyPlunder = false;

        /// <summary>
        /// Time.time of the last refresh request, which Update uses to space requests 20 seconds
        /// apart.
        /// </summary>
        public float m_fPlunderInfoTime = 0;
        /// <summary>
        /// Unique id of a site to open on, with 0 meaning none; SetCurrentIndexByUniqueID consumes
        /// it once, and closing the dialog clears it.
        /// </summary>
        private ulong m_DestUniqueID = 0;

        /// <summary>
        /// Tab row centre and tab spacing, measured from the list layout in OnShow and used by
        /// SetListTypeInfo to centre the visible tabs.
        /// </summary>
        private float m_fCenterX;
        private float m_fWidth;

        /// <summary>
        /// Public flag set when the own view is shown and cleared on close or after a join request
        /// is sent.
        /// </summary>
        public bool m_bPlunderOpened = false;
        
        public override string fileName
        {
            get
            {
                return "DlgPlunder.UI";
            }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed tabs; it gets the four OnShow measures.
            for (int i = uiBehaviour.m_List_Type.Count; i < 4; i++) uiBehaviour.m_List_Type.AddListItem();
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Rule.RegisterClickEventHandler(OnClickButtonRule);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);

            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnClickButtonLeft);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnClickButtonRight);
            uiBehaviour.m_Button_Explore.RegisterClickEventHandler(OnClickButtonExplore);

            uiBehaviour.m_Button_Plunder.RegisterClickEventHandler(OnClickButtonPlunder);
            uiBehaviour.m_Button_Defensive.RegisterClickEventHandler(OnClickButtonDefense);
            uiBehaviour.m_Button_Unite.RegisterClickEventHandler(OnClickButtonUnite);

            // Invitation and defend buttons each get a handler per slot so the slot number 1 to 3
            // can be used.
            uiBehaviour.m_Button_Invitation01.RegisterClickEventHandler(OnClickButtonInvite1);
            uiBehaviour.m_Button_Invitation02.RegisterClickEventHandler(OnClickButtonInvite2);
            uiBehaviour.m_Button_Invitation03.RegisterClickEventHandler(OnClickButtonInvite3);

            // The three treasure buttons share one handler because each opens the same raided-site
            // details.
            uiBehaviour.m_Button_Treasure01.RegisterClickEventHandler(OnClickButtonTreasure);
            uiBehaviour.m_Button_Treasure02.RegisterClickEventHandler(OnClickButtonTreasure);
            uiBehaviour.m_Button_Treasure03.RegisterClickEventHandler(OnClickButtonTreasure);

            uiBehaviour.m_Button_Defend01.RegisterClickEventHandler(OnClickButtonJoin1);
            uiBehaviour.m_Button_Defend02.RegisterClickEventHandler(OnClickButtonJoin2);
            uiBehaviour.m_Button_Defend03.RegisterClickEventHandler(OnClickButtonJoin3);

            uiBehaviour.m_Button_Search.RegisterClickEventHandler(OnClickButtonSearch);
        }
        public override void Update()
        {
            // After 2.5 seconds the overlay closes and any result text is shown; clearing the
            // start time first stops this from running again on the next frame.
            if (m_fShowSearchTime != 0 && Time.time - m_fShowSearchTime >= 2.5f)
            {
                m_fShowSearchTime = 0;
                uiBehaviour.m_Group_Back.gameObject.SetActive(false);
                if (!string.IsNullOrEmpty(m_sFindText))
                {
                    DlgFlyText.singleton.AddSystemInfo(m_sFindText);
                }
                m_sFindText = string.Empty;
            }
            if (m_bMyPlunder)
            {
                // Auto-refresh runs only in own mode and at most every 20 seconds, and is held
                // back while a search is pending or while the select or log dialog is open.
                if (Time.time - m_fPlunderInfoTime >= 20 && m_fShowSearchTime == 0 && !DlgPlunderSelect.singleton.IsVisible() && !DlgPlunderLog.singleton.IsVisible())
                {
                    Game.Logic.Plunder.Instance.RefreshPlunderInfo();
                    // The stamp is taken when the request goes out, not when the answer arrives.
                    m_fPlunderInfoTime = Time.time;
                }
            }
        }

        protected override void OnShow()
        {
            // Query mode draws the single defended site from m_JoinPlunderData and skips all
            // paging state.
            if (!m_bMyPlunder)
            {
                RefreshJoinOtherPlunder();
                return;
            }
            // Spacing is the x distance between the first two list items and the centre is the
            // midpoint of items 2 and 3, so the list must hold at least four items; only this step
            // measures these values, and SetListTypeInfo reuses them.
            if (m_fWidth == 0)
            {
                m_fWidth = uiBehaviour.m_List_Type.GetItemByIndex(1).gameObject.transform.localPosition.x - uiBehaviour.m_List_Type.GetItemByIndex(0).gameObject.transform.localPosition.x;
                m_fCenterX = (uiBehaviour.m_List_Type.GetItemByIndex(2).gameObject.transform.localPosition.x + uiBehaviour.m_List_Type.GetItemByIndex(3).gameObject.transform.localPosition.x) * 0.5f;
            }
            uiBehaviour.m_List_Type.gameObject.SetActive(true);
            uiBehaviour.m_Button_Unite.gameObject.SetActive(true);
            uiBehaviour.m_Button_Defensive.gameObject.SetActive(true);

            m_bPlunderOpened = true;
            m_fShowSearchTime = 0;
            // Each opening starts on the first page unless a destination id picks another one.
            m_iCurrentIndex = 0; 
            m_iTotalPage = 1;
            // Page count is one search page, plus one per own site, plus one each for the raided
            // and defended sites when present.
            m_iTotalPage += Game.Logic.Plunder.Instance.m_PlunderInfo.m_oVecMyPlunderData.Count;
            if (Game.Logic.Plunder.Instance.m_PlunderInfo.m_bContainOther)
                m_iTotalPage++;

            if (Game.Logic.Plunder.Instance.m_PlunderInfo.m_bContainDefend)
                m_iTotalPage++;

            // Runs after the count is known so the clamp below can catch an index the data no
            // longer supports.
            SetCurrentIndexByUniqueID();

            if (m_iCurrentIndex >= m_iTotalPage)
                m_iCurrentIndex = m_iTotalPage - 1;


            // The page is drawn before the tabs are laid out: ShowPageByIndex calls
            // SetListTypeInfo(false), which only updates tab art, and the call with true at the
            // end sets tab positions.
            ShowPageByIndex(m_iCurrentIndex);
            RefreshActionPoint();
            // Resets the auto-refresh timer so no refresh is requested right after opening.
            m_fPlunderInfoTime = Time.time;
            SetListTypeInfo(true);
        }

        /// <summary>
        /// Lays out and decorates the tab row; with bSetPos false it only refreshes icons, titles
        /// and red hints for the current index. Tab i maps to a page kind by the same rules as
        /// ShowPageByIndex.
        /// </summary>
        public void SetListTypeInfo(bool bSetPos)
        {
            // Start x centres the row: with centre 0, spacing 100 and 3 pages the tabs land at
            // -100, 0 and 100.
            float xPos = m_fCenterX - (m_iTotalPage - 1) * m_fWidth * 0.5f;
            for (int i = 0; i < m_iTotalPage; i = i + 1)
            {
                Game.UI.UICommon.IXUIListItem item = uiBehaviour.m_List_Type.GetItemByIndex(i);
                // A list shorter than the page count leaves the extra pages without a tab.
                if (item == null)
                    break;
                if (bSetPos)
                {
                    item.gameObject.SetActive(true);
                    item.gameObject.transform.localPosition = new Vector3(xPos, item.gameObject.transform.localPosition.y, item.gameObject.transform.localPosition.z);
                    xPos = xPos + m_fWidth;
                }

                Game.UI.UICommon.IXUISprite sprite = item.GetUIObject("Sprite_Target") as Game.UI.UICommon.IXUISprite;
                Game.UI.UICommon.IXUISprite redHint = item.GetUIObject("Sprite_Hint") as Game.UI.UICommon.IXUISprite;
                // An item missing either sprite keeps its position but gets no icon, title or
                // hint.
                if (redHint == null || sprite == null)
                    continue;
                if (i < Game.Logic.Plunder.Instance.m_PlunderInfo.m_oVecMyPlunderData.Count)
                {
                    // An own site's tab shows the red hint when its time left is 0, the same
                    // finished state for which RefreshExplorePlunder opens the award dialog.
                    if (Game.Logic.Plunder.Instance.m_PlunderInfo.m_oVecMyPlunderData[i].m_dwLeftTime == 0)
                        redHint.gameObject.SetActive(true);
                    else
                        redHint.gameObject.SetActive(false);
                    // The second argument selects the highlighted icon variant for the current
                    // tab.
                    sprite.SetSprite(Game.Logic.Plunder.Instance.GetTreasureSpriteById(Game.Logic.Plunder.Instance.m_PlunderInfo.m_oVecMyPlunderData[i].m_dwPlunderID,i == m_iCurrentIndex));
                    // Any type other than 1 gets the gem mine title.
                    if (Game.Logic.Plunder.Instance.GetPlunderTypeById((int)Game.Logic.Plunder.Instance.m_PlunderInfo.m_oVecMyPlunderData[i].m_dwPlunderID) == 1)//金矿
                        item.SetText("Label_Title", LocalString.Instance.Get("Plunder_GoldMineLabel"));
                    else
                        item.SetText("Label_Title", LocalString.Instance.Get("Plunder_GemMineLabel"));
                }
                else if (i == (m_iTotalPage - 1))//玩家主页
                {
                    // The last tab is always the search page, because the count always has one
                    // more page than own sites, and it never carries a hint.
                    redHint.gameObject.SetActive(false);
                    if (i == m_iCurrentIndex)
                        sprite.SetSprite("fine");
                    else
                        sprite.SetSprite("fine2");
                    item.SetText("Label_Title", LocalString.Instance.Get("Plunder_HomePageLabel"));
                }
                else if (i == (m_iTotalPage - 2) && Game.Logic.Plunder.Instance.m_PlunderInfo.m_bContainDefend)//防守
                {
                    // The defended site's hint is on when its time left is 0.
                    redHint.gameObject.SetActive(Game.Logic.Plunder.Instance.m_PlunderInfo.m_oDefendPlunderData.m_dwLeftTime == 0);
                    if (i == m_iCurrentIndex)
                        sprite.SetSprite("Def");
                    else
                        sprite.SetSprite("Def2");
                    item.SetText("Label_Title", LocalString.Instance.Get("Plunder_DefenseLabel"));

                }
                else//他人
                {
                    // The raided site's hint follows the claimable flag rather than the time left.
                    redHint.gameObject.SetActive(Game.Logic.Plunder.Instance.m_PlunderInfo.m_oOtherPlunderData.m_bCanGetAward);
                    if (i == m_iCurrentIndex)
                        sprite.SetSprite("Att");
                    else 
                        sprite.SetSprite("Att2");
                    item.SetText("Label_Title", LocalString.Instance.Get("Plunder_LootLabel"));
                }
            }
            // Tabs past the page count are hidden, so a shrinking page count leaves no stale tabs
            // visible.
            for (int i = m_iTotalPage; i < uiBehaviour.m_List_Type.Count; i = i + 1)
            {
                Game.UI.UICommon.IXUIListItem item = uiBehaviour.m_List_Type.GetItemByIndex(i);
                item.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Redoes the page count and index as OnShow does after new data arrives, but keeps the
        /// measured tab geometry, the action point label and the refresh timer.
        /// </summary>
        public void RefreshPlunderInfo()
        {
            // Does nothing while hidden, not yet prepared, or in query mode.
            if (!IsVisible() || !Prepared)
                return;
            if (!m_bMyPlunder)
                return;
            m_iTotalPage = 1;
            m_iTotalPage += Game.Logic.Plunder.Instance.m_PlunderInfo.m_oVecMyPlunderData.Count;
            if (Game.Logic.Plunder.Instance.m_PlunderInfo.m_bContainOther)
                m_iTotalPage++;

            if (Game.Logic.Plunder.Instance.m_PlunderInfo.m_bContainDefend)
                m_iTotalPage++;

            SetCurrentIndexByUniqueID();

            // Example: the index was 4 on a 5-page layout and one site has ended, leaving 4 pages;
            // the index becomes 3, which is now the search page.
            if (m_iCurrentIndex >= m_iTotalPage)
                m_iCurrentIndex = m_iTotalPage - 1;
            ShowPageByIndex(m_iCurrentIndex);
            SetListTypeInfo(true);
        }

        public void RefreshActionPoint()
        {
            if (!Prepared || !IsVisible())
            {
                return;
            }
            // Shown as current over maximum action points.
            uiBehaviour.m_Label_Endurance.SetText(string.Format("{0}/{1}", Game.Logic.Plunder.Instance.m_PlunderInfo.m_dwActionPoint, Game.Logic.Plunder.Instance.m_PlunderInfo.m_dwMaxActionPoint));
        }


        /// <summary>
        /// Called when a search is rejected for lack of money; it drops the overlay and zeroes the
        /// start time so Update neither closes it again nor shows pending text.
        /// </summary>
        public void NotifySearchNoEnoughMoney()
        {
            if (!IsVisible() || !Prepared)
                return;
            m_fShowSearchTime = 0;
            uiBehaviour.m_Group_Back.gameObject.SetActive(false);
        }

        /// <summary>
        /// Redraws the current page without recounting pages; RefreshPlunderInfo is the call to use
        /// when sites may have been added or removed.
        /// </summary>
        public void RefreshCurrentPage()
        {
            if (!IsVisible() || !Prepared)
                return;
            ShowPageByIndex(m_iCurrentIndex);
        }


        /// <summary>
        /// Picks the page kind from the index with the same mapping as SetListTypeInfo, turns on
        /// exactly one of the four groups and fills it. It reads m_iTotalPage, so the count must be
        /// current before the call.
        /// </summary>
        public void ShowPageByIndex(int index)
        {
            if (index < Game.Logic.Plunder.Instance.m_PlunderInfo.m_oVecMyPlunderData.Count)
            {//从我的
                uiBehaviour.m_Group_Plunder.gameObject.SetActive(false);
                uiBehaviour.m_Group_PlunderInvitation.gameObject.SetActive(true);
                uiBehaviour.m_Group_PlunderTreasure.gameObject.SetActive(false);
                uiBehaviour.m_Group_PlunderDefend.gameObject.SetActive(false);
                RefreshExplorePlunder(Game.Logic.Plunder.Instance.m_PlunderInfo.m_oVecMyPlunderData[index]);
                // The site name arrives as octets and is converted to a string for the title.
                uiBehaviour.m_Label_Title.SetText(Game.Data.Define.GetStringFromOctets(Game.Logic.Plunder.Instance.m_PlunderInfo.m_oVecMyPlunderData[index].m_strPlunderName));
            }
            else if (index == (m_iTotalPage - 1))
            {//搜索界面
                uiBehaviour.m_Group_Plunder.gameObject.SetActive(true);
                uiBehaviour.m_Group_PlunderInvitation.gameObject.SetActive(false);
                uiBehaviour.m_Group_PlunderTreasure.gameObject.SetActive(false);
                uiBehaviour.m_Group_PlunderDefend.gameObject.SetActive(false);
                uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Plunder_Title"));
                MyDebuger.Log("搜索界面");
                // Search page shows the explore cost in action points and the search cost in
                // money.
                uiBehaviour.m_Label_ExploreEndurance.SetText(Game.Logic.Plunder.Instance.m_iExploreNeedPoint.ToString());
                uiBehaviour.m_Label_PlunderMoney.SetText(Game.Logic.Plunder.Instance.m_iSearchNeedMoney.ToString());
                RefreshActionPoint();
            }
            else if (index == (m_iTotalPage - 2) && Game.Logic.Plunder.Instance.m_PlunderInfo.m_bContainDefend)
            {//防守界面
                uiBehaviour.m_Group_Plunder.gameObject.SetActive(false);
                uiBehaviour.m_Group_PlunderInvitation.gameObject.SetActive(false);
                uiBehaviour.m_Group_PlunderTreasure.gameObject.SetActive(false);
                uiBehaviour.m_Group_PlunderDefend.gameObject.SetActive(true);
               
                // Own mode only; query mode fills the same defend group through
                // RefreshJoinOtherPlunder.
                RefreshDefendPlunder(Game.Logic.Plunder.Instance.m_PlunderInfo.m_oDefendPlunderData);
                uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Plunder_Defend_Title"));
                MyDebuger.Log("驻守的宝藏");
            }
            else
            {//他人界面
                // The remaining index lies between the own sites and the defended page, which is
                // the raided site when m_bContainOther is set.
                uiBehaviour.m_Group_Plunder.gameObject.SetActive(false);
                uiBehaviour.m_Group_PlunderInvitation.gameObject.SetActive(false);
                uiBehaviour.m_Group_PlunderTreasure.gameObject.SetActive(true);
                uiBehaviour.m_Group_PlunderDefend.gameObject.SetActive(false);
                RefreshOtherPlunder(Game.Logic.Plunder.Instance.m_PlunderInfo.m_oOtherPlunderData);
                uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("Plunder_OtherPlunder_Title"));
                MyDebuger.Log("掠夺的宝藏");
            }
            // The left arrow hides on the first page and the right arrow on the last; with a
            // single page both hide.
            uiBehaviour.m_Button_Left.gameObject.SetActive(index != 0 && m_iTotalPage != 1);
            uiBehaviour.m_Button_Right.gameObject.SetActive( index != (m_iTotalPage - 1) && m_iTotalPage != 1);
            // Refreshes only tab art and highlight; positions are set by callers that pass true.
            SetListTypeInfo(false);

            // The log button badge follows the new-record flag, which OnClickButtonDefense clears.
            uiBehaviour.m_Sprite_Defensive.gameObject.SetActive(Game.Logic.Plunder.Instance.m_PlunderInfo.m_dwHaveNewRecord != 0);
            uiBehaviour.m_Label_InvitationNum.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_LeftCountInfo"), Game.Logic.Plunder.Instance.m_PlunderInfo.m_dwLeftExploreNum));
        }

        public bool OnClickButtonRule(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            DlgWorldBossState.singleton.ShowInfo(LocalString.Instance.Get("Plunder_Rule_Title"), LocalString.Instance.Get("Plunder_Rule_Content"));
            return true;
        }

        /// <summary>
        /// Clears the new-record flag locally, hides the badge and tells the server the records are
        /// read, then opens the log.
        /// </summary>
        public bool OnClickButtonDefense(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            //跳转抢夺纪录
            Game.Logic.Plunder.Instance.m_PlunderInfo.m_dwHaveNewRecord = 0;
            uiBehaviour.m_Sprite_Defensive.gameObject.SetActive(Game.Logic.Plunder.Instance.m_PlunderInfo.m_dwHaveNewRecord != 0);
            Game.Logic.Plunder.Instance.SendMsgNtfReadRecord();
            DlgPlunderLog.singleton.SetVisible(true);
            return true;
        }

        public bool OnClickButtonUnite(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            //跳转公会
            DlgChat.singleton.ShowGuildChatWithoutVoiceChat();
            return true;
        }

        /// <summary>
        /// Clearing the destination id makes the next opening start on the first page;
        /// notifications are checked before the dialog hides.
        /// </summary>
        public bool OnClickButtonClose(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            m_DestUniqueID = 0;
            m_bPlunderOpened = false;
            Game.Logic.NotifyCenter.Instance.CheckNotifyItems();
            SetVisible(false);
            return true;
        }

        public bool OnClickButtonLeft(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // Both arrows stop at the ends, so the index stays within 0 to m_iTotalPage - 1.
            if (m_iCurrentIndex > 0)
            {
                m_iCurrentIndex--;
                ShowPageByIndex(m_iCurrentIndex);
            }
            return true;
        }

        public bool OnClickButtonRight(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            if (m_iCurrentIndex < m_iTotalPage - 1)
            {
                m_iCurrentIndex++;
                ShowPageByIndex(m_iCurrentIndex);
            }
            return true;
        }

        public bool OnClickButtonExplore(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // With no explorations left the type picker stays closed and a message is shown
            // instead.
            if (Game.Logic.Plunder.Instance.m_PlunderInfo.m_dwLeftExploreNum == 0)
            {//无剩余探险次数
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Plunder_CreateResult_NoExploreCount"));
                return true;
            }
            DlgPlunderType.singleton.SetVisible(true);
            return true;
        }

        public bool OnClickButtonPlunder(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // Checks the player's money against the search cost before asking for confirmation;
            // the answer comes back through SearchPlunderHandler.
            if (Game.Logic.RoleBag.Instance.Money < Game.Logic.Plunder.Instance.m_PlunderInfo.m_dwSearchNeedMoney)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Plunder_NoEnoughMoney"));
                return true;
            }
            DlgWorldBossConfirmBox.singleton.ShowInfo(string.Format(LocalString.Instance.Get("Plunder_Search_Confirm"), Game.Logic.Plunder.Instance.m_iSearchNeedMoney), SearchPlunderHandler);
            return true;
        }

        /// <summary>
        /// On confirmation it stamps the search time, clears old result text, shows the overlay and
        /// sends the search request; Update closes the overlay 2.5 seconds later. A cancel does
        /// nothing.
        /// </summary>
        public void SearchPlunderHandler(bool bOK)
        {
            if (bOK)
            {
                m_fShowSearchTime = Time.time;
                m_sFindText = string.Empty;
                uiBehaviour.m_Group_Back.gameObject.SetActive(true);
                Game.Logic.Plunder.Instance.SendMsgReqSearchPlunder();
            }
        }

        public bool OnClickButtonInvite1(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // Slot 1 always opens the site details, whatever it holds.
            if (m_CurrPlunderData != null)
            {
                DlgPlunderSelect.singleton.ShowExploreInfo(m_CurrPlunderData);
            }
            return true;
        }

        public bool OnClickButtonInvite2(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            if (m_CurrPlunderData != null)
            {
                // An empty slot 2 opens the invitation dialog; an occupied one opens the site
                // details.
                if (Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(m_CurrPlunderData.m_oVecDefenser, 2) == null)
                {
                    DlgPlunderInvitationImport.singleton.ShowInfo(m_CurrPlunderData);
                }
                else
                {
                    DlgPlunderSelect.singleton.ShowExploreInfo(m_CurrPlunderData);
                }
            }
            return true;
        }

        public bool OnClickButtonInvite3(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            if (m_CurrPlunderData != null)
            {
                // Same rule as slot 2, applied to slot 3.
                if (Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(m_CurrPlunderData.m_oVecDefenser, 3) == null)
                {
                    DlgPlunderInvitationImport.singleton.ShowInfo(m_CurrPlunderData);
                }
                else
                {
                    DlgPlunderSelect.singleton.ShowExploreInfo(m_CurrPlunderData);
                }
            }
            return true;
        }

        public bool OnClickButtonGoOn(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // Behaves like the explore button, including its explore count check.
            OnClickButtonExplore(null);
            return true;
        }

        /// <summary>
        /// Turns seconds left into hours and minutes: 0 gives the finished text, 3725 gives 1 hour
        /// 2 minutes, and 45 gives 0 hours 1 minute so time still running never reads as zero.
        /// </summary>
        public string GetExploreLeftTimeInfo(uint leftTime)
        {
            if (leftTime == 0)
                return LocalString.Instance.Get("Plunder_Explore_LeftTimeInfo2");
            uint iHour = leftTime / 3600;
            uint iMinute = (leftTime / 60) % 60;
            if(iHour == 0 && iMinute == 0)
                iMinute = 1;
            return string.Format(LocalString.Instance.Get("Plunder_Explore_LeftTimeInfo1"), iHour, iMinute);
        }


        /// <summary>
        /// Draws an own site and remembers it in m_CurrPlunderData for the invite buttons; a
        /// finished site also opens the award dialog.
        /// </summary>
        public void RefreshExplorePlunder(client.protocol.ClientOwnerPlunderData plunderData)
        {
            if (!IsVisible() || !Prepared)
                return;

            m_CurrPlunderData = plunderData;
            uiBehaviour.m_Label_InvitationAward.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_AwardGet"), plunderData.m_dwOutput));
            uiBehaviour.m_Label_InvitationTime.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_Ability"), plunderData.m_dwOutputSpeed));
            uiBehaviour.m_Label_Tip.SetText(GetExploreLeftTimeInfo(plunderData.m_dwLeftTime));

            string sSpriteName = Game.Logic.Plunder.Instance.GetTreasureSpriteById(plunderData.m_dwPlunderID,true);
            uiBehaviour.m_Sprite_GoldAward.SetSprite(sSpriteName);
            uiBehaviour.m_Sprite_GoldAward01.SetSprite(sSpriteName);
            // Defender slots are numbered 1 to 3 and each portrait comes from Define.PlayerHead
            // indexed by the defender's profession. Slot 1 is changed only when it has a defender,
            // while slots 2 and 3 switch to their invite group when empty.
            client.protocol.ClientTreasureDefenser defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(plunderData.m_oVecDefenser, 1);
            if (defender != null)
            {
                uiBehaviour.m_Texture_Invitation01.gameObject.SetActive(true);
                uiBehaviour.m_Group_Invitation01.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Invitation01.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
            }
            defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(plunderData.m_oVecDefenser, 2);
            if (defender != null)
            {
                uiBehaviour.m_Texture_Invitation02.gameObject.SetActive(true);
                uiBehaviour.m_Group_Invitation02.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Invitation02.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
            }
            else
            {
                uiBehaviour.m_Texture_Invitation02.gameObject.SetActive(false);
                uiBehaviour.m_Group_Invitation02.gameObject.SetActive(true);
            }
            defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(plunderData.m_oVecDefenser, 3);
            if (defender != null)
            {
                uiBehaviour.m_Texture_Invitation03.gameObject.SetActive(true);
                uiBehaviour.m_Group_Invitation03.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Invitation03.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
            }
            else
            {
                uiBehaviour.m_Texture_Invitation03.gameObject.SetActive(false);
                uiBehaviour.m_Group_Invitation03.gameObject.SetActive(true);
            }

            uiBehaviour.m_Sprite_Treasure01.SetSprite(Game.Logic.Plunder.Instance.GetPlunderBackgroundSprite(plunderData.m_dwPlunderID));


            // Time left of 0 marks a finished excavation, and every redraw of this page in that
            // state opens the award dialog.
            if (plunderData.m_dwLeftTime == 0)
            {
                DlgPlunderAward.singleton.ShowExploreComplete(m_CurrPlunderData);
            }
        }

        /// <summary>
        /// Draws the raided site; unlike RefreshExplorePlunder it has no visibility check, so it
        /// relies on its caller having a prepared dialog.
        /// </summary>
        public void RefreshOtherPlunder(client.protocol.ClientOtherPlunderData plunderData)
        {
            uiBehaviour.m_Label_TreasureNum.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_AwardGet"), plunderData.m_dwTreasureNum));
            uiBehaviour.m_Label_PlunderTreasureTime.SetText(GetExploreLeftTimeInfo(plunderData.m_dwLeftTime));
            // Shows the same search cost that OnClickButtonSearch checks and confirms.
            uiBehaviour.m_Label_DefensiveMoney.SetText(Game.Logic.Plunder.Instance.m_iSearchNeedMoney.ToString());
            string sSpriteName = Game.Logic.Plunder.Instance.GetTreasureSpriteById(plunderData.m_dwPlunderID,true);
            uiBehaviour.m_Sprite_GoldTreasure.SetSprite(sSpriteName);

            client.protocol.ClientTreasureDefenser defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(plunderData.m_oVecDefenser, 1);
            // A portrait button appears only for an occupied slot, and all three lead to
            // OnClickButtonTreasure.
            if (defender != null)
            {
                uiBehaviour.m_Button_Treasure01.gameObject.SetActive(true);
                uiBehaviour.m_Texture_Treasure01.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
            }
            else
            {
                uiBehaviour.m_Button_Treasure01.gameObject.SetActive(false);
            }
            defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(plunderData.m_oVecDefenser, 2);
            if (defender != null)
            {
                uiBehaviour.m_Button_Treasure02.gameObject.SetActive(true);
                uiBehaviour.m_Texture_Treasure02.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
            }
            else
            {
                uiBehaviour.m_Button_Treasure02.gameObject.SetActive(false);
            }
            defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(plunderData.m_oVecDefenser, 3);
            if (defender != null)
            {
                uiBehaviour.m_Button_Treasure03.gameObject.SetActive(true);
                uiBehaviour.m_Texture_Treasure03.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
            }
            else
            {
                uiBehaviour.m_Button_Treasure03.gameObject.SetActive(false);
            }

            uiBehaviour.m_Sprite_Treasure02.SetSprite(Game.Logic.Plunder.Instance.GetPlunderBackgroundSprite(plunderData.m_dwPlunderID));

            // A claimable reward opens the award dialog on each redraw of this page.
            if (plunderData.m_bCanGetAward)
            {
                DlgPlunderAward.singleton.ShowOtherComplete(plunderData);
            }
        }

        public bool OnClickButtonTreasure(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // Opens the raided site's details from the shared data, whichever portrait was
            // clicked.
            DlgPlunderSelect.singleton.ShowOtherPunderInfo(Game.Logic.Plunder.Instance.m_PlunderInfo.m_oOtherPlunderData);
            return true;
        }

        public bool OnClickButtonSearch(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // Same money check and confirmation flow as OnClickButtonPlunder, with re-search
            // wording.
            if (Game.Logic.RoleBag.Instance.Money < Game.Logic.Plunder.Instance.m_PlunderInfo.m_dwSearchNeedMoney)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Plunder_NoEnoughMoney"));
                return true;
            }
            DlgWorldBossConfirmBox.singleton.ShowInfo(string.Format(LocalString.Instance.Get("Plunder_ReSearch_Confirm"), Game.Logic.Plunder.Instance.m_iSearchNeedMoney), SearchPlunderHandler);
            return true;
        }

        /// <summary>
        /// Draws the player's own defended site. Empty slots hide both the portrait and the join
        /// group, while RefreshJoinOtherPlunder shows the join group for empty slots.
        /// </summary>
        public void RefreshDefendPlunder(client.protocol.ClientDefendPlunderData plunderData)
        {
            uiBehaviour.m_Label_DefendAward.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_AwardGet"), plunderData.m_dwOutput));
            uiBehaviour.m_Label_DefendTime.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_Ability"), plunderData.m_dwOutputSpeed));
            uiBehaviour.m_Label_DefendTip.SetText(GetExploreLeftTimeInfo(plunderData.m_dwLeftTime));

            string sSpriteName = Game.Logic.Plunder.Instance.GetTreasureSpriteById(plunderData.m_dwPlunderID,true);
            uiBehaviour.m_Sprite_GoldDefendAward.SetSprite(sSpriteName);
            uiBehaviour.m_Sprite_GoldDefendAward01.SetSprite(sSpriteName);
            client.protocol.ClientTreasureDefenser defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(plunderData.m_oVecDefenser, 1);
            if (defender != null)
            {
                uiBehaviour.m_Group_Defend01.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Defend01.gameObject.SetActive(true);
                uiBehaviour.m_Texture_Defend01.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
            }
            else
            {
                uiBehaviour.m_Group_Defend01.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Defend01.gameObject.SetActive(false);
            }
            defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(plunderData.m_oVecDefenser, 2);
            if (defender != null)
            {
                uiBehaviour.m_Group_Defend02.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Defend02.gameObject.SetActive(true);
                uiBehaviour.m_Texture_Defend02.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
            }
            else
            {
                uiBehaviour.m_Group_Defend02.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Defend02.gameObject.SetActive(false);
            }
            defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(plunderData.m_oVecDefenser, 3);
            if (defender != null)
            {
                uiBehaviour.m_Group_Defend03.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Defend03.gameObject.SetActive(true);
                uiBehaviour.m_Texture_Defend03.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
            }
            else
            {
                uiBehaviour.m_Group_Defend03.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Defend03.gameObject.SetActive(false);
            }
            uiBehaviour.m_Sprite_Treasure03.SetSprite(Game.Logic.Plunder.Instance.GetPlunderBackgroundSprite(plunderData.m_dwPlunderID));

            // A defended site with 0 time left opens the award dialog.
            if (plunderData.m_dwLeftTime == 0)
            {
                DlgPlunderAward.singleton.ShowDefendComplete(plunderData);
            }
        }

        /// <summary>
        /// Query mode view: hides paging, the tab row and the log and guild buttons, then fills the
        /// defend group from m_JoinPlunderData, showing a join group in place of a portrait for
        /// each empty slot.
        /// </summary>
        public void RefreshJoinOtherPlunder()
        {
            uiBehaviour.m_Group_Plunder.gameObject.SetActive(false);
            uiBehaviour.m_Group_PlunderInvitation.gameObject.SetActive(false);
            uiBehaviour.m_Group_PlunderTreasure.gameObject.SetActive(false);
            uiBehaviour.m_Group_PlunderDefend.gameObject.SetActive(true);
            uiBehaviour.m_List_Type.gameObject.SetActive(false);
            uiBehaviour.m_Button_Unite.gameObject.SetActive(false);
            uiBehaviour.m_Button_Defensive.gameObject.SetActive(false);

            uiBehaviour.m_Button_Left.gameObject.SetActive(false);
            uiBehaviour.m_Button_Right.gameObject.SetActive(false);

            // The site name arrives as octets and is converted to a string for the title.
            uiBehaviour.m_Label_Title.SetText(Define.GetStringFromOctets(m_JoinPlunderData.m_strPlunderName));
            uiBehaviour.m_Label_DefendAward.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_AwardGet"), m_JoinPlunderData.m_dwOutput));
            uiBehaviour.m_Label_DefendTime.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_Ability"), m_JoinPlunderData.m_dwOutputSpeed));
            uiBehaviour.m_Label_DefendTip.SetText(GetExploreLeftTimeInfo(m_JoinPlunderData.m_dwLeftTime));

            string sSpriteName = Game.Logic.Plunder.Instance.GetTreasureSpriteById(m_JoinPlunderData.m_dwPlunderID,true);
            uiBehaviour.m_Sprite_GoldDefendAward.SetSprite(sSpriteName);
            uiBehaviour.m_Sprite_GoldDefendAward01.SetSprite(sSpriteName);


            client.protocol.ClientTreasureDefenser defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(m_JoinPlunderData.m_oVecDefenser, 1);
            if (defender != null)
            {
                uiBehaviour.m_Texture_Defend01.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
                uiBehaviour.m_Group_Defend01.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Defend01.gameObject.SetActive(true);
            }
            else
            {
                uiBehaviour.m_Group_Defend01.gameObject.SetActive(true);
                uiBehaviour.m_Texture_Defend01.gameObject.SetActive(false);
            }
            defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(m_JoinPlunderData.m_oVecDefenser, 2);
            if (defender != null)
            {
                uiBehaviour.m_Texture_Defend02.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
                uiBehaviour.m_Group_Defend02.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Defend02.gameObject.SetActive(true);
            }
            else
            {
                uiBehaviour.m_Group_Defend02.gameObject.SetActive(true);
                uiBehaviour.m_Texture_Defend02.gameObject.SetActive(false);
            }
            defender = Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(m_JoinPlunderData.m_oVecDefenser, 3);
            if (defender != null)
            {
                uiBehaviour.m_Texture_Defend03.SetTexture(Define.PlayerHead[defender.m_dwProfession]);
                uiBehaviour.m_Group_Defend03.gameObject.SetActive(false);
                uiBehaviour.m_Texture_Defend03.gameObject.SetActive(true);
            }
            else
            {
                uiBehaviour.m_Group_Defend03.gameObject.SetActive(true);
                uiBehaviour.m_Texture_Defend03.gameObject.SetActive(false);
            }
            uiBehaviour.m_Sprite_Treasure03.SetSprite(Game.Logic.Plunder.Instance.GetPlunderBackgroundSprite(m_JoinPlunderData.m_dwPlunderID));
        }

        /// <summary>
        /// Takes new data for the queried site while shown; when hidden or not prepared the data is
        /// dropped rather than stored.
        /// </summary>
        public void RefreshJoinOtherPlunder(client.protocol.ClientDefendPlunderData plunderData)
        {
            if(!IsVisible() || !Prepared)
                return;
            m_JoinPlunderData = plunderData;
            RefreshJoinOtherPlunder();
        }

        public bool OnClickButtonJoin1(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // In query mode an empty slot 1 sends a join request for position 1; otherwise the
            // defended site's details open, with own data in own mode and the queried data in
            // query mode.
            if (!m_bMyPlunder && Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(m_JoinPlunderData.m_oVecDefenser, 1) == null)
            {
                Game.Logic.Plunder.Instance.SendMsgReqJoinPlunder(m_JoinPlunderData, 1);

                // The dialog closes right after sending, without waiting for a reply.
                SetVisible(false);
                m_bPlunderOpened = false;
            }
            else
            {
                if (m_bMyPlunder)
                {
                    DlgPlunderSelect.singleton.ShowDefendPlunderInfo(Game.Logic.Plunder.Instance.m_PlunderInfo.m_oDefendPlunderData);
                }
                else
                {
                    DlgPlunderSelect.singleton.ShowDefendPlunderInfo(m_JoinPlunderData);
                }
            }
            return true;
        }
        public bool OnClickButtonJoin2(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // Same as OnClickButtonJoin1, for slot 2.
            if (!m_bMyPlunder && Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(m_JoinPlunderData.m_oVecDefenser, 2) == null)
            {
                Game.Logic.Plunder.Instance.SendMsgReqJoinPlunder(m_JoinPlunderData, 2);

                SetVisible(false);
                m_bPlunderOpened = false;
            }
            else
            {
                if (m_bMyPlunder)
                {
                    DlgPlunderSelect.singleton.ShowDefendPlunderInfo(Game.Logic.Plunder.Instance.m_PlunderInfo.m_oDefendPlunderData);
                }
                else
                {
                    DlgPlunderSelect.singleton.ShowDefendPlunderInfo(m_JoinPlunderData);
                }
            }
            return true;
        }
        public bool OnClickButtonJoin3(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // Same as OnClickButtonJoin1, for slot 3.
            if (!m_bMyPlunder && Game.Logic.Plunder.Instance.GetTreasureDefenserByPos(m_JoinPlunderData.m_oVecDefenser, 3) == null)
            {
                Game.Logic.Plunder.Instance.SendMsgReqJoinPlunder(m_JoinPlunderData, 3);

                SetVisible(false);
                m_bPlunderOpened = false;
            }
            else
            {
                if (m_bMyPlunder)
                {
                    DlgPlunderSelect.singleton.ShowDefendPlunderInfo(Game.Logic.Plunder.Instance.m_PlunderInfo.m_oDefendPlunderData);
                }
                else
                {
                    DlgPlunderSelect.singleton.ShowDefendPlunderInfo(m_JoinPlunderData);
                }
            }
            return true;
        }

        public void ShowMyPlunder()
        {
            // The mode is set before showing because OnShow branches on m_bMyPlunder.
            m_bMyPlunder = true;
            SetVisible(true);
        }


        public void ShowQueryOtherPlunder(client.protocol.ClientDefendPlunderData plunderData)
        {
            // The site is stored before showing because the query view reads m_JoinPlunderData
            // when drawn.
            m_bMyPlunder = false;
            m_JoinPlunderData = plunderData;
            SetVisible(true);
        }

        /// <summary>
        /// Sets a site to open on at the next OnShow or RefreshPlunderInfo.
        /// </summary>
        public void SetDestUniqueID(ulong uniqueID)
        {
            m_DestUniqueID = uniqueID;
        }

        /// <summary>
        /// Moves m_iCurrentIndex to the page holding m_DestUniqueID, walking pages in layout order:
        /// own sites, then the raided site, then the defended site. The id is cleared whether found
        /// or not, so it applies once; with no match the index is left as it was and the caller
        /// clamps it.
        /// </summary>
        public void SetCurrentIndexByUniqueID()
        {
            if (m_DestUniqueID == 0)
                return;
            // index counts pages passed; with 2 own sites the raided site is page 2 and the
            // defended site page 3, or page 2 when there is no raided site.
            int index = 0;
            for (int i = 0; i < Game.Logic.Plunder.Instance.m_PlunderInfo.m_oVecMyPlunderData.Count; i = i + 1)
            {
                if (Game.Logic.Plunder.Instance.m_PlunderInfo.m_oVecMyPlunderData[i].m_qwUniqueID == m_DestUniqueID)
                {
                    m_iCurrentIndex = i;
                    m_DestUniqueID = 0;
                    return;
                }
                index++;
            }
            if (Game.Logic.Plunder.Instance.m_PlunderInfo.m_bContainOther)
            {
                if (Game.Logic.Plunder.Instance.m_PlunderInfo.m_oOtherPlunderData.m_qwUniqueID == m_DestUniqueID)
                {
                    m_iCurrentIndex = index;
                    m_DestUniqueID = 0;
                    return;
                }
                index++;
            }

            if (Game.Logic.Plunder.Instance.m_PlunderInfo.m_bContainDefend)
            {
                if (Game.Logic.Plunder.Instance.m_PlunderInfo.m_oDefendPlunderData.m_qwUniqueID == m_DestUniqueID)
                {
                    m_iCurrentIndex = index;
                    m_DestUniqueID = 0;
                    return;
                }
                index++;
            }
            m_DestUniqueID = 0;
        }
    }
}
