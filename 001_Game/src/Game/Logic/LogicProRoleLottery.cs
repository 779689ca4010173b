/*
 * Keeps the client side of the lottery (card draw) and invite-code features, each as a single
 * shared instance. RoleLottery sends draw and info requests and handles the server replies. It
 * stores the latest info reply and decides whether the award popup opens at once or waits. Its
 * Update, called each frame, shows held-back popups and drives the free-draw countdown.
 * RoleInviteCode sends invite-code requests and shows a message for each result. After every
 * result it asks the server for fresh invite info, and that reply rebuilds the claimed-award set
 * and the claimable flag, then refreshes the award dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI;
using Game.Common;
using client.protocol;

namespace Game.Logic
{
    class RoleLottery
    {
        /// <summary>
        /// Created eagerly, so Instance is never null; state lives as long as the process, and
        /// Reset/Release only clear parts of it.
        /// </summary>
        static private RoleLottery m_Instance = new RoleLottery();
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(RoleLottery));

        /// <summary>
        /// Holds Time.realtimeSinceStartup at the moment the last lottery info reply arrived, not a
        /// remaining time; 0 means none since Reset, and every cooldown check below is skipped
        /// while it is 0.
        /// </summary>
        public float m_fFreeBreakLeftTime = 0f;
        /// <summary>
        /// Set only by a successful draw reply; Reset clears it.
        /// </summary>
        public PtcG2CRes_Lottery LotteryResult;
        /// <summary>
        /// Latest info reply; null until the first one arrives, and neither Reset nor Release
        /// clears it.
        /// </summary>
        public PtcG2CRes_LotteryInfo LotteryInfo;

        /// <summary>
        /// Reward IDs from shown card-library rows, split by the row's IsCharge flag; filled by
        /// Init and emptied by Release.
        /// </summary>
        public HashSet<int > FreeAward = new HashSet<int>();
        public HashSet<int> PayAward = new HashSet<int>();

        /// <summary>
        /// True while a successful draw's award popup is held back; Update shows it once
        /// LotteryAwardShowSeg seconds of Time.time have passed.
        /// </summary>
        public bool bDelayShow = false;
        /// <summary>
        /// Draw type of the last success, so TryShowAward can open the matching popup later.
        /// </summary>
        private ELotteryType m_eShowType;
        /// <summary>
        /// Time.time of the last success or the last delayed show; the delay in Update is measured
        /// from it.
        /// </summary>
        private float m_fLastShowTime;

        /// <summary>
        /// Clears draw state for a new session and stops effects on both lottery dialogs, but keeps
        /// LotteryInfo and both award sets.
        /// </summary>
        public void Reset()
        {
            m_fFreeBreakLeftTime = 0f;
            LotteryResult = null;
            bDelayShow = false;
            DlgLotteryTen.singleton.StopEffect();
            DlgLottery.singleton.StopEffect();
        }

        /// <summary>
        /// Also empties the award sets, so Init must run again before FreeAward or PayAward are
        /// read.
        /// </summary>
        public void Release()
        {
            Reset();
            FreeAward.Clear();
            PayAward.Clear();
        }

        public void Init()
        {
            // Clearing first makes repeated Init calls rebuild the sets instead of adding to them.
            FreeAward.Clear();
            PayAward.Clear();

            List<DataCardlibrary> dataList = DataCardlibraryManager.Instance.DataList;
            for (int i = 0; i < dataList.Count; ++i)
            {
                // Rows with IsShow false add no ID to either set.
                if (!dataList[i].IsShow)
                {
                    continue;
                }
                if (dataList[i].IsCharge)
                {
                    if (!PayAward.Contains(dataList[i].RewardId))
                    {
                        PayAward.Add(dataList[i].RewardId);
                    }
                }
                else
                {
                    if (!FreeAward.Contains(dataList[i].RewardId))
                    {
                        FreeAward.Add(dataList[i].RewardId);
                    }
                }
            }
        }

        public static RoleLottery Instance
        {
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// Failure codes each show one localized fly-text line; any code not listed is ignored with
        /// no message and no state change.
        /// </summary>
        public void OnMsgServerForLottery(PtcG2CRes_Lottery msg)
        {
            switch ((EMsgResult)msg.m_wResult)
            {
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD:
                    {
                        ShopCommodityManager.Instance.ShowNoEnoughUnlockGold();
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Lottery_Not_Enough_Money"));
                    }
                    break;
                case EMsgResult.WM_NO_ENOUGH_LOTTERYTIME:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Lottery_TimeLimitTen"));
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_FAIL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Lottery_Failed"));
                    }
                    break;
                case EMsgResult.WM_FREELOTTERY_CD:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Lottery_InCD"));
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Lottery_Success"));
                        // Only a successful reply updates LotteryResult and the delay decision;
                        // failures leave the previous values.
                        LotteryResult = msg;

                        this.m_eShowType = msg.m_nType;
                        // The popup waits when a free draw arrives while DlgLottery is open, or
                        // when another type besides free, money-one and money-ten arrives while
                        // DlgLotteryTen is open. Money-one and money-ten never match either
                        // clause, so their popup always opens at once. Example: a pay-ten result
                        // with DlgLotteryTen open sets the flag, plays the pay effect, and leaves
                        // the popup to Update.
                        if ((DlgBase<DlgLottery, DlgLotteryBehaviour>.singleton.IsVisible() && msg.m_nType == ELotteryType.ELOTTERYTYPE_FREE)
                            ||(DlgBase<DlgLotteryTen,DlgLotteryTenBehaviour>.singleton.IsVisible() 
                                && msg.m_nType != ELotteryType.ELOTTERYTYPE_FREE
                                && msg.m_nType != ELotteryType.ELOTTERYTYPE_MONEYONE
                                && msg.m_nType != ELotteryType.ELOTTERYTYPE_MONEYTEN))
                        {
                            bDelayShow = true;
                        }
                        else
                        {
                            bDelayShow = false;

                        }
                        // Stamped even when nothing is delayed, so a later delay is always timed
                        // from the latest success.
                        m_fLastShowTime = Time.time;

                        //buff可能已经丢失，重播一下
                        if (msg.m_nType == ELotteryType.ELOTTERYTYPE_FREE)
                        {
                            // The effect is tried whether or not the popup waits; only the popup
                            // itself depends on bDelayShow.
                            DlgLottery.singleton.TryPlayFreeEffect();
                            if (!bDelayShow)
                                DlgLotteryAward.singleton.ShowFreeAward();
                        }
                        if (msg.m_nType == ELotteryType.ELOTTERYTYPE_PAYONE)
                        {
                            DlgLotteryTen.singleton.TryPlayPayEffect();
                            if (!bDelayShow)
                                DlgLotteryAward.singleton.ShowPayAward();
                        }
                        if (msg.m_nType == ELotteryType.ELOTTERYTYPE_PAYTEN)
                        {
                            DlgLotteryTen.singleton.TryPlayPayEffect();
                            if (!bDelayShow)
                                DlgLotteryAward.singleton.ShowTenPayAward();
                        }
                        // Money draws start no effect here, only the popup.
                        if (msg.m_nType == ELotteryType.ELOTTERYTYPE_MONEYONE && !bDelayShow)
                            DlgLotteryAward.singleton.ShowMoneyOneAward();
                        if (msg.m_nType == ELotteryType.ELOTTERYTYPE_MONEYTEN && !bDelayShow)
                            DlgLotteryAward.singleton.ShowMoneyTenAward();

                        // A fresh info request follows every success; its reply restamps
                        // m_fFreeBreakLeftTime, which restarts the free countdown from the
                        // server's values.
                        SendReqForLotteryInfo();
                        if (DlgLotteryTen.singleton.IsVisible())
                            DlgLotteryTen.singleton.Refresh();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// These five wrappers differ only in the draw type they pass; the result comes back
        /// through OnMsgServerForLottery.
        /// </summary>
        public void SendReqForFreeBreak()
        {
            SewndReqForBreak(ELotteryType.ELOTTERYTYPE_FREE);
        }

        public void SendReqForPayBreakMoneyTen()
        {
            SewndReqForBreak(ELotteryType.ELOTTERYTYPE_MONEYTEN);
        }

        public void SendReqForPayBreakMoneyOnce()
        {
            SewndReqForBreak(ELotteryType.ELOTTERYTYPE_MONEYONE);
        }

        public void SendReqForPayBreakOnce()
        {
            SewndReqForBreak(ELotteryType.ELOTTERYTYPE_PAYONE);
        }

        public void SendReqForPayBreakTenTimes()
        {
            SewndReqForBreak(ELotteryType.ELOTTERYTYPE_PAYTEN);
        }

        /// <summary>
        /// The request carries only the draw type.
        /// </summary>
        public void SewndReqForBreak(ELotteryType eType)
        {
            PtcC2GReq_Lottery msg = new PtcC2GReq_Lottery();
            msg.m_nType = eType;
            Client.Instance.Network.Send(msg);            
        }

        public void SendReqForLotteryInfo()
        {
            PtcC2GReq_LotteryInfo msg = new PtcC2GReq_LotteryInfo();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Uses realtimeSinceStartup, which keeps counting when Time.timeScale changes, unlike the
        /// Time.time used for the popup delay.
        /// </summary>
        public void OnMsgServerForLotteryInfo(PtcG2CRes_LotteryInfo msg)
        {
            LotteryInfo = msg;
            m_fFreeBreakLeftTime = Time.realtimeSinceStartup;
            if (DlgLottery.singleton.IsVisible())
                DlgLottery.singleton.Refresh();
            if (DlgLotteryTen.singleton.IsVisible())
                DlgLotteryTen.singleton.Refresh();
        }

        /// <summary>
        /// True only when the lottery system is open, an info reply exists, its arrival was
        /// stamped, the free cooldown has run out (or is 0), and free draws remain.
        /// </summary>
        public bool FreeLotteryCD
        {
            get
            {
                if (!SystemOpening.Instance.IsSystemOpen(SystemOpening.SystemName.Lottery))
                {
                    return false;
                }
                if (LotteryInfo == null)
                {
                    return false;
                }

                if (m_fFreeBreakLeftTime != 0f)
                {
                    // Elapsed whole seconds since the info reply, truncated toward zero.
                    int iTimeSpan = (int)((Time.realtimeSinceStartup - m_fFreeBreakLeftTime));
                    // Strictly greater: with m_dwFreeCD 300 and the reply at 100.0 s, 400.9 s
                    // gives 300 (still cooling) and 401.5 s gives 301 (ready).
                    if (iTimeSpan > LotteryInfo.m_dwFreeCD || LotteryInfo.m_dwFreeCD == 0)
                    {
                        //免费抽次数尚有剩余
                        if (LotteryInfo.m_btFreeCountLeft != 0)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Same test as FreeLotteryCD, but it is also true whenever m_dwPayFreeCD is 0, even with
        /// no free draws left.
        /// </summary>
        public bool FreeCD
        {
            get
            {
                if (!SystemOpening.Instance.IsSystemOpen(SystemOpening.SystemName.Lottery))
                {
                    return false;
                }
                if (LotteryInfo == null)
                {
                    return false;
                }

                if (m_fFreeBreakLeftTime != 0f)
                {
                    int iTimeSpan = (int)((Time.realtimeSinceStartup - m_fFreeBreakLeftTime));
                    if (iTimeSpan > LotteryInfo.m_dwFreeCD || LotteryInfo.m_dwFreeCD == 0)
                    {
                        //免费抽次数尚有剩余
                        if (LotteryInfo.m_btFreeCountLeft != 0)
                        {
                            return true;
                        }
                    }
                    // Reached when the free draw is unavailable; a zero pay cooldown alone makes
                    // the result true.
                    if (LotteryInfo.m_dwPayFreeCD == 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// True once an info reply has been stamped and its m_dwPayFreeCD is 0; unlike the two
        /// properties above, it does not check whether the lottery system is open.
        /// </summary>
        public bool FreePay
        {
            get
            {
                if (m_fFreeBreakLeftTime != 0f)
                {
                    int iTimeSpan = (int)((Time.realtimeSinceStartup - m_fFreeBreakLeftTime));
                    if (LotteryInfo.m_dwPayFreeCD == 0)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Does nothing unless a popup is held back; after it runs, the same draw's popup cannot be
        /// shown again.
        /// </summary>
        public void TryShowAward()
        {
            if (bDelayShow)
            {
                // The flag is cleared and the time restamped before the main-city check, so
                // outside the main city the held popup is dropped rather than kept for later.
                bDelayShow = false;
                m_fLastShowTime = Time.time;
                if (!UIManager.singleton.IsInMainCity())
                    return;
                switch (m_eShowType)
                {
                    //黄昏
                    case ELotteryType.ELOTTERYTYPE_MONEYONE:
                        DlgLotteryAward.singleton.ShowMoneyOneAward();
                        break;
                    //黄昏
                    case ELotteryType.ELOTTERYTYPE_MONEYTEN:
                        DlgLotteryAward.singleton.ShowMoneyTenAward();
                        break;
                    case ELotteryType.ELOTTERYTYPE_FREE:
                        DlgLotteryAward.singleton.ShowFreeAward();
                        break;
                    case ELotteryType.ELOTTERYTYPE_PAYTEN:
                        DlgLotteryAward.singleton.ShowTenPayAward();
                        break;
                    case ELotteryType.ELOTTERYTYPE_PAYONE:
                        DlgLotteryAward.singleton.ShowPayAward();
                        break;
                }
                // Both dialogs' effects stop after a delayed popup, whichever type it was.
                DlgLottery.singleton.StopEffect();
                DlgLotteryTen.singleton.StopEffect();
            }
        }

        /// <summary>
        /// Called each frame; the delayed-popup check runs before the LotteryInfo null check, so it
        /// works before any info reply arrives.
        /// </summary>
        public void Update()
        {
            if (bDelayShow && Time.time - m_fLastShowTime > GameConfig.Instance.LotteryAwardShowSeg)
            {
                TryShowAward();
            }
            if (LotteryInfo == null)
            {
                return;
            }
            // The countdown and the pay-free hint update only after an info reply has been
            // stamped.
            if (m_fFreeBreakLeftTime != 0f)
            {
                int iTimeSpan = (int)((Time.realtimeSinceStartup - m_fFreeBreakLeftTime));
                if (iTimeSpan > LotteryInfo.m_dwFreeCD || LotteryInfo.m_dwFreeCD == 0)
                {
                    DlgLottery.singleton.RefreshFreeTimeCD(0, 0);
                }
                else
                { 
                    // Remaining seconds split into minutes and seconds: m_dwFreeCD 300 with 125 s
                    // elapsed gives 175, shown as 2 min 55 s; once expired, 0 and 0 are passed.
                    int iCountDown = (int)(LotteryInfo.m_dwFreeCD - iTimeSpan);
                    int iMin = iCountDown / 60;
                    int iSec = iCountDown % 60;
                        
                    DlgLottery.singleton.RefreshFreeTimeCD(iMin, iSec);
                }
                // The hint is set every frame from the latest reply, so it follows each new info
                // message.
                if(LotteryInfo.m_dwPayFreeCD == 0)
                {
                    DlgLottery.singleton.ShowPayFreeHint(true);
                }
                else
                {
                    DlgLottery.singleton.ShowPayFreeHint(false);
                }
            }
        }
    }

    /// <summary>
    /// Eagerly created single instance reached through singleton, holding the invite-code reward
    /// state.
    /// </summary>
    public class RoleInviteCode
    {
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(RoleInviteCode));

        private static RoleInviteCode ins = new RoleInviteCode();

        //领过的累计邀请码奖励Id
        public HashSet<uint> awardedIDs = new HashSet<uint>();
        /// <summary>
        /// Latest invite info reply; Reset leaves it in place.
        /// </summary>
        public PtcG2CRes_SelfInviteCardInfo AwardInfo;
        /// <summary>
        /// Recomputed from scratch on every info reply, and cleared by Reset.
        /// </summary>
        private bool bCanAward = false;

        public static RoleInviteCode singleton
        {
            get
            {
                return ins;
            }
        }

        //是否可以领奖
        public bool HasAward()
        {
            // Reflects only the last info reply, not any claim sent since.
            return bCanAward;
        }

        /// <summary>
        /// 离开世界时
        /// </summary>
        public void Release()
        {
            // Leaving the world clears the same state as switching accounts.
            Reset();
        }

        /// <summary>
        /// 切换账号时
        /// </summary>
        public void Reset()
        {
            // AwardInfo is not cleared here, so it keeps the last reply until a new one arrives.
            awardedIDs.Clear();
            bCanAward = false;
        }

        public void SendReqForMyInviteCode()
        {
            PtcC2GReq_SelfInviteCardInfo protocol = new PtcC2GReq_SelfInviteCardInfo();
            Client.Instance.Network.Send(protocol);
            m_Log.Info("[RoleInviteCode] SendReqForMyInviteCode");
        }

        public void OnMsgServerInviteCodeInfo(PtcG2CRes_SelfInviteCardInfo msg)
        {
            // Stored first because the loop compares against AwardInfo.m_dwCurInviteNum.
            AwardInfo = msg;

            //是否有可以领取的累计奖励
            bool hasAward = false;
            //获取已领取的奖励或可领取的奖励
            for(int i = 0; i < msg.m_oVecAchieveList.Count; ++i)
            {
                m_Log.InfoFormat("[RoleInviteCode] OnMsgServerInviteCodeInfo Achive {0} {1}", msg.m_oVecAchieveList[i].m_dwID, msg.m_oVecAchieveList[i].m_bAchieved);
                // Achieved entries are added to awardedIDs, which only grows until Reset; it is
                // not rebuilt from the reply.
                if(msg.m_oVecAchieveList[i].m_bAchieved)
                {
                    awardedIDs.Add(msg.m_oVecAchieveList[i].m_dwID);
                }
                else
                {
                    // An unachieved entry with no table row is skipped and can't make hasAward
                    // true.
                    DataInviteaward award = DataInviteawardManager.Instance.GetDataByID((int)msg.m_oVecAchieveList[i].m_dwID);
                    if(award != null)
                    {
                        // Claimable when the current invite count reaches the row's target: target
                        // 3 with 5 invites counts, target 6 does not.
                        if(award.PeopleTarget <= AwardInfo.m_dwCurInviteNum)
                        {
                            hasAward = true;
                        }
                    }
                }
            }
            // Any one claimable entry is enough to set the flag.
            bCanAward = hasAward;
            m_Log.InfoFormat("[RoleInviteCode] OnMsgServerInviteCodeInfo {0} {1} {2}", msg.m_bIsInvited, msg.m_dwCurInviteNum, msg.m_dwInviteCard);
            //刷新领奖界面
            DlgAward.singleton.RefreshInviteCodeAward();
        }

        /// <summary>
        /// The ID names one accumulated reward; the result arrives through OnServerResForAccAward.
        /// </summary>
        public void SendReqForGetAccAward(uint ID)
        {
            PtcC2GReq_GetInviteNumReward protocol = new PtcC2GReq_GetInviteNumReward();
            protocol.m_dwID = ID;
            Client.Instance.Network.Send(protocol);
            m_Log.Info("[RoleInviteCode] SendReqForGetAccAward");
        }

        /// <summary>
        /// Sends the entered code as a number; the result arrives through OnServerResForInvited.
        /// </summary>
        public void SendReqForInvited(uint Code)
        {
            PtcC2GReq_UseInviteCard protocol = new PtcC2GReq_UseInviteCard();
            protocol.m_dwInviteCard = Code;
            Client.Instance.Network.Send(protocol);
            m_Log.Info("[RoleInviteCode] SendReqForInvited");
        }

        public void OnCopyClipBoardSuccess()
        {
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("InviteCode_CopySuccess"));
        }

        public void OnServerResForInvited(PtcG2CRes_UseInviteCard msg)
        {
            m_Log.InfoFormat("[RoleInviteCode] OnServerResForInvited {0}", msg.m_nResult);
            // Each known result has its own localized line; every other code, failures included,
            // shows the generic failed line.
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("InviteCode_InvitedSuccess"));
                    }
                    break;
                case EMsgResult.WM_INVITECARD_NOT_FOUND:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("InviteCode_NotFound"));
                    }
                    break;
                case EMsgResult.WM_INVITE_SELF_ERROR: //与邀请码提示都为自己的无效
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("InviteCode_SelfInvaild"));
                    }
                    break;
                case EMsgResult.WM_INVITECARD_USED:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("InviteCode_AlreadyUsed"));
                    }
                    break;
                default:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("InviteCode_InvitedFailed"));
                    }
                    break;
            }
            // Runs after every result, success or not, so AwardInfo, awardedIDs and the claimable
            // flag are rebuilt from the server.
            SendReqForMyInviteCode();
        }

        /// <summary>
        /// Same pattern as OnServerResForInvited, for claiming an accumulated reward.
        /// </summary>
        public void OnServerResForAccAward(PtcG2CRes_GetInviteNumReward msg)
        {
            m_Log.InfoFormat("[RoleInviteCode] OnServerResForAccAward {0}", msg.m_nResult);
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("InviteCode_GetSuccess"));
                    }
                    break;
                case EMsgResult.WM_INVITE_ACHIEVEMENT_ALREADY_GET:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("InviteCode_AlreadyGet"));
                    }
                    break;
                case EMsgResult.WM_INVITE_NUM_NOT_ENOUGH:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("InviteCode_InvalidInvNum"));
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("InviteCode_InvalidLevel"));
                    }
                    break;
                default:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("InviteCode_GetFailed"));
                    }
                    break;
            }
            // Refreshes the info after every claim result, so a successful claim moves that ID
            // into awardedIDs on the next reply.
            SendReqForMyInviteCode();
        }
    }
}
