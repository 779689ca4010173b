/*
 * Builds the world boss list from static boss data merged with the server's per-boss status and
 * count lists. ShowBossStatus stores those lists and shows the dialog, and OnShow then calls
 * SetBossInfo, which sorts the bosses, fills one list item per boss that has a status entry, and
 * records which labels need a running countdown. Update ticks those countdowns once per second
 * and, while any boss is active, periodically asks WorldBossManager to check status again;
 * UpdateBossStatus then stores the new lists and rebuilds the rows. The challenge button enters,
 * or summons after confirmation through CallBossHandler, depending on boss type. The lookup
 * helpers iterate m_BossStatusList and m_WorldBossList, so a status message must arrive before
 * rows are built.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Game.UI;
using Game.UI.UICommon;
using Game.Logic;
using Game.Data;
using client.protocol;

namespace Game.UI
{
	public class DlgWorldBoss : DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>
	{
        /// <summary>
        /// Accumulates frame time; reset to 0 each time it reaches one second, so every countdown
        /// steps exactly once per tick.
        /// </summary>
        private float m_fIntervalTime;
        /// <summary>
        /// Time.time when the rows were last built; the challenge handler measures the summon
        /// cooldown from this moment.
        /// </summary>
        private float m_fInitTime;
        /// <summary>
        /// Status and count lists from the last server message, searched linearly by boss ID.
        /// </summary>
        private List<ClientBossStatus> m_BossStatusList;
        private List<WorldBoss> m_WorldBossList;
        /// <summary>
        /// Paired with m_TimeLeftList: the label at index i shows the summon cooldown
        /// m_TimeLeftList[i] in seconds, so both lists are always added to and cleared together to
        /// keep indices aligned.
        /// </summary>
        private List<IXUILabel> m_LabelList = new List<IXUILabel>();
        private List<int> m_TimeLeftList = new List<int>();
        /// <summary>
        /// Second aligned pair, holding the remaining instance time of active bosses and the labels
        /// that display it.
        /// </summary>
        private List<IXUILabel> m_LabelList2 = new List<IXUILabel>();
        private List<int> m_TimeLeftList2 = new List<int>();


        /// <summary>
        /// Boss ID of the last challenge click; CallBossHandler sends the summon request for this
        /// ID.
        /// </summary>
        public int m_BossID;
        /// <summary>
        /// Time of the last accepted challenge click, used to ignore repeat clicks within half a
        /// second.
        /// </summary>
        private float m_fLastClickTime = 0;
        public DataWorldboss m_SelectedDataWorldboss = null;

        /// <summary>
        /// True when at least one listed boss has status above 0; only then does Update poll for
        /// fresh status.
        /// </summary>
        private bool m_bNeedUpdate;
        /// <summary>
        /// Time of the last rebuild or poll, compared against
        /// GameConfig.Instance.WorldBossRefreshInterval.
        /// </summary>
        private float m_fLastUpdateTime = 0;

        public override string fileName
        {
            get
            {
                return "DlgWorldBoss.UI";
            }
        }

		public override void Init()
		{
		}

        public override void Reset()
        {
        }

		public override void RegisterEvent()
		{
            uiBehaviour.m_Button_Close.RegisterClickEventHandler( OnClickButtonClose);
            uiBehaviour.m_Button_State.RegisterClickEventHandler(OnClickButtonRule);            
		}

        public bool OnClickButtonRule(IXUIButton iXUIButton)
        {
            DlgWorldBossState.singleton.ShowInfo(LocalString.Instance.Get("WorldBoss_Rule_Title"), LocalString.Instance.Get("WorldBoss_Rule_Content"));
            return true;
        }

        /// <summary>
        /// Clearing the countdown lists stops Update from ticking labels of a hidden dialog;
        /// SetBossInfo refills them on the next show.
        /// </summary>
        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            m_LabelList.Clear();
            m_TimeLeftList.Clear();
            m_LabelList2.Clear();
            m_TimeLeftList2.Clear();
            return true;
        }

        /// <summary>
        /// Every second each countdown drops by one and is clamped at 0, and its label is redrawn;
        /// a summon cooldown that reaches 0 clears its label. The accumulator is set to 0 rather
        /// than reduced by one, so any time past the second is not carried over.
        /// </summary>
        public override void Update()
        {
            m_fIntervalTime += Time.deltaTime;

            if (m_fIntervalTime >= 1.0f)
            {
                m_fIntervalTime = 0;
                for (int i = 0; i < m_LabelList.Count; i++)
                {
                    m_TimeLeftList[i] -= 1;
                    if (m_TimeLeftList[i] < 0)
                    {
                        m_TimeLeftList[i] = 0;                        
                    }
                    SetCallBossCDInfo(m_LabelList[i], m_TimeLeftList[i]);
                }
                for (int i = 0; i < m_LabelList2.Count; i++)
                {
                    m_TimeLeftList2[i] -= 1;
                    if (m_TimeLeftList2[i] < 0)
                    {
                        m_TimeLeftList2[i] = 0;
                    }
                    SetBossLeftTimeInfo(m_LabelList2[i], m_TimeLeftList2[i]);
                }

                // Polling is checked inside the one-second tick, so it happens at most once per
                // refresh interval and only while an active boss is shown.
                if (m_bNeedUpdate)
                {
                    if (Time.time - m_fLastUpdateTime >= GameConfig.Instance.WorldBossRefreshInterval)
                    {
                        m_fLastUpdateTime = Time.time;
                        WorldBossManager.Instance.CheckBossStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the content group before building rows, because SetBossInfo does nothing unless
        /// the dialog is visible and prepared.
        /// </summary>
        protected override  void OnShow()
        {
            uiBehaviour.m_Group_Content.SetVisible(true);
            SetBossInfo();
        }

        /// <summary>
        /// Hides the content group only on a real visible-to-hidden change of a prepared dialog, so
        /// uiBehaviour is not touched before it exists.
        /// </summary>
        public override void SetVisible(bool bv)
        {
            if (IsVisible() == true && this.Prepared == true && bv == false)
            {
                uiBehaviour.m_Group_Content.SetVisible(false);
            }
            base.SetVisible(bv);
        }

        /// <summary>
        /// Formats seconds as hh:mm:ss above one hour and mm:ss otherwise; 3725 gives 01:02:05,
        /// while exactly 3600 gives 60:00 because the test is strictly greater. Zero or less clears
        /// the label.
        /// </summary>
        private void SetCallBossCDInfo(IXUILabel label, int time)
        {
            if (time <= 0)
            {
                label.SetText("");
                return;
            }

            String TimeText = string.Empty;
            if (time > 60 * 60)
            {
                TimeText = string.Format("{0:00}:{1:00}:{2:00}", time / (60 * 60), (time % (60 * 60)) / 60, time % 60);
            }
            else
            {
                TimeText = string.Format("{0:00}:{1:00}", time / 60, time % 60);
            }                        
            label.SetText(string.Format(LocalString.Instance.Get("WorldBoss_CallBoss_CDInfo"), TimeText));
        }

        /// <summary>
        /// Passes minutes and seconds as two separate values to the localized format; 125 seconds
        /// gives 2 and 5. Negative input is shown as 0.
        /// </summary>
        private void SetBossLeftTimeInfo(IXUILabel label, int time)
        {
            if (time < 0)
            {
                time = 0;
            }
            label.SetText( string.Format(LocalString.Instance.Get("WorldBoss_LeftTimeInfo"), time / 60, time % 60));
        }
        
        /// <summary>
        /// Sort order for the list: active bosses first, then bosses that can appear today, then
        /// higher BossType first, then lower BossID first; 0 is returned only for equal type and
        /// ID.
        /// </summary>
        private int SortBossByType(DataWorldboss data1, DataWorldboss data2)
        {
            bool b1CanPlay = CanBossPlay(data1);
            bool b2CanPlay = CanBossPlay(data2);
            if(b1CanPlay == true && b2CanPlay == false)
            {
                return -1;
            }
            else if (b1CanPlay == false && b2CanPlay == true )
            {
                return 1;
            }

            bool b1CanAppear = CanBossAppear(data1);
            bool b2CanAppear = CanBossAppear(data2);
            if (b1CanAppear == true && b2CanAppear == false)
            {
                return -1;
            }
            else if (b1CanAppear == false && b2CanAppear == true)
            {
                return 1;
            }

            if (data1.BossType > data2.BossType)
            {
                return -1;
            }
            else if (data1.BossType < data2.BossType)
            {
                return 1;
            }

            if (data1.BossID < data2.BossID)
            {
                return -1;
            }
            else if (data1.BossID > data2.BossID)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// True when any BossDate entry is 0 or equals today's weekday number from GetWeekByDate; a
        /// null boss or an empty BossDate list gives false.
        /// </summary>
        public bool CanBossAppear(DataWorldboss dataWorldBoss)
        {
            if (dataWorldBoss == null)
            {
                return false;
            }
            Int32 nWeek = GetWeekByDate();
            for (int i = 0; i < dataWorldBoss.BossDate.Count; i++)
			{
			    if (dataWorldBoss.BossDate[i] == 0 || dataWorldBoss.BossDate[i] == nWeek)//每天或每周某一天出现
                {
                    return true;
                }
			}
            return false;
        }

        
        /// <summary>
        /// Rebuilds every row from the stored lists; called on show and after each status update,
        /// and a no-op while hidden or not prepared.
        /// </summary>
        public void SetBossInfo()
        {
            if (IsVisible() == false || Prepared == false)
            {
                return;
            }

            // Resets polling and countdown state first so labels from the previous build stop
            // ticking and only rows built now are registered.
            m_bNeedUpdate = false;
            m_fIntervalTime = 0;
            m_fInitTime = Time.time;
            m_LabelList.Clear();
            m_TimeLeftList.Clear();
            m_LabelList2.Clear();
            m_TimeLeftList2.Clear();

            Int32 nWeek = GetWeekByDate();

            // Sorting a new list leaves the order of DataWorldbossManager's DataList untouched.
            List<DataWorldboss> dataBossList = new List<DataWorldboss>(DataWorldbossManager.Instance.DataList.ToArray());
            dataBossList.Sort(SortBossByType);
            int nItemIndex = 0;

            for (int i = 0; i < dataBossList.Count; i++)
            {
                DataWorldboss dataBoss = dataBossList[i];
                ClientBossStatus bossStatus = null;
                bossStatus = GetBossStatus(dataBoss.BossID);
                if (bossStatus != null)
                {
                    // Rows are addressed by the count of rows built so far, reusing an existing
                    // list item or appending one when the list is shorter.
                    IXUIListItem UIItem = uiBehaviour.m_Group_Content.GetItemByIndex(nItemIndex++);
                    if (UIItem  == null)
                    {
                        UIItem = uiBehaviour.m_Group_Content.AddListItem();
                    }
                    UIItem.gameObject.SetActive(true);

                    if (dataBoss != null)
                    {
                        DataMonster monster = DataMonsterManager.Instance.GetDataByMonsterID(dataBoss.MonsterID);
                        if (monster != null)
                        {
                            UIItem.SetText("Label_MainTitle", monster.MonsterName);
                        }
                        UIItem.SetText("Label_Level", dataBoss.DateText);

                        string colorLevel = string.Format( LocalString.Instance.Get("LocalName_Level"), dataBoss.LevelLimit);
                        // The level requirement is tinted red when the player's level is below
                        // LevelLimit.
                        if (PlayerRole.Instance.Level < dataBoss.LevelLimit)
                        {
                            colorLevel = Function.GetColoredString(colorLevel, "cf0000");
                        }
                        UIItem.SetText("Label_MinLevel", string.Format(LocalString.Instance.Get("WorldBoss_Activity_NeedLevel"), colorLevel));
                        if (!string.IsNullOrEmpty(dataBoss.BossPicture))
                        {
                            UIItem.SetIconTexture(dataBoss.BossPicture);
                        }

                        UIItem.SetText("Label_Tip", dataBoss.RewardTips);
                        // The row keeps its boss data so the button handlers can recover the boss
                        // from the clicked button's parent item.
                        UIItem.Data = dataBoss;
                       
                        IXUIButton Button_State = null;
                        IXUIButton Button_Challenge = null;                      
                        // Buttons are told apart by GameObject name, and their click handlers are
                        // registered again on every rebuild.
                        // A row added without the layout's item (development mode) makes its two buttons when asked.
                        UIItem.GetUIObject("Button_Challenge");
                        UIItem.GetUIObject("Button_State");
                        foreach (IXUIButton iXUIButton in UIItem.Buttons)
                        {
                            if (iXUIButton.gameObject.name == "Button_Challenge")
                            {
                                iXUIButton.RegisterClickEventHandler(OnClickButtonChallenge);
                                Button_Challenge = iXUIButton;
                            }
                            else if (iXUIButton.gameObject.name == "Button_State")
                            {
                                iXUIButton.RegisterClickEventHandler(OnClickButtonState);
                                Button_State = iXUIButton;
                            }
                        }

                        // Challenge is enabled when the boss can appear today or is currently
                        // active.
                        Button_Challenge.SetEnable(CanBossAppear(dataBoss) || bossStatus.m_cStatus > 0);

                        if (Button_State != null)
                        {
                            Button_State.SetCaption(LocalString.Instance.Get("String_AwardLabel"));
                        }

                        // The boss sprite and the baoxiang3 group are shown only while the boss is
                        // active.
                        IXUISprite Sprite_Boss = UIItem.GetUIObject("Sprite_Boss") as IXUISprite;
                        if (Sprite_Boss != null)
                        {
                            Sprite_Boss.gameObject.SetActive(bossStatus.m_cStatus > 0);
                        }
                        IXUIGroup Group_Baoxiang = UIItem.GetUIObject("baoxiang3") as IXUIGroup;
                        if (Group_Baoxiang != null)
                        {
                            Group_Baoxiang.gameObject.SetActive(bossStatus.m_cStatus > 0);
                        }

                        // Appear-time bosses show their appear time; summon bosses show ShowTime
                        // plus either the summoner's name when active or the remaining summon
                        // cooldown.
                        switch (dataBoss.BossType)
                        {
                            case (int)AC_Type.AC_ByApopearTime://出现时间类型                                
                                UIItem.SetText("Label_Time1", LocalString.Instance.Get("String_AppearTime"));
                                UIItem.SetText("Label_Time2", dataBoss.ShowTime);
                                UIItem.SetText("Label_CurrState", "");
                                Button_Challenge.SetCaption(LocalString.Instance.Get("WorldBoss_Button_Challenge1"));
                                break;
                            case (int)AC_Type.AC_ByCall://召唤类型
                                UIItem.SetText("Label_Time1", dataBoss.ShowTime);
                                UIItem.SetText("Label_Time2", string.Empty);
                                if (bossStatus.m_cStatus > 0)
                                {
                                    Button_Challenge.SetCaption(LocalString.Instance.Get("WorldBoss_Button_Challenge"));
                                    string MasterName = string.Empty;
                                    Game.Data.Define.GetStringFromOctets(bossStatus.m_strMasterName, ref MasterName);
                                    if (!string.IsNullOrEmpty(MasterName))
                                    {
                                        UIItem.SetText("Label_CurrState", string.Format(LocalString.Instance.Get("WorldBoss_Master_Info"), MasterName));
                                    }
                                }
                                else
                                {
                                    Button_Challenge.SetCaption(LocalString.Instance.Get("WorldBoss_Button_CallBoss"));

                                    IXUILabel label_CurrState = UIItem.GetUIObject("Label_CurrState") as IXUILabel;

                                    // Only a nonzero cooldown is registered for ticking, with
                                    // label and seconds added together so Update keeps both lists
                                    // in step.
                                    if (label_CurrState != null && bossStatus.m_dwTimeLeft != 0)
                                    {
                                        m_LabelList.Add(label_CurrState);
                                        m_TimeLeftList.Add((int)bossStatus.m_dwTimeLeft);
                                        SetCallBossCDInfo(label_CurrState, (int)bossStatus.m_dwTimeLeft);
                                    }
                                    else
                                    {
                                        label_CurrState.SetText("");
                                    }
                                }
                                break;
                        }

                        // Remaining reward count is ClearTimesLimit minus completed count, clamped
                        // at 0; a limit of 3 with 5 completions shows 0 of 3.
                        int Remain_Award = dataBoss.ClearTimesLimit - GetBossChallengeCount(dataBoss.BossID);
                        if (Remain_Award < 0)
                        {
                            Remain_Award = 0;
                        }        
                        UIItem.SetText("Label_DayAward", string.Format(LocalString.Instance.Get("WorldBoss_Remain_AwardCount"), Remain_Award, dataBoss.ClearTimesLimit));

                        IXUIGroup Group_TitleInfo = UIItem.GetUIObject("Group_TitleInfo") as IXUIGroup;
                        IXUIProgress progress = UIItem.GetUIObject("Completeness") as IXUIProgress;
                        IXUILabel Label_Hp = UIItem.GetUIObject("Label_HP_G") as IXUILabel;
                        // For an active boss Label_Time1 is reused for the remaining instance time
                        // and ticked via the second list pair, the main title is cleared and the
                        // title info group with HP is shown.
                        if (bossStatus.m_cStatus > 0)
                        {                            
                            IXUILabel Label_LastTime = UIItem.GetUIObject("Label_Time1") as IXUILabel;
                            if (Label_LastTime != null)
                            {
                                SetBossLeftTimeInfo(Label_LastTime, (int)bossStatus.m_dwEctypeTimeLeft);
                                m_LabelList2.Add(Label_LastTime);
                                m_TimeLeftList2.Add((int)bossStatus.m_dwEctypeTimeLeft);
                            }

                            UIItem.SetText("Label_Time2", string.Empty);
                          
                            // HP percent is truncated to a whole number; 0.456 shows 45%, while
                            // the progress bar gets the raw fraction.
                            int ihpPercent = (int)(bossStatus.m_fLeftHpPercent * 100);   
                            if (progress != null)
                            {
                                progress.value = bossStatus.m_fLeftHpPercent;
                            }

                            if (Label_Hp != null)
                            {
                                Label_Hp.SetText(string.Format("{0}%", ihpPercent));
                            }

                            m_bNeedUpdate = true;
                            UIItem.SetText("Label_MainTitle", string.Empty);

                            if (Group_TitleInfo != null)
                            {
                                Group_TitleInfo.gameObject.SetActive(true);
                            }                            
                        }
                        else
                        {
                            if (Group_TitleInfo != null)
                            {
                                Group_TitleInfo.gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }

            // Items past the rows built now, left from earlier builds, are hidden.
            for (int i = nItemIndex; i < uiBehaviour.m_Group_Content.Count; i++)
            {
                IXUIListItem up = uiBehaviour.m_Group_Content.GetItemByIndex(i);
                up.gameObject.SetActive(false);
            }
            // Setting this after the build makes the first poll wait a full refresh interval.
            m_fLastUpdateTime = Time.time;
        }

        public bool OnClickButtonState(IXUIButton iXUIButton)
        {
            IXUIListItem UIListIterm = iXUIButton.parent as IXUIListItem;
            if (UIListIterm != null)
            {
                DataWorldboss dataWorldBoss = UIListIterm.Data as DataWorldboss;
                if (dataWorldBoss != null)
                {
                    DlgWorldBossAwardInfo.singleton.ShowInfo(dataWorldBoss);
                }
            }
            return true;
        }

        /// <summary>
        /// Ignores clicks within 0.5 s of the last accepted one and refuses entry while the player
        /// is in a team, then records the boss in both this dialog and WorldBossManager before
        /// acting by boss type.
        /// </summary>
        public bool OnClickButtonChallenge(IXUIButton iXUIButton)
        {
            if (Time.time - m_fLastClickTime < 0.5f)
            {
                return true;
            }
            m_fLastClickTime = Time.time;
            if (Team.Instnace.InTeam == true)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("WorldBoss_InTeam_CantEnter"));
                return true;
            }

            IXUIListItem UIListIterm = iXUIButton.parent as IXUIListItem;
            if (UIListIterm != null)
            {
                DataWorldboss dataWorldBoss = UIListIterm.Data as DataWorldboss;
                if (dataWorldBoss == null)
                {
                    return true;
                }
                ClientBossStatus bossStatus = GetBossStatus(dataWorldBoss.BossID);
                m_SelectedDataWorldboss = dataWorldBoss;
                DataMonster monster = DataMonsterManager.Instance.GetDataByMonsterID(dataWorldBoss.MonsterID);

                WorldBossManager.Instance.m_BossMaxHp = monster.MonsterHpNum;
                m_BossID = dataWorldBoss.BossID;
                WorldBossManager.Instance.m_BossID = dataWorldBoss.BossID;
                switch (dataWorldBoss.BossType)
                {
                    case (int)AC_Type.AC_ByApopearTime://出现时间类型
                        WorldBossManager.Instance.SendMsgReqBossEnter(dataWorldBoss.BossID);
                        break;
                    case (int)AC_Type.AC_ByCall://召唤类型
                        {
                            if (bossStatus.m_cStatus > 0)
                            {
                                WorldBossManager.Instance.SendMsgReqBossEnter(dataWorldBoss.BossID);
                            }
                            else
                            {
                                // The summon cooldown is judged from the status at the last
                                // rebuild: with m_dwTimeLeft 30 and rows built 10 s ago, 10 < 30
                                // so the cooldown message is shown.
                                if (Time.time - m_fInitTime < bossStatus.m_dwTimeLeft)
                                {
                                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("WorldBoss_Error_CallBoss_InCD"));
                                    return true;
                                }

                                // Remaining summons today are DayTimesLimit minus the server's
                                // call count; 0 or less shows the no-summons box.
                                int Remain_Call = dataWorldBoss.DayTimesLimit - GetBossCallCount(dataWorldBoss.BossID);
                                if (Remain_Call <= 0)
                                {
                                    DlgWorldBossConfirmBox.singleton.ShowInfo(LocalString.Instance.Get("WorldBoss_Error_No_CallBoss_Time"));
                                    return true;
                                }
                                // An item cost is checked before gold: with no such item
                                // NoCallBossItem handles it, otherwise a confirm box names the
                                // item, monster and remaining summons. When both ItemID and
                                // CostGold are 0, no request is sent.
                                if (dataWorldBoss.ItemID != 0)
                                {
                                    Item item = ItemManager.Instance.GetItem(dataWorldBoss.ItemID);
                                    int iNum = RoleBag.Instance.GetItemNum(dataWorldBoss.ItemID);
                                    if (iNum <= 0)
                                    {
                                        WorldBossManager.Instance.NoCallBossItem();
                                    }
                                    else
                                    {
                                        string UIText = string.Format(LocalString.Instance.Get("WorldBoss_UseItem_CallBoss_Content"), item.Base.ItemName, monster.MonsterName, Remain_Call);
                                        DlgWorldBossConfirmBox.singleton.ShowInfo(UIText, CallBossHandler);
                                    }
                                }
                                else   
                                {
                                    if (dataWorldBoss.CostGold != 0)
                                    {
                                        string UIText = string.Format(LocalString.Instance.Get("WorldBoss_UseGold_CallBoss_Content"), dataWorldBoss.CostGold, monster.MonsterName, Remain_Call);
                                        DlgWorldBossConfirmBox.singleton.ShowInfo(UIText, CallBossHandler);
                                    }                                  
                                }
                            }
                        }
                        break;
                }            
            }
            return true;          
        }

        /// <summary>
        /// Confirm-box callback; the summon request goes out only when the player accepts.
        /// </summary>
        public void CallBossHandler(bool bRet)
        {
            if (bRet == true)
            {
                WorldBossManager.Instance.SendMsgReqCallBoss(m_BossID);
            }
        }

        /// <summary>
        /// Stores the lists before showing, because showing triggers OnShow and SetBossInfo, which
        /// read them.
        /// </summary>
        public void ShowBossStatus(PtcG2CRes_WorldBossStatus msg)
        {
            m_BossStatusList = msg.m_oVecstatus;
            m_WorldBossList = msg.m_oVecboss;
            SetVisible(true);
        }

        /// <summary>
        /// Status updates that arrive while the dialog is hidden are not stored; the next
        /// ShowBossStatus supplies fresh lists.
        /// </summary>
        public void UpdateBossStatus(PtcG2CRes_WorldBossStatus msg)
        {
            if (IsVisible() == true && Prepared == true)
            {
                m_BossStatusList = msg.m_oVecstatus;
                m_WorldBossList = msg.m_oVecboss;     
                SetBossInfo();
            }
        }
        
        /// <summary>
        /// Returns the window text for the current or next start today. StartTime is split on ';'
        /// into H:M entries and the length is the ectype's FailTime divided by 60, added to the
        /// start minute. With "12:00;20:00" and 30 minutes, 12:10 gives 12:00-12:30, 13:00 gives
        /// 20:00-20:30, and 21:00 falls back to the first entry; with no entry of exactly two parts
        /// the activity-ended text is returned.
        /// </summary>
        public string GetActivityTime(DataWorldboss dataBoss,int status)
        {
            DateTime time = Synchronization.Instance.GetServerTime();
            int nMinutes = time.Hour * 60 + time.Minute;
            int nDuration = 0;

            DataEctype dataEctype = DataEctypeManager.Instance.GetDataByEctypeID(dataBoss.EctypeID);
            if (dataEctype != null)
            {
                nDuration = dataEctype.FailTime / 60;
            }

            string[] StartTimeGroup;
            string startTimeFormat = dataBoss.StartTime;
            StartTimeGroup = startTimeFormat.Split(';');
            for (int i = 0; i < StartTimeGroup.Length; i++)
            {
                string[] StartTime = StartTimeGroup[i].Split(':');
                if (StartTime.Length >= 2)
                {
                    int nHour = Convert.ToInt32(StartTime[0]);   
                    int nMinute = Convert.ToInt32(StartTime[1]);                 
                    int nStart = nHour * 60 + nMinute;
                    int nEnd = nStart + nDuration;

                    if (nMinutes >= nStart && nMinutes <= nEnd)
                    {
                        return String.Format("{0:00}:{1:00}-{2:00}:{3:00}", nStart / 60, nStart % 60, nEnd / 60, nEnd % 60);
                    }
                    else if (nStart > nMinutes)
                    {
                        return String.Format("{0:00}:{1:00}-{2:00}:{3:00}", nStart / 60, nStart % 60, nEnd / 60, nEnd % 60);
                    }
                }
            }
            if (StartTimeGroup.Length > 0)
            {
                string[] StartTime = StartTimeGroup[0].Split(':');
                if (StartTime.Length == 2)
                {
                    int nHour = Convert.ToInt32(StartTime[0]);
                    int nMinute = Convert.ToInt32(StartTime[1]);                 
                    int nStart = nHour * 60 + nMinute;
                    int nEnd = nStart + nDuration;
                    return String.Format("{0:00}:{1:00}-{2:00}:{3:00}", nStart / 60, nStart % 60, nEnd / 60, nEnd % 60);
                }        
            }
            return LocalString.Instance.Get("WorldBoss_Activity_End");
        }

        /// <summary>
        /// Today's summon count for the boss, or 0 when the server sent no entry for it.
        /// </summary>
        private int GetBossCallCount(int bossID)
        {
            foreach (WorldBoss boss in m_WorldBossList)
            {
                if ((int)boss.m_dwBossID == bossID)
                {
                    return boss.m_btCallCount;
                }
            }
            return 0;
        }

        /// <summary>
        /// Numbers the server date's weekday 1 for Monday through 7 for Sunday, the values compared
        /// against BossDate.
        /// </summary>
        public int GetWeekByDate()
        {
            DateTime time = Synchronization.Instance.GetServerTime();
            switch(time.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                case DayOfWeek.Sunday:
                    return 7;
                default:
                    return 7;
            }
        }

        /// <summary>
        /// Completed challenge count for the boss, or 0 when the server sent no entry for it.
        /// </summary>
        private int GetBossChallengeCount(int bossID)
        {
            foreach (WorldBoss boss in m_WorldBossList)
            {
                if ((int)boss.m_dwBossID == bossID)
                {
                    return boss.m_btCompleteCount;
                }
            }
            return 0;
        }

        /// <summary>
        /// First status entry with the boss ID, or null; SetBossInfo skips bosses that get null.
        /// </summary>
        public ClientBossStatus GetBossStatus(int bossID)
        {
            foreach (ClientBossStatus status in m_BossStatusList)
            {
                if ((int)status.m_dwBossID == bossID)
                {
                    return status;
                }
            }
            return null;
        }

        /// <summary>
        /// A boss counts as playable only when it has a status entry whose status is above 0.
        /// </summary>
        public bool CanBossPlay(DataWorldboss dataWorldboss)
        {
            ClientBossStatus bossStatus = GetBossStatus(dataWorldboss.BossID);
            return (bossStatus != null && bossStatus.m_cStatus>0);
        }

	}
}
