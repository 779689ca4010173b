/*
 * Shows one group of eight guilds from the guild-battle qualifying ranking, chosen by the bronze,
 * silver or gold checkbox. TryShowView records the group and asks GuildBattleManager for the rank
 * list, limited to once per second. RefreshImplement reads the manager's current list, takes an
 * eight-entry slice starting at the group's offset, and fills the ranking rows with name and fight
 * power. It hides unused rows and writes the season notice when battle info and timeline data are
 * loaded. Other buttons close the dialog, open the rules text, or hand off to the guild main
 * dialog's rank view.
 */
using client.protocol;
using Game.Data;
using Game.Logic;
using UnityEngine;

namespace Game.UI
{
    public class DlgGuildBattleAuditionRank : DlgBase<DlgGuildBattleAuditionRank, DlgGuildBattleAuditionRankBehaviour>
    {
        /// <summary>
        /// Rows per group. It sets both the slice offset in GetStartIdx and the most rows
        /// RefreshImplement fills.
        /// </summary>
        private const int GroupNum = 8;

        private EGuildBattleGroup m_eGroup;

        /// <summary>
        /// Time.time of the last rank-list request, used to throttle TryShowView.
        /// </summary>
        private float m_fQueryTime;

        /// <summary>
        /// It does not make the dialog visible itself; it only sends the request. If called again
        /// within one second of the last request, both the request and the new group are dropped.
        /// For example, a call at 10.2s after one at 9.5s is ignored.
        /// </summary>
        public void TryShowView(EGuildBattleGroup eGroup)
        {
            if(Time.time - m_fQueryTime > 1.0f)
            {
                m_eGroup = eGroup;
                GuildBattleManager.Instance.SendReqForRankList();
                m_fQueryTime = Time.time;
            }
        }

        public override string fileName
        {
            get
            {
                return "DlgGuildBattleAuditionRank.UI";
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
            // The platinum checkbox maps to the silver group (see OnSilver).
            uiBehaviour.m_Checkbox_CopperTeam.RegisterOnCheckEventHandler(OnBronze);
            uiBehaviour.m_Checkbox_GoldTeam.RegisterOnCheckEventHandler(OnGold);
            uiBehaviour.m_Checkbox_PlatinumTeam.RegisterOnCheckEventHandler(OnSilver);
            uiBehaviour.m_Button_State.RegisterClickEventHandler(OnState);
            uiBehaviour.m_Button_Audition.RegisterClickEventHandler(OnAudition);
            uiBehaviour.m_Button_Point.RegisterClickEventHandler(OnRankClick);
        }

        protected void Adjust()
        {
        }

        /// <summary>
        /// Reacts only when the box becomes checked, so unchecking a box never changes the group or
        /// triggers a refresh.
        /// </summary>
        protected bool OnBronze(Game.UI.UICommon.IXUICheckBox iXUICheckBox)
        {
            if(iXUICheckBox.bChecked)
            {
                m_eGroup = EGuildBattleGroup.EGUILDBATTLEGROUP_BRONZE;
                Refresh();
            }
            return true;
        }

        protected bool OnGold(Game.UI.UICommon.IXUICheckBox iXUICheckBox)
        {
            if(iXUICheckBox.bChecked)
            {
                m_eGroup = EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD;
                Refresh();
            }
            return true;
        }

        protected bool OnSilver(Game.UI.UICommon.IXUICheckBox iXUICheckBox)
        {
            if(iXUICheckBox.bChecked)
            {
                m_eGroup = EGuildBattleGroup.EGUILDBATTLEGROUP_SILVER;
                Refresh();
            }
            return true;
        }

        protected bool OnClose(Game.UI.UICommon.IXUIButton iButton)
        {
            this.SetVisible(false);
            return true;
        }

        bool OnRankClick(Game.UI.UICommon.IXUIButton iButton)
        {
            DlgGuildMain.singleton.OnRankClick(iButton);
            return true;
        }

        protected bool OnAudition(Game.UI.UICommon.IXUIButton iButton)
        {
            this.SetVisible(false);
            return true;
        }

        /// <summary>
        /// Reuses the world-boss state dialog as a generic title-and-text popup for the battle
        /// rules.
        /// </summary>
        protected bool OnState(Game.UI.UICommon.IXUIButton iButton)
        {
            string strTitle = LocalString.Instance.Get("GuildBattle_RuleTile");
            string strText = LocalString.Instance.Get("GuildBattle_Rule");
            DlgWorldBossState.singleton.ShowInfo(strTitle,strText);
            return true;
        }

        /// <summary>
        /// The group's enum value times eight. For example, a group whose value is 2 starts at
        /// entry 16 of the guild list.
        /// </summary>
        protected int GetStartIdx()
        {
            return (int)m_eGroup * GroupNum;
        }

        protected override void RefreshImplement()
        {
            var list = GuildBattleManager.Instance.BatleList;

            // Clears all three boxes, then checks only the one matching m_eGroup, so the tabs
            // always reflect the group being drawn.
            uiBehaviour.m_Checkbox_CopperTeam.bChecked = false;
            uiBehaviour.m_Checkbox_GoldTeam.bChecked = false;
            uiBehaviour.m_Checkbox_PlatinumTeam.bChecked = false;

            if(m_eGroup == EGuildBattleGroup.EGUILDBATTLEGROUP_BRONZE)
            {
                uiBehaviour.m_Checkbox_CopperTeam.bChecked = true;
            }
            if(m_eGroup == EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD)
            {
                uiBehaviour.m_Checkbox_GoldTeam.bChecked = true;
            }
            if(m_eGroup == EGuildBattleGroup.EGUILDBATTLEGROUP_SILVER)
            {
                uiBehaviour.m_Checkbox_PlatinumTeam.bChecked = true;
            }

            // i counts filled rows, and j walks the manager's list from the group's start offset.
            int i = 0;
            int j = GetStartIdx();

            uiBehaviour.m_Group_Ranking.Refresh();

            if(null != list)
            {
                // Stops at the end of the list or after eight filled rows, whichever comes first.
                // If the start offset is past the list's end, no row is filled. A null row item is
                // skipped without advancing i, so the next guild tries the same row slot.
                for(; j < list.m_oVecGuildList.Count; ++j)
                {
                    FightGuildInfo data = list.m_oVecGuildList[j];
                    var item = uiBehaviour.m_Group_Ranking.GetItemByIndex(i);
                    if(null != item)
                    {
                        item.SetVisible(true);

                        string strGuildName = string.Empty;
                        Define.GetStringFromOctets(data.m_strGuildName, ref strGuildName);
                        item.Labels[0].SetText(strGuildName);
                        item.Labels[1].SetText(data.m_dwFightPower.ToString());
                        ++i;
                    }

                    if(i >= GroupNum)
                    {
                        break;
                    }
                }
            }

            // Hides every row past the last filled one, so a short or missing list leaves no rows
            // from an earlier refresh.
            for(; i < uiBehaviour.m_Group_Ranking.Count; ++i)
            {
                var item = uiBehaviour.m_Group_Ranking.GetItemByIndex(i);
                if(null != item)
                {
                    item.SetVisible(false);
                }
            }

            var battleInfo = GuildBattleManager.Instance.BattleInfo;
            // The notice and title are written only when battle info and at least one timeline
            // entry exist. Otherwise both labels keep their previous text.
            if(null != battleInfo && null != DataTimelineManager.Instance.DataList && DataTimelineManager.Instance.DataList.Count > 0)
            {
                // The localized format takes the server season number. The audition notice of the
                // first timeline entry is then appended to it.
                string strNotice = string.Format(LocalString.Instance.Get("GuildBattle_BattleNotice"), battleInfo.m_dwServerSeason);
                strNotice += DataTimelineManager.Instance.DataList[0].NoticeText_Audition;

                uiBehaviour.m_Label_Text.SetText(strNotice);
                uiBehaviour.m_Label_Name.SetText(string.Format(LocalString.Instance.Get("GuildBattle_AuditionTitle"),battleInfo.m_dwServerSeason));
            }

        }
    }
}
