/*
 * Fills a festival-event window from server data handed to ShowInfo: current event points, a
 * featured reward box with its icon, quality frame and tooltip, and one row per event stage.
 * OnShow reads the stored info, so ShowInfo stores it before making the dialog visible and hides
 * the general activity dialog. For each stage the gate ID selects a local data record, which
 * supplies the picture, points, description and daily attempt limit. The server's completion flag
 * and challenge count set each row's button caption and whether it is enabled. Clicking an enabled
 * button sends the row's GateID to FestivalActivity.Instance.EnterFestivalEctype.
 */
using System;
using UnityEngine;
using Game.UI.UICommon;
using Game.UI.DlgInfo;
using Game.UI.DlgInfo.Enums;
using Common.Data;
using client.protocol;
using Game.Common;
using Game.Logic;
using Game.Logic.Event;

namespace Game.UI 
{  
	public class DlgActivityFestivals : DlgBase<DlgActivityFestivals, DlgActivityFestivalsBehaviour>
	{
        /// <summary>
        /// Time.time, in seconds, of the last challenge click that was accepted; it starts at 0, so
        /// clicks in the first half second of play are ignored too.
        /// </summary>
        float m_fLastClickTime;
        /// <summary>
        /// Set only by ShowInfo; RefreshChallengeList dereferences it without a check, so it must
        /// be assigned before the list is refreshed.
        /// </summary>
        private PtcG2CRes_FestivalActivityInfo m_FestivalActivityInfo;
        /// <summary>
        /// Reset to 0 on every show and stays 0 when no reward record is flagged for showing; the
        /// box click passes it to the tooltip as is.
        /// </summary>
        private int m_BoxItemID;

        /// <summary>
        /// True from OnShow until the close button is pressed; hiding the dialog by other means
        /// leaves it set.
        /// </summary>
        public bool m_bFestivalOpened = false;

      	public override string fileName
		{
			get { return "DlgActivityFestivals.UI"; }
		}

		public override void Init ()
		{
		}

		public override void Reset()
		{
		}

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_State.RegisterClickEventHandler(OnClickButtonState);
            uiBehaviour.m_Button_Award.RegisterClickEventHandler(OnClickButtonAward);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);

            uiBehaviour.m_Box_Icon.RegisterClickEventHandler(OnClickBoxIcon);
		}

        protected override void OnShow()
        {
            m_bFestivalOpened = true;
            m_BoxItemID = 0;

            RefreshIntegralInfo();
            // Looks up the reward record flagged for showing; only its item fills the box, and the
            // box visuals are left unchanged when either lookup returns null.
            DataLuagenericreward BoxIDs = DataLuagenericrewardManager.Instance.GetDataByShowReward(true);
            if (BoxIDs != null)
            {
                m_BoxItemID = BoxIDs.RewardItem;
                Game.Item item = ItemManager.Instance.GetItem(BoxIDs.RewardItem);
                if (item != null)
                {
                    uiBehaviour.m_Sprite_BG.SetSprite(Function.GetQualitySprite(item.Base.Quality));
                    uiBehaviour.m_Text_Icon.SetTexture(item.Base.IconFile);
                    uiBehaviour.m_Label_ItemIcon.SetText(Game.Common.Singleton<TipManager>.singleton.GetNameByItemCsv(item));
                }
            }
            RefreshChallengeList();
        }

        public void RefreshIntegralInfo()
        {
            // Skipped while the dialog is not loaded or hidden, so point updates made then are
            // only shown on the next OnShow.
            if (Prepared && IsVisible())
            {
                uiBehaviour.m_Label_Point.SetText(string.Format(LocalString.Instance.Get("FestivalActivity_CurrentIntegral"), FestivalActivity.Instance.m_iIntegralCount));
            }
        }

        public void RefreshChallengeList()
        {
            // Exactly one of the list and the no-activity label is active, chosen by whether the
            // server sent any gates.
            uiBehaviour.m_Achievement_List.gameObject.SetActive(m_FestivalActivityInfo.m_oVecGateInfo.Count > 0);
            uiBehaviour.m_Label_NoActivity.gameObject.SetActive(m_FestivalActivityInfo.m_oVecGateInfo.Count == 0);
            uiBehaviour.m_Achievement_List.Clear();

            string strDescription = string.Empty;

            for (int i = 0; i < m_FestivalActivityInfo.m_oVecGateInfo.Count; ++i)
            {
                FestivalGate oFestivalInfo = m_FestivalActivityInfo.m_oVecGateInfo[i];
                // The list item is added before the null check below, so a gate with no matching
                // record still gets a row, left without content.
                DataLuagenericactivity oFestivalDetial = DataLuagenericactivityManager.Instance.GetDataByGateID((int)oFestivalInfo.m_dwGateID);

                IXUIListItem item = uiBehaviour.m_Achievement_List.AddListItem();

                if (oFestivalDetial != null && item != null)
                {
                    // Stored on the row so OnClickButtonChallenge can recover GateID from the
                    // clicked button's parent.
                    item.Data = oFestivalDetial;
                    item.SetIconTexture(oFestivalDetial.BossPicture);

                    IXUILabel pLabel = item.GetUIObject("Label_Point") as IXUILabel;
                    if (null != pLabel)
                    {
                        pLabel.SetText(string.Format(LocalString.Instance.Get("FestivalActivity_IntegralInfo"), oFestivalDetial.ClearIntegral));
                    }

                    IXUIButton pButton = item.GetUIObject("Button_Challenge") as IXUIButton;
                    string strTitle = oFestivalDetial.Description;

                    // A completed gate always gets a disabled success button and no attempts line,
                    // whatever its limit.
                    if (oFestivalInfo.m_bIsComplete)
                    {
                        if (pButton != null)
                        {
                            pButton.SetCaption(LocalString.Instance.Get("FestivalActivity_Button_ChallengeSuccess"));
                            pButton.SetEnable(false);
                        }
                    }
                    else
                    {
                        // A DayTimesLimit of 0 means unlimited attempts.
                        if (oFestivalDetial.DayTimesLimit != 0)
                        {
                            // With a limit of 3 and a count of 1, the title shows 2 attempts left
                            // and the button is enabled; with a count of 3 or more it shows 0 and
                            // the button is disabled.
                            if ((int)oFestivalInfo.m_dwChallengeCount >= oFestivalDetial.DayTimesLimit)
                            {
                                strTitle += ("\n" + string.Format(LocalString.Instance.Get("FestivalActivity_LeftChallengeCount"), 0));

                                if (pButton != null)
                                {
                                    pButton.SetCaption(LocalString.Instance.Get("FestivalActivity_Button_ChallengeFail"));
                                    pButton.SetEnable(false);
                                }
                            }
                            else
                            {
                                strTitle += ("\n" + string.Format(LocalString.Instance.Get("FestivalActivity_LeftChallengeCount"), oFestivalDetial.DayTimesLimit - (int)oFestivalInfo.m_dwChallengeCount));

                                if (pButton !=null)
                                {
                                    pButton.SetCaption(LocalString.Instance.Get("FestivalActivity_Button_Challenge"));
                                    pButton.SetEnable(true);
                                    pButton.RegisterClickEventHandler(OnClickButtonChallenge);
                                }
                            }
                        }
                        else
                        {
                            strTitle += ("\n" +  LocalString.Instance.Get("FestivalActivity_InfiniteChallengeCount"));

                            if (pButton != null)
                            {
                                pButton.SetCaption(LocalString.Instance.Get("FestivalActivity_Button_Challenge"));
                                pButton.SetEnable(true);
                                pButton.RegisterClickEventHandler(OnClickButtonChallenge);
                            }
                        }
                    }

                    item.SetText("Label_TitleInfo", strTitle);

                    // Only the first gate's end date fills the shared description; if that gate
                    // has no record, the description stays empty.
                    if(i == 0)
                    {
                        string strOverTime = oFestivalDetial.OverDate;
                        // OverDate must split on '_' into exactly two parts, and the first part on
                        // '-' into exactly three, which fill the format's three placeholders in
                        // order; any other shape leaves the description empty.
                        string[] dayTimeArray = strOverTime.Split(new char[] { '_' });
                        if (dayTimeArray.Length == 2)
                        {
                            string dayTime = dayTimeArray[0];
                            string[] divArray = dayTime.Split(new char[] { '-' });
                            if(divArray.Length == 3)
                            {
                                strDescription = string.Format(LocalString.Instance.Get("FestivalActivity_Description"), divArray[0], divArray[1], divArray[2]);
                            }
                        }
                    }
                }
            }

            uiBehaviour.m_Label_ItemContent.SetText(strDescription);
        }

        public bool OnClickButtonChallenge(IXUIButton iXUIButton)
        {
            // Clicks within 0.5 seconds of the last accepted one are swallowed; for example,
            // clicks at 10.0 and 10.3 send only one enter request.
            if (Time.time - m_fLastClickTime <= 0.5f)
                    return true;

            m_fLastClickTime = Time.time;

            // The button's parent is expected to be the list row; if it is not, or the row has no
            // record attached, nothing is sent.
            IXUIListItem item = iXUIButton.parent as IXUIListItem;
            if (item != null)
            {
                DataLuagenericactivity oFestivalDetial = item.Data as DataLuagenericactivity;

                if (oFestivalDetial != null)
                {
                    FestivalActivity.Instance.EnterFestivalEctype(oFestivalDetial.GateID);
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike RefreshIntegralInfo, this shows the value passed in, not the count held by
        /// FestivalActivity.
        /// </summary>
        public void SetIntegralInfo(int integral)
        {
            if (Prepared && IsVisible())
            {
                uiBehaviour.m_Label_Point.SetText(string.Format(LocalString.Instance.Get("FestivalActivity_CurrentIntegral"), integral));
            }
        }

		#region click event
        public bool OnClickBoxIcon(IXUIButton iXUIButton)
        {
            Game.Common.Singleton<TipManager>.singleton.ShowTipForItemID(m_BoxItemID);

            return true;
        }

        public bool OnClickButtonState(IXUIButton iXUIButton)
        {
            DlgWorldBossState.singleton.ShowInfo(LocalString.Instance.Get("FestivalActivity_Rule_Title"), LocalString.Instance.Get("FestivalActivity_Rule_Content"));

            return true;
        }

        public bool OnClickButtonAward(IXUIButton iXUIButton)
        {
            DlgActivityFestivalsAward.singleton.SetVisible(true);

            return true;
        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            m_bFestivalOpened = false;
            SetVisible(false);

            return true;
        }
		#endregion

        public void ShowInfo(PtcG2CRes_FestivalActivityInfo info)
        {
            // Stored before SetVisible so the data is in place when OnShow builds the list.
            m_FestivalActivityInfo = info;

            SetVisible(true);
            DlgActivity.singleton.SetVisible(false);
        }
	}
}
