/*
 * Shows the guild-battle season screen: the ranking for one season and group, the group tabs,
 * season paging and a notice for the current battle stage. A record request goes out through
 * GuildBattleManager, and RefreshImplement then redraws the checkboxes, list, page bar and notice
 * from the manager's BattleInfo and BattleRecord. RefershPageInfo copies the season and group of
 * the shown record into m_nSeason and m_eGroup. The tab, paging, audition and points handlers then
 * reuse those values in their requests and dialogs. Requests are rate-limited by two timestamps,
 * 0.1 s for any record query and 1 s between page turns.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using UnityEngine;
using XUPorterJSON;
using Game.UI;
using Game.UI.UICommon;
using Game.Data;
using Game.Const;
using Game.Script;
using Game.Logic;
using callback;
using client.protocol;
using SlotData = Game.UI.UICommon.XSlotData;
using LabelData = Game.UI.UICommon.XLabelData;

#endregion

namespace Game.UI
{
    public class DlgGuildBattleAuditionMain : DlgBase<DlgGuildBattleAuditionMain, DlgGuildBattleAuditionMainBehaviour >
    {

        #region Property

        public override string fileName
        {
            get { return "DlgGuildBattleAuditionMain.UI"; }
        }

        #endregion

        #region Mothod

        #region 查询功能

        /// <summary>
        /// Opens on the latest season that has a finished record, always in the gold group. While
        /// IsRealChooseState holds, the server season is still being chosen, so the one before it
        /// is used; for example, server season 3 in the choose state asks for season 2. The nSeason
        /// &gt;= 1 guard keeps a season of 0 from becoming -1 before the uint cast.
        /// </summary>
        public void TryShowBattleMainView()
        {
            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;

            if (info != null)
            {
                EGuildBattleGroup eGroup = EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD;
                int nSeason = (int)info.m_dwServerSeason;

                if (IsRealChooseState() && nSeason >= 1)
                {
                    nSeason--;
                }

                TryShowBattleMainView((uint)nSeason, eGroup);
            }
        }

        /// <summary>
        /// 根据特定条件尝试发送请求
        /// 判断是否可以发送查询请求，如果在上次查询
        /// 0.1秒之内，则返回false. 反之返回true
        /// </summary>
        protected bool TryShowBattleMainView(uint unSeason, EGuildBattleGroup eGroup)
        {
            bool bRet = false;
            // m_fQueryRecordTime starts at 0, so the first request is only sent once Time.time
            // passes 0.1 s. Calls within 0.1 s of the last sent request are dropped and return
            // false, which callers use to decide whether to clear the list.
            if (Time.time - this.m_fQueryRecordTime > 0.1f)
            {
                GuildBattleManager.Instance.SendReqForGuildBattleRecord(unSeason, eGroup);
                this.m_fQueryRecordTime = Time.time;
                bRet = true;
            }

            return bRet;

        }

        /// <summary>
        /// 根据显示状态刷新
        /// </summary>
        public void ShowView()
        {
            // A hidden dialog is only made visible, while an open one is refreshed in place so it
            // picks up the newest manager data.
            if (!this.IsVisible())
            {
                this.SetVisible(true);
            }
            else
            {
                this.Refresh();
            }
        }

        #endregion

        #region IXUIBhv

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; it gets the eight guilds of a group, each
            // with the label, cup sprite and award button a rank row is written through.
            for (int i = this.uiBehaviour.m_Group_Ranking.Count; i < 8; i++)
            {
                IXUIListItem row = this.uiBehaviour.m_Group_Ranking.AddListItem();
                row.SetText(0, string.Empty);
                row.GetUIObject("Sprite_0");
                row.GetUIObject("Button_0");
            }
        }

        /// <summary>
        /// Returns the paging state to season 1 and the gold group, matching the field
        /// initialisers.
        /// </summary>
        public override void Reset()
        {
            m_nSeason = 1;
            m_eGroup = EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD;
        }

        protected override void OnShow()
        {
            this.Refresh();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Needs the bound controls (Prepared) and a record reply. All three boxes are cleared
        /// first so that only the group of the shown record stays ticked. BRONZE maps to the copper
        /// box and SILVER to the platinum box; any other group leaves all three unchecked.
        /// </summary>
        protected void RefreshCheckBox()
        {
            if (!this.Prepared)
            {
                return;
            }

            PtcG2CRes_GuildBattleRecord battleRecord = GuildBattleManager.Instance.BattleRecord;

            if (battleRecord != null)
            {
                this.uiBehaviour.m_Checkbox_CopperTeam.bChecked = false;
                this.uiBehaviour.m_Checkbox_GoldTeam.bChecked = false;
                this.uiBehaviour.m_Checkbox_PlatinumTeam.bChecked = false;

                EGuildBattleGroup eGroup = battleRecord.m_nGroup;

                switch (eGroup)
                {
                    case EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD:
                        this.uiBehaviour.m_Checkbox_GoldTeam.bChecked = true;
                        break;
                    case EGuildBattleGroup.EGUILDBATTLEGROUP_BRONZE:
                        this.uiBehaviour.m_Checkbox_CopperTeam.bChecked = true;
                        break;
                    case EGuildBattleGroup.EGUILDBATTLEGROUP_SILVER:
                        this.uiBehaviour.m_Checkbox_PlatinumTeam.bChecked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 根据设置名次显示相应的设置杯体
        /// </summary>
        protected void SetRecordCupSprite(IXUIListItem item, int rank)
        {
            // Ranks 1 to 4 each get their own cup sprite on the item's first sprite. Every other
            // value, including 0 and anything above 4, falls to OtherCupSprite.
            int nTemp = rank;

            switch (nTemp)
            {
                case 1:
                    {
                        item.Sprites[0].SetSprite(GuildBattleManager.Instance.GoldCupSprite);
                    }
                    break;
                case 2:
                    {
                        item.Sprites[0].SetSprite(GuildBattleManager.Instance.SilverCupSprite);
                    }
                    break;
                case 3:
                    {
                        item.Sprites[0].SetSprite(GuildBattleManager.Instance.BronzeCupSprite);
                    }
                    break;
                case 4:
                    {
                        item.Sprites[0].SetSprite(GuildBattleManager.Instance.FourthCupSprite);
                    }
                    break;
                default:
                    {
                        item.Sprites[0].SetSprite(GuildBattleManager.Instance.OtherCupSprite);
                    }
                    break;
            }


        }
        /// <summary>
        /// 清空展示列表的具体内容
        /// 算是一个反注册过程
        /// </summary>
        protected void ClearShowList()
        {
            // Setting Data to null matters, because OnAwardButtonClick reads the award info from
            // Data, and a cleared row then opens nothing.
            if (!this.Prepared)
            {
                return;
            }

            for (int i = 0; i < this.uiBehaviour.m_Group_Ranking.Count; ++i)
            {
                IXUIListItem item = this.uiBehaviour.m_Group_Ranking.GetItemByIndex(i);
                if (item != null)
                {
                    item.Data = null;
                    item.SetVisible(false);
                }
            }

        }

        /// <summary>
        /// Returns false before any battle has started, during the choose stage of season 1 (no
        /// earlier season exists), and during the fight stage before its first phase. It returns
        /// true in every other state.
        /// </summary>
        private bool CanShowPersonalRecord(PtcG2CRes_GuildBattleInfo info)
        {
            if (info.m_nState == EGuildBattleState.EGUILDBATTLESTATE_NOT_START)
            {
                return false;
            }

            if (info.m_dwServerSeason == 1 && info.m_nState == EGuildBattleState.EGUILDBATTLESTATE_CHOOSE)
            {
                return false;
            }

            if (info.m_nState == EGuildBattleState.EGUILDBATTLESTATE_FIGHT &&
                info.m_nProcess == (int)EGuildBattleFightPhase.EFIGHTPHASE_NOT_START)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Fills ranking slots by rank, so a record with rank r goes into slot r-1. Records with
        /// rank 0 are entries still fighting. They take the next free slot from the top and show
        /// the fighting text instead of a guild name. Their rank is written back into the record,
        /// so the cup and the award info use the slot's rank. For example, ranks [0, 0, 3] fill
        /// slots 0 and 1 (ranks 1 and 2) and slot 2 (rank 3).
        /// </summary>
        protected void RefreshShowList()
        {
            if (!this.Prepared)
            {
                return;
            }

            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;
            PtcG2CRes_GuildBattleRecord battleRecord = GuildBattleManager.Instance.BattleRecord;
            this.uiBehaviour.m_Group_Ranking.Refresh();

            bool bNeedShowPersonalAward = false;

            int nTempBegin = 0;

            // Without both replies, nTempBegin stays 0 and the loop below hides every slot.
            if (battleRecord != null && info != null)
            {
                //只有当前记录为自己的记录的时候，才显示宝箱
                if (info.m_nPlayerGuildGroup == EGuildBattleGroup.EGUILDBATTLEGROUP_BRONZE ||
                    info.m_nPlayerGuildGroup == EGuildBattleGroup.EGUILDBATTLEGROUP_SILVER ||
                    info.m_nPlayerGuildGroup == EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD)
                {
                    // The chest is shown only when the player's guild is in one of the three
                    // groups and that group is the one being viewed.
                    if (info.m_nPlayerGuildGroup == battleRecord.m_nGroup)
                    {
                        bNeedShowPersonalAward = true;
                    }
                }

                int nListBegin = 0;

                if (!object.ReferenceEquals(battleRecord, m_FightingRecordSource))
                {
                    m_FightingRecords.Clear();
                    m_FightingRecordSource = battleRecord;
                }

                //第一部分：显示有实际数据的展示
                for (int j = 0; j < battleRecord.m_oVecGuildBattleRecords.Count; ++j)
                {
                    GuildBattleRecord rankRecord = battleRecord.m_oVecGuildBattleRecords[j];
                    int nRank = (int)rankRecord.m_dwRank;
                    int nListIndex = nRank - 1;


                    bool bFightting = false;
                    if (nListIndex == -1 || m_FightingRecords.Contains(rankRecord))
                    {
                        bFightting = true;
                        m_FightingRecords.Add(rankRecord);
                        nListIndex = nListBegin;
                        rankRecord.m_dwRank = (uint)(nListBegin + 1);
                        nRank = nListBegin + 1;
                        ++nListBegin;
                    }


                    IXUIListItem item = this.uiBehaviour.m_Group_Ranking.GetItemByIndex(nListIndex);
                    if (item != null)
                    {
                        item.SetVisible(true);
                        item.Clear();

                        string szGuildName = string.Empty;

                        if (!bFightting)
                        {
                            Define.GetStringFromOctets(rankRecord.m_strGuildName, ref szGuildName);
                            item.Labels[0].SetText(szGuildName);
                        }
                        else
                        {
                            item.Labels[0].SetText(LocalString.Instance.Get("GuildBattle_Fighting"));
                        }
                        


                        SetRecordCupSprite(item, nRank);

                        GuildBattleAwardInfo awardInfo = new GuildBattleAwardInfo();
                        awardInfo.eGroup = battleRecord.m_nGroup;
                        awardInfo.recordInfo = rankRecord;

                        item.Data = awardInfo;

                        item.Buttons[0].RegisterClickEventHandler(this.OnAwardButtonClick);
                    }
                }

                // Slots from the record count onward are hidden. This assumes the records' ranks
                // fill slots 0 to Count-1.
                nTempBegin = battleRecord.m_oVecGuildBattleRecords.Count;
            }

            while(nTempBegin < this.uiBehaviour.m_Group_Ranking.Count)
            {
                IXUIListItem item = this.uiBehaviour.m_Group_Ranking.GetItemByIndex(nTempBegin);

                if (item != null)
                {
                    item.Data = null;
                    item.SetVisible(false);
                }

                ++nTempBegin;
            }

            this.uiBehaviour.m_baoxiang3.gameObject.active = bNeedShowPersonalAward;
        }

        /// <summary>
        /// The clicked button's parent is the list item, and its Data holds the
        /// GuildBattleAwardInfo set in RefreshShowList. A cleared or missing item gives null, which
        /// ShowAwardInfo ignores.
        /// </summary>
        public bool OnAwardButtonClick(IXUIButton iButton)
        {
            if (iButton != null && iButton.parent != null)
            {
                IXUIListItem item = iButton.parent as IXUIListItem;

                if (item != null)
                {
                    GuildBattleAwardInfo awardInfo = item.Data as GuildBattleAwardInfo;

                    this.ShowAwardInfo(awardInfo);
                    
                }

            }

            return true;
        }

        protected void ShowAwardInfo(GuildBattleAwardInfo awardInfo)
        {
            if (awardInfo != null)
            {
                DlgGuildBattleRankAward.singleton.ShowAward(awardInfo);
            }
        }

        /// <summary>
        /// Counts as the choose stage when no info has arrived, during the choose state, or in the
        /// fight state after the season has ended. In these cases the server season has no
        /// completed record yet, so callers subtract one. Since &amp;&amp; binds tighter than ||,
        /// the fight condition is tested as a pair.
        /// </summary>
        private bool IsRealChooseState()
        {
            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;

            return info == null || (info.m_nState == EGuildBattleState.EGUILDBATTLESTATE_FIGHT && info.m_bIsSeasonEnd || info.m_nState == EGuildBattleState.EGUILDBATTLESTATE_CHOOSE);
        }

        protected void RefershPageInfo()
        {
            // The season is reset before the Prepared check, so it falls back to 1 even when the
            // controls are not ready or no reply has arrived.
            m_nSeason = 1;
            if (!this.Prepared)
            {
                return;
            }

            PtcG2CRes_GuildBattleRecord battleRecord = GuildBattleManager.Instance.BattleRecord;
            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;

            if (info != null && battleRecord != null)
            {
                int nSeason = (int)battleRecord.m_dwServerSeason;
                int nServerSeason = (int)info.m_dwServerSeason;

                // A record season of 0 means no record exists. The label then shows the no-record
                // text, and the Up button is disabled below.
                if (nSeason == 0)
                {
                    this.uiBehaviour.m_Label_Name.SetText(LocalString.Instance.Get("GuildBattle_NoGuildBattleRecord"));
                }
                else
                {
                    this.uiBehaviour.m_Label_Name.SetText(string.Format(LocalString.Instance.Get("GuildBattle_MainLabel"), nSeason, GuildBattleManager.Instance.GetBattleGroupName(battleRecord.m_nGroup)));
                }

                // Takes the season and group from the record reply, so later tab and page requests
                // continue from what the server returned.
                m_nSeason = nSeason;

                m_eGroup = battleRecord.m_nGroup;

                if (IsRealChooseState())
                {
                    nServerSeason--;
                }


                // Shows the current season over the last viewable one. For example, server season
                // 4 in the choose state while viewing season 2 gives "2/3", with both buttons
                // enabled. Viewing 3 disables Down, and viewing 1 disables Up.
                this.uiBehaviour.m_Label_Page.SetText(string.Format("{0}/{1}", m_nSeason, nServerSeason));

                //按钮状态修整
                if (nServerSeason == m_nSeason)
                {
                    this.uiBehaviour.m_Button_Down.SetEnable(false);
                }
                else
                {
                    this.uiBehaviour.m_Button_Down.SetEnable(true);
                }

                if (m_nSeason == 1 || m_nSeason == 0)
                {
                    this.uiBehaviour.m_Button_Up.SetEnable(false);
                }
                else
                {
                    this.uiBehaviour.m_Button_Up.SetEnable(true);
                }

                this.uiBehaviour.m_Button_Down.SetCaption(LocalString.Instance.Get("GuildBattle_MainPageDown"));
                this.uiBehaviour.m_Button_Up.SetCaption(LocalString.Instance.Get("GuildBattle_MainPageUp"));
            }
        }

        protected void RefreshNotice()
        {
            if (!this.Prepared)
            {
                return;
            }

            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;

            List<DataTimeline> dataList = DataTimelineManager.Instance.DataList;

            // Only the first timeline entry supplies the notice texts. States other than choose
            // and fight leave the label and button as they were.
            if (info != null && dataList != null && dataList.Count >= 1)
            {
                DataTimeline awardInfo = dataList[0];

                if (awardInfo != null)
                {
                    if (info.m_nState == EGuildBattleState.EGUILDBATTLESTATE_CHOOSE)
                    {
                        string szText = string.Format(LocalString.Instance.Get("GuildBattle_BattleNotice"), info.m_dwServerSeason);

                        szText += awardInfo.NoticeText_Audition;
                        this.uiBehaviour.m_Label_Text.SetText(szText);

                        this.uiBehaviour.m_Button_Audition.SetCaption(LocalString.Instance.Get("GuildBattle_SeeAudition"));
                        this.uiBehaviour.m_Button_Audition.SetEnable(true);

                    }

                    if (info.m_nState == EGuildBattleState.EGUILDBATTLESTATE_FIGHT)
                    {
                        if (!info.m_bIsSeasonEnd)
                        {
                            string szText = string.Format(LocalString.Instance.Get("GuildBattle_BattleFightNotice"), info.m_dwServerSeason);

                            szText += awardInfo.NoticeText_Fight;
                            this.uiBehaviour.m_Label_Text.SetText(szText);

                            if (info.m_nProcess == (int)EGuildBattleFightPhase.EFIGHTPHASE_NOT_START)
                            {
                                this.uiBehaviour.m_Button_Audition.SetCaption(LocalString.Instance.Get("GuildBattle_FightArrange"));
                            }
                            else
                            {
                                this.uiBehaviour.m_Button_Audition.SetCaption(LocalString.Instance.Get("GuildBattle_EnterFight"));
                            }

                            this.uiBehaviour.m_Button_Audition.SetEnable(true);
                            
                        }
                        else
                        {
                            // After the season ends, the notice names the previous season and the
                            // stage button is disabled, because there is no fight left to enter.
                            string szText = string.Format(LocalString.Instance.Get("GuildBattle_BattleEndFightNotice"), info.m_dwServerSeason - 1);

                            szText += awardInfo.NoticeText_End;
                            this.uiBehaviour.m_Label_Text.SetText(szText);
                            this.uiBehaviour.m_Button_Audition.SetCaption(LocalString.Instance.Get("GuildBattle_EnterFight"));
                            this.uiBehaviour.m_Button_Audition.SetEnable(false);
                        }

                        
                    }



                }
            }

        }

        //该方法需要刷新对应的赛季和List的显示
        protected override void RefreshImplement()
        {
            // Each step reads the manager data on its own. RefershPageInfo is the step that
            // updates m_nSeason and m_eGroup for the handlers.
            this.RefreshCheckBox();
            this.RefreshShowList();
            this.RefershPageInfo();
            this.RefreshNotice();
        }

        #endregion

        #region Callback event

        public override void RegisterEvent()
        {
            this.uiBehaviour.m_Button_Close.RegisterClickEventHandler(this.OnClick);
            this.uiBehaviour.m_Button_Up.RegisterClickEventHandler(this.OnPagePrevious);
            this.uiBehaviour.m_Button_Down.RegisterClickEventHandler(this.OnPageNext);
            this.uiBehaviour.m_Button_Point.RegisterClickEventHandler(OnButtonPoint);
            this.uiBehaviour.m_Button_Audition.RegisterClickEventHandler(this.OnAudition);

            this.uiBehaviour.m_Checkbox_CopperTeam.RegisterOnClickEventHandler(OnCopperCheck);
            this.uiBehaviour.m_Checkbox_GoldTeam.RegisterOnClickEventHandler(this.OnGoldCheck);
            this.uiBehaviour.m_Checkbox_PlatinumTeam.RegisterOnClickEventHandler(OnSilverCheck);

            this.uiBehaviour.m_Button_State.RegisterClickEventHandler(this.OnState);

        }


        private bool OnState(IXUIButton iButton)
        {
            string szTitle = LocalString.Instance.Get("GuildBattle_RuleTile");
            string szRule = LocalString.Instance.Get("GuildBattle_Rule");

            DlgWorldBossState.singleton.ShowInfo(szTitle, szRule);

            return false;
        }

        /// <summary>
        /// Keeps the current season and asks for a different group. It returns true only when info
        /// exists and the 0.1 s throttle let the request through.
        /// </summary>
        protected bool ChangeToTab(EGuildBattleGroup eGroup)
        {
            if (GuildBattleManager.Instance.BattleInfo != null)
            {
                bool bRet = this.TryShowBattleMainView((uint)m_nSeason,   eGroup);
                return bRet;
            }

            return false;
            
        }


        protected bool OnSilverCheck(IXUICheckBox iCheckBox)
        {
            // Acts only when a box becomes checked. Rows are cleared only when a request was
            // actually sent, so the old group's rows do not stay next to the new tab.
            if (iCheckBox.bChecked)
            {
                if (this.ChangeToTab(EGuildBattleGroup.EGUILDBATTLEGROUP_SILVER))
                {
                    this.ClearShowList();
                }
            }

            return false;
        }

        protected bool OnGoldCheck(IXUICheckBox iCheckBox)
        {
            if (iCheckBox.bChecked)
            {
                if (this.ChangeToTab(EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD))
                {
                    this.ClearShowList();
                }
            }
            
            return false;
        }

        protected bool OnCopperCheck(IXUICheckBox iCheckBox)
        {
            if (iCheckBox.bChecked)
            {
                if (this.ChangeToTab(EGuildBattleGroup.EGUILDBATTLEGROUP_BRONZE))
                {
                    this.ClearShowList();
                }
            }

            return false;
        }
        #endregion
        /// <summary>
        /// In the choose state it opens the audition ranking for the viewed group. In the fight
        /// state it opens the player's own group when m_nPlayerGuildGroup lies numerically between
        /// GOLD and SILVER, and the viewed group otherwise. Other states open nothing.
        /// </summary>
        public bool OnAudition(IXUIButton iButton)
        {
            PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;

            if (info == null)
            {
                return false;
            }

            if (info.m_nState == EGuildBattleState.EGUILDBATTLESTATE_CHOOSE)
            {
                DlgGuildBattleAuditionRank.singleton.TryShowView(this.m_eGroup);
            }

            if (info.m_nState == EGuildBattleState.EGUILDBATTLESTATE_FIGHT)
            {
                if (info.m_nPlayerGuildGroup >= EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD && info.m_nPlayerGuildGroup <= EGuildBattleGroup.EGUILDBATTLEGROUP_SILVER)
                {
                    DlgGuildBattleCourseMain.singleton.TryShowFightView(info.m_nPlayerGuildGroup);
                }
                else
                {
                    DlgGuildBattleCourseMain.singleton.TryShowFightView(this.m_eGroup);
                }


            }

            return true;
        }

        protected bool OnButtonPoint(IXUIButton iButton)
        {
            DlgGuildBattlePoint.singleton.TryShowView(this.m_eGroup);

            return true;
        }


        protected bool OnClick(IXUIButton iButton)
        {
            this.SetVisible(false);
            return true;
        }

        protected bool OnPageNext(IXUIButton iButton)
        {
            // This 1 s throttle is shared with OnPagePrevious through m_fPageQueryTime. The upper
            // bound subtracts one only in the plain choose state. For example, server season 5 in
            // choose with m_nSeason 3 gives a bound of 4, so the view moves to season 4.
            if (Time.time - this.m_fPageQueryTime > 1.0f)
            {
                PtcG2CRes_GuildBattleInfo info = GuildBattleManager.Instance.BattleInfo;
                if (info != null)
                {
                    int nServerSeason = (int)info.m_dwServerSeason;

                    if (info.m_nState == EGuildBattleState.EGUILDBATTLESTATE_CHOOSE)
                    {
                        --nServerSeason;
                    }

                    if (m_nSeason < nServerSeason)
                    {
                        ++m_nSeason;
                        this.TryShowBattleMainView((uint)m_nSeason, m_eGroup);
                        this.m_fPageQueryTime = Time.time;
                    }
                }
            }


            return true;
        }

        protected bool OnPagePrevious(IXUIButton iButton)
        {
            if (Time.time - this.m_fPageQueryTime > 1.0f)
            {
                // Season 1 is the lowest page. A season of 0, left by a no-record reply, also
                // stops here.
                if (m_nSeason > 1)
                {
                    --m_nSeason;
                    this.m_fPageQueryTime = Time.time;
                    this.TryShowBattleMainView((uint)m_nSeason, m_eGroup);
                }
            }
            


            return true;
        }

        #endregion


        #region Member Field

        /// <summary>
        /// The season being viewed. It is set from each record reply and stepped by the page
        /// buttons.
        /// </summary>
        private int m_nSeason = 1;

        /// <summary>
        /// The group being viewed. It is sent with page requests and passed to the audition, fight
        /// and points dialogs.
        /// </summary>
        private EGuildBattleGroup m_eGroup = EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD;

        /// <summary>
        /// Time of the last record request that was sent, read by the 0.1 s throttle.
        /// </summary>
        private float m_fQueryRecordTime = 0.0f;

        /// <summary>
        /// Time of the last page turn, read by the 1 s throttle on both page buttons.
        /// </summary>
        private float m_fPageQueryTime = 0.0f;

        /// <summary>
        /// Records of the shown reply that arrived with rank 0, kept so later refreshes still show them as fighting.
        /// </summary>
        private HashSet<GuildBattleRecord> m_FightingRecords = new HashSet<GuildBattleRecord>();

        /// <summary>
        /// The record reply that m_FightingRecords belongs to.
        /// </summary>
        private PtcG2CRes_GuildBattleRecord m_FightingRecordSource = null;


        #endregion
    }
}
