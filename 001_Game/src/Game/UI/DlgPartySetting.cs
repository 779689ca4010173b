/*
 * Collects a team target (chapter, stage and difficulty indices, where -1 means not chosen) and
 * creates a team from it. OnShow clears the three indices, then seeds them from whichever source
 * applies: the ectype shortcut, a visible activity confirm box, or a visible relic treasure
 * dialog. Later sources overwrite earlier ones. The chapter and stage buttons open the picker
 * dialogs with TeamSelectData. SetChapterInfo, SetStageInfo and SetDiffInfo store a choice and
 * fill the lower levels with defaults taken from that set. RefreshEctypeList must run before the
 * pickers can show anything, because it is the only place that fills TeamSelectData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgPartySetting : DlgBase<DlgPartySetting, DlgPartySettingBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgPartySetting.UI";
            }
        }

        /// <summary>
        /// -1 marks an index as unset. OnShow resets all three on every show, and OnClickCreateTeam
        /// turns any that are still -1 into 0.
        /// </summary>
        public int m_iChapterIndex = -1;
        public int m_iStageIndex = -1;
        public int m_iDiffIndex = -1;

        /// <summary>
        /// Built only by RefreshEctypeList and emptied by Reset. Entries that compare equal are
        /// stored once.
        /// </summary>
        HashSet<DataTeamselecttarget> TeamSelectData = new HashSet<DataTeamselecttarget>();

        public override void Init()
        {
               
        }

        public override void Reset()
        {
            TeamSelectData.Clear();
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_Button_Chapter.RegisterClickEventHandler(OnClickChooseChapter);
            uiBehaviour.m_Button_Room.RegisterClickEventHandler(OnClickChooseStage);
            uiBehaviour.m_Button_Difficulty.RegisterClickEventHandler(OnClickChooseDifficulty);
            uiBehaviour.m_Button_Create.RegisterClickEventHandler(OnClickCreateTeam);
        }

        /// <summary>
        /// Order matters here: if both the activity confirm box and the relic treasure dialog are
        /// visible with data, the relic dialog's values win.
        /// </summary>
        protected override void OnShow()
        {
            m_iChapterIndex = -1;
            m_iStageIndex = -1;
            m_iDiffIndex = -1;
            //活动短链接
            if(DlgParty.singleton.m_InEctypeShortCut)
            {
                m_iChapterIndex = DlgEctypeWorld.singleton.m_EctypeChapter;
                m_iStageIndex = DlgEctypeWorld.singleton.m_SelectedLevel;
                m_iDiffIndex = DlgEctypeWorld.singleton.m_EctypeDifficulty;
            }
            // If the box is visible but its m_DataEctype is null, the values from the steps above
            // stay as they are.
            if (DlgActivityConfirmBox.singleton.IsVisible())
            {
                if (DlgActivityConfirmBox.singleton.m_DataEctype != null)
                {
                    m_iChapterIndex = DlgActivityConfirmBox.singleton.m_DataEctype.Chapter;
                    m_iStageIndex = DlgActivityConfirmBox.singleton.m_DataEctype.SelectUIID;
                    m_iDiffIndex = DlgActivityConfirmBox.singleton.m_DataEctype.Mode;
                }
            }

            if (DlgRelicSeekTreasure.singleton.IsVisible())
            {
                if (DlgRelicSeekTreasure.singleton.m_DataEctype != null)
                {
                    m_iChapterIndex = DlgRelicSeekTreasure.singleton.m_DataEctype.Chapter;
                    m_iStageIndex = DlgRelicSeekTreasure.singleton.m_DataEctype.SelectUIID;
                    m_iDiffIndex = DlgRelicSeekTreasure.singleton.m_DataEctype.Mode;
                }
            }

            Refresh();
        }

        /// <summary>
        /// Captions change only when all three indices are set and a matching target exists. For
        /// (2, -1, 1) nothing is updated and the buttons keep their previous captions.
        /// </summary>
        protected override void RefreshImplement()
        {
            if (m_iChapterIndex != -1 && m_iStageIndex != -1 && m_iDiffIndex != -1)
            {
                var stdEctype = TeamSelectTargetManager.Instance.GetTeamSelectTarget(m_iChapterIndex, m_iStageIndex, m_iDiffIndex);
                if (stdEctype != null)
                {
                    uiBehaviour.m_Button_Chapter.SetCaption(stdEctype.ChapterName);
                    uiBehaviour.m_Button_Room.SetCaption(stdEctype.StageName);
                    uiBehaviour.m_Button_Difficulty.SetCaption(stdEctype.DiffName);
                }
            }
        }

        public bool OnClickClose(IXUIButton iXUIButton)
        {
            this.SetVisible(false);
            return true;
        }

        public bool OnClickChooseChapter(IXUIButton iXUIButton)
        {
             DlgPartySetting_1.singleton.SetTeamSelectTarget(TeamSelectData);
            DlgPartySetting_1.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// Stage and difficulty default to the first entry in TeamSelectData for this chapter. For
        /// entries (3,5,1) and (3,6,2), choosing chapter 3 gives stage 5 and difficulty 1 if
        /// (3,5,1) is enumerated first. If no entry matches, stage and difficulty keep their
        /// earlier values.
        /// </summary>
        public void SetChapterInfo(int chapterIndex, string chapterName)
        {
            m_iChapterIndex = chapterIndex;
            uiBehaviour.m_Button_Chapter.SetCaption(chapterName);

            foreach (var team in TeamSelectData)
            {
                if (team.ChapterIndex == m_iChapterIndex )
                {
                    m_iStageIndex = team.StageIndex;
                    uiBehaviour.m_Button_Room.SetCaption(team.StageName);
                    m_iDiffIndex = team.DiffIndex;
                    uiBehaviour.m_Button_Difficulty.SetCaption(team.DiffName);
                    break;
                }
            }
        }

        /// <summary>
        /// With no chapter chosen, this shows a notice, returns false and does not open the stage
        /// picker.
        /// </summary>
        public bool OnClickChooseStage(IXUIButton iXUIButton)
        {
            if (m_iChapterIndex < 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Team_ChooseChapterFirst"));
                return false;
            }

            DlgPartySetting_2.singleton.SetTeamSelectTarget(TeamSelectData);
            DlgPartySetting_2.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// Difficulty defaults to the first entry whose chapter and stage both match. Otherwise the
        /// current difficulty and its caption stay unchanged.
        /// </summary>
        public void SetStageInfo(int stageIndex, string stageName)
        {
            m_iStageIndex = stageIndex;
            uiBehaviour.m_Button_Room.SetCaption(stageName);

            foreach (var team in TeamSelectData)
            {
                if (team.ChapterIndex == m_iChapterIndex && team.StageIndex == m_iStageIndex)
                {
                    m_iDiffIndex = team.DiffIndex;
                    uiBehaviour.m_Button_Difficulty.SetCaption(team.DiffName);
                    break;
                }
            }
        }

        /// <summary>
        /// The first test catches the case where both are unset, so the user sees one combined
        /// message instead of the chapter-only one. Unlike the other pickers, the difficulty picker
        /// is not given TeamSelectData here.
        /// </summary>
        public bool OnClickChooseDifficulty(IXUIButton iXUIButton)
        {
            if (m_iChapterIndex < 0 && m_iStageIndex < 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Team_ChooseChapterStageFirst"));
                return true;
            }

            if (m_iChapterIndex < 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Team_ChooseChapterFirst"));
                return true;
            }

            if (m_iStageIndex < 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Team_ChooseStageFirst"));
                return true;
            }

            DlgPartySetting_3.singleton.SetVisible(true);

            return true;
        }

        public void SetDiffInfo(int diffIndex, string diffName)
        {
            m_iDiffIndex = diffIndex;
            uiBehaviour.m_Button_Difficulty.SetCaption(diffName);
        }

        /// <summary>
        /// Unset indices are sent as 0. For example, (-1, 4, -1) goes out as (0, 4, 0). The fields
        /// keep those zeros until the next OnShow, and GetChapterString and GetLevelString will
        /// then read them.
        /// </summary>
        public bool OnClickCreateTeam(IXUIButton iXUIButton)
        {
            if (m_iChapterIndex < 0)
            {
                m_iChapterIndex = 0;
            }

            if (m_iStageIndex < 0)
            {
                m_iStageIndex = 0;
            }

            if (m_iDiffIndex < 0)
            {
                m_iDiffIndex = 0;
            }

            Team.Instnace.CreateTeam(m_iChapterIndex, m_iStageIndex, m_iDiffIndex);

            return true;
        }

        /// <summary>
        /// Entries from every ectype id are gathered, skipping ids that have no list, then sorted
        /// by chapter and copied into the set. An empty id list leaves the set empty.
        /// </summary>
        public void RefreshEctypeList(List<UInt16> ectypeid)
        {
            TeamSelectData.Clear();
            List<DataTeamselecttarget> data = new List<DataTeamselecttarget>();
            foreach (var ectype in ectypeid)
            {
                List<DataTeamselecttarget> listdele = DataTeamselecttargetManager.Instance.GetDataListByEctypeID(ectype);
                if (listdele != null)
                {
                    foreach (var dele in listdele)
                    {
                        data.Add(dele);
                    } 
                }
            }

            // List.Sort is not stable, so entries that share a chapter index may come out in any
            // relative order.
            data.Sort(ChapterCompare);
            foreach (var d in data)
            {
                TeamSelectData.Add(d);
            }
        }

        /// <summary>
        /// The stage-0 test comes first, so stage 0 always gives the free label whatever the
        /// chapter is. If no target matches, the result is empty, even for chapter 0. Chapter 0
        /// with a matching target gives the campaign label. Otherwise the result is the first
        /// matching entry's chapter name.
        /// </summary>
        public string GetChapterString()
        {
            if (m_iStageIndex == 0)
            {
                return LocalString.Instance.Get("LocalName_TeamSearch_Free");
            }

            List<DataTeamselecttarget> teamDataList = TeamSelectTargetManager.Instance.GetTeamSelectTarget(m_iChapterIndex, m_iStageIndex);

            if (teamDataList == null || teamDataList.Count == 0)
            {
                return string.Empty;
            }

            if (m_iChapterIndex == 0)
            {
                return LocalString.Instance.Get("LocalName_TeamSearch_Campaign");
            }
            return teamDataList[0].ChapterName;

        }

        /// <summary>
        /// Same lookup as GetChapterString, but it returns the first matching entry's stage name,
        /// and chapter 0 gets no special label.
        /// </summary>
        public string GetLevelString()
        {
            if (m_iStageIndex == 0)
            {
                return LocalString.Instance.Get("LocalName_TeamSearch_Free");
            }
            List<DataTeamselecttarget> teamDataList = TeamSelectTargetManager.Instance.GetTeamSelectTarget(m_iChapterIndex, m_iStageIndex);

            if (teamDataList == null || teamDataList.Count == 0)
            {
                return string.Empty;
            }

            return teamDataList[0].StageName;

        }

        /// <summary>
        /// Orders entries by ascending ChapterIndex only; entries with equal chapters compare as 0.
        /// </summary>
        int ChapterCompare(DataTeamselecttarget lhs, DataTeamselecttarget rhs)
        {
            if (lhs.ChapterIndex == rhs.ChapterIndex)
                return 0;

            if (lhs.ChapterIndex < rhs.ChapterIndex)
                return -1;

            if (lhs.ChapterIndex > rhs.ChapterIndex)
                return 1;

            return 0;
        }
    }
}
