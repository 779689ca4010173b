/*
 * Drives the prize-draw screen on the DlgLotteryBehaviour widgets. ShowLottery asks RoleLottery
 * for fresh draw info and shows the panel. OnShow then calls Refresh, whose RefreshImplement reads
 * RoleLottery.Instance.LotteryInfo to fill the currencies, the paid-draw free marker and the paid
 * count. RefreshFreeTimeCD, RefreshMoneyGoldInfo and the effect and blur methods are public, and
 * each does nothing until Prepared is true. The only state kept here is the time of the last free
 * request and the id of the effect that is playing.
 */
using Game.Logic;
using UnityEngine;
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
    public class DlgLottery : DlgBase<DlgLottery,DlgLotteryBehaviour>
    {
        public override string fileName
        {
            get { return "DlgLottery.UI"; }
        }

        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        /// <summary>
        /// OnShow's refresh reads whatever LotteryInfo holds when it runs, and skips every widget
        /// update while LotteryInfo is still null.
        /// </summary>
        public void ShowLottery()
        {
            RoleLottery.Instance.SendReqForLotteryInfo();
            SetVisible(true);
        }

        /// <summary>
        /// Every handler returns true. m_Button_See opens the ten-draw screen, and the two award
        /// buttons open the free and the paid lists of DlgLotteryAwardAll.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Add.RegisterClickEventHandler((ui) =>
            {
                OnCharge(ui);
                return true;
            });

            uiBehaviour.m_Button_AddMoney.RegisterClickEventHandler((ui) =>
                {
                    OnAddMoneyClick(ui);
                    return true;
                });

            uiBehaviour.m_Button_FreeLottery.RegisterClickEventHandler((ui) =>
                {
                    OnLottery(ui);
                    return true;
                });

            uiBehaviour.m_Button_See.RegisterClickEventHandler((ui) =>
                {
                    PayLoottery(ui);
                    return true;
                });

            uiBehaviour.m_Button_Close.RegisterClickEventHandler((ui) =>
                {
                    OnClose(ui);
                    return true;
                });

            uiBehaviour.m_Button_FreeAward.RegisterClickEventHandler((ui) =>
                {
                    OnAllFreeAward(ui);
                    return true;
                });

            uiBehaviour.m_Button_PayAward.RegisterClickEventHandler((ui) =>
                {
                    OnPayFreeAward(ui);
                    return true;
                });
        }

        public bool OnAddMoneyClick(IXUIButton iButton)
        {
            Game.Logic.Activity.Instance.OpenHitGold();
            return true;
        }

        public bool OnAllFreeAward(IXUIButton iButton)
        {
            DlgBase<DlgLotteryAwardAll, DlgLotteryAwardAllBehaviour>.singleton.ShowFreeAward();
            return true;
        }

        public bool OnPayFreeAward(IXUIButton iButton)
        {
            DlgBase<DlgLotteryAwardAll, DlgLotteryAwardAllBehaviour>.singleton.ShowPayAward();
            return true;
        }

        public bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);
            RoleLottery.Instance.TryShowAward();
            return true;
        }

        public bool PayLoottery(IXUIButton iButton)
        {
            DlgBase<DlgLotteryTen, DlgLotteryTenBehaviour>.singleton.SetVisible(true);
            return true;
        }

        /// <summary>
        /// Sends a request only when FreeLotteryCD is true and more than one second of Time.time
        /// has passed since the last request; any other click does nothing. Example: after a
        /// request at 10.0, a click at 10.6 is ignored and a click at 11.2 sends again.
        /// m_fLastFreeLotteryTime starts at 0, so the first click counts once Time.time is past 1.
        /// </summary>
        public bool OnLottery(IXUIButton iButton)
        {
            if (RoleLottery.Instance.FreeLotteryCD && Time.time - m_fLastFreeLotteryTime > 1.0f)
            {
                RoleLottery.Instance.SendReqForFreeBreak();
                // Sets the item-show time to now plus the configured delay; for example, 30.0 +
                // 2.5 gives 32.5.
                RoleBag.Instance.m_LastShowItemTime = Time.time +
                                                            GameConfig.Instance.LotteryFreeShowDelay;
                
                m_fLastFreeLotteryTime = Time.time;
            }
            return true;
        }

        public bool OnCharge(IXUIButton iButton)
        {
            DlgBase<DlgTopUp, DlgTopUpBehaviour>.singleton.ShowCharge();
            return true;
        }

        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// Shows Ok1 and the free text only when m_dwPayFreeCD is exactly 0. The count text gets
        /// m_btPayCountLeft and LotteryMaxPayNum as format arguments 0 and 1.
        /// </summary>
        protected override void RefreshImplement()
        {
            PtcG2CRes_LotteryInfo info = RoleLottery.Instance.LotteryInfo;
            if (info != null)
            {
                RefreshMoneyGoldInfo();

                if (info.m_dwPayFreeCD == 0)
                {
                    uiBehaviour.m_Sprite_Ok1.SetVisible(true);
                    uiBehaviour.m_Label_PayTime.SetText(LocalString.Instance.Get("Lottery_OnePay_Free"));
                }
                else
                {
                    uiBehaviour.m_Sprite_Ok1.SetVisible(false);
                    uiBehaviour.m_Label_PayTime.SetText(LocalString.Instance.Get("Lottery_OnePay_FreeInfo"));
                }

                uiBehaviour.m_Label_PayNum.SetText(string.Format(LocalString.Instance.Get("Lottery_Pay_LeftNum"),
                                                                 info.m_btPayCountLeft, GameConfig.Instance.LotteryMaxPayNum));
            }
        }

        /// <summary>
        /// Copies Gold, LockedGold and Money from RoleBag into the three labels.
        /// </summary>
        public void RefreshMoneyGoldInfo()
        {
            if (!Prepared)
            {
                return;
            }

            uiBehaviour.m_Label_Gold.SetText(RoleBag.Instance.Gold.ToString());
            uiBehaviour.m_Label_Present.SetText(RoleBag.Instance.LockedGold.ToString());
            uiBehaviour.m_Label_Money.SetText(RoleBag.Instance.Money.ToString());
        }
        
        /// <summary>
        /// Keeps the returned id in m_nEffectId so that StopEffect can end the effect.
        /// </summary>
        public void TryPlayFreeEffect()
        {
            if (Prepared)
            {
                ShowScreenBlur(true);

                m_nEffectId = EffectManager.Instance.PlayUIEffect(19032, new Vector3(0, 0, -100));
            }
        }

        /// <summary>
        /// An id of 0 means no effect is held. Clearing the id makes a repeated call skip
        /// StopEffect, but the blur is hidden on every call.
        /// </summary>
        public void StopEffect()
        {
            if (m_nEffectId != 0)
            {
                EffectManager.Instance.StopEffect(m_nEffectId);
                m_nEffectId = 0;
            }

            ShowScreenBlur(false);
        }

        public void ShowScreenBlur(bool bShow)
        {
            if (Prepared)
            {
                uiBehaviour.m_Group_Back.gameObject.SetActive(bShow);
            }
        }

        public void ShowPayFreeHint(bool bFree)
        {
            if (Prepared)
            {
                if (bFree)
                {
                    uiBehaviour.m_Sprite_Ok1.SetVisible(true);
                    return;
                }

                uiBehaviour.m_Sprite_Ok1.SetVisible(false);
            }
        }

        /// <summary>
        /// When LotteryInfo reports 0 free draws, this shows the no-free text, hides Ok, disables
        /// the button and ignores the countdown. Otherwise, and also when LotteryInfo is null, the
        /// countdown decides: 0 and 0 enables the button, while a pair such as 2 and 5 disables it
        /// and puts 2 and 5 into the CD text.
        /// </summary>
        public void RefreshFreeTimeCD(int nLeftMinute, int nLeftSecond)
        {
            if (!Prepared)
            {
                return;
            }

            PtcG2CRes_LotteryInfo info = RoleLottery.Instance.LotteryInfo;
            if (info != null)
            {
                if (info.m_btFreeCountLeft == 0)
                {
                    uiBehaviour.m_Label_FreeTime.SetText(LocalString.Instance.Get("Lottery_NoFreeCount"));
                    uiBehaviour.m_Sprite_Ok.SetVisible(false);
                    uiBehaviour.m_Button_FreeLottery.SetEnable(false);
                    return;
                }

                // Because the free-count label is updated only past the zero check, at zero draws
                // it keeps its previous text.
                uiBehaviour.m_Label_FreeNum.SetText(string.Format(LocalString.Instance.Get("Lottery_Free_LeftCount"), info.m_btFreeCountLeft));
            }

            if (nLeftMinute == 0 && nLeftSecond == 0)
            {
                uiBehaviour.m_Label_FreeTime.SetText(LocalString.Instance.Get("Lottery_FreeTimeNoCD"));
                uiBehaviour.m_Sprite_Ok.SetVisible(true);
                uiBehaviour.m_Button_FreeLottery.SetEnable(true);
            }
            else
            {
                uiBehaviour.m_Button_FreeLottery.SetEnable(false);
                uiBehaviour.m_Sprite_Ok.SetVisible(false);
                uiBehaviour.m_Label_FreeTime.SetText(string.Format(LocalString.Instance.Get("Lottery_FreeTimeCD"), nLeftMinute, nLeftSecond));
            }
        }

        private float m_fLastFreeLotteryTime = 0.0f;
        private int m_nEffectId = 0;
    }
}
