/*
 * Shows dungeon chapters on a carousel of three panels, each listing six stages, and turns a stage
 * click into the entry dialog. Server chapter replies come in through
 * UpdateCachedEctypeChapterInfo. It keeps a copy of each reply and builds an EctypeWorldItemInfo
 * whose 3×6 grids are indexed [difficulty, stage], and all lookups and rendering read those grids.
 * EctypeGroupIdx maps each slot (left, middle, right) to one of the physical panels 0–2, and slot
 * i shows chapter MiddleEctypeIndex + i - 1. Init must run before OnShow, because OnShow places
 * panels at the x positions Init records. Update then polls the middle panel's x every frame to
 * pick which chapter's stars and chest are shown.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game.UI
{
    /// <summary>
    /// The window holds its chapter caches for its whole life; only Reset clears them, after which
    /// every chapter must be sent again by the server.
    /// </summary>
    public class DlgEctypeWorld : DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>
    {
        /// <summary>
        /// A one-shot flag: when set, the next render of the task-marked stage hides its marker and
        /// then clears the flag, so the marker shows again on the render after that.
        /// </summary>
        public bool HideTaskSprite
        {
            get;
            set;
        }

        public override string fileName
        {
            get { return "DlgEctypeWorld.UI"; }
        }

        // Use this for initialization
        public override void Init()
        {
            // The three panels must be laid out left to right at startup, because their positions
            // here define the carousel geometry.
            m_ChaperGroup[0] = uiBehaviour.m_Ectype01;
            m_ChaperGroup[1] = uiBehaviour.m_Ectype02;
            m_ChaperGroup[2] = uiBehaviour.m_Ectype03;
            
            // Panel spacing and the centre line both come from the starting layout. For example,
            // panels at x -2, 0 and 2 give oneColWidth 2 and middlePivotX 0, and Update measures
            // drag against these two values.
            oneColWidth = m_ChaperGroup[1].gameObject.transform.position.x - m_ChaperGroup[0].gameObject.transform.position.x;
            middlePivotX = m_ChaperGroup[1].gameObject.transform.position.x;
            ChaperGroupInitPosX[0] = m_ChaperGroup[0].gameObject.transform.position.x;
            ChaperGroupInitPosX[1] = m_ChaperGroup[1].gameObject.transform.position.x;
            ChaperGroupInitPosX[2] = m_ChaperGroup[2].gameObject.transform.position.x;

            // The chest starts hidden; Update reveals it only for a chapter whose award is
            // claimable and not yet taken.
            uiBehaviour.m_Checkbox_Box.bChecked = false;
            uiBehaviour.m_baoxiang.SetVisible(false);
            uiBehaviour.m_Ectype01.SetVisible(true);
            uiBehaviour.m_Ectype02.SetVisible(true);
            uiBehaviour.m_Ectype03.SetVisible(true);
            uiBehaviour.m_Button_Right.SetVisible(true);
            uiBehaviour.m_Button_Left.SetVisible(true);
        }

        /// <summary>
        /// The slot mapping {2,0,1} is the one OnShow picks for MiddleEctypeIndex 1 (1 % 3 == 1),
        /// so defaults and layout agree.
        /// </summary>
        public override void Reset()
        {
            DefaultOpenLevelEntryEctypeID = 0;

            MiddleEctypeIndex = 1;
            m_ShowUIChapter = 1;
            EctypeGroupIdx[0] = 2;
            EctypeGroupIdx[1] = 0;
            EctypeGroupIdx[2] = 1;


            // Both caches are cleared together because UpdateEctypeWorldItemInfo only fills
            // chapters that already have an entry in the second one.
            m_CachedEctypeChapterInfo.Clear();
            m_CachedEctypeWorldItemInfo.Clear();
        }

        public override void RegisterEvent()
        {
            // All three stage lists share one click handler, which tells them apart by the clicked
            // item's parent list.
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonCloseClick);
            uiBehaviour.m_List_Pass01.RegisterListOnClickEventHandler(OnButtonPassClick);
            uiBehaviour.m_List_Pass02.RegisterListOnClickEventHandler(OnButtonPassClick);
            uiBehaviour.m_List_Pass03.RegisterListOnClickEventHandler(OnButtonPassClick);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnButtonLeftClick);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnButtonRightClick);
            uiBehaviour.m_Checkbox_Box.RegisterOnClickEventHandler(OnCheckboxChapterAwardClick);
        }

        /// <summary>
        /// Panels are fetched again here because SetVisible(false) drops the references.
        /// </summary>
        protected override void OnShow()
        {
            m_ChaperGroup[0] = uiBehaviour.m_Ectype01;
            m_ChaperGroup[1] = uiBehaviour.m_Ectype02;
            m_ChaperGroup[2] = uiBehaviour.m_Ectype03;
            m_ShowUIChapterChanged = false;
            m_ShowUIChapter = MiddleEctypeIndex;

            // The layout is chosen so that chapter c always sits on physical panel (c - 1) mod 3.
            // With middle chapter 1 the slots hold chapters 0, 1 and 2 on panels 2, 0 and 1, and
            // Ectype01 is placed at the centre x. OnButtonPassClick relies on this same mapping to
            // recover the chapter.
            if (MiddleEctypeIndex % MAX_ECTYPEGROUP_NUM == 1)
            {
                EctypeGroupIdx[0] = 2;
                EctypeGroupIdx[1] = 0;
                EctypeGroupIdx[2] = 1;
                uiBehaviour.m_Ectype01.gameObject.transform.position = new UnityEngine.Vector3(ChaperGroupInitPosX[1], uiBehaviour.m_Ectype01.gameObject.transform.position.y, uiBehaviour.m_Ectype01.gameObject.transform.position.z);
                uiBehaviour.m_Ectype02.gameObject.transform.position = new UnityEngine.Vector3(ChaperGroupInitPosX[2], uiBehaviour.m_Ectype02.gameObject.transform.position.y, uiBehaviour.m_Ectype02.gameObject.transform.position.z);
                uiBehaviour.m_Ectype03.gameObject.transform.position = new UnityEngine.Vector3(ChaperGroupInitPosX[0], uiBehaviour.m_Ectype03.gameObject.transform.position.y, uiBehaviour.m_Ectype03.gameObject.transform.position.z);
            }
            else if (MiddleEctypeIndex % MAX_ECTYPEGROUP_NUM == 2)
            {
                EctypeGroupIdx[0] = 0;
                EctypeGroupIdx[1] = 1;
                EctypeGroupIdx[2] = 2;
                uiBehaviour.m_Ectype01.gameObject.transform.position = new UnityEngine.Vector3(ChaperGroupInitPosX[0], uiBehaviour.m_Ectype01.gameObject.transform.position.y, uiBehaviour.m_Ectype01.gameObject.transform.position.z);
                uiBehaviour.m_Ectype02.gameObject.transform.position = new UnityEngine.Vector3(ChaperGroupInitPosX[1], uiBehaviour.m_Ectype02.gameObject.transform.position.y, uiBehaviour.m_Ectype02.gameObject.transform.position.z);
                uiBehaviour.m_Ectype03.gameObject.transform.position = new UnityEngine.Vector3(ChaperGroupInitPosX[2], uiBehaviour.m_Ectype03.gameObject.transform.position.y, uiBehaviour.m_Ectype03.gameObject.transform.position.z);
            }
            else
            {
                EctypeGroupIdx[0] = 1;
                EctypeGroupIdx[1] = 2;
                EctypeGroupIdx[2] = 0;
                uiBehaviour.m_Ectype01.gameObject.transform.position = new UnityEngine.Vector3(ChaperGroupInitPosX[2], uiBehaviour.m_Ectype01.gameObject.transform.position.y, uiBehaviour.m_Ectype01.gameObject.transform.position.z);
                uiBehaviour.m_Ectype02.gameObject.transform.position = new UnityEngine.Vector3(ChaperGroupInitPosX[0], uiBehaviour.m_Ectype02.gameObject.transform.position.y, uiBehaviour.m_Ectype02.gameObject.transform.position.z);
                uiBehaviour.m_Ectype03.gameObject.transform.position = new UnityEngine.Vector3(ChaperGroupInitPosX[1], uiBehaviour.m_Ectype03.gameObject.transform.position.y, uiBehaviour.m_Ectype03.gameObject.transform.position.z);
            }
            
            Refresh();
        }

        /// <summary>
        /// For each slot i, the list of panel EctypeGroupIdx[i] is drawn with chapter
        /// MiddleEctypeIndex + i - 1, and panels outside 1..TopChapterID are hidden. For example,
        /// with middle chapter 1 and TopChapterID 5, the left slot (chapter 0) is hidden and the
        /// other two show chapters 1 and 2. Setting the changed flag makes the next Update redraw
        /// the header.
        /// </summary>
        protected override void RefreshImplement()
        {
            m_ShowUIChapterChanged = true;
            UICommon.IXUIList ctrl_temp = null;
            for (int i = 0; i < MAX_ECTYPEGROUP_NUM; i++)
            {
                if (EctypeGroupIdx[i] == 0)
                {
                    ctrl_temp = uiBehaviour.m_List_Pass01;
                }
                else if (EctypeGroupIdx[i] == 1)
                {
                    ctrl_temp = uiBehaviour.m_List_Pass02;
                }
                else if (EctypeGroupIdx[i] == 2)
                {
                    ctrl_temp = uiBehaviour.m_List_Pass03;
                }
                UICommon.IXUIGroup ctrl_temp_group = m_ChaperGroup[EctypeGroupIdx[i]];
                if (ctrl_temp_group != null)
                {
                    int idx = MiddleEctypeIndex + i - 1;
                    if (idx < 1 || idx > PlayerRole.Instance.TopChapterID)
                    {
                        ctrl_temp_group.SetVisible(false);
                    }
                    else
                    {
                        ctrl_temp_group.SetVisible(true);
                        RefreshOneEctypeInfo(ctrl_temp, idx);
                        // A pending default stage opens after the first visible panel is drawn,
                        // and is cleared right away so it opens only once per request.
                        if (DefaultOpenLevelEntryEctypeID != 0)
                        {
                            OpenEctypeEntryQuick(DefaultOpenLevelEntryEctypeID);
                            DefaultOpenLevelEntryEctypeID = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches between the claimable checkbox and the opened-chest sprite. It does nothing
        /// until the window is Prepared.
        /// </summary>
        public void RefreshChapterAwardGot(bool getAward)
        {
            if (Prepared == false)
                return;

            if (getAward)
            {
                uiBehaviour.m_Checkbox_Box.SetVisible(false);
                uiBehaviour.m_Sprite_Open.SetVisible(true);
            }
            else
            {
                uiBehaviour.m_Checkbox_Box.SetVisible(true);
                uiBehaviour.m_Sprite_Open.SetVisible(false);
            }
        }

        #region UIEvent

        /// <summary>
        /// Clicks within 0.5 s of the last close that ran are swallowed. m_fClickTime starts at 0,
        /// so the window is measured from app start.
        /// </summary>
        private bool OnButtonCloseClick(UICommon.IXUIButton uiButton)
        {
            if ((Time.realtimeSinceStartup - m_fClickTime) < 0.5f)
            {
                return true;
            }
            SetVisible(false);
            // After a map change the close tears down the dungeon: it removes players and
            // characters, sends a leave request marked as finished, and returns to the main UI
            // group. Otherwise it asks the server for the max chapter and clears two Ectype flags.
            // Both paths reset EctypeId to 0.
            if (PlayerRole.Instance.m_ChangedMap)
            {
                Logic.Ectype.Instance.ClearAllPlayer();
                CharacterManager.Instance.RemoveAll();
                Common.Singleton<Data.Local>.singleton.EctypeId = 0;
                
                client.protocol.PtcC2GReq_LeaveEctype msg = new client.protocol.PtcC2GReq_LeaveEctype();
                msg.m_bEctypeNotFinish = false;
                Client.Instance.Network.Send(msg);
                Common.Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Main);
            }
            else 
            {
                Common.Singleton<Data.Local>.singleton.EctypeId = 0;

                client.protocol.PtcC2GReq_MaxChapterID msg = new client.protocol.PtcC2GReq_MaxChapterID();
                Client.Instance.Network.Send(msg);
                Logic.Ectype.Instance.CanShowDrawAwardCardDlg = false;
                Logic.Ectype.Instance.IsUnlimitDevil.UnlimitDevil = false;
            }
            // The timestamp is taken only when a close actually ran, so swallowed clicks do not
            // extend the window.
            m_fClickTime = Time.realtimeSinceStartup;
            return true;
        }

        /// <summary>
        /// Only requests the previous chapter from the server and changes nothing locally. Chapter
        /// 1 is the lower bound.
        /// </summary>
        private bool OnButtonLeftClick(UICommon.IXUIButton uiButton)
        {
            if (m_EctypeChapter <= 1)
            {
                return true;
            }
            client.protocol.PtcC2GReq_EnterEctypeWorld enter = new client.protocol.PtcC2GReq_EnterEctypeWorld();
            enter.m_wChapterID = (ushort)(m_EctypeChapter - 1);
            Client.Instance.Network.Send(enter);
            return true;
        }

        /// <summary>
        /// There is no upper bound here; Update hides this button when the static data has no
        /// entries for the chapter after the one shown.
        /// </summary>
        private bool OnButtonRightClick(UICommon.IXUIButton uiButton)
        {
            client.protocol.PtcC2GReq_EnterEctypeWorld enter = new client.protocol.PtcC2GReq_EnterEctypeWorld();
            enter.m_wChapterID = (ushort)(m_EctypeChapter + 1);
            Client.Instance.Network.Send(enter);
            return true;
        }

        /// <summary>
        /// Resolves the clicked stage to a chapter and stage, checks the lock and the player level,
        /// then picks which difficulty entry to open in DlgEctypeEntry. If nothing opens, a flytext
        /// error is shown.
        /// </summary>
        private bool OnButtonPassClick(UICommon.IXUIListItem uiListItem)
        {
            ResetChapterLevelInfo();
            m_SelectedLevel = uiListItem.Index;
            int temp_chapter = 0;
            // This uses the same (c - 1) mod 3 panel mapping as OnShow. For example, with middle
            // chapter 4 (4 % 3 == 1), Pass01 gives 4, Pass02 gives 5 and Pass03 gives 3. If no
            // list matches, temp_chapter stays 0.
            if (MiddleEctypeIndex % MAX_ECTYPEGROUP_NUM == 1)
            {
                if (uiListItem.parent == uiBehaviour.m_List_Pass01)
                {
                    temp_chapter = MiddleEctypeIndex;
                }
                else if (uiListItem.parent == uiBehaviour.m_List_Pass02)
                {
                    temp_chapter = MiddleEctypeIndex + 1;
                }
                else if (uiListItem.parent == uiBehaviour.m_List_Pass03)
                {
                    temp_chapter = MiddleEctypeIndex - 1;
                }
            }
            else if (MiddleEctypeIndex % MAX_ECTYPEGROUP_NUM == 2)
            {
                if (uiListItem.parent == uiBehaviour.m_List_Pass01)
                {
                    temp_chapter = MiddleEctypeIndex - 1;
                }
                else if (uiListItem.parent == uiBehaviour.m_List_Pass02)
                {
                    temp_chapter = MiddleEctypeIndex;
                }
                else if (uiListItem.parent == uiBehaviour.m_List_Pass03)
                {
                    temp_chapter = MiddleEctypeIndex + 1;
                }
            }
            else if (MiddleEctypeIndex % MAX_ECTYPEGROUP_NUM == 0)
            {
                if (uiListItem.parent == uiBehaviour.m_List_Pass01)
                {
                    temp_chapter = MiddleEctypeIndex + 1;
                }
                else if (uiListItem.parent == uiBehaviour.m_List_Pass02)
                {
                    temp_chapter = MiddleEctypeIndex - 1;
                }
                else if (uiListItem.parent == uiBehaviour.m_List_Pass03)
                {
                    temp_chapter = MiddleEctypeIndex;
                }
            }

            // Everything after this reads m_EctypeChapter, which now equals temp_chapter, so both
            // index the same cache entry.
            SetEctypeChapter(temp_chapter);

            //CN策划需求,关卡如果根据需求已锁住,进入后提示无此关卡
            if (!m_CachedEctypeWorldItemInfo.ContainsKey(temp_chapter)
                || !m_CachedEctypeWorldItemInfo[temp_chapter].m_LevelUnlock[(int)DataEctype.DiffMode.DM_NORMAL, m_SelectedLevel])
            {
                // Reached when the chapter is not cached or the stage is locked at normal
                // difficulty. The chapter has already been set, but no dialog opens.
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorUnLock"));
                return true;
            }
            //end of 关卡锁定

            var playerLevel = PlayerRole.Instance.Level;
            // SelectUIID is 1-based, hence the + 1. bIsAble is recomputed for every entry of the
            // stage, so the last one decides unless a Mode 2 entry is met, which decides and
            // stops. For example, a level 30 player whose stage has Mode 1 for 20–40 and Mode 2
            // for 35–50 ends false. With no matching entry it also stays false.
            var bIsAble = false;
            foreach (var VARIABLE in m_CachedEctypeWorldItemInfo[m_EctypeChapter].m_DataEctypeList)
            {
                if (VARIABLE.SelectUIID != m_SelectedLevel + 1)
                {
                    continue;
                }
                bIsAble = playerLevel >= VARIABLE.LevelMin && playerLevel <= VARIABLE.LevelMax;

                if (VARIABLE.Mode == 2)
                {
                    bIsAble = playerLevel >= VARIABLE.LevelMin && playerLevel <= VARIABLE.LevelMax;
                    break;
                }
            }

            // A failed level check opens the level notice and drops the selection back to -1.
            if (!bIsAble)
            {
                DlgEctypeLevel.singleton.SetVisible(true);
                m_SelectedLevel = -1;
                return true;
            }

            // counter starts at 1 and counts the stage entries that were examined without opening
            // a dialog, which sets the error message's suffix below.
            int counter = 1;
            foreach (DataEctype ectypeData in m_CachedEctypeWorldItemInfo[m_EctypeChapter].m_DataEctypeList)
            {
                if (ectypeData.SelectUIID == m_SelectedLevel + 1)
                {
                    ++counter;

                    int iEctypeID = ectypeData.EctypeID;
                    List<int> difflist = GetEctypeLevelDifficulty(m_EctypeChapter, m_SelectedLevel);
                    // Opens this entry when every difficulty the stage offers (normal,
                    // normal+hard, or all three) has stars, or when this entry's own difficulty
                    // (row Mode - 1) has none. For example, if normal and hard are offered and
                    // only normal is starred, the Mode 1 entry fails and the Mode 2 entry passes,
                    // so the first uncleared difficulty in list order wins.
                    if ((difflist.Contains((int)DataEctype.DiffMode.DM_NORMAL) && difflist.Contains((int)DataEctype.DiffMode.DM_HARD) && difflist.Contains((int)DataEctype.DiffMode.DM_NIGHTMARE)
                        && m_CachedEctypeWorldItemInfo[temp_chapter].m_LevelStars[(int)DataEctype.DiffMode.DM_NORMAL, m_SelectedLevel] > 0
                        && m_CachedEctypeWorldItemInfo[temp_chapter].m_LevelStars[(int)DataEctype.DiffMode.DM_HARD, m_SelectedLevel] > 0
                        && m_CachedEctypeWorldItemInfo[temp_chapter].m_LevelStars[(int)DataEctype.DiffMode.DM_NIGHTMARE, m_SelectedLevel] > 0)
                        || (difflist.Contains((int)DataEctype.DiffMode.DM_NORMAL) && difflist.Contains((int)DataEctype.DiffMode.DM_HARD) && !difflist.Contains((int)DataEctype.DiffMode.DM_NIGHTMARE)
                        && m_CachedEctypeWorldItemInfo[temp_chapter].m_LevelStars[(int)DataEctype.DiffMode.DM_NORMAL, m_SelectedLevel] > 0
                        && m_CachedEctypeWorldItemInfo[temp_chapter].m_LevelStars[(int)DataEctype.DiffMode.DM_HARD, m_SelectedLevel] > 0)
                        || (difflist.Contains((int)DataEctype.DiffMode.DM_NORMAL) && !difflist.Contains((int)DataEctype.DiffMode.DM_HARD) && !difflist.Contains((int)DataEctype.DiffMode.DM_NIGHTMARE)
                        && m_CachedEctypeWorldItemInfo[temp_chapter].m_LevelStars[(int)DataEctype.DiffMode.DM_NORMAL, m_SelectedLevel] > 0)
                        || m_CachedEctypeWorldItemInfo[temp_chapter].m_LevelStars[ectypeData.Mode - 1, m_SelectedLevel] <= 0)
                    {
                        // Once nightmare is starred, the stage's entry is looked up in the
                        // nightmare chapter list and opened with NightmareOpen set. If no entry
                        // there matches, ectypeid stays 0 and the normal open below runs.
                        if (m_CachedEctypeWorldItemInfo[temp_chapter].m_LevelStars[(int)DataEctype.DiffMode.DM_NIGHTMARE, m_SelectedLevel] > 0)
                        {
                            int ectypeid = 0;
                            List<DataEctype> tempdatalist = DataEctypeManager.Instance.GetDataListByNightmareChapter(temp_chapter);
                            foreach (DataEctype tempdata in tempdatalist)
                            {
                                if (tempdata.SelectUIID == m_SelectedLevel + 1)
                                {
                                    ectypeid = tempdata.EctypeID;
                                    break;
                                }
                            }
                            if (ectypeid > 0)
                            {
                                Common.Singleton<Data.Local>.singleton.EctypeId = ectypeid;
                                Logic.Ectype.Instance.SetEctypeID(Common.Singleton<Data.Local>.singleton.EctypeId);
                                DlgEctypeEntry.singleton.NightmareOpen = true;
                                DlgEctypeEntry.singleton.SetVisible(true);
                                return true;
                            }
                        }
                        
                        // The stored difficulty is the zero-based row, Mode - 1, which
                        // GetEctypeLevelTime later uses to read attempt counts.
                        Common.Singleton<Data.Local>.singleton.EctypeId = iEctypeID;
                        m_EctypeDifficulty = ectypeData.Mode - 1;
                        Logic.Ectype.Instance.SetEctypeID(ectypeData.EctypeID);
                        DlgEctypeEntry.singleton.NightmareOpen = false;
                        DlgEctypeEntry.singleton.SetVisible(true);
                        return true;
                    }
                }
            }

            // counter is 1 plus the number of rejected entries: 1 means the stage had no entry,
            // and 2–4 give 2–4 marks. From five up, the message has no suffix.
            switch(counter)
            {
                case 1:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorInfo") + "!");
                    break;
                case 2:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorInfo") + "!!");
                    break;
                case 3:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorInfo") + "!!!");
                    break;
                case 4:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorInfo") + "!!!!");
                    break;
                default:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorInfo"));
                    break;
            }

            return true;
        }

        /// <summary>
        /// Opens the entry for a known ectype ID directly, deriving the stage (SelectUIID - 1),
        /// chapter and difficulty from static data. Unlike a click, it skips the lock and level
        /// checks. An ID with no data does nothing.
        /// </summary>
        private void OpenEctypeEntryQuick(int ectypeid)
        {
            DataEctype ectypedata = DataEctypeManager.Instance.GetDataByEctypeID(ectypeid);
            if (ectypedata != null)
            {
                ResetChapterLevelInfo();
                m_SelectedLevel = ectypedata.SelectUIID - 1;
                SetEctypeChapter(ectypedata.Chapter);
                Common.Singleton<Data.Local>.singleton.EctypeId = ectypeid;
                m_EctypeDifficulty = ectypedata.Mode - 1;
                Logic.Ectype.Instance.SetEctypeID(ectypedata.EctypeID);
                DlgEctypeEntry.singleton.NightmareOpen = false;
                DlgEctypeEntry.singleton.SetVisible(true);
            }
        }

        /// <summary>
        /// The award dialog gets the chapter Update currently treats as centred, not the chapter of
        /// the last stage click.
        /// </summary>
        private bool OnCheckboxChapterAwardClick(UICommon.IXUICheckBox iXUICheckBox)
        {
            DlgChapterAward.singleton.SetStarNum(GetChapterAwardCurrentStarNum());
            DlgChapterAward.singleton.SetChapter(m_ShowUIChapter);
            DlgChapterAward.singleton.SetVisible(true);
            return true;
        }
        #endregion
  
        public void SetEctypeDifficulty(int Difficulty)
        {
            m_EctypeDifficulty = Difficulty;
        }

        /// <summary>
        /// The grids are 3 difficulties × 6 stages. Unknown chapters and out-of-range indices are
        /// ignored with no write.
        /// </summary>
        public void SetEctypeLevelStar(int chapter, int Difficulty, int levelindex, uint stars)
        {
            if (!m_CachedEctypeWorldItemInfo.ContainsKey(chapter))
            {
                return;
            }

            if (levelindex >= 0 && levelindex < 6 && Difficulty >= 0 && Difficulty < 3)
            {
                m_CachedEctypeWorldItemInfo[chapter].m_LevelStars[Difficulty, levelindex] = stars;
            }
        }

        /// <summary>
        /// Returns 0 for an uncached chapter and for out-of-range indices, the same value as a
        /// stage with no stars.
        /// </summary>
        public uint GetEctypeLevelStar(int chapter, int Difficulty, int levelindex)
        {
            if (!m_CachedEctypeWorldItemInfo.ContainsKey(chapter))
            {
                return 0;
            }

            if (levelindex >= 0 && levelindex < 6 && Difficulty >= 0 && Difficulty < 3)
            {
                return m_CachedEctypeWorldItemInfo[chapter].m_LevelStars[Difficulty, levelindex];
            }

            return 0;
        }

        /// <summary>
        /// Returns false for an uncached chapter or out-of-range indices, so those read as locked.
        /// </summary>
        public bool GetEctypeLevelUnlock(int chapter, int Difficulty, int levelindex)
        {
            if (!m_CachedEctypeWorldItemInfo.ContainsKey(chapter))
            {
                return false;
            }

            return levelindex >= 0 && levelindex < 6 && Difficulty >= 0 && Difficulty < 3 &&
                m_CachedEctypeWorldItemInfo[chapter].m_LevelUnlock[Difficulty, levelindex];
        }

        /// <summary>
        /// Returns the first static entry whose stage and zero-based difficulty match, or 0 when
        /// there is none. Callers treat 0 as no entry.
        /// </summary>
        public int GetEctypeID(int chapter, int Difficulty, int levelindex)
        {
            if (!m_CachedEctypeWorldItemInfo.ContainsKey(chapter))
            {
                return 0;
            }

            if (levelindex >= 0 && levelindex < 6 && Difficulty >= 0 && Difficulty < 3)
            {
                foreach (DataEctype tempectype in m_CachedEctypeWorldItemInfo[chapter].m_DataEctypeList)
                {
                    if (tempectype.SelectUIID == levelindex + 1 && tempectype.Mode - 1 == Difficulty)
                    {
                        return tempectype.EctypeID;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Collects the distinct zero-based difficulties a stage offers, in list order. For
        /// example, entries with Mode 1, 1 and 2 give [0, 1]. An uncached chapter gives an empty
        /// list. The count doubles as the stage's star capacity in the header and the stage rows.
        /// </summary>
        public List<int> GetEctypeLevelDifficulty(int chapter_index, int levelindex)
        {
            List<int> temp = new List<int>();
            if (!m_CachedEctypeWorldItemInfo.ContainsKey(chapter_index))
            {
                return temp;
            }
            foreach (DataEctype tempectype in m_CachedEctypeWorldItemInfo[chapter_index].m_DataEctypeList)
            {
                if (tempectype.SelectUIID == levelindex + 1)
                {
                    bool already = false;
                    for (int i = 0; i < temp.Count; i++)
                    {
                        if (temp[i] == tempectype.Mode - 1)
                        {
                            already = true;
                        }
                    }
                    if (!already)
                    {
                        temp.Add(tempectype.Mode - 1);
                    }
                }
            }

            return temp;
        }

        /// <summary>
        /// Reads the attempt counts for the current selection (m_SelectedLevel,
        /// m_EctypeDifficulty), not for arguments. The refs are left untouched when the chapter is
        /// uncached or the selection is out of range, so callers must preset them.
        /// </summary>
        public void GetEctypeLevelTime(int chapter, ref int leveltime, ref int levelmaxtime)
        {
            if (!m_CachedEctypeWorldItemInfo.ContainsKey(chapter))
            {
                return;
            }

            if (m_SelectedLevel < 0 || m_SelectedLevel > 5)
            {
                return;
            }

            if (m_EctypeDifficulty < 0 || m_EctypeDifficulty > 2)
            {
                return;
            }

            leveltime = m_CachedEctypeWorldItemInfo[chapter].m_LevelTimes[m_EctypeDifficulty, m_SelectedLevel];
            levelmaxtime = m_CachedEctypeWorldItemInfo[chapter].m_LevelMaxTimes[m_EctypeDifficulty, m_SelectedLevel];
        }

        /// <summary>
        /// Counts one daily attempt, capped at the maximum. For example, with max 3 and 3 used
        /// nothing changes. A cell with no static entry keeps max 0 and never counts up.
        /// </summary>
        public void AddEctypeLevelTime(int chapter, int level, int Difficulty)
        {
            if (!m_CachedEctypeWorldItemInfo.ContainsKey(chapter))
            {
                return;
            }

            if (level < 0 || level > 5)
            {
                return;
            }

            if (Difficulty < 0 || Difficulty > 2)
            {
                return;
            }

            int levelmax = m_CachedEctypeWorldItemInfo[chapter].m_LevelMaxTimes[Difficulty, level];
            int leveltimes = m_CachedEctypeWorldItemInfo[chapter].m_LevelTimes[Difficulty, level];
            if (leveltimes < levelmax)
            {
                m_CachedEctypeWorldItemInfo[chapter].m_LevelTimes[Difficulty, level]++;
            }
        }

        public void SetEctypeChapter(int Chapter)
        {
            m_EctypeChapter = Chapter;
        }

        /// <summary>
        /// Capacity for the centred chapter: the number of difficulties offered per stage, summed
        /// over six stages. A stage offering normal and hard adds 2.
        /// </summary>
        public int GetChapterAwardTotalStarNum()
        {
            int num = 0;
            for (int i = 0; i < 6; ++i)
            {
                List<int> difflist = GetEctypeLevelDifficulty(m_ShowUIChapter, i);
                num += difflist.Count;
            }
            return num;
        }
        /// <summary>
        /// Counts the (stage, difficulty) cells with any stars, one each whatever the star value.
        /// For example, normal with 3 stars and hard with 1 adds 2 for that stage. An uncached
        /// chapter gives 0.
        /// </summary>
        public uint GetChapterAwardCurrentStarNum()
        {
            uint num = 0;
            if (!m_CachedEctypeWorldItemInfo.ContainsKey(m_ShowUIChapter))
            {
                return num;
            }

            for (int i = 0; i < 6; ++i)
            {
                num += (uint)((m_CachedEctypeWorldItemInfo[m_ShowUIChapter].m_LevelStars[(int)DataEctype.DiffMode.DM_NORMAL, i] <= 0 ? 0 : 1)
                    + (m_CachedEctypeWorldItemInfo[m_ShowUIChapter].m_LevelStars[(int)DataEctype.DiffMode.DM_HARD, i] <= 0 ? 0 : 1)
                    + (m_CachedEctypeWorldItemInfo[m_ShowUIChapter].m_LevelStars[(int)DataEctype.DiffMode.DM_NIGHTMARE, i] <= 0 ? 0 : 1));
            }
            return num;
        }

        /// <summary>
        /// -1 marks no stage selected, which GetEctypeLevelTime treats as out of range.
        /// </summary>
        public void ResetChapterLevelInfo()
        {
            m_EctypeDifficulty = 0;
            m_SelectedLevel = -1;
        }

        /// <summary>
        /// Hiding a shown, prepared window drops the panel references; OnShow fetches them again.
        /// </summary>
        public override void SetVisible(bool bIsVisible)
        {
            if (IsVisible() && Prepared && (bIsVisible == false))
            {
                m_ChaperGroup[0] = null;
                m_ChaperGroup[1] = null;
                m_ChaperGroup[2] = null;
            }
            base.SetVisible(bIsVisible);
        }

        /// <summary>
        /// The middle slot's panel x decides which chapter counts as shown. More than half a column
        /// left of the pivot means the next chapter, and more than half a column right means the
        /// previous one. For example, with width 2 and pivot 0, x = -1.2 selects MiddleEctypeIndex
        /// + 1. The header is redrawn only when that choice, or a refresh, sets the flag.
        /// </summary>
        public override void Update()
        {
            if (Prepared == false)
            {
                return;
            }
            UICommon.IXUIGroup ctrl_temp_group = m_ChaperGroup[EctypeGroupIdx[1]];
            if (ctrl_temp_group.gameObject.transform.position.x < middlePivotX - oneColWidth * 0.5f)
            {
                if (MiddleEctypeIndex + 1 != m_ShowUIChapter)
                {
                    m_ShowUIChapter = MiddleEctypeIndex + 1;
                    m_ShowUIChapterChanged = true;
                }
            }
            else if (ctrl_temp_group.gameObject.transform.position.x > middlePivotX + oneColWidth * 0.5f)
            {
                if (MiddleEctypeIndex - 1 != m_ShowUIChapter)
                {
                    m_ShowUIChapter = MiddleEctypeIndex - 1;
                    m_ShowUIChapterChanged = true;
                }
            }
            else if (m_ShowUIChapter != MiddleEctypeIndex)
            {
                m_ShowUIChapter = MiddleEctypeIndex;
                m_ShowUIChapterChanged = true;
            }
            if (m_ShowUIChapterChanged)
            {
                uiBehaviour.m_Label_Gold.SetText(LocalString.Instance.Get("LocalName_Ectype_Chapter" + m_ShowUIChapter.ToString()));
                uiBehaviour.m_Label_NowStar.SetText(GetChapterAwardCurrentStarNum().ToString() + " / " + GetChapterAwardTotalStarNum().ToString());
                RefreshChapterAwardGot(DlgChapterAward.singleton.GetChapterAwardGot(m_ShowUIChapter));
                // The chest appears only when the award is unclaimed and DlgChapterAward reports
                // it claimable at the current star count.
                if (!DlgChapterAward.singleton.GetChapterAwardGot(m_ShowUIChapter) && DlgChapterAward.singleton.CanGetChapterAward(m_ShowUIChapter, GetChapterAwardCurrentStarNum()))
                {
                    uiBehaviour.m_baoxiang.SetVisible(true);
                }
                else
                {
                    uiBehaviour.m_baoxiang.SetVisible(false);
                }
                m_ShowUIChapterChanged = false;
                // The right arrow is hidden when the static data has no entries for the chapter
                // after the one shown.
                if (DataEctypeManager.Instance.GetDataListByChapter(m_ShowUIChapter + 1).Count == 0)
                {
                    uiBehaviour.m_Button_Right.SetVisible(false);
                }
                else
                {
                    uiBehaviour.m_Button_Right.SetVisible(true); 
                }    
            }
        }

        /// <summary>
        /// Walks the same slot-to-chapter mapping as RefreshImplement, but without setting the
        /// header flag or opening a default stage.
        /// </summary>
        private void RefreshEctypeInfos()
        {
            UICommon.IXUIList ctrl_temp = null;
            for (int i = 0; i < MAX_ECTYPEGROUP_NUM; i++)
            {
                if (EctypeGroupIdx[i] == 0)
                {
                    ctrl_temp = uiBehaviour.m_List_Pass01;
                }
                else if (EctypeGroupIdx[i] == 1)
                {
                    ctrl_temp = uiBehaviour.m_List_Pass02;
                }
                else if (EctypeGroupIdx[i] == 2)
                {
                    ctrl_temp = uiBehaviour.m_List_Pass03;
                }
                UICommon.IXUIGroup ctrl_temp_group = m_ChaperGroup[EctypeGroupIdx[i]];
                if (ctrl_temp_group != null)
                {
                    if (MiddleEctypeIndex + i - 1 < 1 || MiddleEctypeIndex + i - 1 > PlayerRole.Instance.TopChapterID)
                    {
                        ctrl_temp_group.SetVisible(false);
                    }
                    else
                    {
                        ctrl_temp_group.SetVisible(true);
                        RefreshOneEctypeInfo(ctrl_temp, MiddleEctypeIndex + i - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Draws six rows. An unlocked row shows the level, name and a "chapter-stage" label
        /// (chapter 2, row 0 gives "2-1"). Markers 4–6 show how many difficulties are offered and
        /// markers 1–3 show which are starred. A locked row adds the Type3 overlay, shows text only
        /// if the chapter is cached, and never shows starred markers. Each list needs six items,
        /// because items are used without null checks.
        /// </summary>
        private void RefreshOneEctypeInfo(UICommon.IXUIList list, int chapter_index)
        {
            // The six stage slots of the prefab; a list loaded without it makes them here.
            while (list.Count < 6)
            {
                list.AddListItem();
            }
            for (int j = 0; j < 6; j++)
            {
                List<int> difflist = GetEctypeLevelDifficulty(chapter_index, j);
                UICommon.IXUIListItem listitem = list.GetItemByIndex(j);
                UICommon.IXUILabel ctrl_label_Lv = listitem.GetUIObject("Label_Lv") as UICommon.IXUILabel;
                UICommon.IXUILabel ctrl_label_Name = listitem.GetUIObject("Label_Name") as UICommon.IXUILabel;
                UICommon.IXUILabel ctrl_label_pass = listitem.GetUIObject("Label_Pass") as UICommon.IXUILabel;
                UICommon.IXUISprite ctrl_sprite_Type1 = listitem.GetUIObject("Sprite_Type1") as UICommon.IXUISprite;
                UICommon.IXUISprite ctrl_sprite_Type3 = listitem.GetUIObject("Sprite_Type3") as UICommon.IXUISprite;
                UICommon.IXUISprite ctrl_sprite_1 = listitem.GetUIObject("Sprite_1") as UICommon.IXUISprite;
                UICommon.IXUISprite ctrl_sprite_2 = listitem.GetUIObject("Sprite_2") as UICommon.IXUISprite;
                UICommon.IXUISprite ctrl_sprite_3 = listitem.GetUIObject("Sprite_3") as UICommon.IXUISprite;
                UICommon.IXUISprite ctrl_sprite_4 = listitem.GetUIObject("Sprite_4") as UICommon.IXUISprite;
                UICommon.IXUISprite ctrl_sprite_5 = listitem.GetUIObject("Sprite_5") as UICommon.IXUISprite;
                UICommon.IXUISprite ctrl_sprite_6 = listitem.GetUIObject("Sprite_6") as UICommon.IXUISprite;
                UICommon.IXUISprite ctrl_sprite_Task = listitem.GetUIObject("Sprite_Task") as UICommon.IXUISprite;
                if (m_CachedEctypeWorldItemInfo.ContainsKey(chapter_index) &&
                    m_CachedEctypeWorldItemInfo[chapter_index].m_LevelUnlock[(int)DataEctype.DiffMode.DM_NORMAL, j])
                {
                    ctrl_sprite_Type3.SetVisible(false);
                    ctrl_sprite_Type1.SetVisible(true);
                    ctrl_label_Lv.SetVisible(true);
                    ctrl_label_Lv.SetText("Lv." + m_CachedEctypeWorldItemInfo[chapter_index].m_LevelLv[j]);
                    ctrl_label_Name.SetVisible(true);
                    ctrl_label_Name.SetText(m_CachedEctypeWorldItemInfo[chapter_index].m_LevelNames[j]);
                    ctrl_label_pass.SetVisible(true);
                    ctrl_label_pass.SetText(string.Format("{0}-{1}", chapter_index, j + 1));
                    ctrl_sprite_4.SetVisible(difflist.Count > 0);
                    ctrl_sprite_5.SetVisible(difflist.Count > 1);
                    ctrl_sprite_6.SetVisible(difflist.Count > 2);
                    ctrl_sprite_1.SetVisible((m_CachedEctypeWorldItemInfo[chapter_index].m_LevelStars[(int)DataEctype.DiffMode.DM_NORMAL, j] == 0 ? false : true));
                    ctrl_sprite_2.SetVisible((m_CachedEctypeWorldItemInfo[chapter_index].m_LevelStars[(int)DataEctype.DiffMode.DM_HARD, j] == 0 ? false : true));
                    ctrl_sprite_3.SetVisible((m_CachedEctypeWorldItemInfo[chapter_index].m_LevelStars[(int)DataEctype.DiffMode.DM_NIGHTMARE, j] == 0 ? false : true));
                }
                else
                {
                    ctrl_sprite_Type3.SetVisible(true);
                    ctrl_sprite_Type1.SetVisible(true);
                    if (m_CachedEctypeWorldItemInfo.ContainsKey(chapter_index))
                    {
                        ctrl_label_Lv.SetVisible(true);
                        ctrl_label_Lv.SetText("Lv." + m_CachedEctypeWorldItemInfo[chapter_index].m_LevelLv[j]);
                        ctrl_label_Name.SetVisible(true);
                        ctrl_label_Name.SetText(m_CachedEctypeWorldItemInfo[chapter_index].m_LevelNames[j]);
                        ctrl_label_pass.SetVisible(true);
                        ctrl_label_pass.SetText(string.Format("{0}-{1}", chapter_index, j + 1));
                    }
                    ctrl_sprite_4.SetVisible((difflist.Count > 0));
                    ctrl_sprite_5.SetVisible((difflist.Count > 1));
                    ctrl_sprite_6.SetVisible((difflist.Count > 2));
                    ctrl_sprite_1.SetVisible(false);
                    ctrl_sprite_2.SetVisible(false);
                    ctrl_sprite_3.SetVisible(false);
                }
                // The task marker shows only on stage m_SignLevelID (1-based) of chapter
                // m_SignChapterID; -1 means there is no task.
                if(Logic.Ectype.Instance.m_SignChapterID == -1 || Logic.Ectype.Instance.m_SignChapterID != chapter_index ||
                    j != Logic.Ectype.Instance.m_SignLevelID - 1)
                {
                    ctrl_sprite_Task.SetVisible(false);
                }
                else
                {
                    if(HideTaskSprite)
                    {
                        ctrl_sprite_Task.SetVisible(false);
                        HideTaskSprite = false;
                    }
                    else
                    {
                        ctrl_sprite_Task.SetVisible(true);
                    }
                }
            }
        }

        /// <summary>
        /// Once the middle panel has been dragged a full column right (with 0.01 tolerance), the
        /// panel in the right slot moves one column left of the left panel. The mapping then
        /// rotates and the middle chapter drops by one. The two chapters further left are
        /// requested, so middle 3 becomes 2 and requests chapters 1 and 0. Middle chapter 1 is the
        /// stop.
        /// </summary>
        private bool RightAdjust()
        {
            bool ret = false;
            if (MiddleEctypeIndex == 1)
            {
                return ret;
            }
            UICommon.IXUIGroup ctrl_temp_group = m_ChaperGroup[EctypeGroupIdx[1]];
            if (ctrl_temp_group.gameObject.transform.position.x >= middlePivotX + oneColWidth - 0.01f)
            {
                UICommon.IXUIGroup ctrl_Left_group = m_ChaperGroup[EctypeGroupIdx[MAX_ECTYPEGROUP_NUM - 1]];
                UICommon.IXUIGroup ctrl_Right_group = m_ChaperGroup[EctypeGroupIdx[0]];
                ctrl_Left_group.gameObject.transform.position = new UnityEngine.Vector3(ctrl_Right_group.gameObject.transform.position.x - oneColWidth, ctrl_Left_group.gameObject.transform.position.y, ctrl_Left_group.gameObject.transform.position.z);
                int temp = EctypeGroupIdx[2];
                EctypeGroupIdx[2] = EctypeGroupIdx[1];
                EctypeGroupIdx[1] = EctypeGroupIdx[0];
                EctypeGroupIdx[0] = temp;
                ret = true;
                MiddleEctypeIndex--;

                client.protocol.PtcC2GReq_EnterEctypeWorld enter = new client.protocol.PtcC2GReq_EnterEctypeWorld();
                enter.m_wChapterID = (ushort)(MiddleEctypeIndex - 1);
                Client.Instance.Network.Send(enter);

                client.protocol.PtcC2GReq_EnterEctypeWorld enter2 = new client.protocol.PtcC2GReq_EnterEctypeWorld();
                enter2.m_wChapterID = (ushort)(MiddleEctypeIndex - 2);
                Client.Instance.Network.Send(enter2);
            }

            return ret;
        }

        /// <summary>
        /// This mirrors RightAdjust. A full column of left drag moves the left-slot panel past the
        /// right one, rotates the mapping the other way and raises the middle chapter. For example,
        /// middle 3 becomes 4 and requests 5 and 6. The stop is TopChapterID.
        /// </summary>
        private bool LeftAdjust()
        {
            bool ret = false;
            if (MiddleEctypeIndex == PlayerRole.Instance.TopChapterID)
            {
                return ret;
            }
            UICommon.IXUIGroup ctrl_temp_group = m_ChaperGroup[EctypeGroupIdx[1]];
            if (ctrl_temp_group.gameObject.transform.position.x <= middlePivotX - oneColWidth + 0.01f)
            {
                UICommon.IXUIGroup ctrl_Left_group = m_ChaperGroup[EctypeGroupIdx[0]];
                UICommon.IXUIGroup ctrl_Right_group = m_ChaperGroup[EctypeGroupIdx[MAX_ECTYPEGROUP_NUM - 1]];
                ctrl_Left_group.gameObject.transform.position = new UnityEngine.Vector3(ctrl_Right_group.gameObject.transform.position.x + oneColWidth, ctrl_Left_group.gameObject.transform.position.y, ctrl_Left_group.gameObject.transform.position.z);
                int temp = EctypeGroupIdx[0];
                EctypeGroupIdx[0] = EctypeGroupIdx[1];
                EctypeGroupIdx[1] = EctypeGroupIdx[2];
                EctypeGroupIdx[2] = temp;
                ret = true;
                MiddleEctypeIndex++;

                client.protocol.PtcC2GReq_EnterEctypeWorld enter = new client.protocol.PtcC2GReq_EnterEctypeWorld();
                enter.m_wChapterID = (ushort)(MiddleEctypeIndex + 1);
                Client.Instance.Network.Send(enter);

                client.protocol.PtcC2GReq_EnterEctypeWorld enter2 = new client.protocol.PtcC2GReq_EnterEctypeWorld();
                enter2.m_wChapterID = (ushort)(MiddleEctypeIndex + 2);
                Client.Instance.Network.Send(enter2);
            }
            return ret;
        }

        /// <summary>
        /// Builds the display grids for a chapter that is already cached. Static data supplies
        /// names, minimum levels and daily limits, and the server entries then supply attempts,
        /// unlocks and stars.
        /// </summary>
        private void UpdateEctypeWorldItemInfo(int chapter, client.protocol.PtcG2CRes_EnterEctypeWorld msg)
        {
            if (!m_CachedEctypeWorldItemInfo.ContainsKey(chapter))
            {
                return;
            }

            EctypeWorldItemInfo worlditemtemp = m_CachedEctypeWorldItemInfo[chapter];

            worlditemtemp.m_ChapterID = msg.m_wChapterID;
            worlditemtemp.m_bChapterAwardGot = (msg.m_btAwardGot != 0 ? true : false);
            worlditemtemp.m_DataEctypeList = DataEctypeManager.Instance.GetDataListByChapter(worlditemtemp.m_ChapterID);

            for (int i = 0; i < 6; i++)
            {
                // Names and levels are cleared per stage, then the last matching static entry sets
                // them. Daily limits are set per entry's own difficulty row.
                worlditemtemp.m_LevelNames[i] = string.Empty;
                worlditemtemp.m_LevelLv[i] = 0;
                foreach (DataEctype tempdata in worlditemtemp.m_DataEctypeList)
                {
                    if (tempdata.SelectUIID == i + 1)
                    {
                        worlditemtemp.m_LevelMaxTimes[tempdata.Mode - 1, i] = tempdata.DayTimesLimit;
                        worlditemtemp.m_LevelNames[i] = tempdata.Name;
                        worlditemtemp.m_LevelLv[i] = tempdata.LevelMin;
                    }
                }
            }
                 
            // Server mode and level are 1-based; for example, mode 2 and level 3 fill cell [1, 2].
            // Out-of-range entries are skipped. Cells the message omits keep their earlier values.
            for (int i = 0; i < msg.m_oVecChapterInfo.Count; i++)
            {
                int mode = msg.m_oVecChapterInfo[i].m_btMode - 1;
                int level = msg.m_oVecChapterInfo[i].m_btLevel - 1;
                bool unlock = msg.m_oVecChapterInfo[i].m_btUnLock == 1;
                uint star = msg.m_oVecChapterInfo[i].m_btStar;

                if (level >= 0 && level < 6 && mode >= 0 && mode < 3)
                {
                    worlditemtemp.m_LevelTimes[mode, level] = msg.m_oVecChapterInfo[i].m_wDayTimes;
                    worlditemtemp.m_LevelUnlock[mode, level] = unlock;
                }
                if (level >= 0 && level < 6 && mode >= 0 && mode < 3)
                {
                    worlditemtemp.m_LevelStars[mode, level] = star;
                }
            }
        }

        /// <summary>
        /// Sets the middle chapter. A visible window is laid out again at once; otherwise the next
        /// OnShow uses the value.
        /// </summary>
        public void SetStartEctypeIndex(int index)
        {
            MiddleEctypeIndex = index;
            if (IsVisible())
            {
                OnShow();
            }
        }

        /// <summary>
        /// This is the entry point for a chapter reply. The reply is stored with fresh lists and
        /// then turned into display grids.
        /// </summary>
        public void UpdateCachedEctypeChapterInfo(client.protocol.PtcG2CRes_EnterEctypeWorld msg)
        {
            if (m_CachedEctypeChapterInfo.ContainsKey(msg.m_wChapterID))
            {
                client.protocol.PtcG2CRes_EnterEctypeWorld temp = m_CachedEctypeChapterInfo[msg.m_wChapterID];
                temp.m_btAwardGot = msg.m_btAwardGot;
                temp.m_oVecChapterInfo = new List<client.protocol.ClientEctypeChapter>(msg.m_oVecChapterInfo.ToArray());
                for (int j = 0; j < msg.m_oVecChapterInfo.Count; j++)
                {
                    temp.m_oVecChapterInfo[j].m_oVecItem = new List<client.protocol.ClientItemBrief>(msg.m_oVecChapterInfo[j].m_oVecItem.ToArray());
                }
                UpdateEctypeWorldItemInfo(msg.m_wChapterID, msg);
            }
            else
            {
                // For a new chapter both cache entries must be created before
                // UpdateEctypeWorldItemInfo runs, because it ignores chapters without a world-item
                // entry.
                client.protocol.PtcG2CRes_EnterEctypeWorld temp = new client.protocol.PtcG2CRes_EnterEctypeWorld();
                temp.m_wChapterID = msg.m_wChapterID;
                temp.m_btAwardGot = msg.m_btAwardGot;
                temp.m_oVecChapterInfo = new List<client.protocol.ClientEctypeChapter>(msg.m_oVecChapterInfo.ToArray());
                for (int j = 0; j < msg.m_oVecChapterInfo.Count; j++)
                {
                    temp.m_oVecChapterInfo[j].m_oVecItem = new List<client.protocol.ClientItemBrief>(msg.m_oVecChapterInfo[j].m_oVecItem.ToArray());
                }
                m_CachedEctypeChapterInfo[temp.m_wChapterID] = temp;

                EctypeWorldItemInfo worlitemtemp = new EctypeWorldItemInfo();
                m_CachedEctypeWorldItemInfo[temp.m_wChapterID] = worlitemtemp;
                UpdateEctypeWorldItemInfo(temp.m_wChapterID, msg);
            }
        }

        /// <summary>
        /// Scans down from TopChapterID for the highest cached chapter with any starred stage at
        /// any difficulty. Returns -1 if none is found.
        /// </summary>
        public int GetMaxSweepChapter()
        {
            for (int i = (int)PlayerRole.Instance.TopChapterID; i > 0; --i)
            {
                if (m_CachedEctypeWorldItemInfo.ContainsKey(i))
                {
                    EctypeWorldItemInfo worldinfo = m_CachedEctypeWorldItemInfo[i];
                    for (int star = (int)DataEctype.DiffMode.DM_NORMAL; star < 3; ++star)
                    {
                        for (int level = 0; level < 6; ++level)
                        {
                            if (worldinfo.m_LevelStars[star, level] != 0)
                                return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Ectype ID that RefreshImplement opens once after drawing; 0 means none.
        /// </summary>
        public int DefaultOpenLevelEntryEctypeID { get; set; }

        /// <summary>
        /// The last server reply per chapter ID, stored with fresh lists.
        /// </summary>
        public Dictionary<int, client.protocol.PtcG2CRes_EnterEctypeWorld> m_CachedEctypeChapterInfo = new Dictionary<int, client.protocol.PtcG2CRes_EnterEctypeWorld>();
        /// <summary>
        /// Display grids per chapter ID. A missing key reads as locked, with no stars and no
        /// attempts.
        /// </summary>
        public Dictionary<int, EctypeWorldItemInfo> m_CachedEctypeWorldItemInfo = new Dictionary<int, EctypeWorldItemInfo>();
        /// <summary>
        /// Zero-based stage slot 0–5 of the current selection; -1 means none.
        /// </summary>
        public int m_SelectedLevel = -1;
        /// <summary>
        /// The chapter Update treats as centred; it drives the header, the chest and the award
        /// dialog.
        /// </summary>
        public int m_ShowUIChapter = 1;
        /// <summary>
        /// Physical panels indexed 0–2; null while the window is hidden.
        /// </summary>
        private UICommon.IXUIGroup[] m_ChaperGroup = new UICommon.IXUIGroup[3];
        /// <summary>
        /// Slot-to-panel mapping for the left, middle and right slots; it is always a permutation
        /// of 0, 1 and 2.
        /// </summary>
        private int[] EctypeGroupIdx = new int[3]{ 2, 0, 1 };
        /// <summary>
        /// Starting x of the three panels, recorded by Init and used by OnShow for placement.
        /// </summary>
        private float[] ChaperGroupInitPosX = new float[3];
        /// <summary>
        /// Chapter of the current stage selection; the arrow buttons request its neighbours.
        /// </summary>
        public int m_EctypeChapter = 0;
        /// <summary>
        /// Zero-based difficulty row 0–2 of the current selection.
        /// </summary>
        public int m_EctypeDifficulty = 0;
        /// <summary>
        /// Chapter shown in the middle slot; it stays within 1..TopChapterID through the adjust
        /// methods.
        /// </summary>
        private int MiddleEctypeIndex = 1;
        private static int MAX_ECTYPEGROUP_NUM = 3;
        /// <summary>
        /// Dirty flag for the header; Update clears it after redrawing.
        /// </summary>
        public bool m_ShowUIChapterChanged = false;
        private float oneColWidth;
        private float middlePivotX;
        /// <summary>
        /// Real time of the last close that ran, used for the 0.5 s debounce.
        /// </summary>
        private float m_fClickTime;
    }
}
