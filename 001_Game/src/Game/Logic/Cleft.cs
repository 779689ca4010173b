using System.Collections.Generic;
using UnityEngine;
using client.protocol;
using Game.UI;
using Game.Data;

namespace Game.Logic
{
    /// <summary>
    /// 时空裂缝：单人挑战信息、积分奖励与成就奖励
    /// </summary>
    sealed class Cleft
    {
        private static readonly Cleft m_Instance = new Cleft();

        public PtcG2CRes_GetPlayerTimeSpaceInfo m_CleftInfo;
        public float m_CleftInfoTime;           // 收到信息的时刻，用于推算剩余时间
        private bool m_bOpenRequested;

        private Cleft() { }

        public static Cleft Instance
        {
            get { return m_Instance; }
        }

        public void Reset()
        {
            m_CleftInfo = null;
            m_CleftInfoTime = 0f;
            m_bOpenRequested = false;
        }

        public void Release()
        {
            Reset();
        }

        // 开放剩余时间走完后重新拉取
        public void Update()
        {
            if (m_CleftInfo != null && m_CleftInfo.m_dwLeftSeconds > 0 && DlgCleft.singleton.IsVisible()
                && Time.realtimeSinceStartup - m_CleftInfoTime >= m_CleftInfo.m_dwLeftSeconds)
            {
                m_CleftInfoTime = Time.realtimeSinceStartup;
                RefreshCleftInfo();
            }
        }

        public void ClearAllUI()
        {
            DlgCleftResult.singleton.SetVisible(false);
        }

        public void OpenCleft()
        {
            m_bOpenRequested = true;
            RefreshCleftInfo();
        }

        public void RefreshCleftInfo()
        {
            Client.Instance.Network.Send(new PtcC2GReq_GetPlayerTimeSpaceInfo());
        }

        public TimeSpaceAchAward GetInfoByAchieveID(int achieveID)
        {
            if (m_CleftInfo == null)
            {
                return null;
            }
            return m_CleftInfo.m_oVecTimeSpaceAchVec.Find(a => a.m_wAwardIndex == achieveID);
        }

        public void SendMsgReqGetCleftAward(int awardIndex)
        {
            PtcC2GReq_TakeTimeSpaceAward msg = new PtcC2GReq_TakeTimeSpaceAward();
            msg.m_dwAwardIndex = (uint)awardIndex;
            Client.Instance.Network.Send(msg);
        }

        public void SendMsgReqCleftAchieveReward(int achieveIndex)
        {
            PtcC2GReq_TakeTimeSpaceAchieveReward msg = new PtcC2GReq_TakeTimeSpaceAchieveReward();
            msg.m_dwAchieveIndex = (uint)achieveIndex;
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerResCleftInfo(PtcG2CRes_GetPlayerTimeSpaceInfo msg)
        {
            m_CleftInfo = msg;
            m_CleftInfoTime = Time.realtimeSinceStartup;
            if (m_bOpenRequested)
            {
                m_bOpenRequested = false;
                DlgCleft.singleton.SetVisible(true);
            }
            else if (DlgCleft.singleton.IsVisible())
            {
                DlgCleft.singleton.RefreshShowInfo();
                DlgCleft.singleton.RefreshAwardInfo();
                DlgCleft.singleton.RefreshAchieveInfo();
            }
        }

        // 领取后该积分奖励从待领列表移除
        public void OnMsgServerResGetCleftAward(PtcG2CRes_TakeTimeSpaceAward msg)
        {
            if (msg.m_dwresult != 0 || m_CleftInfo == null)
            {
                return;
            }
            m_CleftInfo.m_oTimeSpaceAward.m_oVecAllTimeSpaceAward.RemoveAll(a => a.m_wAwardIndex == msg.m_dwAwardIndex);
            DlgCleft.singleton.RefreshAwardInfo();
        }

        public void OnMsgServerResCleftAchieveReward(PtcG2CRes_TakeTimeSpaceAchieveReward msg)
        {
            if (msg.m_dwresult != 0)
            {
                return;
            }
            TimeSpaceAchAward award = GetInfoByAchieveID((int)msg.m_dwAwardIndex);
            if (award != null)
            {
                award.m_btAwardState = (byte)Define.ECLEFT_ACHIEVE_STATE.ECAS_GET;
            }
            DlgCleft.singleton.RefreshAchieveInfo();
        }
    }
}
