/*
 * Drives the paid multi-draw dialog. DlgBase pairs it with DlgLotteryTenBehaviour, whose controls
 * it binds in RegisterEvent and fills in RefreshImplement from RoleLottery's lottery info,
 * RoleBag's currencies and GameConfig costs. Draw clicks pass through time-stamp throttles and,
 * unless the single draw is free, a confirm box. The confirm callback sends the request to
 * RoleLottery and pushes RoleBag's item show time forward. StopEffect stops the effect id that
 * TryPlayPayEffect stored and hides the blur layer it showed.
 */
using UnityEngine;
using Game.UI.UICommon;
using Module.Log;
using GameClient;
using Game.Logic;
using client.protocol;
using Game.UI.Tooltip;
using Module.Language;
namespace Game.UI
{
    public class DlgLotteryTen : DlgBase<DlgLotteryTen, DlgLotteryTenBehaviour>
    {
		/// <summary>
		/// Game time of the last accepted OneLottery click, stamped on both the free and the
		/// confirm path; it is 0 until the first click.
		/// </summary>
		public float m_fLastBreakFreeTime = 0;

        /// <summary>
        /// Separate stamps for confirmed single and ten draws, so BreakOnce and BreakTen each
        /// throttle only their own callback.
        /// </summary>
        private float m_fLastBreakOnceTime = 0;
        private float m_fLastBreakTenTime = 0;

		/// <summary>
		/// Id returned by PlayUIEffect; 0 means no effect is tracked, which StopEffect relies on.
		/// </summary>
		private int m_nEffectId = 0;
        public override string fileName
        {
            get
            {
                // Returned to DlgBase as this dialog's UI file name.
                return "DlgLotteryTen.UI";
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
            uiBehaviour.m_Button_OneLottery.RegisterClickEventHandler(OneLottery);
            uiBehaviour.m_Button_TenLottery.RegisterClickEventHandler(TenLottery);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Button_Add.RegisterClickEventHandler(OnAddGold);

            // The pay-award click is routed to DlgLottery.singleton.OnPayFreeAward rather than to
            // a method in this class.
            uiBehaviour.m_Button_PayAward.RegisterClickEventHandler(DlgLottery.singleton.OnPayFreeAward);
        }


        //设置阴影
        public void ShowScreenBlur(bool bShow)
        {
            if (Prepared)
            {
                uiBehaviour.m_Group_Back.gameObject.SetActive(bShow);
            }
        }

        private bool OnAddGold(IXUIButton iButton)
        {
            DlgTopUp.singleton.ShowCharge();
            return true;
        }

        protected override void OnShow()
        {
            Refresh();
        }

        private bool OnClose(IXUIButton iButton)
        {
            // Hides the panel before RoleLottery.TryShowAward, so that call runs with this dialog
            // already hidden.
            SetVisible(false);
            RoleLottery.Instance.TryShowAward();
            return true;
        }

        protected void RefreshWithNumLimit()
        {
            PtcG2CRes_LotteryInfo lotteryInfo = RoleLottery.Instance.LotteryInfo;

            // Nothing is updated, gold included, while RoleLottery has no lottery info.
            if (null != lotteryInfo)
            {
                // The single draw stays usable while any paid draw is left, but the ten draw needs
                // at least ten; for example, 9 left enables only the single button.
                if (0 == lotteryInfo.m_btPayCountLeft)
                {
                    uiBehaviour.m_Button_OneLottery.SetEnable(false);
                }
                else
                {
                    uiBehaviour.m_Button_OneLottery.SetEnable(true);
                }
                if (lotteryInfo.m_btPayCountLeft < 10)
                {
                    uiBehaviour.m_Button_TenLottery.SetEnable(false);
                }
                else
                {
                    uiBehaviour.m_Button_TenLottery.SetEnable(true);
                }

                uiBehaviour.m_Label_PayNum.SetText(string.Format(LocalString.Instance.Get("Lottery_Pay_LeftNum"),lotteryInfo.m_btPayCountLeft, GameConfig.Instance.LotteryMaxPayNum));
                uiBehaviour.m_Label_TenConsume.SetText(string.Format(LocalString.Instance.Get("Lottery_TenConsume"),GameConfig.Instance.LotteryTenConsume));

                if (lotteryInfo.m_btPayCountLeft > 0)
                {
                    // Draws until the guaranteed prize: 23 single paid draws gives 23 % 10 = 3, so
                    // 7 is shown. A multiple of ten shows 10, so the value is always between 1 and
                    // 10.
                    uiBehaviour.m_Label_Tip.SetText(string.Format(LocalString.Instance.Get("Lottery_AwardMust"), (10 - lotteryInfo.m_btSinglePayCount % 10)));
                }
                else
                {
                    uiBehaviour.m_Label_Tip.SetText(LocalString.Instance.Get("Lottery_NoPayCount"));
                }

                // A zero pay-free cooldown shows the next single draw as free instead of costing
                // LotteryOneConsume.
                if (0 == lotteryInfo.m_dwPayFreeCD)
                {
                    uiBehaviour.m_Label_OneConsume.SetText(LocalString.Instance.Get("Lottery_OnePay_Free"));
                }
                else
                {
                    uiBehaviour.m_Label_OneConsume.SetText(string.Format(LocalString.Instance.Get("Lottery_OneConsume"),GameConfig.Instance.LotteryOneConsume));
                }

                RefreshGoldInfo();
            }

        }

        protected override void RefreshImplement()
        {
            RefreshWithNumLimit();
        }

        /// <summary>
        /// Sets the same labels as the limited refresh, but leaves the button states and the
        /// pay-count label alone, and shows the guarantee tip even when no paid draws are left.
        /// </summary>
        protected void RefreshImplementWithoutLimit()
        {
            PtcG2CRes_LotteryInfo lotteryInfo = RoleLottery.Instance.LotteryInfo;

            if (null != lotteryInfo)
            {
                uiBehaviour.m_Label_TenConsume.SetText(string.Format(LocalString.Instance.Get("Lottery_TenConsume"), GameConfig.Instance.LotteryTenConsume));
                uiBehaviour.m_Label_Tip.SetText(string.Format(LocalString.Instance.Get("Lottery_AwardMust"), (10 - lotteryInfo.m_btSinglePayCount % 10)));

                if (0 == lotteryInfo.m_dwPayFreeCD)
                {
                    uiBehaviour.m_Label_OneConsume.SetText(LocalString.Instance.Get("Lottery_OnePay_Free"));
                }
                else
                {
                    uiBehaviour.m_Label_OneConsume.SetText(string.Format(LocalString.Instance.Get("Lottery_OneConsume"), GameConfig.Instance.LotteryOneConsume));
                }

                RefreshGoldInfo();
            }
        }

        public void RefreshGoldInfo()
        {
            // Does nothing until the panel is Prepared, so it can be called at any time.
            if (Prepared)
            {
                uiBehaviour.m_Label_Gold.SetText(RoleBag.Instance.Gold.ToString());
                uiBehaviour.m_Label_Present.SetText(RoleBag.Instance.LockedGold.ToString());
            }
        }

		//单抽
		public bool OneLottery( IXUIButton iButton )
		{
            // Clicks within one second of the last accepted one are dropped. The stamp is taken
            // even when only the confirm box opens, so reopening the box quickly is ignored too.
            if (Time.time - m_fLastBreakFreeTime > 1.0f)
			{
                string desc = LocalString.Instance.Get("Lottery_Hint_One");

                // With FreePay set, the request goes out at once with no confirm box; otherwise
                // BreakOnce sends it only if the player confirms.
                if (RoleLottery.Instance.FreePay == false)
                    DlgWorldBossConfirmBox.singleton.ShowInfo(desc,BreakOnce);
                else
                    RoleLottery.Instance.SendReqForPayBreakOnce();

                // The show time is set here on both paths, and BreakOnce sets it again after a
                // confirmation, overriding this value.
                RoleBag.Instance.m_LastShowItemTime = UnityEngine.Time.time + GameConfig.Instance.LotteryOneShowDelay;

                m_fLastBreakFreeTime = Time.time;
			}

            return true;
		}



        public void BreakOnce(bool bOk)
        {
            // A cancel (bOk false) does nothing and leaves the stamp unchanged, so an immediate
            // retry is not throttled.
            if (bOk && (Time.time - m_fLastBreakOnceTime > 0.5f))
            {
                RoleLottery.Instance.SendReqForPayBreakOnce();
                RoleBag.Instance.m_LastShowItemTime = UnityEngine.Time.time + GameConfig.Instance.LotteryOneShowDelay;

                m_fLastBreakOnceTime = Time.time;
            }
        }
        //十抽
        public bool TenLottery( IXUIButton iButton )
		{
            string desc = LocalString.Instance.Get("Lottery_Hint_Ten");

            // Always asks for confirmation; repeated ten-draw clicks are filtered only later, by
            // BreakTen's half-second window.
            DlgWorldBossConfirmBox.singleton.ShowInfo(desc, BreakTen);

            return true;
		}

        public void BreakTen(bool bOk)
        {
            if (bOk && (Time.time - m_fLastBreakTenTime > 0.5f))
            {
                RoleLottery.Instance.SendReqForPayBreakTenTimes();
                RoleBag.Instance.m_LastShowItemTime = UnityEngine.Time.time + GameConfig.Instance.LotteryTenShowDelay;

                m_fLastBreakTenTime = Time.time;
            }
        }

		//播放抽奖的特效
		public void TryPlayPayEffect()
		{
			// Runs only when Prepared, since the blur layer is part of the loaded panel. A new id
			// replaces any stored one.
			if( true == Prepared )
			{
				ShowScreenBlur(true);
				m_nEffectId = EffectManager.Instance.PlayUIEffect(19043, new Vector3(0f, 0f, -100f));
			}
		}
		
		
		public void StopEffect()
		{
			// Resets the id to 0 so a second call does not stop the same effect again; the blur is
			// hidden even when no effect was tracked.
			if( 0 != m_nEffectId )
			{
				EffectManager.Instance.StopEffect(m_nEffectId);
				m_nEffectId = 0;
			}
			ShowScreenBlur(false);
		}
    }
}
