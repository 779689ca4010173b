/*
 * Result dialog for a cleft challenge. ShowResult stores the outcome, makes the dialog visible and
 * plays a win or loss voice. OnShow sets the title and light, then starts a ten-second countdown.
 * Update ticks the countdown down and sends the end request automatically at zero.
 * OnClickButtonAward sends that request, reporting stars and dead count, and ignores repeats
 * within half a second. Four seconds after each send, Update runs one reconnect check.
 */
using System;
using UnityEngine;
using Game.Logic;

namespace Game.UI
{
    public class DlgCleftResult : DlgBase<DlgCleftResult, DlgCleftResultBehaviour>
    {
        /// <summary>
        /// ShowResult sets this before making the dialog visible.
        /// </summary>
        private bool m_bWin = false;
        private float m_fLastClickTime = 0;
        public override string fileName
        {
            get
            {
                return "DlgCleftResult.UI";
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
            uiBehaviour.m_Button_Award.RegisterClickEventHandler(OnClickButtonAward);
        }

        protected override void OnShow()
        {
            if (m_bWin)
            {
                uiBehaviour.m_Label_TitleX.SetText( LocalString.Instance.Get("Cleft_ChanllengeSuccess"));
                uiBehaviour.m_Sprite_light001.gameObject.SetActive(true);
            }
            else
            {
                uiBehaviour.m_Label_TitleX.SetText(LocalString.Instance.Get("Cleft_ChanllengeFail"));
                uiBehaviour.m_Sprite_light001.gameObject.SetActive(false);
            }

            // Clearing this drops any pending reconnect check left from an earlier showing.
            m_fLastClickTime = 0;
            m_fTickTime = 0;
            m_iCurrentCount = 10;
            uiBehaviour.m_Label_CountDown_Sp.SetText(String.Format( LocalString.Instance.Get("LocalName_CountDown"),  m_iCurrentCount));
        }
        float m_fTickTime = 0;
        int m_iCurrentCount;
        public override void Update()
        {
            // Zero means no request is waiting for the reconnect check.
            if (m_fLastClickTime != 0)
            {
                // A send at t=10 triggers one check on the first frame after t=14.
                if (Time.time - m_fLastClickTime > 4f)
                {
                    Function.CheckIfNeedReconnect();
                    m_fLastClickTime = 0;
                }
            }

            m_fTickTime += Time.deltaTime;
            // Each full second decrements the count. Time beyond 1.0 is discarded when the timer
            // resets.
            if (m_fTickTime>=1.0f)
            {
                m_fTickTime = 0;
                m_iCurrentCount--;
                if (m_iCurrentCount>=0)
                {
                    uiBehaviour.m_Label_CountDown_Sp.SetText(String.Format(LocalString.Instance.Get("LocalName_CountDown"), m_iCurrentCount));
                }
                // Starting from 10, this fires once after ten seconds. Later decrements go
                // negative and are never shown.
                if (m_iCurrentCount == 0)
                {
                    OnClickButtonAward(null);
                }
            }
        }
        public bool OnClickButtonAward(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // Clicks within 0.5 s of the last send are ignored but still report handled.
            if (Time.time - m_fLastClickTime < 0.5f)
            {
                return true;
            }

            m_fLastClickTime = Time.time;

            Function.CheckIfNeedReconnect();

            client.protocol.PtcC2GReq_EndSingleEctype p = new client.protocol.PtcC2GReq_EndSingleEctype();
            p.m_wEctypeID =(ushort)SingleEctype.Instance.EctypeID;
            if (m_bWin)
            {
                p.m_btStar = 3;
            }
            else
            {
                p.m_btStar = 0;
            }
            // A total of 3 and ReliveTime of 1 give 2. A negative difference is clamped to 0.
            p.m_btDeadCount = (byte)Mathf.Max(0,Ectype.Instance.GetEctypeTotalReliveTime() - Ectype.Instance.ReliveTime);
            Client.Instance.Network.Send(p);

            return true;
        }

        public void ShowResult(bool bWin)
        {
            m_bWin = bWin;

            SetVisible(true);

            if ( bWin )
                EffectManager.Instance.PlayFightSucceedVoiceEffect();
            else
                EffectManager.Instance.PlayFightFailedVoiceEffect();
        }
    }
}
