/*
 * Shows the endless tower rankings in three tabs (daily, weekly, friends). Each page is requested
 * from the EndlessTower singleton, and the dialog draws whatever list that singleton currently
 * holds. The tab handlers pick the rank type, go back to the first page and send requests,
 * throttled per tab to one per second. The page buttons resend the request for the current type
 * and page. RefreshImplement runs on show and fills in the player's own rank, the sort-key
 * caption, the list rows and a VIP hint. Both the request path and the display path read nPageIdx
 * and m_eRankType, so these must be set before a request or a refresh.
 */
using System;
using System.Linq;
using Game.Common;
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;
using Game.Data;
using client.protocol;

namespace Game.UI
{
    public class DlgEndlessTowerRankList : DlgBase<DlgEndlessTowerRankList, DlgEndlessTowerRankListBehaviour>  
    {
        /// <summary>
        /// Hard cap on pages: NextPage stops at index nMaxPageNum - 1, and the page label always
        /// shows this value as the total, e.g. "3/10", whatever the server returns.
        /// </summary>
        private int nMaxPageNum = 10;
        /// <summary>
        /// Init replaces this with the number of rows the ranking list holds, so the requested page
        /// size always matches the rows on screen.
        /// </summary>
        public int nInfoPerPage = 5;// 每个页面显示的列表项数量

        const float fQuerySeg = 1;// 两次查询请求的时间间隔
        enum RankType
        {
            DayRank = 0,
            WeekRank = 1,
            FriendRank = 2,
        };

        /// <summary>
        /// Set by the tab handlers and the Show methods; it decides which request
        /// SendReqForPageMove sends and which list RefreshImplement draws.
        /// </summary>
        private RankType m_eRankType;
        /// <summary>
        /// Time.time of the last request for each tab; 0 means no request since Reset, so the first
        /// check always goes through at once.
        /// </summary>
        private float m_fLastDayRankQueryTime;
        private float m_fLastWeekRankQueryTime;
        private float m_fLastFriendWeekRankQueryTime;

        /// <summary>
        /// Zero-based page index; page p covers ranks p * nInfoPerPage + 1 through (p + 1) *
        /// nInfoPerPage.
        /// </summary>
        int nPageIdx;

        public override string fileName
        {
            get { return "DlgEndlessTowerRankList.UI"; }
        }

        public override void Init()
        {
            // Must run before any request, since every request passes nInfoPerPage as the page
            // size.
            nInfoPerPage = uiBehaviour.m_List_Ranking.Count;
        }

        public override void Reset()
        {
            // Clearing the timestamps means the next tab check sends a fresh request instead of
            // being throttled.
            m_fLastWeekRankQueryTime = 0;
            m_fLastDayRankQueryTime = 0;
            m_fLastFriendWeekRankQueryTime = 0;
            nPageIdx = 0;
        }
        /// <summary>
        /// Only re-requests the current page for the current type; this method draws nothing.
        /// </summary>
        public void SendReqForPageMove()
        {
            if (m_eRankType == RankType.DayRank)
            {
                EndlessTower.Instance.SendReqForDayRank(nPageIdx, nInfoPerPage);
            }
            if (m_eRankType == RankType.WeekRank)
            {
                EndlessTower.Instance.SendReqForWeekRank(nPageIdx, nInfoPerPage);
            }
            if (m_eRankType == RankType.FriendRank)
            {
                EndlessTower.Instance.SendReqForFriendWeek(nPageIdx, nInfoPerPage);
            }
        }
        public bool PrePage(IXUIButton iButton)
        {
            // Does nothing on the first page, so no request is ever sent for index -1.
            if (nPageIdx > 0)
            {
                nPageIdx--;
                SendReqForPageMove();
            }
            return true;
        }

        public bool NextPage(IXUIButton iButton)
        {
            // With nMaxPageNum at 10 the last reachable index is 9; a click on that page sends
            // nothing.
            if (nPageIdx < nMaxPageNum - 1)
            {
                nPageIdx++;
                SendReqForPageMove();
            }
            return true;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(
                new ButtonClickEventHandler(PrePage));
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(
                new ButtonClickEventHandler(NextPage));
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(
                new ButtonClickEventHandler(OnClose));
            uiBehaviour.m_Checkbox_DayRanking.RegisterOnCheckEventHandler(
                new CheckBoxOnCheckEventHandler(OnDayRank));
            uiBehaviour.m_Checkbox_WeekRanking.RegisterOnCheckEventHandler(
                new CheckBoxOnCheckEventHandler(OnWeekRank));
            uiBehaviour.m_Checkbox_FriendRanking.RegisterOnCheckEventHandler(
                new CheckBoxOnCheckEventHandler(OnFriendWeekRank));
            uiBehaviour.m_Button_State.RegisterClickEventHandler(
                new ButtonClickEventHandler(OnStateClick));
            uiBehaviour.m_Button_Goto.RegisterClickEventHandler(
                new ButtonClickEventHandler(OnGoTower));
        }
        /// <summary>
        /// Opens the VIP dialog and hides this one.
        /// </summary>
        public bool OnGoTower(IXUIButton iButton)
        {
            DlgVip.singleton.SetVisible(true);
            this.SetVisible(false);
            return true;
        }
        /// <summary>
        /// Shows the localized title and body text through the world boss info dialog.
        /// </summary>
        public bool OnStateClick(IXUIButton iButton)
        {
            string title = LocalString.Instance.Get("Tower_Rank_State_Title");
            string content = LocalString.Instance.Get("Tower_Rank_State_Content");
            DlgWorldBossState.singleton.ShowInfo(title, content);
            return true;
        }
        public bool OnDayRank(IXUICheckBox iCheckBox)
        {
            // Acts only when the box becomes checked; a call with the box unchecked leaves the
            // state as it is.
            if (iCheckBox.bChecked)
            {
                m_eRankType = RankType.DayRank;
                // Within one second of the last daily request the tab switches type but keeps
                // nPageIdx and the stored list, and sends no request; e.g. a request at 10.0 s
                // blocks new queries until after 11.0 s.
                if (m_fLastDayRankQueryTime == 0 || Time.time - m_fLastDayRankQueryTime > fQuerySeg)
                {
                    nPageIdx = 0;
                    EndlessTower.Instance.SendReqForDayRank(nPageIdx, nInfoPerPage);
                    // The daily and weekly tabs also ask for the player's own rank; the friend tab
                    // sends no such request.
                    EndlessTower.Instance.SendReqForMyDayRank();
                    m_fLastDayRankQueryTime = Time.time;
                }
            }
            return true;
        }

        public bool OnWeekRank(IXUICheckBox iCheckBox)
        {
            if (iCheckBox.bChecked)
            {
                m_eRankType = RankType.WeekRank;
                if (m_fLastWeekRankQueryTime == 0 || Time.time - m_fLastWeekRankQueryTime > fQuerySeg)
                {
                    nPageIdx = 0;
                    EndlessTower.Instance.SendReqForWeekRank(nPageIdx, nInfoPerPage);
                    EndlessTower.Instance.SendReqForMyWeekRank();
                    m_fLastWeekRankQueryTime = Time.time;
                }
            }
            return true;
        }
        public bool OnFriendWeekRank(IXUICheckBox iCheckBox)
        {
            if (iCheckBox.bChecked)
            {
                m_eRankType = RankType.FriendRank;
                if (m_fLastFriendWeekRankQueryTime == 0 || Time.time - m_fLastFriendWeekRankQueryTime > fQuerySeg)
                {
                    nPageIdx = 0;
                    EndlessTower.Instance.SendReqForFriendWeek(nPageIdx, nInfoPerPage);
                    m_fLastFriendWeekRankQueryTime = Time.time;
                }
            }
            return true;
        }

        public bool OnClose(IXUIButton iButton)
        {
            this.SetVisible(false);
            return true;
        }


        /// <summary>
        /// Starts at the first page of the chosen ranking and shows the dialog, which refreshes
        /// through OnShow. Unlike the tab handlers, these calls are not throttled and do not touch
        /// the timestamps.
        /// </summary>
        public void ShowDayRank()
        {
            nPageIdx = 0;
            EndlessTower.Instance.SendReqForDayRank(nPageIdx, nInfoPerPage);
            m_eRankType = RankType.DayRank;
            SetVisible(true);
        }
        public void ShowWeekRank()
        {
            nPageIdx = 0;
            EndlessTower.Instance.SendReqForWeekRank(nPageIdx, nInfoPerPage);
            m_eRankType = RankType.WeekRank;
            SetVisible(true);
        }
        public void ShowFriendWeekRank()
        {
            nPageIdx = 0;
            EndlessTower.Instance.SendReqForWeekRank(nPageIdx, nInfoPerPage);  // 注，第一次显示好友周排行的时候请求服务端的周排行
            m_eRankType = RankType.FriendRank;
            SetVisible(true);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        void DispDayRank()
        {
            //获取对应节点
            PtcG2CRes_RankList rankList = EndlessTower.Instance.DayRankList;

            DispRank(rankList);
        }

        void DispWeekRank()
        {
            //获取对应节点
            PtcG2CRes_RankList rankList = EndlessTower.Instance.WeekRankList;

            DispRank(rankList);
        }

        void DispFriendWeekRank()
        {
            //获取对应节点
            PtcG2CRes_RankList rankList = EndlessTower.Instance.FriendRankList;

            DispRank(rankList);
        }

        /// <summary>
        /// Rows are taken from rankList.m_oVecRList by on-screen index i, while the displayed rank
        /// adds the page offset: at page index 2 with 5 rows, element 0 is shown as rank 11.
        /// </summary>
        void DispRank(PtcG2CRes_RankList rankList)
        {
            //列表项初始化
            if (rankList != null)
            {
                uiBehaviour.m_Label_Page.SetText(string.Format("{0}/{1}", nPageIdx + 1, this.nMaxPageNum));
            }
            else
            {
                // With no response the label reads "0/10", and every row is hidden below.
                uiBehaviour.m_Label_Page.SetText(string.Format("{0}/{1}", 0, this.nMaxPageNum));
            }

            int nDisStartIdx = nPageIdx * nInfoPerPage;
            for (int i = 0; i < nInfoPerPage; i++)
            {
                IXUIListItem item = uiBehaviour.m_List_Ranking.GetItemByIndex(i);
                // Rows the list doesn't have are skipped instead of failing.
                if (item == null)
                {
                    continue;
                }

                //如果响应结果为空，隐藏
                if (rankList == null)
                {
                    item.SetVisible(false);
                }
                else
                {
                    //计算是否启用，以及排行位置
                    int nCurRank = nDisStartIdx + i;
                    // A short last page, e.g. 3 entries with 5 rows, deactivates rows 3 and 4.
                    if (rankList.m_oVecRList.Count <= i)
                    {
                        item.gameObject.active = false;
                    }
                    else
                    {
                        string LabelColor = "";
                        item.gameObject.active = true;
                        RankListNode node = rankList.m_oVecRList[i];
                        // The player's own entry gets the color tag in front of its name, power
                        // and progress labels; the rank label stays uncolored.
                        if (node.m_dwPlayerID == PlayerRole.Instance.Id)
                        {
                            LabelColor = "[ff0000]";//红色
                        }

                        //显示项内容
                        item.Labels[3].SetText((nCurRank + 1).ToString());            //排位

                        string strPlayerName = string.Empty;
                        // The name arrives as octets and is converted into strPlayerName before
                        // the color tag is added.
                        Define.GetStringFromOctets(node.m_strPlayerName, ref strPlayerName);
                        strPlayerName = LabelColor + strPlayerName;
                        item.Labels[0].SetText(strPlayerName);				//角色名称
                        item.Labels[1].SetText((LabelColor + node.m_dwPlayerFightPower.ToString()));	//战斗力
                        item.Labels[2].SetText((LabelColor + node.m_dwPlayerValue.ToString()));	//当前进度
                       // Only the value 1 counts as online; any other value shows offline.
                       if(node.m_btPlayerOnline==1)
                       {
                           item.Labels[4].SetText(LocalString.Instance.Get("Tower_Online"));
                       }
                       else
                       {
                           item.Labels[4].SetText(LocalString.Instance.Get("Tower_Offline"));
                       }
                    }
                }
            }
        }

        protected override void RefreshImplement()
        {
            if (m_eRankType == RankType.DayRank)
            {
                // A negative own rank means the player is not ranked, so the "none" text is shown
                // instead of the formatted rank.
                if (EndlessTower.Instance.MyDayRank >= 0)
                {
                    uiBehaviour.m_Label_RankingMe1.SetText(string.Format(LocalString.Instance.Get("Tower_MyRank_Desc"), EndlessTower.Instance.MyDayRank));
                }
                else
                {
                    uiBehaviour.m_Label_RankingMe1.SetText(LocalString.Instance.Get("Tower_MyRank_None"));
                }

                // 排行排行显示信息
                uiBehaviour.m_Label_Pro1.SetText(LocalString.Instance.Get("Tower_DaySortKey"));

                // 显示日排行
                DispDayRank();
            }

            if (m_eRankType == RankType.WeekRank)
            {
                if (EndlessTower.Instance.MyWeekRank >= 0)
                {
                    uiBehaviour.m_Label_RankingMe1.SetText(string.Format(LocalString.Instance.Get("Tower_MyRank_Desc"), EndlessTower.Instance.MyWeekRank));
                }
                else
                {
                    uiBehaviour.m_Label_RankingMe1.SetText(LocalString.Instance.Get("Tower_MyRank_None"));
                }

                // 排行排行显示信息
                uiBehaviour.m_Label_Pro1.SetText(LocalString.Instance.Get("Tower_WeekSortKey"));

                // 显示周排行
                DispWeekRank();
            }

            if (m_eRankType == RankType.FriendRank)
            {
                if (EndlessTower.Instance.MyFriendRank >= 0)
                {
                    uiBehaviour.m_Label_RankingMe1.SetText(string.Format(LocalString.Instance.Get("Tower_MyRank_Desc"), EndlessTower.Instance.MyFriendRank));
                }
                else
                {
                    uiBehaviour.m_Label_RankingMe1.SetText(LocalString.Instance.Get("Tower_MyRank_None"));
                }

                // 排行排行显示信息
                uiBehaviour.m_Label_Pro1.SetText(LocalString.Instance.Get("Tower_FriendSortKey"));

                // 显示好友周排行
                DispFriendWeekRank();

            }

            // The VIP hint shows the next VIP level and its tower score. At the top level, where
            // there is no next entry, it shows the current level with the max-level text. If
            // neither entry exists, the label keeps its old text.
            DataVip vipNode = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv + 1);
            if (vipNode!=null)
            {
                uiBehaviour.m_Label_VipTip.SetText(string.Format(LocalString.Instance.Get("Tower_Vip"), vipNode.Level, vipNode.EndlessTowerScore));
            }
            else
            {
                DataVip curVipNode = DataVipManager.Instance.GetDataByLevel(PlayerRole.Instance.VipLv);
                if (curVipNode != null)
                {
                    uiBehaviour.m_Label_VipTip.SetText(string.Format(LocalString.Instance.Get("Tower_Vip_Max"), curVipNode.Level, curVipNode.EndlessTowerScore));
                }
            }
        }
    }
}
