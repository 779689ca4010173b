/*
 * Shows the guilds enrolled in a guild battle. ShowWithEntries stores the list and opens the
 * dialog. OnShow then calls Refresh, whose OnRefresh clears both lists and rebuilds one of them,
 * chosen by GuildBattleManager's apply state. Personal mode gives a flat numbered list. Team mode
 * gives one row per team of up to four guilds. In both modes entries with guild id 0 are skipped,
 * and a sprite on each row is shown only for the local player's own guild.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Network;
using Localization;
using App.Tiles;
using Codes;
using Flags;
using Gameplay;

namespace Game.UI
{
    public class DlgGuildBattleApply : DlgBase<DlgGuildBattleApply, DlgGuildBattleApplyBehaviour>
    {
        /// <summary>
        /// Starts empty, so a refresh before any ShowWithEntries builds no rows. ShowWithEntries
        /// keeps the caller's list object itself, so changes the caller makes to it appear on the
        /// next refresh.
        /// </summary>
        List<WarEnrollGuildInfo> _warEnrollGuildInfoList = new List<WarEnrollGuildInfo>();
        /// <summary>
        /// Team mode starts a new team row at every index divisible by this value. Entries 0 to 3
        /// go to team 1, and entries 4 to 7 go to team 2.
        /// </summary>
        const int TEAM_ITEM_COUNT = 4;

        public override string fileName
        {
            get
            {
                return "GuildSystem/DlgGuildBattleApply";
            }
        }

        public override void RegisterEvent()
        {
            this.GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
        }

        public void ShowWithEntries(List<WarEnrollGuildInfo> warEnrollGuildInfoList)
        {
            // A null list neither replaces the stored entries nor opens the dialog.
            if (warEnrollGuildInfoList == null)
            {
                return;
            }
            _warEnrollGuildInfoList = warEnrollGuildInfoList;
            this.SetVisible(true);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            // Both lists are cleared every time, so rows built under one apply state never remain
            // after switching to the other.
            this.GetBehaviour().m_List_Apply.Clear();
            this.GetBehaviour().m_List_TeamApply.Clear();

            if (GuildBattleManager.GetInstance().GetApplyState() == ApplyState.Personal)
            {
                // num counts only the rows actually added, so id-0 guilds leave no gaps in the
                // numbering. For ids 5, 0, 9 the rows are numbered 1 and 2.
                int num = 0;
                for (int i = 0; i < _warEnrollGuildInfoList.Count; i++)
                {
                    WarEnrollGuildInfo warEnrollGuildInfo = _warEnrollGuildInfoList[i];
                    if (warEnrollGuildInfo.guildID != 0)
                    {
                        IXUIListItem xuiItem = this.GetBehaviour().m_List_Apply.AddListItem();
                        if (xuiItem != null)
                        {
                            num += 1;
                            xuiItem.SetText(StringTable.CachedString2524(), string.Format(StringTable.ResourceString36(), num));
                            xuiItem.SetText(StringTable.CachedString2159(), warEnrollGuildInfo.guildName);
                            xuiItem.SetText(StringTable.CachedString2238(), warEnrollGuildInfo.leaderName.ToString());
                            IXUISprite xuiSprite = xuiItem.GetUIObject(StringTable.CachedString2243()) as IXUISprite;
                            if (xuiSprite != null)
                            {
                                // The sprite is shown only when this entry's guild id equals the
                                // local player's guild id. Every other row has it hidden.
                                xuiSprite.SetVisible(warEnrollGuildInfo.guildID == GameContext.GetInstance().GetGuildId());
                            }
                        }
                    }
                }
            }
            else if (GuildBattleManager.GetInstance().GetApplyState() == ApplyState.Team)
            {
                int teamNum = 0;
                IXUIList xuiTeamItemList = null;
                for (int i = 0; i < _warEnrollGuildInfoList.Count; i++)
                {
                    // Grouping uses the raw index i, which includes skipped id-0 entries. A
                    // skipped entry therefore still uses up one of the four places in its team.
                    if (i % TEAM_ITEM_COUNT == 0)
                    {
                        teamNum += 1;
                        IXUIListItem xuiTeamItem = this.GetBehaviour().m_List_TeamApply.AddListItem();
                        if (xuiTeamItem == null)
                        {
                            continue;
                        }
                        xuiTeamItemList = xuiTeamItem.GetUIObject(StringTable.CachedString2523()) as IXUIList;
                    }
                    if (xuiTeamItemList != null)
                    {
                        WarEnrollGuildInfo warEnrollGuildInfo = _warEnrollGuildInfoList[i];
                        if (warEnrollGuildInfo.guildID != 0)
                        {
                            IXUIListItem xuiItem = xuiTeamItemList.AddListItem();
                            if (xuiItem != null)
                            {
                                // Every guild in a team row gets the same team label. For example,
                                // entries 8 to 11 all show team number 3.
                                string teamStr = string.Format(NetworkManager.GetInstance().GetDefineString("GuildBattleApply_Team_NO_ID"), teamNum);
                                xuiItem.SetText(StringTable.CachedString2524(), string.Format(StringTable.ResourceString36(), teamStr));
                                xuiItem.SetText(StringTable.CachedString2159(), warEnrollGuildInfo.guildName);
                                xuiItem.SetText(StringTable.CachedString2238(), warEnrollGuildInfo.leaderName.ToString());
                                IXUISprite xuiSprite = xuiItem.GetUIObject(StringTable.CachedString2243()) as IXUISprite;
                                if (xuiSprite != null)
                                {
                                    xuiSprite.SetVisible(warEnrollGuildInfo.guildID == GameContext.GetInstance().GetGuildId());
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Only hides the dialog. The stored entries remain for the next refresh.
        /// </summary>
        private bool OnClickButtonClose(IXUIButton button)
        {
            SetVisible(false);

            return true;
        }
    }
}
