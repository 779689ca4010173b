/*
 * Runs the timed pray-for-gold dialog: it asks the server for the offer state, keeps the reply in
 * m_PrayGoldInfo and counts its remaining seconds down locally. OpenPray sends the info request
 * and marks the dialog to open, and the info reply then either refreshes the open dialog or shows
 * it. Join sends the pray request, after a confirm box when the cost is in blue gold. The pray
 * reply updates the stored count and cost and shows the gold won, or reports an error. The gold
 * message stays up until a mouse press at least two seconds after it appeared.
 */
using Game.UI.UICommon;

namespace Game.UI
{
    /// <summary>
    /// Widgets come from DlgPrayformoneyBehaviour through uiBehaviour.
    /// </summary>
    public class DlgPrayformoney : DlgBase<DlgPrayformoney, DlgPrayformoneyBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgPrayformoney.UI";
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
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_Button_Join.RegisterClickEventHandler(OnClickButtonJoin);
        }

        protected override void OnShow()
        {
            RefreshDlg();

            // Clears both timers so a stale award timestamp or a partial second from an earlier
            // showing does not carry over.
            m_fShowAwardTime = 0;
            m_fTickTime      = 0;

            uiBehaviour.m_Sprite_BG3.SetSprite("Bg_02");


        }

        public override void Update()
        {
            if (null != m_PrayGoldInfo)
            {
                // Adds up frame time and acts once per whole second; any time past one second is
                // dropped when the counter resets.
                m_fTickTime += UnityEngine.Time.deltaTime;
                if (m_fTickTime >= 1)
                {
                    m_fTickTime = 0;

                    // The guard keeps the unsigned countdown from wrapping below zero.
                    if (m_PrayGoldInfo.m_dwLeftTime > 0)
                    {
                        --m_PrayGoldInfo.m_dwLeftTime;
                    }

                    RefreshLeftTimeInfo();

                    // At zero the server is asked for fresh info; while the stored time stays
                    // zero, this request goes out on every one-second tick.
                    if (0 == m_PrayGoldInfo.m_dwLeftTime)
                    {
                        RefreshPrayInfo();
                    }

                }
            }
        }

        public void RefreshDlg()
        {
            // Does nothing until the dialog is shown, its widgets are prepared and an info reply
            // has arrived.
            if(IsVisible() && Prepared && null != m_PrayGoldInfo)
            {
                RefreshLeftTimeInfo();

                // With every try used, Join is disabled and shows the no-count text; otherwise its
                // text shows the next cost, worded for blue or red gold by m_dwBlueGoldFlag.
                if (m_PrayGoldInfo.m_dwCurrentCount >= m_PrayGoldInfo.m_dwTotalCount)
                {
                    uiBehaviour.m_Label_Join.SetText( LocalString.Instance.Get("Pray_Button_NoCountInfo") );
                    uiBehaviour.m_Button_Join.SetEnable(false);
                }
                else
                {
                    if (0 < m_PrayGoldInfo.m_dwBlueGoldFlag)
                    {
                        uiBehaviour.m_Label_Join.SetText(string.Format(LocalString.Instance.Get("Pray_Button_BlueGoldInfo"), m_PrayGoldInfo.m_dwNextNeedGold));
                    }
                    else
                    {
                        uiBehaviour.m_Label_Join.SetText(string.Format(LocalString.Instance.Get("Pray_Button_RedGoldInfo"), m_PrayGoldInfo.m_dwNextNeedGold));
                    }

                    uiBehaviour.m_Button_Join.SetEnable(true);
                }
           

                uiBehaviour.m_Label_Info3.SetText(string.Format(LocalString.Instance.Get("Pray_LeftCountInfo"), m_PrayGoldInfo.m_dwCurrentCount, m_PrayGoldInfo.m_dwTotalCount));

                uiBehaviour.m_Sprite_BG3.SetSprite("Bg_01");
            }
        }

        public void RefreshLeftTimeInfo()
        {
            uint dwLeft = m_PrayGoldInfo.m_dwLeftTime;
            // Splits seconds into hours, minutes and seconds: 3725 gives 1 hour with 125 left
            // over, which gives 2 minutes and 5 seconds.
            uint dwHour = dwLeft / (60*60);
            dwLeft = dwLeft % (60 * 60);
            uint dwMinute = dwLeft / 60;
            uint dwSecond = dwLeft % 60;


            uiBehaviour.m_Label_Info2.SetText(string.Format(LocalString.Instance.Get("Pray_LeftTimeInfo"), dwHour, dwMinute, dwSecond));
        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        public bool OnClickButtonJoin(IXUIButton iXUIButton)
        {

            // A blue-gold cost needs the player's confirmation first, and PrayGoldHandler receives
            // the box's answer; the red-gold path calls it with true directly.
            if(null != m_PrayGoldInfo && 0 < m_PrayGoldInfo.m_dwBlueGoldFlag)
            {
                string text = string.Format(LocalString.Instance.Get("Pray_NeedBlueGold_Confirm"), m_PrayGoldInfo.m_dwNextNeedGold);
                DlgWorldBossConfirmBox.singleton.ShowInfo(text, PrayGoldHandler);
            }
            else
            {
                PrayGoldHandler(true);
            }

            return true;
        }

        public void PrayGoldHandler(bool bOK)
        {
            if (bOK)
            {
                SendMsgReqPrayGold();
            }
        }

        public void RefreshPrayInfo()
        {
            // Each request checks the connection first and then sends a new request message; the
            // reply arrives in the matching OnMsgServerRes method.
            Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GReq_PrayGoldInfo msgInfo = new client.protocol.PtcC2GReq_PrayGoldInfo();
            Client.Instance.Network.Send(msgInfo);
        }
        public void OnMsgServerResPrayInfo(client.protocol.PtcG2CRes_PrayGoldInfo msg)
        {
            // The reply replaces the stored info outright, including the m_dwLeftTime that Update
            // counts down.
            m_PrayGoldInfo = msg;
            if (IsVisible() && Prepared)
            {
                RefreshDlg();
            }
            else if (m_bOpenPray)
            {
                // Only a reply asked for through OpenPray opens a hidden dialog; showing it runs
                // OnShow, which calls RefreshDlg.
                SetVisible(true);
            }

            // Cleared on every reply, so later info replies refresh the dialog but do not open it.
            m_bOpenPray = false;
        }

        public void SendMsgReqPrayGold()
        {
            Function.CheckIfNeedReconnect();
            client.protocol.PtcC2GReq_PrayGold msgInfo = new client.protocol.PtcC2GReq_PrayGold();
            Client.Instance.Network.Send(msgInfo);
        }
        public void OnMsgServerResPrayGold(client.protocol.PtcG2CRes_PrayGold msg)
        {
            switch (msg.m_wResult)
            {
                // Both shortage codes lead to the shop's not-enough-gold prompt, while the
                // VIP-only code offers a top-up through NoEnoughBlueGold.
                case (ushort)Game.Data.ErrorCode.ItemNotEnough:
                case (ushort)Game.Data.ErrorCode.Blue_Gold_Need:
                    {
                       Game.Logic.ShopCommodityManager.Instance.ShowNoEnoughUnlockGold();
                    }
                    break;
                case (ushort)Game.Data.ErrorCode.Blue_Gold_Only_Vip:
                    NoEnoughBlueGold();
                    break;
                case (ushort)Game.Data.ErrorCode.Condition_is_Not_Satisfied:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Pray_Result_NoEnoughCount"));
                    break;

                case (ushort)client.protocol.ENUM_ERROR_CODE.ERROR_SUCCESS:
                    {
                        // A success reply is applied only while the dialog is open and info is
                        // stored; otherwise its count, cost and gold are not recorded here.
                        if (null != m_PrayGoldInfo && IsVisible() && Prepared)
                        {
                            m_PrayGoldInfo.m_dwCurrentCount = msg.m_dwCurrentCount;
                            m_PrayGoldInfo.m_dwNextNeedGold = msg.m_dwNextNeedGold;
                            m_PrayGoldInfo.m_dwBlueGoldFlag = msg.m_dwBlueGoldFlag;

                            RefreshDlg();

                            // 显示
                            uiBehaviour.m_Message1.gameObject.SetActive(true);
                            uiBehaviour.m_Label_TowerAwardInfo.SetValue(0, (int)msg.m_dwGold);
                            // A nonzero timestamp tells ProcessMousePress that the gold message is
                            // showing.
                            m_fShowAwardTime = UnityEngine.Time.time;

                            EffectManager.Instance.PlayOpSuccessEffect();
                        }
                    }
                    break;
                default:
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    break;
            }
        }


        public void NoEnoughBlueGold()
        {
            // Without stored info there is no cost to show, so no prompt appears.
            if (null == m_PrayGoldInfo)
            {
                return;
            }

            string text = string.Format(LocalString.Instance.Get("Pray_Result_NoEnoughBlueGold"), m_PrayGoldInfo.m_dwNextNeedGold);
            DlgWorldBossConfirmBox.singleton.ShowInfo(text, NoEnoughBlueGoldHandler);
        }

        public void NoEnoughBlueGoldHandler(bool bOK)
        {
            if (bOK)
            {
                DlgTopUp.singleton.ShowCharge();
            }
        }

        public void ProcessMousePress()
        {
            if (IsVisible() && Prepared)
            {
                // Zero means no gold message is pending; a press before two seconds have passed
                // leaves it shown.
                if (0 != m_fShowAwardTime)
                {
                    if (UnityEngine.Time.time - m_fShowAwardTime >= 2)
                    {
                        uiBehaviour.m_Message1.gameObject.SetActive(false);
                        m_fShowAwardTime = 0;
                    }
                }
            }
        }

        public void OpenPray()
        {
            // Set before the request so the reply handler knows to show the dialog.
            m_bOpenPray = true;
            RefreshPrayInfo();
        }

        private bool m_bOpenPray = false;

        /// <summary>
        /// Latest info reply, null until the first one arrives; the countdown and the success path
        /// change it in place.
        /// </summary>
        public client.protocol.PtcG2CRes_PrayGoldInfo m_PrayGoldInfo = null;

        private float   m_fShowAwardTime = 0;
        private float   m_fTickTime      = 0;
    }
}
