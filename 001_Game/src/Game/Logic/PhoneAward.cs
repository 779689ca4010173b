using System.Text;
using client.protocol;
using Game.UI;

namespace Game.Logic
{
    /// <summary>
    /// 话费奖励活动：活动信息、领取、填写手机号充值；奖励动画期间缓存获得的元宝稍后飘字
    /// </summary>
    sealed class PhoneAward
    {
        private static readonly PhoneAward m_Instance = new PhoneAward();

        public PtcG2CNty_PhoneChargeInfo PhoneActiviytInfo;
        private long m_CachedGold;

        private PhoneAward() { }

        public static PhoneAward Instance
        {
            get { return m_Instance; }
        }

        public void Reset()
        {
            PhoneActiviytInfo = null;
            m_CachedGold = 0;
        }

        public void Release()
        {
            Reset();
        }

        public void Update()
        {
            if (m_CachedGold != 0 && !DlgBase<DlgAward, DlgAwardBehaviour>.singleton.IsPlayingAwardAnim())
            {
                if (m_CachedGold > 0 && PlayerRole.Instance != null)
                {
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddFlyText(m_CachedGold.ToString(), PlayerRole.Instance, DlgFlyText.enumFlyTextType.eFlyTextType_Gold);
                }
                m_CachedGold = 0;
            }
        }

        public bool ActivityOpened()
        {
            return PhoneActiviytInfo != null && PhoneActiviytInfo.m_bIsOpen;
        }

        public bool TodayDrawn()
        {
            return PhoneActiviytInfo != null && PhoneActiviytInfo.m_bIsAccept;
        }

        public void CacheAddGold(long gold)
        {
            m_CachedGold += gold;
        }

        public void SendReqForPhoneAward(string phoneNumber, uint phoneCharge)
        {
            PtcC2GReq_PhoneNumber msg = new PtcC2GReq_PhoneNumber();
            msg.m_strPhoneNumber.replace(Encoding.UTF8.GetBytes(phoneNumber));
            msg.m_dwPhoneCharge = phoneCharge;
            Client.Instance.Network.Send(msg);
        }

        public void OnNtfForPhoneAwardInfo(PtcG2CNty_PhoneChargeInfo msg)
        {
            PhoneActiviytInfo = msg;
            DlgAward.singleton.Refresh();
            Award.Instance.SetNeedCheckAward();
            NotifyCenter.Instance.CheckNotifyItems();
        }

        // 领取当日奖励；是话费时打开手机号输入框
        public void OnResForAward(PtcG2CRes_DrawPhoneCharge msg)
        {
            if (msg.m_nResult != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                MsgManager.Instance.ProcessErrorMsg(msg.m_nResult);
                return;
            }
            if (PhoneActiviytInfo != null)
            {
                PhoneActiviytInfo.m_bIsAccept = true;
                PhoneActiviytInfo.m_dwPhoneCharge = msg.m_dwPhoneCharge;
                PhoneActiviytInfo.m_dwBindGold = msg.m_dwBindGold;
            }
            if (msg.m_dwPhoneCharge > 0)
            {
                DlgAwardInfo.singleton.SetVisible(true);
            }
            DlgAward.singleton.Refresh();
            Award.Instance.SetNeedCheckAward();
            NotifyCenter.Instance.CheckNotifyItems();
        }

        public void OnResForChargeResult(PtcG2CRes_PhoneChargeResult msg)
        {
            if (msg.m_nResult != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                MsgManager.Instance.ProcessErrorMsg(msg.m_nResult);
                return;
            }
            DlgAwardInfo.singleton.SetVisible(false);
        }
    }
}
