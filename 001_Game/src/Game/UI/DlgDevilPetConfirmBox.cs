/*
 * Runs the confirm dialog for buying extra challenge attempts: on show it fills the prompt with
 * RemainChallengeTime. The purchase handler sends the buy request and records the send time.
 * Update watches that time, and once the reconnect period has passed while the dialog is visible,
 * it shows a reconnect notice and reconnects if the link is down. Reset clears both timers.
 */
using UnityEngine;
using client.protocol;
using Game.UI.UICommon;
using GameFramework.Platform;
using Game.Common;
using Game.Data;
using GameFramework;

namespace Game.UI
{
    /// <summary>
    /// 购买副本次数确认弹窗
    /// </summary>
	public class DlgDevilPetConfirmBox:DlgBase<DlgDevilPetConfirmBox, DlgDevilPetConfirmBoxBehaviour>
	{
	    /// <summary>
	    /// Set before the dialog is shown; it is read only in RefreshImplement as the format
	    /// argument.
	    /// </summary>
	    public int RemainChallengeTime = 0;

        /// <summary>
        /// Zero means no request has been sent, and Update ignores this timer until a send sets it.
        /// After each check Update stamps it again, so the check repeats: with a period of 5 and a
        /// send at 10.0, it fires just after 15 and again after 20.
        /// </summary>
        private float m_fLastNetWorkConnectTime = 0.0f;

        private float m_fClickTime = 0.0f;

        public override string fileName 
        {
            get { return "DlgDevilPetConfirmBox.UI";}
        }
        public override void Init()
        {
            Reset();
        }

        public override void Reset()
        {
            m_fLastNetWorkConnectTime = 0.0f;
            m_fClickTime = 0.0f;
        }
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Send.RegisterClickEventHandler(OnCancleClick);

            uiBehaviour.m_Button_NoSend.RegisterClickEventHandler(OnOKClick);
        }
        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            uiBehaviour.m_LabelInfo1.SetText(string.Format(LocalString.Instance.Get("LocalName_ImpAddChallenge"), RemainChallengeTime));
        }
        public override void Update()
        {
            if (IsVisible() && Prepared && m_fLastNetWorkConnectTime!= 0.0f && Time.time - m_fLastNetWorkConnectTime > GameConfig.Instance.SingleEctypeReconnectPeriod)
			{
				DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
				if(!Client.Instance.Network.IsConnected())
				{
					Client.Instance.Network.ManuallyReconnect();
				}
				m_fLastNetWorkConnectTime = Time.time;
			}
        }

        private bool OnCancleClick(IXUIButton uiButton)
        {
            SetVisible(false);
            return true;
        }

        private bool OnOKClick(IXUIButton uiButton)
        {
            // Clicks less than 0.5 seconds apart in real time are dropped, so a double tap sends
            // only one request. Real time is not affected by the time scale.
            if (Time.realtimeSinceStartup - m_fClickTime < 0.5f)
            {
                return true;
            }
            PtcC2GReq_BuyChallengeNum ptc = new PtcC2GReq_BuyChallengeNum();
            Client.Instance.Network.Send(ptc);
            // Stored in game time so that it matches the comparison in Update.
            m_fLastNetWorkConnectTime = Time.time;
            m_fClickTime = Time.realtimeSinceStartup;
            return true;
        }

	}
}
