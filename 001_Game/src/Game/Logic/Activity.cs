using System;
using System.Collections.Generic;
using client.protocol;
using Game.UI;

namespace Game.Logic
{
    /// <summary>
    /// 活动列表（每日/限时活动）与点金手
    /// </summary>
    sealed class Activity
    {
        private static readonly Activity m_Instance = new Activity();

        private List<ClientActivityInfo> m_ActivityList = new List<ClientActivityInfo>();
        private bool m_bOpenRequested;
        private bool m_bHitGoldRequested;
        // 等待活动列表返回后回调：活动ID -> 回调
        private List<KeyValuePair<int, Action<int, bool>>> m_StateCallbacks = new List<KeyValuePair<int, Action<int, bool>>>();
        private List<int> m_ShowRequests = new List<int>();

        public int HitGoldNum;
        // 上次点金：花费的金币、得到的金钱、暴击倍数（0：尚未点金）
        public uint HitGoldCost;
        public uint HitGoldMoney;
        public byte HitGoldCrit;

        public List<ClientActivityInfo> ActivityList { get { return m_ActivityList; } }

        private Activity() { }

        public static Activity Instance
        {
            get { return m_Instance; }
        }

        public void Reset()
        {
            m_ActivityList.Clear();
            m_bOpenRequested = false;
            m_bHitGoldRequested = false;
            m_StateCallbacks.Clear();
            m_ShowRequests.Clear();
            HitGoldNum = 0;
            HitGoldCrit = 0;
        }

        public DataActivitylist GetActivity(int category, int id)
        {
            foreach (DataActivitylist data in DataActivitylistManager.Instance.DataList)
            {
                if (data.Category == category && data.ID == id)
                {
                    return data;
                }
            }
            return null;
        }

        // 还有未用完次数的活动
        public bool CanPlayActivity()
        {
            foreach (ClientActivityInfo info in m_ActivityList)
            {
                if (info.m_wUsedCount < info.m_wTotalCount)
                {
                    return true;
                }
            }
            return false;
        }

        private ClientActivityInfo FindActivity(int id)
        {
            return m_ActivityList.Find(info => info.m_dwID == id);
        }

        public void OpenActivity(ActivityType type)
        {
            m_bOpenRequested = true;
            SendMsgReqActivityList();
        }

        // 请求最新列表后告知该活动是否开放
        public void CheckActivityState(int activityID, Action<int, bool> callback)
        {
            m_StateCallbacks.Add(new KeyValuePair<int, Action<int, bool>>(activityID, callback));
            SendMsgReqActivityList();
        }

        // 打开该活动的确认框
        public void ShowActivity(int activityID)
        {
            ClientActivityInfo info = FindActivity(activityID);
            if (info != null)
            {
                DlgActivityConfirmBox.singleton.ShowInfo(info);
                return;
            }
            m_ShowRequests.Add(activityID);
            SendMsgReqActivityList();
        }

        private void SendMsgReqActivityList()
        {
            Client.Instance.Network.Send(new PtcC2GReq_ActivityList());
        }

        public void OnMsgServerResActivityList(PtcG2CRes_ActivityList msg)
        {
            m_ActivityList = msg.m_oVecActivityList;
            if (m_bOpenRequested)
            {
                m_bOpenRequested = false;
                DlgActivity.singleton.SetVisible(true);
                DlgActivity.singleton.Refresh();
            }
            else if (DlgActivity.singleton.IsVisible())
            {
                DlgActivity.singleton.Refresh();
                DlgActivity.singleton.RefreshActivityStates();
            }

            List<KeyValuePair<int, Action<int, bool>>> callbacks = new List<KeyValuePair<int, Action<int, bool>>>(m_StateCallbacks);
            m_StateCallbacks.Clear();
            foreach (KeyValuePair<int, Action<int, bool>> kv in callbacks)
            {
                kv.Value(kv.Key, FindActivity(kv.Key) != null);
            }

            List<int> shows = new List<int>(m_ShowRequests);
            m_ShowRequests.Clear();
            foreach (int id in shows)
            {
                ClientActivityInfo info = FindActivity(id);
                if (info != null)
                {
                    DlgActivityConfirmBox.singleton.ShowInfo(info);
                }
            }
            NotifyCenter.Instance.CheckNotifyItems();
        }

        #region 点金手
        public void OpenHitGold()
        {
            m_bHitGoldRequested = true;
            Client.Instance.Network.Send(new PtcC2GReq_HitGoldInfo());
        }

        public void OnMsgServerResHitGoldInfo(PtcG2CRes_HitGoldInfo msg)
        {
            HitGoldNum = msg.m_btCostNum;
            if (m_bHitGoldRequested)
            {
                m_bHitGoldRequested = false;
                DlgBase<DlgMidas, DlgMidasBehaviour>.singleton.SetVisible(true);
            }
            DlgBase<DlgMidas, DlgMidasBehaviour>.singleton.UpdateGoldInfo();
        }

        public void OnMsgServerResHitGold(PtcG2CRes_HitGold msg)
        {
            if (msg.m_nResult != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                MsgManager.Instance.ProcessErrorMsg(msg.m_nResult);
                return;
            }
            HitGoldNum = msg.m_btCostNum;
            HitGoldCost = msg.m_dwCostMoney;
            HitGoldMoney = msg.m_dwGetMoney;
            HitGoldCrit = msg.m_btCrit;
            DlgBase<DlgMidas, DlgMidasBehaviour>.singleton.UpdateGoldInfo();
        }
        #endregion
    }
}
