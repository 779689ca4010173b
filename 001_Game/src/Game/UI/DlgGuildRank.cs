/*
 * Shows one page of the guild ranking held in RoleGuild's mFightList and lets the player step
 * between pages. The arrow buttons change RoleGuild's shared page index and request that page from
 * the server, at most once every half second. RefreshImplement fills the rows from whatever list
 * RoleGuild holds and hides the rest. Row ranks and the page label are both derived from that same
 * page index, so the index and the list must describe the same page.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;
namespace Game.UI
{
    public class DlgGuildRank : DlgBase<DlgGuildRank, DlgGuildRankBehaviour>
    {
        /// <summary>
        /// Minimum number of seconds between page requests; both arrows share fLastQueryTime.
        /// </summary>
        float fSeg = 0.5f;
        private float fLastQueryTime;
        public override string fileName
        {
            get { return "DlgGuildRank.UI"; }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; it gets a page of them, each with the six
            // labels a rank row is written through.
            for (int i = uiBehaviour.m_List_GuildMember.Count; i < Game.Logic.RoleGuild.Instance.m_iGuildRankNumberPerPage; i++) uiBehaviour.m_List_GuildMember.AddListItem().SetText(5, string.Empty);
        }

        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {
            this.uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnLeftClick);
            this.uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnRightClick);
            this.uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        public bool OnCloseClick(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }
        public bool OnRightClick(IXUIButton iXUIButton)
        {
            // The shared page index changes before the request is sent, and the time stamp only
            // moves when a request actually goes out.
            if ((Time.time - fLastQueryTime) > fSeg && Game.Logic.RoleGuild.Instance.m_iGuildRankPageIdx + 1 < Game.Logic.RoleGuild.Instance.m_iGuildRankPageNumber)
            {
                
                
                Game.Logic.RoleGuild.Instance.m_iGuildRankPageIdx++;
                Game.Logic.RoleGuild.Instance.SendReqForGuildRankList();
                fLastQueryTime = Time.time;
            }
            return true;
        }
        public bool OnLeftClick(IXUIButton iXUIButton)
        {
            // Page 0 is the first page, so the left arrow does nothing there.
            if ((Time.time - fLastQueryTime) > fSeg && Game.Logic.RoleGuild.Instance.m_iGuildRankPageIdx > 0)
            {
                Game.Logic.RoleGuild.Instance.m_iGuildRankPageIdx--;
                Game.Logic.RoleGuild.Instance.SendReqForGuildRankList();
                fLastQueryTime = Time.time;
            }
            return true;
        }

        protected  void SetItemGuildRankInfo(client.protocol.FightGuildInfo info, IXUIListItem item, int rank)
        {
            item.SetVisible(true);
            item.Labels[0].SetText(rank.ToString());

            string strInfo = "";

            // Guild and chairman names arrive as octets and are converted into strInfo, which is
            // reused for both names.
            Game.Data.Define.GetStringFromOctets(info.m_strGuildName, ref strInfo);
            item.Labels[1].SetText(strInfo);

            item.Labels[2].SetText(info.m_btGuildLevel.ToString());
            item.Labels[3].SetText(info.m_wMemberNum.ToString());
            item.Labels[4].SetText(info.m_dwFightPower.ToString());

            Game.Data.Define.GetStringFromOctets(info.m_strChairmanName, ref strInfo);
            item.Labels[5].SetText(strInfo);

            item.Data = item;
        }

        protected override void RefreshImplement()
        {
            client.protocol.PtcG2CRes_GuildFightList guildFightInfo = Game.Logic.RoleGuild.Instance.mFightList;

            for (int i = 0; i <uiBehaviour.m_List_GuildMember.Count ; ++i)
            {
                IXUIListItem item = uiBehaviour.m_List_GuildMember.GetItemByIndex(i);
                if (item != null)
                {
                    if (guildFightInfo != null && i < guildFightInfo.m_oVecGuildInfo.Count)
                    {
                        // Rank counts across pages: page index times page size plus row plus one.
                        // For example, page 2 with 10 per page starts at rank 21.
                        this.SetItemGuildRankInfo(guildFightInfo.m_oVecGuildInfo[i],item, 
                            (Game.Logic.RoleGuild.Instance.m_iGuildRankPageIdx * Game.Logic.RoleGuild.Instance.m_iGuildRankNumberPerPage + i + 1));
                    }
                    else
                    {
                        item.SetVisible(false);
                    }
                }
            }
            // One-based page label, so index 0 of 5 pages reads 1/5.
            uiBehaviour.m_Label_Num.SetText(string.Format("{0}/{1}",
                (Game.Logic.RoleGuild.Instance.m_iGuildRankPageIdx + 1),
                (Game.Logic.RoleGuild.Instance.m_iGuildRankPageNumber)
                )); 
        }
    }
}
