/*
 * Shows the plunder fight result and runs a ten-second countdown that presses the dialog's only
 * button itself when it reaches zero. ShowResult stores the outcome and shows the dialog. OnShow
 * uses that outcome to set the title and button text, and resets the countdown and the click
 * timestamp. Each press, from a click or the countdown, either calls FightPlayerMirror or sends a
 * result code. Update also calls a reconnect check if the dialog is still updating four seconds
 * after a press.
 */
using UnityEngine;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgPlunderResult  : DlgBase<DlgPlunderResult, DlgPlunderResultBehaviour>
    {
        /// <summary>
        /// Zero means there is no pending press. OnShow resets it, and Update clears it after the
        /// reconnect check.
        /// </summary>
        float m_fLastClickTime = 0.0f;

        public override string fileName
        {
            get { return "DlgPlunderResult.UI"; }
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

        protected override void OnShow()
        {
            if (m_bWin)
            {
                uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("Plunder_FightResult_Success"));
                // On a win, an empty m_PropertyInfoList labels the button Leave and a non-empty
                // one labels it Continue. OnClickButtonAward branches on the same test.
                if (Game.Logic.Plunder.Instance.m_PropertyInfoList.Count == 0)
                    uiBehaviour.m_Label_State.SetText(LocalString.Instance.Get("Plunder_Button_Leave"));
                else
                    uiBehaviour.m_Label_State.SetText(LocalString.Instance.Get("Plunder_Button_Continue"));
            }
            else
            {
                uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("Plunder_FightResult_Fail"));
                uiBehaviour.m_Label_State.SetText(LocalString.Instance.Get("Plunder_Button_Leave"));
            }

            m_fLastClickTime = 0;

            m_fTickTime = 0;
            // Update then shows 9 down to 0 at one-second steps and presses the button at 0.
            m_iCurrentCount = 10;
            uiBehaviour.m_Label_CountDown_Sp.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), m_iCurrentCount));
        }

        public bool OnClickButtonAward(IXUIButton iXUIButton)
        {
            // A press within 0.5 s of the previous one is ignored, but it still reports the event
            // as handled.
            if (UnityEngine.Time.time - m_fLastClickTime < 0.5f)
            {
                return true;
            }
            m_fLastClickTime = UnityEngine.Time.time;

            if (m_bWin)
            {
                // A win with an empty list sends 1 and a loss sends 0. A win with entries calls
                // FightPlayerMirror instead.
                if (Game.Logic.Plunder.Instance.m_PropertyInfoList.Count == 0)
                    Game.Logic.Plunder.Instance.SendMsgReqFightPlunderResult(1);
                else
                    Game.Logic.Plunder.Instance.FightPlayerMirror();
            }
            else
            {
                Game.Logic.Plunder.Instance.SendMsgReqFightPlunderResult(0);
            }

            return true;
        }

        public override void Update()
        {
            if (m_fLastClickTime != 0.0f && UnityEngine.Time.time - m_fLastClickTime > 4.0f)
            {
                Function.CheckIfNeedReconnect_1();
                m_fLastClickTime = 0.0f;
            }

            m_fTickTime += UnityEngine.Time.deltaTime;

            if (m_fTickTime >= 1.0f)
            {
                // Resetting to 0 drops any time left over above one second, so a long frame
                // advances the count by only one.
                m_fTickTime = 0;
                m_iCurrentCount--;
                if (m_iCurrentCount >= 0)
                {
                    uiBehaviour.m_Label_CountDown_Sp.SetText(string.Format(LocalString.Instance.Get("LocalName_CountDown"), m_iCurrentCount));
                }
                
                // This fires once. After it the count goes negative, and the guard above stops
                // further label updates.
                if (m_iCurrentCount == 0)
                {
                    OnClickButtonAward(null);
                }
            }
        }

        public void ShowResult(bool bWin)
        {
            // Stored before SetVisible so the value is already set when OnShow and later presses
            // read it.
            m_bWin = bWin;
            SetVisible(true);
            if (bWin)
            {
                EffectManager.Instance.PlayFightSucceedVoiceEffect();
            }
            else
            {
                EffectManager.Instance.PlayFightFailedVoiceEffect();
            }
        }

        private float m_fTickTime;

        private int m_iCurrentCount;

        private bool m_bWin;
    }
}
