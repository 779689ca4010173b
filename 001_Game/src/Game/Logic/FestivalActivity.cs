using client.protocol;
using Game.UI;

namespace Game.Logic
{
    /// <summary>
    /// 节日活动：关卡列表、积分与兑换，节日副本中的连击统计
    /// </summary>
    sealed class FestivalActivity
    {
        private static readonly FestivalActivity m_Instance = new FestivalActivity();

        public bool m_bInEctype;
        public int m_iIntegralCount;
        private bool m_bCheckCombo;
        private int m_iComboTimes;          // 本房间连击(3段以上)结束的次数

        private FestivalActivity() { }

        public static FestivalActivity Instance
        {
            get { return m_Instance; }
        }

        public void Reset()
        {
            m_bInEctype = false;
            m_iIntegralCount = 0;
            ClearCheckCombo();
            DlgActivityFestivals.singleton.m_bFestivalOpened = false;
        }

        public void ResetInMainCity()
        {
            m_bInEctype = false;
            ClearCheckCombo();
        }

        public void Release()
        {
            Reset();
        }

        // 从节日副本回到主城后重新打开活动界面
        public void Update()
        {
            if (DlgActivityFestivals.singleton.m_bFestivalOpened && !m_bInEctype
                && UIManager.singleton.IsInMainCity() && !DlgActivityFestivals.singleton.IsVisible())
            {
                DlgActivityFestivals.singleton.m_bFestivalOpened = false;
                Client.Instance.Network.Send(new PtcC2GReq_FestivalActivityInfo());
            }
        }

        public void ClearAllUI()
        {
            DlgActivityFestivalsAward.singleton.SetVisible(false);
        }

        public void SetCheckCombo()
        {
            m_bCheckCombo = true;
            m_iComboTimes = 0;
        }

        public void ClearCheckCombo()
        {
            m_bCheckCombo = false;
            m_iComboTimes = 0;
        }

        public void NotifyComboStopped()
        {
            if (m_bCheckCombo && m_bInEctype)
            {
                m_iComboTimes++;
            }
        }

        // 关卡ID即副本ID
        public void EnterFestivalEctype(int gateID)
        {
            Ectype.Instance.m_bSingleEctype = true;
            PtcC2GReq_EnterSingleEctype msg = new PtcC2GReq_EnterSingleEctype();
            msg.m_wEctypeID = (ushort)gateID;
            Client.Instance.Network.Send(msg);
        }

        // 通关加上关卡的通关积分
        public void FestivalEctypeEnd(int ectypeID, bool bSuccess)
        {
            ClearCheckCombo();
            if (!bSuccess)
            {
                return;
            }
            DataLuagenericactivity data = DataLuagenericactivityManager.Instance.GetDataByGateID(ectypeID);
            if (data != null)
            {
                m_iIntegralCount += data.ClearIntegral;
            }
            DlgActivityFestivalsFinishAward.singleton.ShowAward(data == null ? 0 : data.ClearIntegral);
        }

        public void OnMsgServerResFestivalActivityInfo(PtcG2CRes_FestivalActivityInfo msg)
        {
            if (msg.m_nResult != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                MsgManager.Instance.ProcessErrorMsg(msg.m_nResult);
                return;
            }
            m_iIntegralCount = (int)msg.m_dwCurScore;
            DlgActivityFestivals.singleton.m_bFestivalOpened = true;
            DlgActivityFestivals.singleton.ShowInfo(msg);
        }

        public void OnMsgServerResExchangeActivityBox(PtcG2CRes_ExchangeFestivalBox msg)
        {
            if (msg.m_nResult != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                MsgManager.Instance.ProcessErrorMsg(msg.m_nResult);
                return;
            }
            m_iIntegralCount = (int)msg.m_dwCurScore;
            DlgActivityFestivals.singleton.RefreshIntegralInfo();
        }

        public void OnMsgServerResEnterFestival(PtcG2CNtf_EnterFestivalGateResult msg)
        {
            if (msg.m_nResult != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                m_bInEctype = false;
                Ectype.Instance.m_bSingleEctype = false;
                MsgManager.Instance.ProcessErrorMsg(msg.m_nResult);
            }
        }
    }
}
