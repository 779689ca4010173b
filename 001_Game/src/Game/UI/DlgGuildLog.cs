/*
 * Shows one page of guild event records from RoleGuild's m_GuildRecordList, each row showing how
 * long ago the event happened and a text built by RoleGuild. The arrow buttons move RoleGuild's
 * shared event page index and request that page. CheckOperation gates these requests: it keeps one
 * last-use time per query kind and shows a frequency warning when calls come too close together.
 * RefreshImplement reads the server time once and measures every record's age against it.
 */
using System;
using Game;
using Game.Data;
using UnityEngine;
using Game.UI.UICommon;
using Game.Framework;
namespace Game.UI
{
    public class DlgGuildLog : DlgBase<DlgGuildLog, DlgGuildLogBehaviour>
    {
        public enum QueryMode
        {
            QueryInfo,
            QueryRight,
            QuerySee,
            QueryOp,
            Max
        }
        /// <summary>
        /// One timestamp per QueryMode, indexed by the enum value; Max only sets the array size.
        /// </summary>
        private float[] m_LastOpTimes = new float[(int)QueryMode.Max];

        public override string fileName
        {
            get { return "DlgGuildLog.UI"; }
        }
        public bool CheckOperation(QueryMode mode)
        {
            // The stamp only moves on success, so repeated early clicks do not extend the wait.
            // The gap is GameConfig's MaxGuildQuerySeg seconds.
            if (Time.time - m_LastOpTimes[(int)mode] > GameConfig.Instance.MaxGuildQuerySeg)
            {
                m_LastOpTimes[(int)mode] = Time.time;

                return true;
            }
            else
            {
                Game.Logic.RoleGuild.Instance.ShowOpFreqWarning();
            }

            return false;
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; it gets a page of them, each with the two
            // labels SetItemGuildRecordInfo writes.
            for (int i = uiBehaviour.m_List_GuildLog.Count; i < Game.Logic.RoleGuild.Instance.m_iGuildEventNumberPerPage; i++) uiBehaviour.m_List_GuildLog.AddListItem().SetText(1, string.Empty);
        }
        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {
            this.uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
            this.uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnLeftClick);
            this.uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnRightClick);
        }

        public bool OnRightClick(IXUIButton iXUIButton)
        {
            if (Game.Logic.RoleGuild.Instance.m_iGuildEventIdx + 1 < Game.Logic.RoleGuild.Instance.m_iGuildEventNumberPageNumber && this.CheckOperation(QueryMode.QueryInfo))
            {
                Game.Logic.RoleGuild.Instance.m_iGuildEventIdx++;
                Game.Logic.RoleGuild.Instance.SendReqForGuildRecord();
            }


            return true;
        }
        public bool OnLeftClick(IXUIButton iXUIButton)
        {
            // The check runs before the page test, so a left click on the first page still uses up
            // the query window without sending anything.
            if (this.CheckOperation(QueryMode.QueryInfo))
            {
                if (Game.Logic.RoleGuild.Instance.m_iGuildEventIdx > 0)
                {
                    Game.Logic.RoleGuild.Instance.m_iGuildEventIdx--;
                    Game.Logic.RoleGuild.Instance.SendReqForGuildRecord();
                }
            }

            return true;
        }
        public bool OnCloseClick(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }


        protected override void OnShow()
        {
            this.Refresh();
        }


        /// <summary>
        /// Picks the largest unit that fits and truncates. For example, 7200 seconds reads as 2
        /// hours, 3600 still reads as 60 minutes and 86400 as 24 hours. Months count as 30 days,
        /// and from 360 days on the year text is used with no number.
        /// </summary>
        protected string GetGuildRecordTimeStr(uint DeltaTime)
        {
            if (DeltaTime <= 60)
            {
                return LocalString.Instance.Get("GUILD_RECORD_TIME_JUSTNOW");
            }
            else if (DeltaTime <= 60 * 60)
            {
                return string.Format(LocalString.Instance.Get("GUILD_RECORD_TIME_MINUTE"), DeltaTime / 60);
            }
            else if (DeltaTime <= 60*60*24)
            {
                return string.Format(LocalString.Instance.Get("GUILD_RECORD_TIME_HOUR"), DeltaTime / 60 / 60);
            }
            else if (DeltaTime < 60u*60u*24u*30u)
            {
                return string.Format(LocalString.Instance.Get("GUILD_RECORD_TIME_DAY"), DeltaTime / 3600 / 24);
            }
            else if (DeltaTime < 60u * 60u * 24u * 30u * 12u)
            {
                return string.Format(LocalString.Instance.Get("GUILD_RECORD_TIME_MONTH"), DeltaTime / 3600 / 24 / 30);
            }
            else
            {
                return string.Format(LocalString.Instance.Get("GUILD_RECORD_TIME_YEAR"));
            }
        }


        protected void SetItemGuildRecordInfo(client.protocol.GuildRecord info, IXUIListItem item,UInt32 dwTime)
        {
            item.SetVisible(true);
            

            string strInfo = "";

            Game.Data.Define.GetStringFromOctets(info.m_strName, ref strInfo);

            UInt32 DeltaTime = 0;
            // A record stamped at or after the given time gets an age of 0 and reads as just now,
            // which also keeps the unsigned subtraction from wrapping.
            if (dwTime>info.m_dwtime)
            {                
                DeltaTime = dwTime - info.m_dwtime;
            }
            

            string cTime = GetGuildRecordTimeStr(DeltaTime);
            
            item.Labels[0].SetText(cTime);

            

            string strRecord = Game.Logic.RoleGuild.Instance.GetRecordStr(info);

            item.Labels[1].SetText(strRecord);
        }



        protected override void RefreshImplement()
        {
            client.protocol.PtcG2CRes_GuildRecordList guildFightInfo = Game.Logic.RoleGuild.Instance.m_GuildRecordList;
            // Read once, so every row is aged against the same moment.
            UInt32 ServerTime = Game.Logic.Synchronization.Instance.GetServerTimeInSeconds();
            

            for (int i = 0; i < uiBehaviour.m_List_GuildLog.Count; ++i)
            {
                IXUIListItem item = uiBehaviour.m_List_GuildLog.GetItemByIndex(i);
                if (item != null)
                {
                    // Rows beyond the received records are hidden.
                    if (i < guildFightInfo.m_oVecRecordList.Count)
                    {
                        this.SetItemGuildRecordInfo(guildFightInfo.m_oVecRecordList[i],item,ServerTime);
                    }
                    else
                    {
                        item.SetVisible(false);
                    }
                }
            }

            // One-based page label shown next to RoleGuild's page count.
            uiBehaviour.m_Label_Num.SetText(string.Format("{0}/{1}",
                (Game.Logic.RoleGuild.Instance.m_iGuildEventIdx + 1),
                Game.Logic.RoleGuild.Instance.m_iGuildEventNumberPageNumber
                ));
            
        }
    }
}
