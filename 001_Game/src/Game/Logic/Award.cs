/*
 * Client-side bookkeeping for several reward systems, kept in one process-wide instance. It tracks
 * the activity point reward list, server activity lists keyed by activity type (new-server
 * milestones and level-up rewards), and the grow plan purchase flag with its per-step claim
 * states. Each system follows a send-request and handle-response pair: the handler caches server
 * data, updates the DlgAward dialog, shows a result message, and for list responses schedules an
 * indicator check through SetNeedCheckAward. Update, called repeatedly by other code, polls the
 * activity point list every 120 seconds and, one second after the last SetNeedCheckAward, asks
 * DlgJoyStick3 to refresh its award indicator. CanGetAward combines these caches with other reward
 * sources into one yes/no answer.
 */
using System;
using System.Collections.Generic;
using client.protocol;
using Game.Common;
using Game.UI;
using Network;
using UnityEngine;

namespace Game.Logic 
{
    /// <summary>
    /// Singleton: the constructor is private, so the only instance is m_Instance, reached through
    /// Instance, and all state below lives on it.
    /// </summary>
    class Award
    {
        private static readonly Award m_Instance = new Award();

        public static Award Instance
        {
            get
            {
                return m_Instance;
            }
        }

        private Award() 
        { 
        }

        /// <summary>
        /// Returns the cached state to its startup values. Lists and the dictionary are emptied,
        /// timers are zeroed, and m_bInitialized is cleared so the next visible Update requests the
        /// activity point list at once. m_iStartDay, m_iStartServerTime and the rebate and daily
        /// time strings are not touched here.
        /// </summary>
        public void Reset()
        {
            m_ActivityRewardList.Clear();
            m_AwardDic.Clear();
            m_fCheckTime = 0f;
            m_fLastApPointTime = 0f;
            m_bAlreadyBuyGrowPlan = false;
            m_GrowPlanStateList.Clear();
            m_bInitialized = false;
            m_DailyRebateInfo = null;
            m_TimeRebateInfo = null;
        }

        /// <summary>
        /// Game time at which Update should refresh the award indicator; 0 means no refresh is
        /// pending.
        /// </summary>
        private float m_fCheckTime = 0f;

        /// <summary>
        /// Whole days between the server start time and the server's current time, set from each
        /// server activity list response.
        /// </summary>
        public int m_iStartDay = 0;
        public uint m_iStartServerTime = 0;

        // ------------------------ 活动奖励 ------------------------

        public string m_sRebateStartTime = string.Empty;
        public string m_sRebateEndTime = string.Empty;
        public string m_sDailyStartTime = string.Empty;
        public string m_sDailyEndTime = string.Empty;

        /// <summary>
        /// Time.time of the last activity point poll in Update; drives the 120-second interval.
        /// </summary>
        public float m_fLastApPointTime = 0f;
        /// <summary>
        /// False until Update has made its first poll, which forces an immediate request regardless
        /// of m_fLastApPointTime.
        /// </summary>
        public bool m_bInitialized = false;

        /// <summary>
        /// Replaced as a whole by each list response; entries are then updated in place when a
        /// claim succeeds.
        /// </summary>
        public List<ActivityRewardNode> m_ActivityRewardList = new List<ActivityRewardNode>();
        /// <summary>
        /// Keyed by activity type (EServerActivityType values as int); each value is the latest
        /// list the server sent for that type.
        /// </summary>
        public Dictionary<int, List<ServerActivityNode>> m_AwardDic = new Dictionary<int, List<ServerActivityNode>>();
        public PlyConsumerInfo m_DailyRebateInfo = null;
        public PlyConsumerInfo m_TimeRebateInfo = null;

        public void Update()
        {
            // Nothing runs while the joystick dialog is hidden, so neither polling nor the pending
            // indicator refresh advances. A check scheduled by SetNeedCheckAward waits until the
            // dialog is visible again.
            if (!DlgJoyStick3.singleton.IsVisible())
            {
                return;
            }

            // 定期检测活动奖励
            if (Time.time - m_fLastApPointTime >= 120.0f || !m_bInitialized)
            {
                // The timer is reset even when the request below is skipped because DlgAward is
                // open, so the next poll waits another 120 seconds. For example, a first visible
                // frame at Time.time 5 sends at once, and the next request goes out at 125 or
                // later.
                m_fLastApPointTime = Time.time;
                m_bInitialized = true;

                if (!DlgAward.singleton.IsVisible())
                {
                    SendMsgReqActivityRewardList();
                }
            }

            // 检测头像上的显示
            if (m_fCheckTime != 0 && Time.time >= m_fCheckTime)
            {
                // Cleared before calling SetAwardState so each scheduled check fires once.
                m_fCheckTime = 0;
                DlgJoyStick3.singleton.SetAwardState();
            }
        }

        public void SetNeedCheckAward()
        {
            // Schedules the indicator refresh one second ahead, and a later call before it fires
            // pushes it back. For example, calls at 10.0 and 10.6 give a single refresh at 11.6 or
            // later.
            m_fCheckTime = Time.time + 1.0f;
        }

        /// <summary>
        /// Short-circuits on the first source with something claimable, in this order:
        /// achievements, activity points, new-server milestones, level-up rewards, the daily phone
        /// award, grow plan, invite code. The sources kept in this class read cached server lists,
        /// so they report false until the matching responses have arrived.
        /// </summary>
        public bool CanGetAward()
        {
            if (Achievement.Instance.ContainCanGet())
            {
                return true;
            }

            if (CanGetApPoint())
            {
                return true;
            }

            if (CanGetNewServerAward())
            {
                return true;
            }

            if (CanGetLevelupAward())
            {
                return true;
            }

            if (PhoneAward.Instance.ActivityOpened() && !PhoneAward.Instance.TodayDrawn())
            {
                return true;
            }

            if (CanGetGrowPlanAward())
            {
                return true;
            }

            if (RoleInviteCode.singleton.HasAward())
            {
                return true;
            }

            return false;
        }

        public bool CanGetApPoint()
        {
            // True if any entry is in the EARGT_CAN_GET state; an empty list, as before the first
            // response, gives false.
            for (int i = 0; i < m_ActivityRewardList.Count; ++i)
            {
                if (m_ActivityRewardList[i].m_nState == EActivityRewardGetType.EARGT_CAN_GET)
                {
                    return true;
                }
            }

            return false;
        }

        public bool CanGetNewServerAward()
        {
            // Same test as the single-node overload below, applied to the cached new-user list. An
            // unclaimed node counts only if its table row exists, m_dwAchieveNum reaches both
            // LoginDay and Charge, and the player level reaches NeedLv. For example, with LoginDay
            // 3, Charge 0 and NeedLv 20, a node with m_dwAchieveNum 3 at level 25 is claimable.
            if (m_AwardDic.ContainsKey((int)EServerActivityType.EServerActivityType_NewUser))
            {
                List<ServerActivityNode> newAwardList = m_AwardDic[(int)EServerActivityType.EServerActivityType_NewUser];

                for (int i = 0; i < newAwardList.Count; ++i)
                {
                    ServerActivityNode newNode = newAwardList[i];
                    if (newNode.m_btAlderGet <= 0)
                    {
                        DataNewserverreward data = DataNewserverrewardManager.Instance.GetDataByID(newNode.m_wActivityInTableID);
                        if (null != data)
                        {
                            if (newNode.m_dwAchieveNum >= (uint)data.LoginDay
                                && PlayerRole.Instance.Level >= data.NeedLv
                                && newNode.m_dwAchieveNum >= (uint)data.Charge)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        public bool CanGetLevelupAward()
        {
            // A level-up reward is claimable when it is unclaimed and the player level has reached
            // its row's Lv; nodes whose table row is missing are skipped.
            if (m_AwardDic.ContainsKey((int)EServerActivityType.EServerActivityType_LevelUp))
            {
                List<ServerActivityNode> newAwardList = m_AwardDic[(int)EServerActivityType.EServerActivityType_LevelUp];

                for (int i = 0; i < newAwardList.Count; ++i)
                {
                    ServerActivityNode newNode = newAwardList[i];
                    if (newNode.m_btAlderGet <= 0)
                    {
                        DataLevelupreward data = DataLeveluprewardManager.Instance.GetDataByID(newNode.m_wActivityInTableID);
                        if (null != data)
                        {
                            if (PlayerRole.Instance.Level >= data.Lv)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Per-node form of the new-server check, used by SortAwardFunc. A node already claimed
        /// (m_btAlderGet &gt; 0) or without a table row is never claimable.
        /// </summary>
        public bool CanGetNewServerAward(ServerActivityNode node)
        {
            if (node.m_btAlderGet > 0)
            {
                return false;
            }

            DataNewserverreward data = DataNewserverrewardManager.Instance.GetDataByID(node.m_wActivityInTableID);
            if (null == data)
            {
                return false;
            }

            return node.m_dwAchieveNum >= (uint)data.LoginDay
                && PlayerRole.Instance.Level >= data.NeedLv
                && node.m_dwAchieveNum >= (uint)data.Charge;
        }

        /// <summary>
        /// Comparison for List.Sort: claimable nodes come first, then ascending
        /// m_wActivityInTableID. For example, nodes 5 (claimable), 2 and 7 (not claimable) sort as
        /// 5, 2, 7. Claimability depends on the player level at sort time, so the order reflects
        /// the moment the list arrived.
        /// </summary>
        public int SortAwardFunc(ServerActivityNode node1, ServerActivityNode node2)
        {
            bool bCanGetAward1 = CanGetNewServerAward(node1);
            bool bCanGetAward2 = CanGetNewServerAward(node2);
            if (bCanGetAward1 && !bCanGetAward2)
            {
                return -1;
            }
            if (!bCanGetAward1 && bCanGetAward2)
            {
                return 1;
            }
            if (node1.m_wActivityInTableID < node2.m_wActivityInTableID)
            {
                return -1;
            }
            else if (node1.m_wActivityInTableID > node2.m_wActivityInTableID)
            {
                return 1;
            }
            return 0;
        }

        public void SendMsgReqActivityRewardList()
        {
            // When DlgAward is open, a reconnect check runs before sending. When called from
            // Update this branch is never taken, because Update only sends while the dialog is
            // hidden.
            if (DlgAward.singleton.IsVisible())
            {
                Function.CheckIfNeedReconnect();
            }

            PtcC2GReq_ActivityRewardList ptc = new PtcC2GReq_ActivityRewardList();
            Client.Instance.Network.Send(ptc);
        }

        public void OnMsgServerResActivityRewardList(PtcG2CRes_ActivityRewardList msg)
        {
            // Keeps the message's list object itself in place of the previous one, then refreshes
            // the dialog and schedules an indicator check.
            m_ActivityRewardList = msg.m_oVecList;
            DlgAward.singleton.RefreshApPointList(true);
            SetNeedCheckAward();
        }

        /**
         * @brief 领取奖励
         */
        public void SendMsgReqGetActivityAward(int id)
        {
            PtcC2GReq_GetActivityReward ptc = new PtcC2GReq_GetActivityReward();
            // The id is cast to a byte, so values above 255 wrap.
            ptc.m_btID = (byte)id;
            Client.Instance.Network.Send(ptc);
        }

        /**
         * @brief 领取奖励返回
         */
        public void OnMsgServerResGetActivityReward(PtcG2CRes_GetActivityReward msg)
        {
            // Result codes not listed here show no message, unlike the server activity and grow
            // plan handlers, which show an unknown-error text.
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Award_Get_Success"));
                        // Only the first local entry with the matching id is marked claimed, with
                        // no new list request; if no entry matches, the list is left unchanged.
                        for (int i = 0; i < m_ActivityRewardList.Count; ++i)
                        {
                            if (m_ActivityRewardList[i].m_btID == msg.m_btID)
                            {
                                m_ActivityRewardList[i].m_nState = EActivityRewardGetType.EARGT_ALDER_GET;
                                break;
                            }
                        }
                        DlgAward.singleton.RefreshApPointList(false);    // 【刷新界面状态】
                    }
                    break;
                case EMsgResult.WM_ACTIVITYREWARD_NOT_OPEN:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("ActivityAward_Result_NotOpen"));
                    }
                    break;
                case EMsgResult.WM_ACTIVITYREWARD_NOT_TIME:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("ActivityAward_Result_NotTime"));
                    }
                    break;
                case EMsgResult.WM_ACTIVITYREWARD_ALDER_GET:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("ActivityAward_Result_AlreadyGet"));
                    }
                    break;
                default:
                    break;
            }
        }

        // ------------------------ 服务器活动奖励 ------------------------

        public void SendMsgReqAwardList(int awardType)
        {
            if (DlgAward.singleton.IsVisible())
            {
                Function.CheckIfNeedReconnect();
            }

            // @brief 发送请求
            PtcC2GReq_ServerActivityList ptc = new PtcC2GReq_ServerActivityList();
            ptc.m_btActivityType = (byte)awardType;
            Client.Instance.Network.Send(ptc);
        }

        public void OnMsgServerResAwardList(PtcG2CRes_ServerAchieveList msg)
        {
            // 新服里程碑需排序
            if (msg.m_btActivityType == (byte)EServerActivityType.EServerActivityType_NewUser)
            {
                // New-user milestones are sorted with SortAwardFunc before caching so claimable
                // ones lead; level-up lists keep the server's order.
                msg.m_oVecRList.Sort(SortAwardFunc);
            }

            // 缓存奖励列表
            if (m_AwardDic.ContainsKey(msg.m_btActivityType))
            {
                // The cache keeps the message's list itself, replacing any earlier list for that
                // type.
                m_AwardDic[msg.m_btActivityType] = msg.m_oVecRList;
            }
            else
            {
                m_AwardDic.Add(msg.m_btActivityType, msg.m_oVecRList);
            }

            // Server uptime in whole days: the difference of the two timestamps divided by 86400
            // and truncated, so, for example, 200000 gives 2.
            m_iStartDay = (int)(msg.m_dwServerCurTime - msg.m_dwStartServerTime) / 86400;
            m_iStartServerTime = msg.m_dwStartServerTime;

            // 刷新新服里程碑列表
            if (msg.m_btActivityType == (byte)EServerActivityType.EServerActivityType_NewUser)
            {
                DlgAward.singleton.RefreshNewServerAwardList(true);
            }

            // 刷新冲级狂人列表
            if (msg.m_btActivityType == (byte)EServerActivityType.EServerActivityType_LevelUp)
            {
                DlgAward.singleton.RefreshLevelupAwardList(true);
            }

            // 检测头像上的显示
            SetNeedCheckAward();
        }

        public void SendMsgReqGetAward(int awardType, int awardID)
        {
            PtcC2GReq_GetServerAchieveReward ptc = new PtcC2GReq_GetServerAchieveReward();
            ptc.m_btActivityType = (byte)awardType;
            ptc.m_wActivityInTableID = (ushort)awardID;
            Client.Instance.Network.Send(ptc);
        }

        public void OnMsgServerResGetAward(PtcG2CRes_GetServerAchieveReward msg)
        {
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Award_Get_Success"));

                        //设置该奖励为已领取
                        List<ServerActivityNode> activeList = null;
                        // A success for a type with no cached list leaves the cache alone;
                        // otherwise the first node with the same table id is marked claimed
                        // locally.
                        if (m_AwardDic.ContainsKey(msg.m_btActivityType))
                        {
                            activeList = m_AwardDic[msg.m_btActivityType];
                        }
                        if (null != activeList)
                        {
                            for (int i = 0; i < activeList.Count; ++i)
                            {
                                if (activeList[i].m_wActivityInTableID == msg.m_wActivityInTableID)
                                {
                                    activeList[i].m_btAlderGet = 1;
                                    break;
                                }
                            }
                        }

                        if (msg.m_btActivityType == (byte)EServerActivityType.EServerActivityType_NewUser)
                        {
                            DlgAward.singleton.RefreshNewServerAwardList(false);    // 刷新界面
                        }

                        if (msg.m_btActivityType == (byte)EServerActivityType.EServerActivityType_LevelUp)
                        {
                            DlgAward.singleton.RefreshLevelupAwardList(false);    // 刷新界面
                        }
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_BAG_IS_FULL:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("BagIsFull"));
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_NO_ACTIVE:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Award_Get_DontExit"));
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_CANNOT_GET_ACTIVE_AWARD:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Award_Get_CantGet"));
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_ACTIVE_AWARD_ALDER_GET:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Award_Get_AlreadyGet"));
                    }
                    break;
                default:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    }
                    break;
            }
        }

        // ------------------------ 成长计划 ------------------------

        public void SendMsgBuyGrowPlan()
        {
            PtcC2GReq_BuyMyGrowPlan ptc = new PtcC2GReq_BuyMyGrowPlan();
            Client.Instance.Network.Send(ptc);
        }

        public void OnMsgServerBuyGrowPlan(PtcG2CRes_BuyMyGrowPlan msg)
        {
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GrowPlan_BuyResult_Success"));
                        // Set only on success; the dialog is then updated for the purchase, its
                        // award list and the page's dot marker.
                        m_bAlreadyBuyGrowPlan = true;
                        DlgAward.singleton.SetGrowPlanBuyInfo();
                        DlgAward.singleton.RefreshGrowPlanAward(false);
                        DlgAward.singleton.SetCheckPageDot(AwardType.GrowPlan);
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL:
                    {
                        // The required level shown comes from the first grow plan row, or 0 when
                        // the table is empty.
                        int needLevel = 0;
                        if (DataGrowplanManager.Instance.DataList.Count > 0)
                        {
                            needLevel = DataGrowplanManager.Instance.DataList[0].NeedLevel;
                        }

                        DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GrowPlan_BuyResult_NoEnoughLevel"), needLevel));
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL:
                    {
                        int needVipLevel = 0;
                        if (DataGrowplanManager.Instance.DataList.Count > 0)
                        {
                            needVipLevel = DataGrowplanManager.Instance.DataList[0].NeedVipLv;
                        }

                        DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("GrowPlan_BuyResult_NoEnoughVipLevel"), needVipLevel));
                    }
                    break;
                // Not enough gold and not enough diamonds show the same message.
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD:
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_DIAMONDS:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GrowPlan_BuyResult_NoEnoughGold"));
                    }
                    break;
                case EMsgResult.WM_GROWPLAN_ALDER_BUY_GROW_PLAN:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GrowPlan_BuyResult_AlreadyBuy"));
                    }
                    break;
                default:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    }
                    break;
            }
        }

        /// <summary>
        /// Claim state per grow plan step as sent by the server, indexed from 0 in table order. 0
        /// means not yet claimed and any other value means claimed; server messages refer to it
        /// with 1-based indexes.
        /// </summary>
        private List<byte> m_GrowPlanStateList = new List<byte>();
        public bool m_bAlreadyBuyGrowPlan = false;

        public void SendMsgReqGrowPlanInfo()
        {
            MyDebuger.Log("SendMsgReqGrowPlanInfo");
            PtcC2GReq_MyGrowPlanInfo ptc = new PtcC2GReq_MyGrowPlanInfo();
            Client.Instance.Network.Send(ptc);
        }

        public void OnMsgServerResGrowPlanInfo(PtcG2CRes_MyGrowPlanInfo msg)
        {
            MyDebuger.Log("OnMsgServerResGrowPlanInfo");
            // The state list is stored as sent. The indicator check is scheduled only when the
            // plan is owned, since CanGetGrowPlanAward returns false otherwise.
            m_bAlreadyBuyGrowPlan = (msg.m_btIsBuyGrowPlan > 0);
            m_GrowPlanStateList = msg.m_oVecGetAwardTeag;

            DlgAward.singleton.RefreshGrowPlanAward(true);

            if (m_bAlreadyBuyGrowPlan)
            {
                SetNeedCheckAward();
            }
        }

        public void SendMsgReqGetGrowPlanAward(int index)
        {
            PtcC2GReq_GetGrowPlanAward ptc = new PtcC2GReq_GetGrowPlanAward();
            // The response reports the step back as m_btIndex, which the handler treats as
            // 1-based.
            ptc.m_btIndex = (byte)index;
            Client.Instance.Network.Send(ptc);
        }

        public void OnMsgServerResGetGrowPlanAward(PtcG2CRes_GetGrowPlanAward msg)
        {
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GrowPlan_GetAward_Success"));
                        // m_btIndex is 1-based, so index 3 updates list slot 2. A value of 0 or
                        // one past the list's end only logs and leaves the states unchanged.
                        if (msg.m_btIndex > 0 && msg.m_btIndex <= m_GrowPlanStateList.Count)
                        {
                            m_GrowPlanStateList[msg.m_btIndex - 1] = 1; 
                        }
                        else
                        {
                            MyDebuger.Log("invalidate msg.m_btIndex");
                        }

                        DlgAward.singleton.RefreshGrowPlanAward(false);    // 【刷新界面状态】
                    }
                    break;
                case EMsgResult.WM_GROWPLAN_NOT_BUY_GROW_PLAN:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GrowPlan_GetAward_NotBuyPlan"));
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GrowPlan_GetAward_NoEnoughLevel"));
                    }
                    break;
                case EMsgResult.WM_GROWPLAN_ALDER_GET_GROW_PLAN:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GrowPlan_GetAward_AlreadyGet"));
                    }
                    break;
                default:
                    {
                        DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    }
                    break;
            }
        }

        public bool CanGetGrowPlanAward()
        {
            if (!m_bAlreadyBuyGrowPlan)
            {
                return false;
            }

            // Walks the table rows and checks only those that have a matching state entry, so a
            // shorter state list ignores the trailing rows. A step is claimable when it is
            // unclaimed and the player level reaches its NeedLevel.
            int count = DataGrowplanManager.Instance.DataList.Count;
            for (int i = 0; i < count; ++i)
            {
                if (i < m_GrowPlanStateList.Count)
                {
                    if (m_GrowPlanStateList[i] == 0 && PlayerRole.Instance.Level >= DataGrowplanManager.Instance.DataList[i].NeedLevel)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool IsGrowPlanAlreadyGet(int index)
        {
            // Takes a 1-based step index like the server messages; out-of-range values report not
            // claimed.
            if (index > 0 && index <= m_GrowPlanStateList.Count)
            {
                return m_GrowPlanStateList[index - 1] > 0;
            }
            return false;
        }
    }
}
