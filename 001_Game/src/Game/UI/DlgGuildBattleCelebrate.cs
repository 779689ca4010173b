/*
 * Shows the guild battle celebration. OnShow reads the player's guild ID and GuildBattleManager's
 * BattleTeamResult and derives a placing from 1 to 4. It then writes the guild's name from the
 * matching side of the team record, plus the localized placing text. If either source is null, it
 * returns before touching the labels, which keep their previous text. The leave button only hides
 * the dialog.
 */
using Game.UI.UICommon;
using System;
using Game.Data;
using Game.Logic;
using GCGame;
namespace Game.UI
{
    public class DlgGuildBattleCelebrate : DlgBase<DlgGuildBattleCelebrate, DlgGuildBattleCelebrateBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgGuildBattleCelebrate.UI";
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        protected override void OnShow()
        {
            if (RoleGuild.Instance.PlayerGuildInfo == null)
            {
                return;
            }
            if (GuildBattleManager.Instance.BattleTeamResult == null)
            {
                return;
            }
            UInt32 guildID = RoleGuild.Instance.PlayerGuildInfo.m_dwGuildID;

            // Winning decides odd or even, and m_bWinnerGroup decides high or low. A win in the
            // winner group is 1, a loss there is 2, a win outside it is 3 and a loss outside it is
            // 4.
            int rank = 0;
            bool isWin = GuildBattleManager.Instance.BattleTeamResult.m_dwWinGuild == guildID;
            if (isWin)
            {
                if (GuildBattleManager.Instance.BattleTeamResult.m_oGuildBattleTeam.m_bWinnerGroup)
                {
                    rank = 1;
                }
                else
                {
                    rank = 3;
                }
            }
            else
            {
                if (GuildBattleManager.Instance.BattleTeamResult.m_oGuildBattleTeam.m_bWinnerGroup)
                {
                    rank = 2;
                }
                else
                {
                    rank = 4;
                }
            }

            // The name is decoded from the side whose ID equals the player's guild. If neither ID
            // matches, the name label is left unchanged.
            string strGuildName = string.Empty;
            if (guildID == GuildBattleManager.Instance.BattleTeamResult.m_oGuildBattleTeam.m_dwGuildID1)
            {
                Define.GetStringFromOctets(GuildBattleManager.Instance.BattleTeamResult.m_oGuildBattleTeam.m_strGuildName1, ref strGuildName);
                uiBehaviour.m_Label_GuildName.SetText(strGuildName);
            }
            if (guildID == GuildBattleManager.Instance.BattleTeamResult.m_oGuildBattleTeam.m_dwGuildID2)
            {
                Define.GetStringFromOctets(GuildBattleManager.Instance.BattleTeamResult.m_oGuildBattleTeam.m_strGuildName2, ref strGuildName);
                uiBehaviour.m_Label_GuildName.SetText(strGuildName);
            }

            // The placing selects the localization key; for example, rank 2 reads
            // GuildBattle_Rank_2.
            uiBehaviour.m_Label_Rank.SetText(LocalString.Instance.Get(string.Format("GuildBattle_Rank_{0}", rank)));
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Leave.RegisterClickEventHandler(this.OnClose);
        }

        bool OnClose(IXUIButton iXUIButton)
        {
            this.SetVisible(false);
            return true;
        }
    }
}
