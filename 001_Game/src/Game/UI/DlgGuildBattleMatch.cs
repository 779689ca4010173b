/*
 * Shows a guild's teams in a closable dialog. A caller passes the team list, a score, a count and
 * the index of one team to OpenWithTeams, which stores them and makes the dialog visible. Showing
 * it calls Refresh, and OnRefresh rebuilds the score label and one list row per team from those
 * stored fields. It also marks the row whose zero-based position equals num. The close button,
 * wired in RegisterEvent, only hides the dialog, and the stored data stays until the next
 * OpenWithTeams.
 */
using System.Collections.Generic;
using B;
using Codes;
using Flags;
using Game.UI.UICommon;
using Localization;
using UnityEngine;

namespace Game.UI
{
    public class DlgGuildBattleMatch : DlgBase<DlgGuildBattleMatch, DlgGuildBattleMatchBehaviour>
    {
        public override string fileName { get { return StringTable.CachedString2566(); } }
        /// <summary>
        /// Holds the caller's list by reference, not a copy, so changes the caller makes after
        /// opening appear at the next refresh.
        /// </summary>
        List<GuildBattleMemberInfo> TeamInfos = new List<GuildBattleMemberInfo>();
        int score = 0;
        int count = 0;
        int num = 0;
        public override void RegisterEvent()
        {
            mBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseBt);
        }

        /// <summary>
        /// A null list is ignored entirely: no field changes and the dialog's visibility stays as
        /// it was.
        /// </summary>
        public void OpenWithTeams(List<GuildBattleMemberInfo> teamInfos, int _score, int _count, int _num)
        {
            if (teamInfos != null)
            {
                TeamInfos = teamInfos;
                score = _score;
                count = _count;
                num = _num;
                SetVisible(true);

            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            mBehaviour.m_Label_Score.SetText(string.Format(NetworkManager.GetInstance().GetText(StringTable.CachedString2567()), score, count));
            // Cleared first because every refresh re-adds all rows; without it the rows would
            // double on each show.
            mBehaviour.m_List_Team.Clear();
            for (int i = 0; i < TeamInfos.Count; i++)
            {
                var _teamInfo = TeamInfos[i];
                IXUIListItem item = mBehaviour.m_List_Team.AddListItem();
                if (item == null) continue;
                item.SetText(StringTable.CachedString2568(), string.Format(NetworkManager.GetInstance().GetText(StringTable.CachedString2526()), i + 1));
                // Profession is cast to int and used as an index into CareerNames, so it must fall
                // inside that array's bounds.
                item.SetText(StringTable.CachedString2254(), NetworkManager.GetInstance().GetText(PetConfig.CareerNames[_teamInfo.Profession]));
                item.SetText(StringTable.CachedString2238(), string.Format(StringTable.ResourceString36(), _teamInfo.Score));
                var sps = item.GetUIObject(StringTable.CachedString2243()) as IXUISprite;
                if (sps != null)
                {
                    // num is compared with the zero-based loop index while the rank label shows i
                    // + 1. So num = 2 lights the sprite on the row labelled 3, and a num outside
                    // 0..Count-1 marks no row.
                    sps.SetVisible(num == i);
                }
            }
        }

        private bool OnCloseBt(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }
    }
}
