/*
 * Keeps the client's achievement list in a singleton, sends list and reward-claim requests to the
 * server, and applies the server's replies and notices. Each reply or notice that changes progress
 * or claim state calls SortAchievementList. That method drops claimed entries from m_AchieveList
 * and rebuilds m_AchieveShowList from what remains, hiding entries whose prerequisite is still
 * listed and ordering the rest. A node's state comes from comparing its count with its
 * DataChallenge row, and a node with no row counts as Unknown. Most of these changes then refresh
 * the award dialog and the notification centre.
 */
using System;
using client.protocol;
using Game.UI;
using System.Collections.Generic;
namespace Game.Logic
{
    sealed class Achievement
    {
        /// <summary>
        /// Created once when the class loads; the private constructor keeps Instance the only copy.
        /// </summary>
        static readonly Achievement m_Instance = new Achievement();

        /// <summary>
        /// Every reported node that is not yet claimed once a sort has run; ContainCanGet scans
        /// this list, so it also sees nodes hidden from the show list.
        /// </summary>
        public List<AchieveNode> m_AchieveList = new List<AchieveNode>();

        /// <summary>
        /// Derived view rebuilt by SortAchievementList, so direct edits are lost on the next sort.
        /// </summary>
        public List<AchieveNode> m_AchieveShowList = new List<AchieveNode>();

        Achievement()
        {
        }

        public static Achievement Instance
        {
            get { return Achievement.m_Instance; }
        }

        public void Reset()
        {
            m_AchieveList.Clear();
            m_AchieveShowList.Clear();
        }

        // 请求成就列表
        public void SendMsgReqAchieveList()
        {
            PtcC2GReq_AchieveList msg = new PtcC2GReq_AchieveList();
            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerResAchieveList(PtcG2CRes_AchieveList msg)
        {
            // Takes the message's list object itself rather than a copy, so the sort that follows
            // removes claimed nodes from that same list.
            m_AchieveList = msg.m_oVecRList;
            SortAchievementList();
        }

        public void OnMsgServerNtfNewAchieve(PtcG2CNtf_NewAchieve msg)
        {
            // Appends without checking for an existing node with the same ID, and the node carries
            // only the ID and count from the message; unlike a count change, this path does not
            // call Award.Instance.SetNeedCheckAward.
            AchieveNode node = new AchieveNode();
            node.m_wAchieveID = msg.m_wAchieveID;
            node.m_wAchieveNum = msg.m_wAchieveNum;
            m_AchieveList.Add(node);

            SortAchievementList();

            DlgBase<DlgAward, DlgAwardBehaviour>.singleton.RefreshAchieveList();
            NotifyCenter.Instance.CheckNotifyItems();
        }

        public void OnMsgServerNtfAchieveNumChange(PtcG2CNtf_AchieveNumChange msg)
        {
            // Updates only the first node with a matching ID; if none matches, the list is
            // unchanged but the sort and UI refreshes still run.
            foreach (AchieveNode node in m_AchieveList)
            {
                if (node.m_wAchieveID == msg.m_wAchieveID)
                {
                    node.m_wAchieveNum = msg.m_wAchieveNum;
                    break;
                }
            }

            SortAchievementList();
            DlgBase<DlgAward, DlgAwardBehaviour>.singleton.RefreshAchieveList();
            Award.Instance.SetNeedCheckAward();
            NotifyCenter.Instance.CheckNotifyItems();
        }

        // 请求领取成就奖励
        public void SendMsgReqAchieveReward(AchieveNode node)
        {
            // Sends only the ID; the node's state changes only when the reply reports success.
            PtcC2GReq_GetAchieveReward msg = new PtcC2GReq_GetAchieveReward();
            msg.m_wAchieveID = node.m_wAchieveID;
            Client.Instance.Network.Send(msg);
        }

        // 返回领取成就奖励
        public void OnMsgServerResAchieveReward(PtcG2CRes_GetAchieveReward msg)
        {
            switch (msg.m_nResult)
            {
                case EAchieveErrorType.EACHIEVEERRORTYPE_SUCCESS:
                    // On success the matching node is marked claimed, so the sort below removes it
                    // from both lists and it disappears from the dialog.
                    foreach (AchieveNode node in m_AchieveList)
                    {
                        if (node.m_wAchieveID == msg.m_wAchieveID)
                        {
                            node.m_btAlderGet = 1;//服务器返回成功时将从表中取出进行设置状态
                            break;
                        }
                    }
                    SortAchievementList();
                    DlgBase<DlgAward, DlgAwardBehaviour>.singleton.RefreshAchieveList();
                    Award.Instance.SetNeedCheckAward();
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Achieve_Award_Success"));
                    break;
                // Failure results only show a localized message and leave the list as it is.
                case EAchieveErrorType.EACHIEVEERRORTYPE_FULL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("BagIsFull"));
                    break;
                case EAchieveErrorType.EACHIEVEERRORTYPE_ALDERGET:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Achieve_Award_Already_Get"));
                    break;
                case EAchieveErrorType.EACHIEVEERRORTYPE_CANNOTGET:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Achieve_Award_Cant_Get"));
                    break;
                default:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    break;
            }
        }

        /// <summary>
        /// A claimed flag wins before any table lookup; otherwise the count is compared with the
        /// row's NeedNum, e.g. count 5 with NeedNum 5 gives CanGet and count 4 gives CantGet, while
        /// a missing row gives Unknown.
        /// </summary>
        public AchievementState GetAchievementState(AchieveNode node)
        {
            if (node.m_btAlderGet > 0)
            {
                return AchievementState.AlreadyGet;
            }

            DataChallenge data = DataChallengeManager.Instance.GetDataById(node.m_wAchieveID);
            if (data != null)
            {
                if (node.m_wAchieveNum >= data.NeedNum)
                {
                    return AchievementState.CanGet;
                }
                else
                {
                    return AchievementState.CantGet;
                }
            }
            return AchievementState.Unknown;
        }

        /// <summary>
        /// Same decision as the overload above, but also writes the row's Sort into sortValue when
        /// a row exists; for claimed or unknown nodes sortValue keeps whatever the caller passed
        /// in.
        /// </summary>
        public AchievementState GetAchievementState(AchieveNode node, ref int sortValue)
        {
            if (node.m_btAlderGet > 0)
            {
                return AchievementState.AlreadyGet;
            }

            DataChallenge data = DataChallengeManager.Instance.GetDataById(node.m_wAchieveID);
            if (data != null)
            {
                sortValue = data.Sort;
                if (node.m_wAchieveNum >= data.NeedNum)
                {
                    return AchievementState.CanGet;
                }
                else
                {
                    return AchievementState.CantGet;
                }
            }
            return AchievementState.Unknown;
        }

        /// <summary>
        /// Comparison for List.Sort: nodes in different states are ordered by the states' numeric
        /// values, and within one state by ascending Sort, e.g. both CantGet with Sort 3 and 7
        /// returns -1 so the Sort 3 node comes first. Ties return 0, and List.Sort is not stable,
        /// so tied nodes may change places between sorts.
        /// </summary>
        public int SortAchieveNode(AchieveNode node1, AchieveNode node2)
        {
            int sortValue1 = 0;
            int sortValue2 = 0;
            AchievementState achieveState1 = GetAchievementState(node1, ref sortValue1);
            AchievementState achieveState2 = GetAchievementState(node2, ref sortValue2);

            if (achieveState1 != achieveState2)
            {
                if (achieveState1 < achieveState2)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (sortValue1 < sortValue2)
                {
                    return -1;
                }
                else if (sortValue1 > sortValue2)
                {
                    return 1;
                };
            }
            return 0;
        }

        public void SortAchievementList()
        {
            // Claimed nodes are collected first and removed afterwards because removing from a
            // list while a foreach walks it throws.
            List<AchieveNode> rmList = new List<AchieveNode>();
            foreach (AchieveNode node in m_AchieveList)
            {
                if (GetAchievementState(node) == AchievementState.AlreadyGet)
                {
                    rmList.Add(node);
                }
            }

            foreach (AchieveNode node in rmList)
            {
                m_AchieveList.Remove(node);
            }

            // The show list starts as a copy of the remaining nodes, sharing the same node
            // objects.
            m_AchieveShowList.Clear();
            foreach (AchieveNode node in m_AchieveList)
            {
                m_AchieveShowList.Add(node);
            }

            rmList.Clear();

            // For each shown node, any other shown node whose row names it as FrontId is marked
            // for hiding, so a chained achievement stays hidden while its prerequisite is
            // unclaimed; once the prerequisite is claimed and removed above, the follower appears.
            for (int i = 0; i < m_AchieveShowList.Count; ++i)
            {
                AchieveNode nodeInfo = m_AchieveShowList[i];
                for (int j = 0; j < m_AchieveShowList.Count; ++j)
                {
                    if (j != i)
                    {
                        DataChallenge dataCh = DataChallengeManager.Instance.GetDataById(m_AchieveShowList[j].m_wAchieveID);
                        if (dataCh != null)
                        {
                            if (dataCh.FrontId == nodeInfo.m_wAchieveID)
                            {
                                rmList.Add(m_AchieveShowList[j]);
                            }
                        }
                    }
                }
            }

            foreach (AchieveNode node in rmList)
            {
                m_AchieveShowList.Remove(node);
            }

            rmList = null;

            // Sorting runs after filtering, so hidden nodes never take part in the comparison.
            m_AchieveShowList.Sort(SortAchieveNode);
        }

        /// <summary>
        /// Checks m_AchieveList, not the show list, so a claimable node hidden behind its
        /// prerequisite still makes this return true; an empty list returns false.
        /// </summary>
        public bool ContainCanGet()
        {
            foreach (AchieveNode node in m_AchieveList)
            {
                if (GetAchievementState(node) == AchievementState.CanGet)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
