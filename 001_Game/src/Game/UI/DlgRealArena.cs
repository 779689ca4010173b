/*
 * Drives the real-time arena panel. Server data enters through SetOnlineArenaInfo and
 * BuyOneMatchCountInfo, which only store counters. RefreshImplement turns those counters and the
 * OnlineArena config into labels when the panel is shown. Both join buttons check the stored match
 * count locally, send a match request, record the chosen type on OnlineArena and then swap this
 * panel for DlgRealArenaVs. Wagered matches and count purchases go through a confirm box whose
 * callback sends the request only on OK. The reward and buy buttons only send requests; nothing
 * here updates the counters from them.
 */
using Game.UI.UICommon;
using Game.Logic;
using System;
namespace Game.UI
{
    public class DlgRealArena : DlgBase<DlgRealArena, DlgRealArenaBehaviour>
    {
        /// <summary>
        /// These counters hold the last values given to the setters. All start at zero, so a panel
        /// shown before any data reads 0 wins and 0 losses, and it refuses to match.
        /// </summary>
        private uint m_WinCount = 0u;
        private uint m_LoseCount = 0u;
        private uint m_MatchCountLeft = 0u;
        private uint m_BuyCountLeft = 0u;

        public override string fileName
        {
            get
            {
                return "DlgRealArena.UI";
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
            uiBehaviour.m_Button_Rule.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnButtonRuleClick));
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnButtonCloseClick));
            uiBehaviour.m_Button_Join1.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnButtonPVPNormalClick));
            uiBehaviour.m_Button_Join2.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnButtonPVPBetClick));
            uiBehaviour.m_Button_Award.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnButtonAwardClick));
            uiBehaviour.m_Button_Add.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnButtonAddCountClick));
        }

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// Builds every label from the stored counters and config only, so values set after the
        /// panel is shown appear only when this runs again.
        /// </summary>
        protected override void RefreshImplement()
        {
            uiBehaviour.m_Label_BattleWin.SetText(m_WinCount.ToString());
            uiBehaviour.m_Label_BattleLose.SetText(m_LoseCount.ToString());

            // With zero wins the label is a plain 0. This also covers the no-games case, so the
            // division below never sees a zero total.
            if (m_WinCount == 0)
            {
                uiBehaviour.m_Label_BattleWinRate.SetText("0");
            }
            else
            {
                // With wins but no losses the rate is exactly 100%, so it is written directly
                // instead of through the decimal formula.
                if (m_LoseCount == 0 && m_WinCount > 0)
                {
                    uiBehaviour.m_Label_BattleWinRate.SetText("100%");
                }
                else
                {
                    // Scaling by 1000, truncating with the int cast and dividing by 10 keeps one
                    // decimal without rounding. For example, 2 wins and 1 loss give 666.66…, then
                    // 666, then 66.6%.
                    float fWinRate = (int)(((float)m_WinCount / (m_WinCount + m_LoseCount) * 1000.0f)) / 10.0f;
                    uiBehaviour.m_Label_BattleWinRate.SetText(fWinRate.ToString() + "%");
                }
            }

            uiBehaviour.m_Label_Time.SetText(string.Format(LocalString.Instance.Get("OnlineArena_Count"), m_MatchCountLeft, OnlineArena.Instance.OnlineArenaConfig.DayTimes));

            // RecoveryTime must hold at least three entries, one for each placeholder in the
            // localized format.
            uiBehaviour.m_Label_Reply.SetText(string.Format(LocalString.Instance.Get("OnlineArena_RecoverCount"), OnlineArena.Instance.OnlineArenaConfig.RecoveryTime[0], OnlineArena.Instance.OnlineArenaConfig.RecoveryTime[1], OnlineArena.Instance.OnlineArenaConfig.RecoveryTime[2]));
        }

        /// <summary>
        /// Stores the remaining matches reported after a purchase and uses up one stored purchase.
        /// Like the full setter, it does not redraw.
        /// </summary>
        public void BuyOneMatchCountInfo(byte MatchCountLeft)
        {
            this.m_BuyCountLeft--;
            this.m_MatchCountLeft = MatchCountLeft;
        }

        public void SetOnlineArenaInfo(UInt32 WinCount, UInt32 LoseCount, byte MatchCountLeft, byte BuyCountLeft)
        {
            this.m_WinCount = WinCount;
            this.m_LoseCount = LoseCount;
            this.m_MatchCountLeft = MatchCountLeft;
            this.m_BuyCountLeft = BuyCountLeft;
        }

        private bool OnButtonCloseClick(IXUIButton uiButton)
        {
            SetVisible(false);
            return true;
        }

        private bool OnButtonRuleClick(IXUIButton uiButton)
        {
            DlgWorldBossState.singleton.ShowInfo(LocalString.Instance.Get("OnlineArena_RuleTitle"), OnlineArena.Instance.OnlineArenaConfig.Rules);
            return true;
        }

        private bool OnButtonPVPNormalClick(IXUIButton uiButton)
        {
            // When the stored count is zero, shows a fly-text error and returns without contacting
            // the server.
            if (m_MatchCountLeft == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineArena_Error_Count"));
                return true;
            }

            client.protocol.PtcC2GReq_OnlineArenaMatch oRP = new client.protocol.PtcC2GReq_OnlineArenaMatch();
            oRP.m_nType = client.protocol.EOnlineArenaType.EONLINEARENATYPE_NORMAL;
            Client.Instance.Network.Send(oRP);

            // Records the requested type on OnlineArena and replaces this panel with
            // DlgRealArenaVs. The same three steps follow a confirmed wager in
            // BetPVPOnlineHandler.
            OnlineArena.Instance.CurrentArenaType = client.protocol.EOnlineArenaType.EONLINEARENATYPE_NORMAL;
            SetVisible(false);
            DlgRealArenaVs.singleton.SetVisible(true);
            return true;
        }

        private bool OnButtonPVPBetClick(IXUIButton uiButton)
        {
            if (m_MatchCountLeft == 0)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineArena_Error_Count"));
                return true;
            }

            // Money is compared against the configured bet widened to UInt64, so a wager needs
            // money at least equal to Bet.
            if (RoleBag.Instance.Money < (UInt64)OnlineArena.Instance.OnlineArenaConfig.Bet)
            {
                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("OnlineArena_Error_NoEnoughBet"), OnlineArena.Instance.OnlineArenaConfig.Bet));
                return true;
            }

            // Matching is deferred to BetPVPOnlineHandler, which runs when the confirm box
            // answers.
            DlgWorldBossConfirmBox.singleton.ShowInfo(string.Format(LocalString.Instance.Get("OnlineArena_BetInfo"), OnlineArena.Instance.OnlineArenaConfig.Bet), BetPVPOnlineHandler);

            return true;
        }

        private bool OnButtonAwardClick(IXUIButton uiButton)
        {
            client.protocol.PtcC2GReq_OnlineArenaRewardInfo oRP = new client.protocol.PtcC2GReq_OnlineArenaRewardInfo();
            Client.Instance.Network.Send(oRP);
            return true;
        }

        private bool OnButtonAddCountClick(IXUIButton uiButton)
        {
            // Buying is refused only when the remaining matches exactly equal the daily allowance.
            // The confirm text shows the price and the stored purchases left.
            if (m_MatchCountLeft == OnlineArena.Instance.OnlineArenaConfig.DayTimes)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineArena_Error_NoNeedBuy"));
                return true;
            }

            DlgWorldBossConfirmBox.singleton.ShowInfo(string.Format(LocalString.Instance.Get("OnlineArena_BuyCountInfo"), OnlineArena.Instance.OnlineArenaConfig.PayValue, m_BuyCountLeft), BuyCountPVPOnlineHandler);
            return true;
        }

        /// <summary>
        /// Cancelling does nothing. OK repeats the normal-match flow with the BET type.
        /// </summary>
        private void BetPVPOnlineHandler(bool bOK)
        {
            if (bOK)
            {
                client.protocol.PtcC2GReq_OnlineArenaMatch oRP = new client.protocol.PtcC2GReq_OnlineArenaMatch();
                oRP.m_nType = client.protocol.EOnlineArenaType.EONLINEARENATYPE_BET;
                Client.Instance.Network.Send(oRP);

                OnlineArena.Instance.CurrentArenaType = client.protocol.EOnlineArenaType.EONLINEARENATYPE_BET;
                SetVisible(false);
                DlgRealArenaVs.singleton.SetVisible(true);
            }
        }

        /// <summary>
        /// Sends the purchase request on OK only. The stored counters change only when
        /// BuyOneMatchCountInfo is called later.
        /// </summary>
        private void BuyCountPVPOnlineHandler(bool bOK)
        {
            if (bOK)
            {
                client.protocol.PtcC2GReq_BuyOnlineArenaCount oRP = new client.protocol.PtcC2GReq_BuyOnlineArenaCount();
                Client.Instance.Network.Send(oRP);
            }
        }
    }
}
