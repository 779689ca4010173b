/*
 * Shows the tower end result and reveals its parts in a timed sequence. ShowAward or ShowFailed
 * stores the mode (and the end notice) and shows the dialog. OnShow reloads the base timing and
 * refreshes, and RefreshImplement hides every part before DispAward or DispFailed fills the
 * labels. DispAward records which award groups are pending, their timings and their target rows,
 * then stamps m_fBeginTime; after that, Update drives UpdateForNewRecord, UpdateForFirstAward and
 * UpdateForSecond from the elapsed time. Background taps counted in nClickCount skip or dismiss
 * that sequence. The return, retry and auto-clear buttons check the TowerInfo counters against
 * GameConfig limits before sending the leave or enter requests.
 */
#region

using client.protocol;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using log4net;
using UnityEngine;

#endregion

namespace Game.UI
{
    public class DlgEndlessTowerAward : DlgBase<DlgEndlessTowerAward, DlgEndlessTowerAwardBehaviour>
    {
        /// <summary>
        /// 基本的奖励显示时间
        /// </summary>
        float m_fShowBasicAwardTime = 2f;

        /// <summary>
        /// 两行的时候，第一行显示时间
        /// </summary>
        public float m_fFirstAwardTime = 0.5f;

        /// <summary>
        /// 两行的时候，移动的时间
        /// </summary>
        public float m_fFirstAwardMoveTime = 0.5f;

        /// <summary>
        /// Root Animation of the dialog, looked up again on every PlayNewScoreEffect call.
        /// </summary>
        Animation m_ShakeAnim;

        /// <summary>
        /// Time.time stamp set by DispAward. Zero means no reveal timeline is armed, so Update does
        /// nothing; failed mode never sets it.
        /// </summary>
        float m_fBeginTime = 0;
        /// <summary>
        /// m_fInitY is the y where the second award group rests, m_fDestY is the y the first group
        /// slides to, and m_fOrignY is the y the first group starts from. Init seeds them from the
        /// two message groups, and DispAward recomputes them when two groups are pending.
        /// </summary>
        float m_fInitY = 0f;
        float m_fDestY = 0f;
        float m_fOrignY = 0f;
        float m_fBaseY = 0f;

        /// <summary>
        /// 显示新纪录，即最高分提示的动画
        /// </summary>
        float m_fShowNewScoreTime = 0f;

        /// <summary>
        /// 显示新纪录到震动的时间
        /// </summary>
        float m_fShowNewScoreShakeTime = 0f;

        float m_fFirstAwardShowTime = 0f;   //第一行显示时间
        float m_fFirstMoveShowTime = 0f;    //第一行移动时间

        /// <summary>
        /// Groups still waiting to be revealed by Update. Each is set to null once it has been
        /// placed, so null means either done or nothing to show.
        /// </summary>
        public IXUIGroup m_FirstAward = null;
        public IXUIGroup m_SecondAward = null;
        public IXUIGroup m_NewScoreAward = null;

        /// <summary>
        /// Background taps since the last Reset. A value of 1 skips the reveal timeline to its end
        /// state, and 2 dismisses the award overlay.
        /// </summary>
        int nClickCount = 0;

        /// <summary>
        /// Pose the new-record group is snapped to when the first tap stops its animation.
        /// </summary>
        private Vector3 m_InitNewPos=new Vector3(549f,299f,0f);
        private Vector3 m_InitNewScale = new Vector3(2.4f, 2.4f, 1f);

        /// <summary>
        /// Tower end notice passed to ShowAward; DispAward reads the scores, the record flag and
        /// the first-clear flags from it.
        /// </summary>
        public PtcG2CNtf_TowerEnd AwardInfo;

        enum ShowMode
        {
            Award,
            Failed
        }

        /// <summary>
        /// Set by ShowAward or ShowFailed before SetVisible, and read by RefreshImplement to pick
        /// DispAward or DispFailed.
        /// </summary>
        ShowMode m_ShowMode;
        /// <summary>
        /// Shared text buffer, rebuilt from empty for the daily block and again for the weekly
        /// block.
        /// </summary>
        string m_strAwardText = string.Empty;

        /// <summary>
        /// Limits the shake animation to one play per showing; cleared in OnShow.
        /// </summary>
        bool m_bffectPlayed = false;

        public override string fileName
        {
            get { return "DlgEndlessTowerAward.UI"; }
        }

        public override void Init()
        {
            // Captures the layout y of the two award groups, and the midpoint becomes the start
            // row. For example, 40 and -20 give 10.
            m_fInitY = uiBehaviour.m_Message3.gameObject.transform.localPosition.y;
            m_fDestY = uiBehaviour.m_Message3_2.gameObject.transform.localPosition.y;
            m_fOrignY = (m_fInitY + m_fDestY) / 2f;
            m_fBaseY = m_fOrignY;

            // Kept hidden until UpdateForNewRecord reveals it.
            uiBehaviour.m_Group_New.SetVisible(false);
        }

        public override void Reset()
        {
            // Stops the timeline and drops the pending daily and weekly groups. m_NewScoreAward
            // and the move timings are left as they are; DispAward assigns them again on every
            // award display.
            m_fBeginTime = 0;
            m_fShowNewScoreTime = 0f;
            m_fFirstAwardShowTime = 0f;
            m_FirstAward = null;
            m_SecondAward = null;
            nClickCount = 0;
        }


        public override void SetVisible(bool bV)
        {
            // Reset runs after the base call, on hiding as well as on showing.
            base.SetVisible(bV);

            Reset();
        }


        public override void RegisterEvent()
        {
            uiBehaviour.m_Button1_Return.RegisterClickEventHandler(OnReturnClick);
            uiBehaviour.m_Button2_OneKeyRush.RegisterClickEventHandler(OnOneKeyRunClick);
            uiBehaviour.m_Button3_Challenge.RegisterClickEventHandler(OnChallengeClick);


            // Background taps feed nClickCount, which the Update methods use to skip or dismiss
            // the reveal.
            uiBehaviour.m_Sprite_BackGround.RegisterSpriteClickEventHandler(OnBgClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(Onclose);
        }
        public bool Onclose(IXUIButton iButton)
        {
            // Closing leaves the tower through the same notification as the return button.
            EndlessTower.Instance.SendNtfForLeaveTower();
            return true;
        }
        public bool OnBgClick(IXUISprite iSprite)
        {
            // A first tap with nothing pending hides the overlay at once. A first tap with groups
            // pending only counts, so Update snaps them into place. From the second tap on, the
            // overlay is hidden and all pending groups are dropped.
            nClickCount++;
            //没有奖励
            if (nClickCount == 1 && m_FirstAward==null && m_SecondAward==null && m_NewScoreAward==null)
            {
                uiBehaviour.m_Sprite_BackGround.SetVisible(false);
                uiBehaviour.m_Message3_2.SetVisible(false);
                uiBehaviour.m_Message3.SetVisible(false);
                m_FirstAward = null;
                m_SecondAward = null;
                m_NewScoreAward = null;

                return true;
            }

            if (nClickCount >= 2)
            {
                uiBehaviour.m_Sprite_BackGround.SetVisible(false);
                uiBehaviour.m_Message3_2.SetVisible(false);
                uiBehaviour.m_Message3.SetVisible(false);
                m_FirstAward = null;
                m_SecondAward = null;
                m_NewScoreAward = null;
            }

            return true;
        }

        public bool OnReturnClick(IXUIButton iButton)
        {
            EndlessTower.Instance.SendNtfForLeaveTower();
            return true;
        }

        /// <summary>
        /// Confirm-box callback that sends the enter request only when the player accepts.
        /// </summary>
        public void OnConfirmBuyEnterChange(bool bOk)
        {
            if (bOk)
            {
                EndlessTower.Instance.SendReqForEnterTower();
            }
        }

        public bool OnChallengeClick(IXUIButton iButton)
        {
            // Without tower info the click is ignored with no message.
            PtcG2CRes_TowerInfo ptc = EndlessTower.Instance.TowerInfo;

            if (ptc == null)
            {
                return true;
            }

            // Daily entries are capped at free plus paid runs plus earlier bought tries. For
            // example, 2 free, 3 paid and 1 bought earlier refuse the next entry once
            // m_dwDayTowerTimes reaches 6.
            if (ptc.m_dwDayTowerTimes >= (GameConfig.Instance.FreeTowerTime + GameConfig.Instance.PayTowerTime + ptc.m_dwHistoryBuyCount))
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_DAYTIMES_LIMIT"));
                return true;
            }
            // With no current max tower the run costs an entry, so a confirm box comes first;
            // otherwise the enter request goes straight out.
            if (ptc.m_dwCurrentMaxTower == 0)
            {
                string strInfo = string.Format(LocalString.Instance.Get("Tower_CostOneChance"), GameConfig.Instance.EnterTowerCost);
                strInfo += "\n\n";
                // Remaining chances are free plus paid plus history purchases minus today's
                // entries. For example, 2 + 3 + 1 − 2 = 4.
                int leftBuyChance = GameConfig.Instance.FreeTowerTime + GameConfig.Instance.PayTowerTime + (int)ptc.m_dwHistoryBuyCount - (int)ptc.m_dwDayTowerTimes;
                strInfo += string.Format(LocalString.Instance.Get("Tower_LeftBuyChance"), leftBuyChance);
                DlgWorldBossConfirmBox.singleton.ShowInfo(strInfo, OnConfirmBuyEnterChange);
            }
            else
            {
                EndlessTower.Instance.SendReqForEnterTower();
            }
            return true;
        }

        public bool OnOneKeyRunClick(IXUIButton iButton)
        {
            // The checks run in a fixed order, and the first one that fails shows its message and
            // stops. The order is VIP level, tower finished, no weekly record, already at or past
            // the weekly record, daily limit, auto-clear cap, then the purchase check.
            if (PlayerRole.Instance.VipLv < GameConfig.Instance.LowerVip)
            {
                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Tower_OneKeyRush_InvalidVip"), GameConfig.Instance.LowerVip));
                return true;
            }

            PtcG2CRes_TowerInfo ptc = EndlessTower.Instance.TowerInfo;

            if (ptc!=null)
            {
                // Finished means the current floor equals the TowerID of the last row in
                // DataEndlesstowerManager.DataList; an empty list skips this check.
                if (DataEndlesstowerManager.Instance.DataList.Count>0 && ptc.m_dwCurrentTower == DataEndlesstowerManager.Instance.DataList[DataEndlesstowerManager.Instance.DataList.Count - 1].TowerID)
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_Finished"));
                    return true;
                }
            }

            // This check also catches a null TowerInfo, so the checks after it can read ptc.
            if (ptc == null || ptc.m_dwWeekMaxTower==0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_OneKeyRush_InvalidHist"));
                return true;
            }

            // Auto-clear only reaches the weekly best, so a current floor at or above it is
            // refused.
            if (ptc != null && ptc.m_dwCurrentTower >= ptc.m_dwWeekMaxTower)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_OneKeyRush_Need"));
                return true;
            }

            if (ptc.m_dwDayTowerTimes >= (GameConfig.Instance.FreeTowerTime + GameConfig.Instance.PayTowerTime + ptc.m_dwHistoryBuyCount))
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_DAYTIMES_LIMIT"));
                return true;
            }

            if (EndlessTower.Instance.TowerInfo.m_dwCurrentTower >= GameConfig.Instance.OneKeyRushMaxTower)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Tower_OneKeyRush_MaxHint"));
                return true;
            }

            // With no current max tower, the player must buy first when daily purchases plus free
            // runs plus history purchases do not exceed today's entries (for example 0 + 2 + 1 <=
            // 3). Confirming then calls DlgEndlessTower.singleton.Buy instead of entering.
            if (ptc.m_dwCurrentMaxTower == 0 && (ptc.m_dwDayBuyCount + GameConfig.Instance.FreeTowerTime + ptc.m_dwHistoryBuyCount) <= ptc.m_dwDayTowerTimes)
            {
                string strInfo = string.Format(LocalString.Instance.Get("Tower_CostOneChance"), GameConfig.Instance.EnterTowerCost);
                strInfo += "\n\n";
                int leftBuyChance = GameConfig.Instance.FreeTowerTime + GameConfig.Instance.PayTowerTime + (int)ptc.m_dwHistoryBuyCount - (int)ptc.m_dwDayTowerTimes;
                strInfo += string.Format(LocalString.Instance.Get("Tower_LeftBuyChance"), leftBuyChance);
                DlgWorldBossConfirmBox.singleton.ShowInfo(strInfo, DlgEndlessTower.singleton.Buy);
            }
            else
            {
                // When every check passes, the auto-clear dialog takes over.
                DlgEndlessTowerOneKeyRush.singleton.SetVisible(true);
            }
            return true;
        }

        public void ShowAward(PtcG2CNtf_TowerEnd msg)
        {
            // The message and the mode are stored before SetVisible so that the refresh which
            // follows showing can read them.
            AwardInfo = msg;
            m_ShowMode = ShowMode.Award;
            SetVisible(true);
        }

        public void ShowFailed()
        {
            // AwardInfo is left as it was, since DispFailed does not read it.
            m_ShowMode = ShowMode.Failed;
            SetVisible(true);
        }

        protected override void OnShow()
        {
            // Reloading the base time from config drops any box-award extension left from the
            // previous display.
            m_bffectPlayed = false;
            m_fShowBasicAwardTime = GameConfig.Instance.ScoreAnimTime;
            Refresh();
        }

        void DispFailed()
        {
            uiBehaviour.m_Function2.SetVisible(true);

            PtcG2CRes_TowerInfo ptc = EndlessTower.Instance.TowerInfo;

            if (ptc != null)
            {
                // The hint targets the next award floor from today's best: value floors remain
                // until floor idx. For example, idx 10 at current layer 7 shows 3 and 10, while
                // zero or less shows the all-boxes text.
                int idx = EndlessTower.Instance.GetNextAwardTowerIdx((int)ptc.m_dwDayMaxTower);
                int value = idx - EndlessTower.Instance.CurentLayer;
                if (value <= 0)
                {
                    uiBehaviour.m_Label_DareFailAward.SetText(LocalString.Instance.Get("Tower_All_BoxAward"));
                }
                else
                {
                    uiBehaviour.m_Label_DareFailAward.SetText(string.Format(LocalString.Instance.Get("Tower_Failed_Hit"), value, idx));
                }

                // The extra failure line is visible exactly when EndlessTower.Instance.IsTimeOut
                // is true.
                if (EndlessTower.Instance.IsTimeOut)
                {
                    uiBehaviour.m_Label_DareFail1.gameObject.active = true;
                }
                else
                {
                    uiBehaviour.m_Label_DareFail1.gameObject.active = false;
                }

                // Once today's entries exceed the free count, the retry button is captioned as a
                // paid entry; DispAward sets the normal caption back.
                if(ptc.m_dwDayTowerTimes > GameConfig.Instance.FreeTowerTime)
                {
                    uiBehaviour.m_Button3_Challenge.SetCaption(LocalString.Instance.Get("Tower_PayEnter"));
                }
            }
        }

        /// <summary>
        /// Parses an "id=count" entry; for example, "7=3" gives id 7 and count 3. When the split
        /// does not yield exactly two parts, it returns false without touching the refs. A null
        /// string or a non-numeric part throws inside the try, gets logged and returns false,
        /// though id may already be set when only the count fails to parse.
        /// </summary>
        public bool GetAwardItemAndCot(string str, ref int id, ref int count)
        {
            bool bRes = false;
            try
            {
                string[] sArray = str.Split('=');

                if (sArray.Length == 2)
                {
                    id = System.Convert.ToInt32(sArray[0]);
                    count = System.Convert.ToInt32(sArray[1]);
                    bRes = true;
                }
            }
            catch (System.Exception ex)
            {
                Log.Error(ex);
            }

            return bRes;
        }
 
        void DispAward()
        {
            if (AwardInfo == null)
            {
                return;
            }

            // Stamping the start time arms Update, and every reveal step below is measured from
            // this moment.
            m_fBeginTime = Time.time;
            uiBehaviour.m_Function1.SetVisible(true);

            // The total is the floor's base Integral (0 when the floor has no row) plus the five
            // bonus scores. For example, 100 + 20 + 30 + 0 + 15 + 5 = 170.
            uint score = 0;

            uiBehaviour.m_Label_FloorNow.SetText(string.Format(LocalString.Instance.Get("Tower_Award_Layer"), EndlessTower.Instance.CurentLayer));
            DataEndlesstower data = DataEndlesstowerManager.Instance.GetDataByTowerID(EndlessTower.Instance.CurentLayer);

            if (data != null)
            {
                uiBehaviour.m_Label_BasePoint.SetText(data.Integral.ToString());
                score += (uint)data.Integral;
            }
            else
            {
                uiBehaviour.m_Label_BasePoint.SetText("0");
            }

            uiBehaviour.m_Label_ComboPoint.SetText(AwardInfo.m_dwComboScore.ToString());
            score += AwardInfo.m_dwComboScore;

            uiBehaviour.m_Label_LevelPoint.SetText(AwardInfo.m_dwLevelScore.ToString());
            score += AwardInfo.m_dwLevelScore;

            uiBehaviour.m_Label_NoDamagePoint.SetText(AwardInfo.m_dwNoHurtScore.ToString());
            score += AwardInfo.m_dwNoHurtScore;

            uiBehaviour.m_Label_TimePoint.SetText(AwardInfo.m_dwTimeScore.ToString());
            score += AwardInfo.m_dwTimeScore;

            uiBehaviour.m_Label_VipPoint.SetText(AwardInfo.m_dwVIPScore.ToString());
            score += AwardInfo.m_dwVIPScore;

            // The title label receives 0, the total and the current base time; a later box
            // extension of that time does not reach this call.
            uiBehaviour.m_Label_TitleX.SetValue(0, (int)score, m_fShowBasicAwardTime);

            PtcG2CRes_TowerInfo ptc = EndlessTower.Instance.TowerInfo;

            if (ptc != null)
            {
                uiBehaviour.m_Label_Ranking.SetText(AwardInfo.m_dwHistoryMaxScore.ToString());
            }

            //下一次徇礼盒
            //显示宝箱位置
            int idx = EndlessTower.Instance.GetNextAwardTowerIdx((int)ptc.m_dwDayMaxTower+1);

            // There are three outcomes. Past the top floor shows the all-boxes text. A first daily
            // clear of an award floor at or above today's best plays the box effect. Otherwise,
            // the distance to idx picks an open or a closed box.
            if (idx > EndlessTower.Instance.MaxTowerLayer)
            {
                uiBehaviour.m_Label_Floor5Award.SetText(LocalString.Instance.Get("Tower_All_BoxAward"));
            }
            else if (EndlessTower.Instance.IsAwardLayer(EndlessTower.Instance.CurentLayer)
                && ptc.m_dwDayMaxTower <= EndlessTower.Instance.CurentLayer
                && AwardInfo.m_btDayFirst == 1)
            {
                uiBehaviour.m_Label_Floor5Award.SetText(LocalString.Instance.Get("Tower_BoxAwardHint"));

                // Extends the base time so the new-record and award groups wait until the box
                // effect has played.
                m_fShowBasicAwardTime += GameConfig.Instance.BoxAwardShowTime;

                uiBehaviour.m_shanguang.gameObject.active = true;

                uiBehaviour.m_Sprite_Floor5.SetSprite("Box02");

                Animation ani = uiBehaviour.m_Sprite_Floor5.gameObject.GetComponent<Animation>();
                if (ani != null)
                {
                    ani.Play();
                }
            }
            else
            {
                // For example, idx 10 at layer 7 shows 3 floors left with Box01, while idx equal
                // to the layer shows Box02.
                int value = idx - EndlessTower.Instance.CurentLayer;
                if (value == 0)
                {
                    uiBehaviour.m_Sprite_Floor5.SetSprite("Box02");

                    uiBehaviour.m_Label_Floor5Award.SetText(LocalString.Instance.Get("Tower_BoxAward"));
                }
                else
                {
                    uiBehaviour.m_Sprite_Floor5.SetSprite("Box01");

                    uiBehaviour.m_Label_Floor5Award.SetText(string.Format(LocalString.Instance.Get("Tower_LeftAward"), value));
                }
            }

            //新纪录
            if (AwardInfo.m_btNewRecord==1)
            {
                // The show time also delays the award groups, which start after the base time plus
                // this value. The shake delay is counted from the end of the base time.
                m_fShowNewScoreTime = GameConfig.Instance.TowerNewScoreAnimTime;
                m_fShowNewScoreShakeTime = GameConfig.Instance.TowerNewScoreShakeDelay;
                m_NewScoreAward = uiBehaviour.m_Group_New;
            }
            else
            {
                m_NewScoreAward = null;
                // With no record, the award groups start right after the base time.
                m_fShowNewScoreTime = 0;
            }


            int nWeekAwardScale = 1;
            DataVip dtv = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv);
            //通关币的倍数
            if (dtv != null)
            {
                // Integer division by 100, so 150 gives 1 and 250 gives 2. Only the money lines
                // use this multiplier; gold and items are not scaled.
                nWeekAwardScale = dtv.TowerVipMoney / 100;
            }

            bool bHasAward = false;

            //第一次通关奖励
            if (AwardInfo.m_btDayFirst == 1 && data != null)
            {
                // In the daily block, each non-zero gold or money amount and each parsable item
                // entry adds one newline-terminated line and one count to nLineCount, which sizes
                // the background.
                int nLineCount = 0;

                m_strAwardText = "";
                bHasAward = false;

                if (data.DayGold > 0)
                {

                    DataItem DtItem;

                    DtItem = DataItemManager.Instance.GetDataByID(Define.DiamondItemID);
                    m_strAwardText = string.Format(LocalString.Instance.Get("Tower_BoxAwardGold"), data.DayGold) + "\n";
                    bHasAward = true;
                    nLineCount++;
                }

                if (data.DayMoney > 0)
                {
                    DataItemManager.Instance.GetDataByID(Define.MoneyItemID);
                    m_strAwardText += string.Format(LocalString.Instance.Get("Tower_BoxAwardMoney"), data.DayMoney * nWeekAwardScale) + "\n";
                    bHasAward = true;
                    nLineCount++;
                }

                if (data.DayItem.Count > 0)
                {
                    for (int i = 0; i < data.DayItem.Count; i++)
                    {
                        int itemID = 0;
                        int itemCot = 0;

                        //如果成功得到了物品Id和数量
                        if (GetAwardItemAndCot(data.DayItem[i], ref itemID, ref itemCot))
                        {
                            //添加即可
                            DataItem DtItem = DataItemManager.Instance.GetDataByID(itemID);
                            m_strAwardText += string.Format(LocalString.Instance.Get("Tower_BoxAwardItem"), DtItem.ItemName, itemCot) + "\n";
                            bHasAward = true;
                            nLineCount++;
                        }
                    }
                }


                //添加显示的信息
                if (bHasAward)
                {
                    uiBehaviour.m_Sprite_BackGround.SetVisible(true);
                    // The shared background is re-parented under this group so it shows with it;
                    // the weekly block below may move it again.
                    uiBehaviour.m_Sprite_BackGround.gameObject.transform.parent = uiBehaviour.m_Message3.gameObject.transform;
                    uiBehaviour.m_Label_TowerAwardInfo2.SetText(string.Format(LocalString.Instance.Get("Tower_BoxAward")));

                    if (m_strAwardText.Length > 0)
                    {
                        // Drops the trailing newline of the last line.
                        uiBehaviour.m_Label_TowerAwardInfo.SetText(m_strAwardText.Substring(0, m_strAwardText.Length - 1));
                    }

                    // The daily group always takes the first slot.
                    m_FirstAward = uiBehaviour.m_Message3;

                    var sliceS = uiBehaviour.m_SlicedSprite_BG1.gameObject.transform.localScale;
                    // Background height grows with the line count but never drops below
                    // MinAwardScale. For example, 0.3 per line × 3 lines gives 0.9, while one line
                    // with a minimum of 0.5 gives 0.5.
                    sliceS.y = System.Math.Max(GameConfig.Instance.WeekAwardScale*nLineCount, GameConfig.Instance.MinAwardScale);
                    uiBehaviour.m_SlicedSprite_BG1.gameObject.transform.localScale = sliceS;
                }
            }


            //每周第一次通关
            if (AwardInfo.m_btWeekFirst != 0 && data!=null)
            {
                // The weekly block mirrors the daily one, using the week columns with its own
                // group and background.
                int nLineCout = 0;

                bHasAward = false;
                m_strAwardText = "";

                if (data.WeekGold > 0)
                {
                    DataItem DtItem;

                    DtItem = DataItemManager.Instance.GetDataByID(Define.DiamondItemID);
                    m_strAwardText = string.Format(LocalString.Instance.Get("Tower_WeekAwardGold"), data.WeekGold) + "\n";
                    bHasAward = true;
                    nLineCout++;
                }

                if (data.WeekMoney > 0)
                {
                    DataItemManager.Instance.GetDataByID(Define.MoneyItemID);
                    m_strAwardText += string.Format(LocalString.Instance.Get("Tower_WeekAwardMoney"), data.WeekMoney * nWeekAwardScale) + "\n";
                    bHasAward = true;
                    nLineCout++;
                }

                if (data.WeekItem.Count > 0)
                {
                    for (int i = 0; i < data.WeekItem.Count; i++)
                    {
                        int itemID=0;
                        int itemCot=0;


                        //如果获取一件道具与数量成功
                        if (GetAwardItemAndCot(data.WeekItem[i], ref itemID, ref itemCot))
                        {
                            DataItem DtItem;

                            DtItem = DataItemManager.Instance.GetDataByID(itemID);
                            m_strAwardText += string.Format(LocalString.Instance.Get("Tower_WeekAwardItem"), DtItem.ItemName, itemCot) + "\n";
                            bHasAward = true;
                            nLineCout++;
                        }
                    }
                }


                //显示每周第一次奖励
                if (bHasAward)
                {
                    uiBehaviour.m_Sprite_BackGround.SetVisible(true);

                    // When both blocks have lines, the background ends up under the weekly group.
                    uiBehaviour.m_Sprite_BackGround.gameObject.transform.parent = uiBehaviour.m_Message3_2.gameObject.transform;

                    uiBehaviour.m_Label_TowerAwardInfo2_G.SetText(string.Format(LocalString.Instance.Get("Tower_WeekAward")));

                    if (m_strAwardText.Length > 0)
                    {
                        uiBehaviour.m_Label_TowerAwardInfo_G.SetText(m_strAwardText.Substring(0, m_strAwardText.Length - 1));
                    }

                    //如果首杀有奖励，则需移动
                    if (m_FirstAward != null)
                    {
                        // With a daily group pending, the weekly group takes the second slot and
                        // the two-row animation runs; on its own it takes the first slot and
                        // simply appears.
                        m_SecondAward = uiBehaviour.m_Message3_2;
                    }
                    else
                    {
                        m_FirstAward = uiBehaviour.m_Message3_2;
                    }

                    var sliceS=uiBehaviour.m_SlicedSprite_BG2.gameObject.transform.localScale;
                    sliceS.y = System.Math.Max(GameConfig.Instance.WeekAwardScale*nLineCout, GameConfig.Instance.MinAwardScale);
                    uiBehaviour.m_SlicedSprite_BG2.gameObject.transform.localScale = sliceS;
                }
            }


            if (m_SecondAward != null)
            {
                // With two rows, the first group holds for m_fFirstAwardTime, then slides for
                // m_fFirstAwardMoveTime before the second group appears.
                m_fFirstAwardShowTime = m_fFirstAwardTime;
                m_fFirstMoveShowTime = m_fFirstAwardMoveTime;

                // Rows are offset from Init's start row by AlingScale and half of each
                // background's scaled height. For example, start 0, AlingScale 10, BG2 height 40
                // and BG1 height 60 at parent scale 1 give dest 10 and init -20.
                m_fDestY = m_fBaseY - GameConfig.Instance.AlingScale + uiBehaviour.m_SlicedSprite_BG2.RelativeSize.y * uiBehaviour.m_SlicedSprite_BG2.gameObject.transform.parent.localScale.y / 2;
                m_fInitY = m_fBaseY + GameConfig.Instance.AlingScale - uiBehaviour.m_SlicedSprite_BG1.RelativeSize.y * uiBehaviour.m_SlicedSprite_BG1.gameObject.transform.parent.localScale.y / 2;

                // The first group therefore starts at init, where the second group will rest, and
                // slides to dest. m_fOrignY keeps this value afterwards.
                m_fOrignY = m_fInitY;
            }
            else
            {
                // With one row, the hold and move times are zero and dest equals the start row, so
                // the group appears in place without sliding.
                m_fFirstAwardShowTime = 0;
                m_fFirstMoveShowTime = 0;
                m_fOrignY = m_fBaseY;
                m_fDestY = m_fOrignY;
            }

            // Both groups start inactive, and the Update methods reveal them on schedule.
            uiBehaviour.m_Message3.gameObject.active = false;
            uiBehaviour.m_Message3_2.gameObject.active = false;

            // Restores the normal retry caption that DispFailed may have changed.
            uiBehaviour.m_Button3_Challenge.SetCaption(LocalString.Instance.Get("Tower_Change"));
        }

        protected override void RefreshImplement()
        {
            // Everything is hidden first, so nothing from the other mode stays on screen.
            uiBehaviour.m_Function1.SetVisible(false);
            uiBehaviour.m_Function2.SetVisible(false);
            uiBehaviour.m_Message3.SetVisible(false);
            uiBehaviour.m_Message3_2.SetVisible(false);
            uiBehaviour.m_Sprite_BackGround.SetVisible(false);
            uiBehaviour.m_shanguang.gameObject.active = false;

            if (m_ShowMode == ShowMode.Award)
            {
                DispAward();
            }

            if (m_ShowMode == ShowMode.Failed)
            {
                DispFailed();

                // The failure voice plays on every failed refresh.
                EffectManager.Instance.PlayFightFailedVoiceEffect();
            }

            int NextLsyer = EndlessTower.Instance.CurentLayer + 1;

            // When no floor lies above the current one, retry and auto-clear are disabled. In
            // award mode this is the only case that plays the success voice.
            if (NextLsyer > EndlessTower.Instance.MaxTowerLayer)
            {
                uiBehaviour.m_Button3_Challenge.SetEnable(false);
                uiBehaviour.m_Button2_OneKeyRush.SetEnable(false);

                if (m_ShowMode == ShowMode.Award)
                {
                    EffectManager.Instance.PlayFightSucceedVoiceEffect();
                }
            }
            else
            {
                uiBehaviour.m_Button3_Challenge.SetEnable(true);
                uiBehaviour.m_Button2_OneKeyRush.SetEnable(true);
            }
        }


        void PlayNewScoreEffect()
        {
            // Skipped until Prepared is true; the clip is played by name on the dialog's root
            // Animation.
            if (Prepared)
            {
                m_ShakeAnim = uiBehaviour.gameObject.GetComponent<Animation>();

                if (m_ShakeAnim != null)
                {
                    m_ShakeAnim.Play("ui_common_scale_doudong");
                }
            }
        }


        /// <summary>
        /// deltaTime is the number of seconds since m_fBeginTime. Without taps, the group is shown
        /// at the base time, shaken at base plus the shake delay and released at base plus the show
        /// time. For example, base 2, delay 0.3 and show 1.5 give 2, 2.3 and 3.5.
        /// </summary>
        void UpdateForNewRecord(float deltaTime)
        {
            if (m_NewScoreAward != null)
            {
                if (deltaTime > m_fShowBasicAwardTime && nClickCount == 0)
                {
                    m_NewScoreAward.SetVisible(true);

                    if (deltaTime > (m_fShowBasicAwardTime + m_fShowNewScoreShakeTime) && !m_bffectPlayed)
                    {
                        //震动效果
                        PlayNewScoreEffect();

                        m_bffectPlayed = true;
                    }

                    if (deltaTime > (m_fShowBasicAwardTime + m_fShowNewScoreTime))
                    {
                        m_NewScoreAward = null;
                    }
                }
                else
                {
                    // On the first tap, the group's own animation stops, the group snaps to the
                    // fixed pose, and it shakes once if the timeline had not shaken it already.
                    if (nClickCount == 1)
                    {
                        m_NewScoreAward.SetVisible(true);

                        Animation md = m_NewScoreAward.gameObject.GetComponent<Animation>();

                        if (md != null)
                        {
                            md.Stop();
                        }

                        m_NewScoreAward.gameObject.transform.localPosition = m_InitNewPos;
                        m_NewScoreAward.gameObject.transform.localScale = m_InitNewScale;

                        if (!m_bffectPlayed)
                        {
                            PlayNewScoreEffect();

                            m_bffectPlayed = true;
                        }
                    }

                    if (nClickCount == 2)
                    {
                        m_NewScoreAward.SetVisible(false);
                        m_bffectPlayed = true;
                    }
                }
            }
        }

        /// <summary>
        /// From T = base plus new-record time, the group holds at the start row until T plus the
        /// hold time, slides until T plus hold plus move, then settles at dest and is released. For
        /// example, base 2, record 1.5 and hold and move of 0.5 each give 3.5, 4.0 and 4.5.
        /// </summary>
        void UpdateForFirstAward(float deltaTime)
        {
            //第一次首杀奖励
            if (m_FirstAward == null)
            {
                return;
            }

            // Any tap skips straight to the final row.
            if (nClickCount >= 1)
            {
                m_FirstAward.SetVisible(true);
                Vector3 pos = m_FirstAward.gameObject.transform.localPosition;
                pos.y = m_fDestY;
                m_FirstAward.gameObject.transform.localPosition = pos;

                m_FirstAward = null;
                return;
            }

            if (deltaTime > (m_fShowBasicAwardTime + m_fShowNewScoreTime))
            {
                m_FirstAward.SetVisible(true);

                if(deltaTime<(m_fShowBasicAwardTime + m_fShowNewScoreTime+m_fFirstAwardShowTime))
                {
                    //01防止跳动
                    Vector3 pos = m_FirstAward.gameObject.transform.localPosition;
                    pos.y = m_fOrignY;
                    m_FirstAward.gameObject.transform.localPosition = pos;
                }else if ( deltaTime < (m_fShowBasicAwardTime + m_fShowNewScoreTime + m_fFirstMoveShowTime+m_fFirstAwardShowTime))
                {
                    //01 减去显示时间得到真正消耗的时间
                    float tmp = deltaTime - (m_fShowBasicAwardTime + m_fShowNewScoreTime + m_fFirstAwardShowTime);

                    //02 求出消耗的时间占比
                    float f = tmp / m_fFirstMoveShowTime;

                    //03 设置移动的位置
                    Vector3 pos = m_FirstAward.gameObject.transform.localPosition;
                    // The fraction divides by m_fFirstMoveShowTime. At 4.25 in the example above,
                    // tmp is 0.25 and f is 0.5, so the group sits halfway from start to dest.
                    pos.y = m_fOrignY + (m_fDestY - m_fOrignY) * f;
                    m_FirstAward.gameObject.transform.localPosition = pos;

                }
                else
                {
                    Vector3 pos = m_FirstAward.gameObject.transform.localPosition;
                    pos.y = m_fDestY;
                    m_FirstAward.gameObject.transform.localPosition = pos;

                    m_FirstAward = null;


                }
            }
        }

        /// <summary>
        /// The second group appears at m_fInitY once the first group has finished sliding (4.5 in
        /// the example), or at once on a tap.
        /// </summary>
        void UpdateForSecond(float deltaTime)
        {

            if (m_SecondAward == null)
            {
                return;
            }

            if (nClickCount >= 1)
            {
                m_SecondAward.SetVisible(true);
                Vector3 pos = m_SecondAward.gameObject.transform.localPosition;
                pos.y = m_fInitY;
                m_SecondAward.gameObject.transform.localPosition = pos;

                m_SecondAward = null;
                return;
            }

            if (deltaTime > (m_fShowBasicAwardTime + m_fShowNewScoreTime+ m_fFirstMoveShowTime+m_fFirstAwardShowTime) && nClickCount==0)
            {
                m_SecondAward.SetVisible(true);
                Vector3 pos = m_SecondAward.gameObject.transform.localPosition;
                pos.y = m_fInitY;
                m_SecondAward.gameObject.transform.localPosition = pos;

                m_SecondAward = null;

            }
        }

        public override void Update()
        {
            // Runs only while a timeline is armed and the view is prepared. The three steps share
            // one deltaTime, and each does nothing once its group is null.
            if (m_fBeginTime > 0 && Prepared)
            {
                float deltaTime = Time.time - m_fBeginTime;

                UpdateForNewRecord(deltaTime);

                UpdateForFirstAward(deltaTime);

                UpdateForSecond(deltaTime);
            }
        }

       


    }
}
