/*
 * Shows a challenge result with a ten-second countdown and fires the button action automatically
 * when the count reaches 0. ShowResult and ShowFinish set the mode before showing the screen.
 * OnShow then draws either the success/fail view with a fresh countdown, or the all-finished view,
 * in which Update does nothing and the button closes this dialog and the challenge dialog. In
 * result mode the button sends the fight or monster-fight result to Echochrome. If four seconds
 * pass after a send, Update calls the reconnect check.
 */
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI
{
    public class DlgEchochromeResult : DlgBase<DlgEchochromeResult, DlgEchochromeResultBehaviour>
    {
        #region define

        #endregion


        #region variable

        bool                            m_bSuccess = false;
        /// <summary>
        /// Time of the last result send, where 0 means none is pending. Both the half-second
        /// debounce and the four-second reconnect check read this value.
        /// </summary>
        float                           m_fLastClickTime = 0.0f;

        float                           m_fTickTime = 0.0f;
        /// <summary>
        /// Seconds left before the automatic send. OnShow sets it to 10, and Update clamps it at 0.
        /// </summary>
        int                             m_iCurrentCount = 0;
        bool                            m_bShowFinish = false;

        #endregion


        #region get & set


        #endregion


        #region public function

        public override string fileName 
        { 
            get { return "DlgEchochromeResult.UI"; } 
        }

        public override void Init()
        {

        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Award.RegisterClickEventHandler(OnClickButtonAward);
        }

        public override void Update()
        {
            if (m_bShowFinish)
            {
                return;
            }

            // more than 4 seconds reconnect
            if (m_fLastClickTime != 0.0f && (Time.time - m_fLastClickTime) > 4.0f)
            {
                Function.CheckIfNeedReconnect_1();
                m_fLastClickTime = 0.0f;
            }

            // Ticks once per accumulated second. Any remainder past 1.0 is dropped rather than
            // carried over, so each tick can run slightly long.
            m_fTickTime += Time.deltaTime;
            if (m_fTickTime >= 1.0f)
            {
                m_fTickTime = 0.0f;

                // count-- and auto close
                m_iCurrentCount -= 1;
                // The automatic send fires only on the tick where the count hits exactly 0. Later
                // ticks drive it to -1, and the clamp sets it back to 0, so the send is not
                // repeated.
                if (m_iCurrentCount == 0)
                {
                    OnClickButtonAward(null);
                }
                if (m_iCurrentCount < 0)
                {
                    m_iCurrentCount = 0;
                }
                uiBehaviour.m_Label_CountDown_Sp.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), m_iCurrentCount));
            }
        }

        #endregion


        #region protected

        protected override void OnShow()
        {
            if (m_bShowFinish)
            {
                uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("Echochrome_FinishChallengeTitle"));
                uiBehaviour.m_Label_CountDown.SetText(LocalString.Instance.Get("Echochrome_FinishAllChallenge"));
                uiBehaviour.m_Label_CountDown_Sp.SetText(string.Empty);
                return;
            }

            // success or fail image
            if (m_bSuccess)
            {
                uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("Echochrome_Result_Success"));
                uiBehaviour.m_Sprite_light001.gameObject.SetActive(true);
                uiBehaviour.m_Sprite_light002.gameObject.SetActive(true);
            }
            else
            {
                uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("Echochrome_Result_Fail"));
                uiBehaviour.m_Sprite_light001.gameObject.SetActive(false);
                uiBehaviour.m_Sprite_light002.gameObject.SetActive(false);
            }

            // close
            uiBehaviour.m_Label_CountDown.SetText(string.Empty);
            m_fLastClickTime = 0.0f;
            m_fTickTime = 0.0f;
            m_iCurrentCount = 10;
            uiBehaviour.m_Label_CountDown_Sp.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), m_iCurrentCount));
        }

        public bool OnClickButtonAward(IXUIButton iXUIButton)
        {
            if (m_bShowFinish)
            {
                SetVisible(false);
                DlgEchochrome.singleton.CloseDlg();
            }
            else
            {
                // prevent multi-send
                if (Time.time - m_fLastClickTime < 0.5f) { return true; }
                // Because the stamp is set after the check, a second click within 0.5 s is
                // ignored. The stamp also arms the four-second reconnect check in Update.
                m_fLastClickTime = Time.time;

                // fight monster, and result process
                if (Echochrome.Instance.m_bFightMonster)
                {
                    Echochrome.Instance.SendMsgReqEchochromeFightMonsterResult(Echochrome.Instance.m_iCurrentEchochromeID, m_bSuccess);
                }
                else
                {
                    Echochrome.Instance.SendMsgReqEchochromeFightResult(Echochrome.Instance.m_iCurrentEchochromeID, m_bSuccess);
                }
            }
            return true;
        }

        /// <summary>
        /// Clearing finish mode makes OnShow take the result branch and restart the countdown.
        /// </summary>
        public void ShowResult(bool bSuccess)
        {
            m_bSuccess = bSuccess;
            m_bShowFinish = false;
            SetVisible(true);
        }

        /// <summary>
        /// With finish mode set, OnShow draws the finished view and Update stops counting.
        /// </summary>
        public void ShowFinish()
        {
            m_bShowFinish = true;
            SetVisible(true);
        }

        #endregion


        #region private function



        #endregion
    }
}
