/*
 * Tracks the player's online-time reward on the client. A server notice is stored as AwardInfo
 * together with the local time it arrived, and the properties combine the two to estimate current
 * online minutes, time left and whether a reward can be claimed. SendReqForGetAward sends claim
 * requests. A claim result rewrites the stored notice and restarts the local clock. Both handlers
 * refresh a main-screen dialog so its indicators follow the new state, and one instance created at
 * class initialization is shared through singleton.
 */
using client.protocol;
using Game.UI;
using log4net;
using System;
using UnityEngine;

namespace Game.Logic
{
    public class RoleOnlineAward
    {
        public bool Opened
        {
            get
            {
                // True only when a notice exists and its claimable ID lies in 1..Count of the
                // reward table; with 5 table entries, IDs 0 and 6 both read as closed.
                return ((this.AwardInfo != null) && ((this.AwardInfo.m_dwCanGetRewardID >= 1) && (this.AwardInfo.m_dwCanGetRewardID <= DataOnlineawardManager.Instance.Count)));
            }
        }

        public void Reset()
        {
            // With AwardInfo cleared, every property falls back to its empty answer, false or 0.
            this.AwardInfo = null;
            this.m_fAwardSincTime = 0f;
        }

        public void Release()
        {
            this.Reset();
        }

        public void OnMsgServerOnlineAwardInfo(PtcG2CNtf_OnlineRewardInfo msg)
        {
            this.AwardInfo = msg;
            m_Log.DebugFormat("[RoleOnlineAward][OnMsgServerOnlineAwardInfo] bCanGet {0} CanGetID {1} OnlineTime {2}", msg.m_bCanGetReward, msg.m_dwCanGetRewardID, msg.m_dwCurOnlineTime);
            // Stamp the arrival time; OnlineTime measures local elapsed time from here, so time
            // already counted in the server value is not added twice.
            this.m_fAwardSincTime = Time.realtimeSinceStartup;
            DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.RefreshNewWeekSignAndGuildBattleAndOnlineAwardAndFirstAward();
        }

        public void SendReqForGetAward()
        {
            if (this.AwardInfo != null)
            {
                PtcC2GReq_GetOnlineReward reward = new PtcC2GReq_GetOnlineReward();
                // Requests the reward ID the server last reported, without checking CanGetAward
                // first; nothing is sent before a notice has arrived.
                reward.m_dwRewardID = this.AwardInfo.m_dwCanGetRewardID;
                Client.Instance.Network.Send(reward);
            }
        }

        public bool HasNotGotAward
        {
            get
            {
                return ((this.AwardInfo != null) && (this.AwardInfo.m_bCanGetReward));
            }
        }

        public uint OnlineTime
        {
            get
            {
                // Server minutes plus whole minutes elapsed locally since the last sync, with the
                // fraction dropped by the cast. Example: a server value of 30 and 150 seconds
                // since sync gives 30 + 2 = 32.
                return ((this.AwardInfo == null) ? 0 : (this.AwardInfo.m_dwCurOnlineTime + ((uint) ((Time.realtimeSinceStartup - this.m_fAwardSincTime) / 60f))));
            }
        }

        public uint LeftTime
        {
            get
            {
                if (this.AwardInfo != null)
                {
                    DataOnlineaward dataByID = DataOnlineawardManager.Instance.GetDataByID((int) this.AwardInfo.m_dwCanGetRewardID);
                    uint onlineTime = this.OnlineTime;
                    // Remaining time is the table target minus OnlineTime, clamped at 0: a target
                    // of 45 with OnlineTime 32 gives 13, while an unknown ID or a reached target
                    // gives 0.
                    if ((dataByID != null) && (dataByID.TimeTarget > onlineTime))
                    {
                        return (((uint) dataByID.TimeTarget) - onlineTime);
                    }
                }
                return 0;
            }
        }

        public bool CanGetAward
        {
            get
            {
                // With the pre-calculation switch on, eligibility is computed locally from
                // OnlineTime against the target, so it can turn true between server messages;
                // otherwise the server's flag decides.
                if (GameConfig.Instance.OnlineAwardPreCal)
                {
                    if (this.AwardInfo != null)
                    {
                        DataOnlineaward dataByID = DataOnlineawardManager.Instance.GetDataByID((int) this.AwardInfo.m_dwCanGetRewardID);
                        if ((dataByID != null) && (this.OnlineTime >= dataByID.TimeTarget))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                return this.HasNotGotAward;
            }
        }

        public bool IsAwarded(int nLevel)
        {
            // Levels below the current claimable ID count as awarded; with ID 3, levels 0 to 2
            // return true and 3 returns false.
            return ((this.AwardInfo != null) && (this.AwardInfo.m_dwCanGetRewardID > nLevel));
        }

        public void OnMsgServerGetAward(PtcG2CRes_GetOnlineReward msg)
        {
            m_Log.DebugFormat("[RoleOnlineAward][OnMsgServerGetAward] result {0} CanGetID {1} OnlineTime {2}", msg.m_nResult, msg.m_dwCanGetRewardID, msg.m_dwCurOnlineTime);
            // The stored notice is updated whatever the result code, and the claim flag stays
            // cleared until a later notice sets it again.
            if (this.AwardInfo != null)
            {
                this.AwardInfo.m_dwCanGetRewardID = msg.m_dwCanGetRewardID;
                this.AwardInfo.m_dwCurOnlineTime = msg.m_dwCurOnlineTime;
                // Restart the local clock because the online time was just replaced by the
                // server's value.
                this.m_fAwardSincTime = Time.realtimeSinceStartup;
                this.AwardInfo.m_bCanGetReward = false;
            }
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineAward_GetSuccess"));
                    break;

                case EMsgResult.WM_ONLINEREWARD_ALREADY_GET:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineAward_Already_Get"));
                    break;

                case EMsgResult.WM_ONLINEREWARD_NOT_AVALIABLE:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("OnlineAward_Not_Avaliable"));
                    break;

                default:
                    Debug.Log(string.Format("[OnMsgServerGetAward] {0}", msg.m_nResult));
                    break;
            }
            // Whatever the outcome, the reward dialog is closed and the main-screen indicators are
            // refreshed.
            if (DlgBase<DlgOnlineAward, DlgOnlineAwardBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgOnlineAward, DlgOnlineAwardBehaviour>.singleton.SetVisible(false);
            }
            DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.RefreshNewWeekSignAndGuildBattleAndOnlineAwardAndFirstAward();
        }

        public static RoleOnlineAward singleton
        {
            get
            {
                return ins;
            }
        }

        private static readonly ILog m_Log = LogManager.GetLogger(typeof(RoleOnlineAward));
        /// <summary>
        /// Built when the class is initialized, so singleton needs no lazy setup; Reset clears this
        /// instance's state rather than replacing it.
        /// </summary>
        private static RoleOnlineAward ins = new RoleOnlineAward();

        public PtcG2CNtf_OnlineRewardInfo AwardInfo;
        private float m_fAwardSincTime;
    }
}
