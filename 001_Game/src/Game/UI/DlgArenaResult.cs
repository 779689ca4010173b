/*
 * Shows the arena fight result and leaves the arena after a five-second countdown or on a click.
 * ShowResult stores the server message and makes the dialog visible, OnShow fills the title and
 * score labels from it and restarts the countdown, and Update ticks it down each frame while the
 * dialog is prepared and visible. Both the Leave button and the countdown go through LeaveArena,
 * which sends at most one leave request per half second.
 */
using UnityEngine;
using System;
using Game.UI.UICommon;
using Game.Logic;
using Game.Data;
using client.protocol;

namespace Game.UI
{
    public class DlgArenaResult : DlgBase<DlgArenaResult, DlgArenaResultBehaviour>
    {
        float m_fClickLeaveTime = 0;
        bool m_bWin = false;
        PtcG2CRes_ArenaFightResult m_result;

        public override string fileName
        {
            get { return "DlgArenaResult.UI"; }
        }
        public override void Init() { }
        public override void Reset() { }
        public override void RegisterEvent()
        {
            this.uiBehaviour.m_Button_Leave.RegisterClickEventHandler(OnClickButtonLeave);
        }

        /// <summary>
        /// Seconds left and the last whole second shown; OnShow sets both back to 5.
        /// </summary>
        float m_TotalTime = 5;
        int m_CurrIndex = 5;
        public override void Update()
        {
            if (Prepared && this.IsVisible())
            {
                m_TotalTime -= Time.deltaTime;
                // Rounds up so the label reads 5 until a full second has passed: at 4.7 left it
                // stays 5, at 3.9 it becomes 4 and the label changes once.
                int totalseconds = (int)Math.Ceiling(m_TotalTime);
                if (m_CurrIndex != totalseconds)
                {
                    m_CurrIndex = totalseconds;
                    if (m_CurrIndex >= 0)
                    {
                        uiBehaviour.m_Label_CountDown.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), m_CurrIndex));
                    }
                    
                    // When the remaining time reaches zero or slightly below, the ceiling is 0, so
                    // LeaveArena runs once; from -1 down the label is not updated and no further
                    // request is sent.
                    if (m_CurrIndex == 0)
                    {
                        LeaveArena();
                    }
                }
            }
        }

        protected override void OnShow()
        {
            m_fClickLeaveTime = 0;
            // With no stored message the result labels are not set here; only the countdown is
            // reset.
            if (m_result != null)
            {
                string strt = m_result.m_bIsWin ?  LocalString.Instance.Get("OfflineArena_Result_Win") : LocalString.Instance.Get("OfflineArena_Result_Fail");
                uiBehaviour.m_Label_Title.SetText(strt);

                string strMe = "";
                // Non-negative values get a leading plus sign: 5 shows as "+5", 0 as "+0" and -3
                // as "-3".
                if (m_result.m_nSelfScore >= 0)
                { strMe = string.Format("+{0}", m_result.m_nSelfScore); }
                else
                { strMe = m_result.m_nSelfScore.ToString(); }
                uiBehaviour.m_Label_MeNum.SetText(strMe);

                string strPk = "";
                if (m_result.m_dwPkPoint >= 0)
                { strPk = string.Format("+{0}", m_result.m_dwPkPoint); }
                else
                { strPk = m_result.m_dwPkPoint.ToString(); }
                uiBehaviour.m_Label_PkNum.SetText(strPk);

                string strTarget = string.Empty;
                // Against an NPC opponent the target score label is set to an empty string.
                if (!OfflineArena.Instance.m_MatchInfo.m_bisNPC)
                {
                    if (m_result.m_nOtherScore >= 0)
                    { strTarget = string.Format("+{0}", m_result.m_nOtherScore); }
                    else
                    { strTarget = m_result.m_nOtherScore.ToString(); }
                }
                uiBehaviour.m_Label_TargetNum.SetText(strTarget);
            }
            m_TotalTime = 5;
            m_CurrIndex = 5;
            uiBehaviour.m_Label_CountDown.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), m_CurrIndex));
        }

        public void ShowResult(bool win)
        {
            m_bWin = win;
            SetVisible(true);
        }

        public void ShowResult(PtcG2CRes_ArenaFightResult msg)
        {
            m_result = msg;
            SetVisible(true);            
        }

        public bool OnClickButtonLeave(IXUIButton iXUIButton)
        {
            LeaveArena();
            return true;
        }

        public void LeaveArena()
        {
            // Requests less than half a second apart are dropped, so a click right after the
            // countdown's own leave request sends nothing.
            if (Time.time - m_fClickLeaveTime < 0.5f)
            {
                    return;
            }
            m_fClickLeaveTime = Time.time;
            OfflineArena.Instance.SendMsgReqLeaveArena();
        }
    }
}
