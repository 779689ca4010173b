/*
 * Shows a guild battle from the player's side. OpenWithBattle stores the battle info and shows the
 * dialog, and each show calls Refresh. OnRefresh compares the player's guild id from
 * GuildBattleManager with the battle's left and right guild ids. It puts the matching side's name,
 * remaining jade and top members on the "my" widgets and the other side's on the enemy widgets. If
 * the id matches neither side, the remaining counts are blank and both member lists stay empty.
 */
using System.Collections.Generic;
using App.Tiles;
using B;
using Game.UI.UICommon;
using K;
using Localization;
using UnityEngine;

namespace Game.UI
{
    public class DlgGuildBattleWatching : DlgBase<DlgGuildBattleWatching, DlgGuildBattleWatchingBehaviour>
    {
        public override string fileName { get { return StringTable.CachedString2571(); } }

        /// <summary>
        /// Assigned only by OpenWithBattle and only with a non-null value, so it is null until the
        /// first successful call.
        /// </summary>
        GuildBattleInfo m_BoardInfor;

        /// <summary>
        /// No handlers are attached, so no input within this dialog hides it.
        /// </summary>
        public override void RegisterEvent()
        {

        }

        // The server's watching notice: guild A on the left, guild B on the right, with their teams left and top lists.
        public void Show(Game.Msg.MsgServerFamilyNotifyWatchingTeamInfo msg)
        {
            GuildBattleInfo info = new GuildBattleInfo();
            info.LeftGuildId = msg.m_uiFamilyAID;
            info.RightGuildId = msg.m_uiFamilyBID;
            info.LeftGuildName = msg.m_strFamilyAName;
            info.RightGuildName = msg.m_strFamilyBName;
            info.LeftJade = msg.m_btFamilyATeamLeftNum;
            info.RightJade = msg.m_btFamilyBTeamLeftNum;
            info.LeftFightTop10s = msg.m_oVecTeamListA;
            info.RightFightTop10s = msg.m_oVecTeamListB;
            OpenWithBattle(info);
        }

        public void OpenWithBattle(GuildBattleInfo boardInfor)
        {
            if (boardInfor != null)
            {
                m_BoardInfor = boardInfor;
                SetVisible(true);
            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            // m_BoardInfor is null only before the first successful OpenWithBattle, because a null
            // argument is never stored.
            if (m_BoardInfor == null)
            {
                SetVisible(false);
                return;
            }

            // Blanked first so that no stale counts remain when the player's guild is on neither
            // side. The name labels are not blanked and keep their previous text in that case.
            mBehaviour.m_Label_MyTeamOverplus.SetText(string.Empty);
            mBehaviour.m_Label_EnemyTeamOverplus.SetText(string.Empty);
            // Example: with own guild id 7 and LeftGuildId 7, the left side goes on the "my"
            // widgets; if RightGuildId were 7 instead, the sides swap.
            if (GuildBattleManager.GetInstance().GetGuildId() == m_BoardInfor.LeftGuildId)
            {
                mBehaviour.m_Label_MyTeamOverplus.SetText(m_BoardInfor.LeftJade.ToString());
                mBehaviour.m_Label_MyTeamName.SetText(m_BoardInfor.LeftGuildName);
                mBehaviour.m_Label_EnemyTeamOverplus.SetText(m_BoardInfor.RightJade.ToString());
                mBehaviour.m_Label_EnemyTeamName.SetText(m_BoardInfor.RightGuildName);
            }
            else if (GuildBattleManager.GetInstance().GetGuildId() == m_BoardInfor.RightGuildId)
            {
                mBehaviour.m_Label_MyTeamOverplus.SetText(m_BoardInfor.RightJade.ToString());
                mBehaviour.m_Label_MyTeamName.SetText(m_BoardInfor.RightGuildName);
                mBehaviour.m_Label_EnemyTeamOverplus.SetText(m_BoardInfor.LeftJade.ToString());
                mBehaviour.m_Label_EnemyTeamName.SetText(m_BoardInfor.LeftGuildName);
            }

            mBehaviour.m_List_myteam.Clear();
            mBehaviour.m_List_EnemyTeam.Clear();
            // Both lists start empty, so the loops below draw nothing when neither id matches.
            // Otherwise they are replaced by the battle's own lists, not by copies.
            List<BattleTeamMember> myTeamList = new List<BattleTeamMember>();
            List<BattleTeamMember> enemyTeamList = new List<BattleTeamMember>();
            if (GuildBattleManager.GetInstance().GetGuildId() == m_BoardInfor.LeftGuildId)
            {
                myTeamList = m_BoardInfor.LeftFightTop10s;
                enemyTeamList = m_BoardInfor.RightFightTop10s;
            }
            else if (GuildBattleManager.GetInstance().GetGuildId() == m_BoardInfor.RightGuildId)
            {
                myTeamList = m_BoardInfor.RightFightTop10s;
                enemyTeamList = m_BoardInfor.LeftFightTop10s;
            }
            // Each row shows the member's own Rank field, not its loop position, so rows appear in
            // list order whatever the ranks say.
            for (int i = 0; i < myTeamList.Count; i++)
            {
                var _guildInfo = myTeamList[i];
                IXUIListItem item = mBehaviour.m_List_myteam.AddListItem();
                if (item == null) continue;
                item.SetText(StringTable.CachedString2572(), string.Format(StringTable.ResourceString36(), _guildInfo.Rank));
                item.SetText(StringTable.CachedString2573(), _guildInfo.Name);
            }
            for (int i = 0; i < enemyTeamList.Count; i++)
            {
                var _guildInfo = enemyTeamList[i];
                IXUIListItem item = mBehaviour.m_List_EnemyTeam.AddListItem();
                if (item == null) continue;
                item.SetText(StringTable.CachedString2572(), string.Format(StringTable.ResourceString36(), _guildInfo.Rank));
                item.SetText(StringTable.CachedString2573(), _guildInfo.Name);
            }
        }
    }
}
