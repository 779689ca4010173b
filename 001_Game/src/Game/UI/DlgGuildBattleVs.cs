/*
 * Shows the player's guild-battle matchup and keeps it current while open. TryShow asks the server
 * for fresh fight info, at most once per second. Update calls it every
 * GameConfig.BattleFightInfoUpdateSeg seconds and redraws the countdown every frame.
 * RefreshImplement reads GuildBattleManager.Instance.MyGuildFightInfo and fills in the names,
 * scores and remaining chances. It then builds one shared rank-ordered index buffer, first for the
 * player's own guild on the left and then for every other guild on the right, and hands each one
 * to ShowTopList.
 */
using System;
using System.Collections.Generic;
using client.protocol;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI
{
    /// <summary>
    /// 帮会战第二页UI对战部分
    /// </summary>
    public class DlgGuildBattleVs : DlgBase<DlgGuildBattleVs, DlgGuildBattleVsBehaviour>
    {
        /// <summary>
        /// 列表展示最大数目
        /// </summary>
        private const int MaxSortSize = 10;

        /// <summary>
        /// Time.time of the last request sent by TryShow; because it starts at 0, the first request
        /// goes out once the game has run for more than one second.
        /// </summary>
        private float m_fQueryTime = 0;
        /// <summary>
        /// 上次更新界面值时间
        /// </summary>
        private float m_fLastUpateTime = 0;
        /// <summary>
        /// Shared buffer in which slot n holds the index into m_oVecPersonalRecords of the fighter
        /// ranked n+1; it is refilled for each side in turn and holds at most MaxSortSize ranks.
        /// </summary>
        private int[] lSortedIdxList = new int[MaxSortSize];

        public override string fileName
        {
            get { return "DlgGuildBattleVs.UI"; }
        }
        public void TryShow()
        {
            // Limits requests to one per second however often TryShow is called, including the
            // calls made from Update.
            if (Time.time - m_fQueryTime > 1.0f)
            {
                GuildBattleManager.Instance.SendReqForMyGuildBattleFightInfo();
                m_fQueryTime = Time.time;
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
            uiBehaviour.m_Button_Battle.RegisterClickEventHandler(OnEnter);
        }

        /// <summary>
        /// 进入竞技场
        /// </summary>
        protected bool OnEnter(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            // The request carries no fields; this handler only sends it and returns.
            PtcC2GReq_CanEnterGuildBattle oPtc = new PtcC2GReq_CanEnterGuildBattle();
            Client.Instance.Network.Send(oPtc);
            return true;
        }

        private bool OnClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// 显示时刷新
        /// </summary>
        protected override void OnShow()
        {
            Refresh();
        }

        /// <summary>
        /// 显示帮会信息
        /// </summary>
        protected void ShowOnGuildInfo(
            IXUILabel iLabelName,
            IXUILabel iLabelScore,
            IXUIList list,
            string Name,
            string Point
            )
        {
            iLabelName.SetText(Name);
            iLabelScore.SetText(Point);
        }

        /// <summary>
        /// 队伍双方的人员信息
        /// </summary>
        protected void ShowTopList(
            IXUIList iList,
            int[] showIdx,
            int cot,
            List<GuildBattlePersonalRecord> totalRecord)
        {
            // i is declared outside the loop so the second loop starts where the first stopped;
            // with 10 list items and cot 3, items 0–2 are filled and items 3–9 are hidden.
            int i = 0;
            for (; i < iList.Count && i < showIdx.Length && i < cot; i++)
            {
                IXUIListItem item = iList.GetItemByIndex(i);
                int idxOffset = showIdx[i];
                // An item whose buffer index is not below totalRecord.Count is skipped, so it is
                // neither filled nor hidden and keeps whatever it showed before.
                if (item != null && idxOffset < totalRecord.Count)
                {
                    GuildBattlePersonalRecord rc = totalRecord[idxOffset];
                    item.SetVisible(true);
                    item.Clear();
                    string NameStr = string.Empty;
                    Define.GetStringFromOctets(rc.m_strRoleName, ref NameStr);
                    item.Labels[0].SetText(NameStr);
                    item.Labels[1].SetText(string.Format(LocalString.Instance.Get("GuildBattle_FighterScore"), rc.m_dwScore));
                    // Guards the index into Define.PlayerHead; when the profession is out of
                    // range, no icon texture is set after Clear.
                    if (rc.m_btProfession >= 0 && rc.m_btProfession < Define.PlayerHead.Length)
                    {
                        item.SetIconTexture(Define.PlayerHead[rc.m_btProfession]);
                    }
                }
            }

            for (; i < iList.Count; i++)
            {
                IXUIListItem item1 = iList.GetItemByIndex(i);
                if (item1 != null)
                {
                    item1.SetVisible(false);
                    item1.Clear();
                }
            }
        }

        /// <summary>
        /// 按排名填入其他帮会成员的索引, 返回其他帮会成员数目
        /// </summary>
        private int GetOtherGuildSortedIdxList(List<GuildBattlePersonalRecord> list, int[] lSortedIdxList, uint unGuildId)
        {
            int nNum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].m_dwGuildID != unGuildId)
                {
                    // Ranks are 1-based, so rank 1 goes to slot 0. A rank outside 1..MaxSortSize
                    // is logged and not placed, but it is still counted. With 12 enemy records
                    // ranked 1–12, slots 0–9 are filled and 12 is returned; ShowTopList then caps
                    // the count at the buffer length of 10.
                    int nRank = (int)list[i].m_dwRank;
                    int idx = nRank - 1;
                    if ((idx < 0) || (idx >= lSortedIdxList.Length))
                    {
                        Log.WarnFormat("[GetOtherGuildSortedIdxList]:Invalid Rank {0} Guild {1}", nRank, list[i].m_dwGuildID);
                    }
                    else
                    {
                        lSortedIdxList[idx] = i;
                    }
                    ++nNum;
                }
            }
            return nNum;
        }

        /// <summary>
        /// Mirror of GetOtherGuildSortedIdxList that keeps only records whose guild ID equals
        /// unGuildId, with the same rank-to-slot rule and counting.
        /// </summary>
        private int GetOneGuildSortedIdxList(List<GuildBattlePersonalRecord> list, int[] lSortedIdxList, uint unGuildId)
        {
            int nNum = 0;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].m_dwGuildID == unGuildId)
                {
                    int nRank = (int)list[i].m_dwRank;
                    int idx = nRank - 1;
                    if ((idx < 0) || (idx >= lSortedIdxList.Length))
                    {
                        Log.WarnFormat("[GetOneGuildSortedIdxList]:Invalid Rank {0} Guild {1}", nRank, list[i].m_dwGuildID);
                    }
                    else
                    {
                        lSortedIdxList[idx] = i;
                    }
                    ++nNum;
                }
            }
            return nNum;
        }

        private void ShowTimeBeforeFinish(uint leftTime)
        {
            // Minutes are not wrapped into hours: 125 seconds gives "02:05" and 3700 seconds gives
            // "61:40".
            uint leftSec = leftTime % 60;
            uint leftMinute = leftTime / 60;
            uiBehaviour.m_Label_VsTimeValue.SetText(string.Format("{0}:{1}", leftMinute.ToString("D2"), leftSec.ToString("D2")));
            return;
        }

        protected override void RefreshImplement()
        {
            PtcG2CRes_GuildBattleFightInfo info = GuildBattleManager.Instance.MyGuildFightInfo;
            PlayerGuildInfo myGuildInfo = Logic.RoleGuild.Instance.PlayerGuildInfo;
            // Nothing is drawn until the first fight-info reply has arrived and the player's guild
            // info is known.
            if (info == null || myGuildInfo == null)
            {
                return;
            }

            string GuildName = string.Empty;
            Define.GetStringFromOctets(info.m_strMyGuildName, ref GuildName);
            ShowOnGuildInfo(
                uiBehaviour.m_Label_GuildName_Left,
                uiBehaviour.m_Label_AllPoint_LeftValue,
                uiBehaviour.m_Left_Member,
                GuildName,
                info.m_dwMyGuildScore.ToString()
                );

            GuildName = string.Empty;
            Define.GetStringFromOctets(info.m_strEnermyGuildName, ref GuildName);

            ShowOnGuildInfo(
                uiBehaviour.m_Label_GuildName_Right,
                uiBehaviour.m_Label_AllPoint_RightValue,
                uiBehaviour.m_Right_Member,
                GuildName,
                info.m_dwEnermyGuildScore.ToString()
                );
            uiBehaviour.m_Label_MyPoint.SetText(info.m_dwMyScore.ToString());
            uiBehaviour.m_Label_Times.SetText(string.Format(LocalString.Instance.Get("GuildBattle_LeftTimes"), info.m_dwFightChanceLeft.ToString()));
            if (info.m_oVecPersonalRecords.Count > 0)
            {
                // The left list must be drawn before the right side's call overwrites
                // lSortedIdxList.
                int lCount = GetOneGuildSortedIdxList(info.m_oVecPersonalRecords, lSortedIdxList, RoleGuild.Instance.PlayerGuildInfo.m_dwGuildID);
                ShowTopList(
                    uiBehaviour.m_Left_Member,
                    lSortedIdxList,
                    lCount,
                    info.m_oVecPersonalRecords);

                lCount = GetOtherGuildSortedIdxList(info.m_oVecPersonalRecords, lSortedIdxList, RoleGuild.Instance.PlayerGuildInfo.m_dwGuildID);
                ShowTopList(
                    uiBehaviour.m_Right_Member,
                    lSortedIdxList,
                    lCount,
                    info.m_oVecPersonalRecords);
            }
            // With no records at all, a count of 0 makes ShowTopList hide every item on both
            // sides.
            if (info.m_oVecPersonalRecords.Count == 0)
            {
                ShowTopList(
                    uiBehaviour.m_Right_Member,
                    lSortedIdxList,
                    0,
                    info.m_oVecPersonalRecords);
                ShowTopList(
                    uiBehaviour.m_Left_Member,
                    lSortedIdxList,
                    0,
                    info.m_oVecPersonalRecords);
            }
            return;
        }


        public override void Update()
        {
            // This is an outer interval on top of the one-second throttle inside TryShow, so a
            // request is sent every max(BattleFightInfoUpdateSeg, 1) seconds or so.
            if (Time.time - m_fLastUpateTime > GameConfig.Instance.BattleFightInfoUpdateSeg)
            {
                TryShow();
                m_fLastUpateTime = Time.time;
            }
            PtcG2CRes_GuildBattleInfo SenseInfo = GuildBattleManager.Instance.BattleInfo;
            PtcG2CRes_GuildBattleFightInfo fightInfo = GuildBattleManager.Instance.MyGuildFightInfo;
            // The countdown is drawn only when both the battle info and the fight info are
            // present; otherwise the label keeps its last text.
            if (fightInfo == null || SenseInfo == null)
            {
                return;
            }
            uint StartTime = fightInfo.m_dwBattleStartTime;
            uint CurTime = Synchronization.Instance.GetServerTimeInSeconds();
            uint EndTime = fightInfo.m_dwBattleEndTime;

            // Times are unsigned, so this range check keeps EndTime - CurTime from wrapping
            // around. Any time before the start or at or after the end shows the finished text.
            if (CurTime >= StartTime && CurTime < EndTime)
            {
                ShowTimeBeforeFinish(EndTime - CurTime);
            }
            else
            {
                uiBehaviour.m_Label_VsTimeValue.SetText(LocalString.Instance.Get("GuildBattle_FightFinished"));
            }
        }
    }
}
