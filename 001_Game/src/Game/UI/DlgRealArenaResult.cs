/*
 * Shows the result of an online arena match, then leaves the arena when the player presses Leave
 * or when the arena's time runs out. SetOnlinelArenaResult must be called before the dialog is
 * shown, because OnShow goes through Refresh to RefreshImplement, which only reads the stored
 * fields. Update runs every half second: it redraws the countdown, leaves automatically at zero
 * and, once a leave request has been sent, prompts and reconnects each period. OnButtonCloseClick
 * is the one path that sends the end request and starts that reconnect timer.
 */
using System;
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;
using Game.UI.UICommon;
using Game.Logic;
using Game.Data;
using JaldeLio.Table;
using Game.UI.Tutorial;
using JaldeLio;
using DataTable;

namespace Game.UI
{
    public class DlgRealArenaResult : DlgBase<DlgRealArenaResult, DlgRealArenaResultBehaviour>
    {
        /// <summary>
        /// Set once a leave request has been sent, so Update stops leaving automatically; Reset
        /// clears it.
        /// </summary>
        private bool m_bClickedClose = false;
        /// <summary>
        /// Realtime of the last leave or reconnect attempt; zero means there has been no attempt
        /// yet, which keeps the reconnect check in Update idle.
        /// </summary>
        private float m_fLastNetWorkConnectTime = 0.0f;
        private bool m_bWin;
        private UInt32 m_WinCount;
        private UInt32 m_LoseCount;
        private UInt32 m_PKCount;
        private UInt32 m_BetCount;
        private float m_fDeltaTime;
        /// <summary>
        /// Realtime of the last accepted leave click, used to ignore clicks within 0.5 seconds of
        /// it.
        /// </summary>
        private float m_fClickTime;

        public override string fileName
        {
            get
            {
                return "DlgRealArenaResult.UI";
            }
        }

        public override void Init()
        {
            Reset();
        }

        public override void Reset()
        {
            m_bClickedClose = false;
            m_fLastNetWorkConnectTime = 0f;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Leave.RegisterClickEventHandler(OnButtonCloseClick);
        }

        protected override void OnShow()
        {
            CharacterManager.Instance.RemoveAll();
            Refresh();
        }

        protected override void RefreshImplement()
        {
            if (m_bWin)
            {
                uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("OnlineArena_Result_Win"));
                uiBehaviour.m_Label_WinNum1.SetText(LocalString.Instance.Get("OnlineArena_Result_WinCountTitle"));
                uiBehaviour.m_Label_WinNum.SetText(string.Format(LocalString.Instance.Get("OnlineArena_Result_Value"), m_WinCount));
                // Integer percentage truncated toward zero: 3 wins and 1 loss give 3 / 4 * 100 =
                // 75, and 2 wins and 1 loss give 66.67, shown as 66.
                uiBehaviour.m_Label_WinRate.SetText(string.Format(LocalString.Instance.Get("OnlineArena_Result_ValueUp"), (int)(m_WinCount / (float)(m_WinCount + m_LoseCount) * 100f)));
                uiBehaviour.m_Label_win.SetText(LocalString.Instance.Get("OnlineArena_Result_TextWin"));

                if (OnlineArena.Instance.IsNormalType())
                {
                    uiBehaviour.m_Label_GetMoney.SetVisible(false);
                    uiBehaviour.m_Label_GetMoney1.SetVisible(false);
                    uiBehaviour.m_Sprite.SetVisible(false);
                }
                else
                {
                    // A bet gain of zero hides the bet widgets, so only a positive
                    // gain is shown with a plus sign.
                    if (m_BetCount != 0)
                    {
                        uiBehaviour.m_Sprite.SetVisible(true);
                        uiBehaviour.m_Label_GetMoney.SetVisible(true);
                        uiBehaviour.m_Label_GetMoney.SetText("+" + m_BetCount.ToString());
                        uiBehaviour.m_Label_GetMoney1.SetVisible(true);
                        uiBehaviour.m_Label_GetMoney1.SetText(LocalString.Instance.Get("OnlineArena_Result_GetBet"));
                    }
                    else
                    {
                        uiBehaviour.m_Label_GetMoney.SetVisible(false);
                        uiBehaviour.m_Label_GetMoney1.SetVisible(false);
                        uiBehaviour.m_Sprite.SetVisible(false);
                    }
                }

                uiBehaviour.m_Label_PkNum.SetText("+" + m_PKCount.ToString());
            } else
            {
                uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("OnlineArena_Result_Lose"));
                uiBehaviour.m_Label_WinNum1.SetText(LocalString.Instance.Get("OnlineArena_Result_LoseCountTitle"));
                uiBehaviour.m_Label_WinNum.SetText(string.Format(LocalString.Instance.Get("OnlineArena_Result_Value"), m_LoseCount));
                uiBehaviour.m_Label_WinRate.SetText(string.Format(LocalString.Instance.Get("OnlineArena_Result_ValueDown"), (int)(m_WinCount / (float)(m_WinCount + m_LoseCount) * 100f)));
                uiBehaviour.m_Label_win.SetText(LocalString.Instance.Get("OnlineArena_Result_TextLose"));

                if (OnlineArena.Instance.IsNormalType())
                {
                    uiBehaviour.m_Label_GetMoney.SetVisible(false);
                    uiBehaviour.m_Label_GetMoney1.SetVisible(false);
                    uiBehaviour.m_Sprite.SetVisible(false);
                }
                else
                {
                    uiBehaviour.m_Sprite.SetVisible(true);
                    uiBehaviour.m_Label_GetMoney.SetVisible(true);
                    // A loss shows the configured arena bet with a minus sign, not m_BetCount.
                    uiBehaviour.m_Label_GetMoney.SetText("-" + OnlineArena.Instance.OnlineArenaConfig.Bet);
                    uiBehaviour.m_Label_GetMoney1.SetVisible(true);
                    uiBehaviour.m_Label_GetMoney1.SetText(LocalString.Instance.Get("OnlineArena_Result_LostBet"));
                }

                uiBehaviour.m_Label_PkNum.SetText("+" + m_PKCount.ToString());
            }
        }

        public override void Update()
        {
            if (!Prepared)
            {
                return;
            }

            // Adds up frame time and returns until half a second has passed, then resets the sum,
            // so the rest of Update runs about twice a second.
            m_fDeltaTime += Time.deltaTime;
            if (m_fDeltaTime < 0.5f)
            {
                return;
            }
            m_fDeltaTime = 0;

            // Rounds up, so a fraction of a second still shows as a whole second: with 2.1 seconds
            // left the label shows 3.
            int nLeftTime = (int)Math.Ceiling(OnlineArena.Instance.GetArenaLeftTime());

            uiBehaviour.m_Label_CountDown.SetText(string.Format(LocalString.Instance.Get("OnlineArena_Result_CountDown"), nLeftTime));

            // Runs only after a leave request has started the timer. Each time
            // SingleEctypeReconnectPeriod passes, it shows the reconnect message, reconnects
            // manually if the network is disconnected and starts the period again.
            if (m_fLastNetWorkConnectTime != 0.0f && (Time.realtimeSinceStartup - m_fLastNetWorkConnectTime > GameConfig.Instance.SingleEctypeReconnectPeriod))
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                if (!Client.Instance.Network.IsConnected())
                {
                    Client.Instance.Network.ManuallyReconnect();
                }

                m_fLastNetWorkConnectTime = Time.realtimeSinceStartup;
            }

            // Leaves automatically only once; after that, m_bClickedClose blocks further calls
            // from later updates.
            if (!m_bClickedClose && nLeftTime <= 0)
            {
                OnButtonCloseClick(null);
            }
        }
        /// <summary>
        /// Only stores the values and does not redraw, so call it before the dialog is shown or
        /// refresh afterwards.
        /// </summary>
        public void SetOnlinelArenaResult(bool bWin, UInt32 PKCount, UInt32 WinCount, UInt32 LoseCount, UInt32 BetCount)
        {
            m_bWin = bWin;
            m_WinCount = WinCount;
            m_LoseCount = LoseCount;
            m_PKCount = PKCount;
            m_BetCount = BetCount;
        }


        /// <summary>
        /// Also called from Update with a null button. A click within 0.5 seconds of the last
        /// accepted one is ignored. Otherwise the end request is sent again, and the reconnect
        /// timer starts only on the first accepted call.
        /// </summary>
        bool OnButtonCloseClick(IXUIButton uiButton)
        {          
            float clickTime = Time.realtimeSinceStartup;
            if (clickTime - m_fClickTime < 0.5f)
                return true;

            OnlineArena.Instance.SendMsgReqEndOnlineArena();
            if (!m_bClickedClose)
            {
                m_fLastNetWorkConnectTime = Time.realtimeSinceStartup;
            }

            m_bClickedClose = true;
            m_fClickTime = Time.realtimeSinceStartup;
            return true;
        }
    }
}
