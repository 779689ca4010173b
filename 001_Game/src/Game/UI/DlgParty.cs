/*
 * Drives the team browser, which lays the shared world team list out one page at a time across the
 * fixed rows of a list widget and tracks the current page and the page count. OnDisplay and OnShow
 * enable the refresh and create buttons from the flag last passed to OnDisplay, then draw the
 * first page, and the arrow buttons move the page and redraw it. Refresh sends a team search,
 * filtered by what SetSearchTeamCondition stored, and stamps the refresh time on Team. Each filled
 * row keeps its TeamInfo as Data, which the per-row join handlers read back to request joining and
 * to preset the team's dungeon in DlgPartySetting.
 */
using client.protocol;
using Game;
using Game.Data;
using Game.UI.UICommon;
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
    public class DlgParty : DlgBase<DlgParty, DlgPartyBehaviour>
    {
        /// <summary>
        /// This is the search filter. When all three values are -1 there is no filter, and the
        /// search request leaves its index fields unset.
        /// </summary>
        private int m_CurrentChapter = -1;
        private int m_CurrentLevel = -1;
        private int m_CurrentDifficulty = -1;
        public bool m_InEctypeShortCut;

        /// <summary>
        /// The page is counted from zero, and the page label shows it plus one.
        /// </summary>
        private int m_nCurrentPage;
        private int m_nTotalPageCount;

        /// <summary>
        /// This holds the last value passed to OnDisplay, and OnShow reads it to decide whether
        /// refresh and create are clickable.
        /// </summary>
        private bool m_EnableButton = false;

        public override string fileName
        {
            get
            {
                return "DlgParty.UI";
            }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; it gets the four the join buttons serve,
            // each with its join button.
            for (int i = uiBehaviour.m_List_Team.Count; i < 4; i++) uiBehaviour.m_List_Team.AddListItem().GetUIObject("Button_Join");
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_Button_Refresh.RegisterClickEventHandler(OnClickRefreshTeam);
            uiBehaviour.m_Button_Create.RegisterClickEventHandler(OnClickCreateTeam);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnClickPrevPage);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnClickNextPage);
        }

        /// <summary>
        /// When the dialog is already prepared and the flag is true, the list refreshes in place.
        /// Otherwise the dialog is only made visible, and the button state is left to OnShow, which
        /// reads m_EnableButton.
        /// </summary>
        public void OnDisplay(bool bEnableButton)
        {
            m_EnableButton = bEnableButton;
            if (this.Prepared && m_EnableButton)
            {
                uiBehaviour.m_Button_Refresh.SetEnable(true);
                uiBehaviour.m_Button_Create.SetEnable(true);
                RefreshTeamList(true);
            }
            else
            {
                SetVisible(true);
            }
        }

        protected override void OnShow()
        {
            if (m_EnableButton)
            {
                uiBehaviour.m_Button_Refresh.SetEnable(true);
                uiBehaviour.m_Button_Create.SetEnable(true);
            }
            else
            {
                uiBehaviour.m_Button_Refresh.SetEnable(false);
                uiBehaviour.m_Button_Create.SetEnable(false);
            }
            RefreshTeamList(true);
        }

        private bool OnClickClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        private bool OnClickRefreshTeam(IXUIButton iXUIButton)
        {
            // When Team's CanReFresh refuses, the click is dropped without sending anything.
            if (!Team.Instnace.CanReFresh())
            {
                return true;
            }
            PtcC2GReq_SearchTeam protocal = new PtcC2GReq_SearchTeam();
            // If any one field is set, all three are sent, so a field still at -1 is cast to byte
            // 255.
            if (m_CurrentChapter != -1 || m_CurrentLevel != -1 || m_CurrentDifficulty != -1)
            {
                protocal.m_btChapterIndex = (byte)m_CurrentChapter;
                protocal.m_btStageIndex = (byte)m_CurrentLevel;
                protocal.m_btDiffIndex = (byte)m_CurrentDifficulty;
            }
            Client.Instance.Network.Send(protocal);
            Team.Instnace.m_LastReFreshTime = Time.time;
            return true;
        }

        private bool OnClickCreateTeam(IXUIButton iXUIButton)
        {
            // Create sends the dungeon-entry check and opens the party-setting dialog right away,
            // without waiting for a reply.
            PtcC2GReq_TeamCanEnterEctype protocal = new PtcC2GReq_TeamCanEnterEctype();
            Client.Instance.Network.Send(protocal);

            DlgPartySetting.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// Pass -1 for all three values to clear the filter.
        /// </summary>
        public void SetSearchTeamCondition(int chapter, int level, int difficulty)
        {
            m_CurrentChapter = chapter;
            m_CurrentLevel = level;
            m_CurrentDifficulty = difficulty;
        }

        /// <summary>
        /// bFirstPage is true when showing or refreshing, which jumps to page 0. It is false for
        /// the arrow buttons, which have already moved m_nCurrentPage.
        /// </summary>
        public void RefreshTeamList(bool bFirstPage)
        {
            if (bFirstPage)
            {
                m_nCurrentPage = 0;
            }

            int nTeamCount = GetTeamCount();
            // The page count is the ceiling of teams over rows, and never less than one. With 4
            // rows and 9 teams it is 9/4 = 2, plus 1 for the remainder, giving 3 pages. With 0
            // teams it is forced to 1, so the label reads 1/1.
            m_nTotalPageCount = nTeamCount / uiBehaviour.m_List_Team.Count;
            if ((nTeamCount % uiBehaviour.m_List_Team.Count) != 0)
            {
                ++m_nTotalPageCount;
            }
            if (m_nTotalPageCount == 0)
            {
                m_nTotalPageCount = 1;
            }
            if (m_nCurrentPage >= m_nTotalPageCount)
            {
                m_nCurrentPage = 0;
            }

            for (int i = 0; i < uiBehaviour.m_List_Team.Count; i++)
            {
                IXUIListItem xListItem = uiBehaviour.m_List_Team.GetItemByIndex(i); // 获取列表项 
                // Row i on page p shows team p × rows + i. For example, with 4 rows, row 2 on page
                // 1 shows team 6.
                int nTeamIndex = uiBehaviour.m_List_Team.Count * m_nCurrentPage + i;
                if (nTeamIndex < nTeamCount)
                {
                    if (!xListItem.IsVisible())
                    {
                        xListItem.SetVisible(true);
                    }

                    TeamInfo teamInfo = GetValidTeam(nTeamIndex);
                    string leaderName = string.Empty;
                    Define.GetStringFromOctets(teamInfo.m_strname, ref leaderName);
                    // 设置列表项属性  
                    xListItem.SetText("Label_ledear_T", leaderName);

                    // Stage index 0 marks a team with no set target, so both labels show the free
                    // text.
                    if (teamInfo.m_btStageIndex == 0)
                    {
                        xListItem.SetText("Label_Difficulty_T", LocalString.Instance.Get("LocalName_TeamSearch_Free"));
                        xListItem.SetText("Label_Room_T", LocalString.Instance.Get("LocalName_TeamSearch_Free"));
                    }
                    else
                    {
                        // The labels are set from each entry of the team's chapter that matches
                        // both the stage and the difficulty. If nothing matches, the row keeps the
                        // text it showed before.
                        List<DataTeamselecttarget> dataList = DataTeamselecttargetManager.Instance.GetDataListByChapterIndex(teamInfo.m_btChapterIndex);
                        foreach (var data in dataList)
                        {
                            if (data.StageIndex == teamInfo.m_btStageIndex && data.DiffIndex == teamInfo.m_btDiffIndex)
                            {
                                xListItem.SetText("Label_Difficulty_T", data.DiffName);
                                xListItem.SetText("Label_Room_T", string.Format(LocalString.Instance.Get("LocalName_TeamName_Info"), data.ChapterName, data.StageName));

                            }
                        }
                    }
                    // The team is stored on the row so that this row's join handler can read it
                    // back.
                    xListItem.Data = teamInfo;

                    if (xListItem.Buttons.Count > 0)
                    {
                        // Only rows 0 to 3 get a join handler. Each handler is tied to a fixed row
                        // index because the callback receives only the button.
                        switch (i)
                        {
                            case 0:
                                {
                                    xListItem.Buttons[0].RegisterClickEventHandler(OnClickJoinTeam0);
                                }
                                break;
                            case 1:
                                {
                                    xListItem.Buttons[0].RegisterClickEventHandler(OnClickJoinTeam1);
                                }
                                break;
                            case 2:
                                {
                                    xListItem.Buttons[0].RegisterClickEventHandler(OnClickJoinTeam2);
                                }
                                break;
                            case 3:
                                {
                                    xListItem.Buttons[0].RegisterClickEventHandler(OnClickJoinTeam3);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // Rows past the last team are hidden and emptied.
                    if (xListItem.IsVisible())
                    {
                        xListItem.SetVisible(false);
                    }
                    xListItem.Clear();
                }
            }

            uiBehaviour.m_Label_Num.SetText(string.Format("{0}/{1}", m_nCurrentPage + 1, m_nTotalPageCount));
        }

        private bool OnClickPrevPage(IXUIButton iXUIButton)
        {
            // The page stays within 0 to total - 1, and redrawing with false keeps the new page
            // instead of resetting it.
            if (m_nCurrentPage > 0)
            {
                --m_nCurrentPage;
                RefreshTeamList(false);
            }
            return true;
        }

        private bool OnClickNextPage(IXUIButton iXUIButton)
        {
            if (m_nCurrentPage < m_nTotalPageCount - 1)
            {
                ++m_nCurrentPage;
                RefreshTeamList(false);
            }
            return true;
        }

        /// <summary>
        /// Only entries that are non-null and have a nonzero team ID are counted. This count, not
        /// the list length, sets the page count and which rows are filled.
        /// </summary>
        private int GetTeamCount()
        {
            int count = 0;
            foreach (TeamInfo info in Team.Instnace.m_WorldTeamList)
            {
                if (info != null && info.m_wTeamID != 0)
                {
                    count++;
                }
            }
            return count;
        }

        private TeamInfo GetValidTeam(int nValidIndex)
        {
            int count = 0;
            foreach (TeamInfo info in Team.Instnace.m_WorldTeamList)
            {
                if (info != null && info.m_wTeamID != 0)
                {
                    if (count == nValidIndex)
                    {
                        return info;
                    }
                    count++;
                }
            }
            return null;
        }

        /// <summary>
        /// This joins whatever team RefreshTeamList last stored in row 0.
        /// </summary>
        private bool OnClickJoinTeam0(IXUIButton iXUIButton)
        {
            IXUIListItem xListItem = uiBehaviour.m_List_Team.GetItemByIndex(0);
            TeamInfo teamInfo = xListItem.Data as TeamInfo;
            RequestJoinTeam(teamInfo);
            return true;
        }

        private bool OnClickJoinTeam1(IXUIButton iXUIButton)
        {
            IXUIListItem xListItem = uiBehaviour.m_List_Team.GetItemByIndex(1);
            TeamInfo teamInfo = xListItem.Data as TeamInfo;
            RequestJoinTeam(teamInfo);
            return true;
        }

        private bool OnClickJoinTeam2(IXUIButton iXUIButton)
        {
            IXUIListItem xListItem = uiBehaviour.m_List_Team.GetItemByIndex(2);
            TeamInfo teamInfo = xListItem.Data as TeamInfo;
            RequestJoinTeam(teamInfo);
            return true;
        }

        private bool OnClickJoinTeam3(IXUIButton iXUIButton)
        {
            IXUIListItem xListItem = uiBehaviour.m_List_Team.GetItemByIndex(3);
            TeamInfo teamInfo = xListItem.Data as TeamInfo;
            RequestJoinTeam(teamInfo);
            return true;
        }

        /// <summary>
        /// A row with no team data sends nothing. After the join request, the team's chapter, stage
        /// and difficulty are copied into DlgPartySetting's selected indices.
        /// </summary>
        private void RequestJoinTeam(TeamInfo teamInfo)
        {
            if (teamInfo != null)
            {
                Team.Instnace.ReqJoinTeam(teamInfo.m_wTeamID);
                //选择该副本
                DlgPartySetting.singleton.m_iChapterIndex = teamInfo.m_btChapterIndex;
                DlgPartySetting.singleton.m_iStageIndex = teamInfo.m_btStageIndex;
                DlgPartySetting.singleton.m_iDiffIndex = teamInfo.m_btDiffIndex;
            }
        }
    }
}
