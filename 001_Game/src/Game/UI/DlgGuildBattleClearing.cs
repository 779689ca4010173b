/*
 * Shows the guild-battle result with the winning guild on the left and the losing guild on the
 * right, read from GuildBattleManager.Instance.BattleTeamResult when the dialog opens. The title
 * says win or fail only when the player belongs to a guild. Pressing Leave always closes the
 * dialog. Before closing, in the final battle stage, it opens the celebration dialog when the
 * player's guild won or took part in a match flagged as a winner group.
 */
using client.protocol;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI
{
    /// <summary>
    /// 帮会战结算界面
    /// </summary>
    public class DlgGuildBattleClearing : DlgBase<DlgGuildBattleClearing, DlgGuildBattleClearingBehaviour>
    {
        public override string fileName
        {
            get { return "DlgGuildBattleClearing.UI"; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Leave.RegisterClickEventHandler(OnClose);
        }

        /// <summary>
        /// 竞技场结算
        /// </summary>
        protected override void OnShow()
        {
            GuildBattleTeamResult oResult = GuildBattleManager.Instance.BattleTeamResult;
            if (oResult != null)
            {
                // These placeholder names and zero scores are shown if neither guild ID in the
                // team matches m_dwWinGuild.
                string guild1 = "guild1";
                string guild2 = "guild2";

                long P1 = 0;
                long P2 = 0;
                if (oResult.m_oGuildBattleTeam.m_dwGuildID1 == oResult.m_dwWinGuild)
                {
                    Define.GetStringFromOctets(oResult.m_oGuildBattleTeam.m_strGuildName1, ref guild1);
                    P1 = oResult.m_dwGuildScore1;
                    Define.GetStringFromOctets(oResult.m_oGuildBattleTeam.m_strGuildName2, ref guild2);
                    P2 = oResult.m_dwGuildScore2;
                }
                // If both IDs equal the winner, this branch runs last and decides the order.
                if (oResult.m_oGuildBattleTeam.m_dwGuildID2 == oResult.m_dwWinGuild)
                {
                    Define.GetStringFromOctets(oResult.m_oGuildBattleTeam.m_strGuildName2, ref guild1);
                    P1 = oResult.m_dwGuildScore2;
                    Define.GetStringFromOctets(oResult.m_oGuildBattleTeam.m_strGuildName1, ref guild2);
                    P2 = oResult.m_dwGuildScore1;
                }
                // The winner's score is shown above the loser's.
                if (P1 == P2) P1 = P2 + 1;

                // An empty converted name is replaced by the localized
                // GuildBattle_GuildName_RoundMiss text; each side is checked on its own.
                if (string.IsNullOrEmpty(guild1))
                {
                    uiBehaviour.m_Label_GuildName_Left.SetText(LocalString.Instance.Get("GuildBattle_GuildName_RoundMiss"));
                }
                else
                {
                    uiBehaviour.m_Label_GuildName_Left.SetText(guild1);
                }
                if (string.IsNullOrEmpty(guild2))
                {
                    uiBehaviour.m_Label_GuildName_Right.SetText(LocalString.Instance.Get("GuildBattle_GuildName_RoundMiss"));
                }
                else
                {
                    uiBehaviour.m_Label_GuildName_Right.SetText(guild2);
                }

                uiBehaviour.m_Label_AllPoint_Left.SetText(string.Format(LocalString.Instance.Get("GuildBattle_Summary_Point"), P1.ToString()));
                uiBehaviour.m_Label_AllPoint_Right.SetText(string.Format(LocalString.Instance.Get("GuildBattle_Summary_Point"), P2.ToString()));
                // A player without a guild gets no title text set here.
                if (Logic.RoleGuild.Instance.HasGuild())
                {
                    if (Logic.RoleGuild.Instance.PlayerGuildInfo.m_dwGuildID == oResult.m_dwWinGuild)
                    {
                        uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("GuildBattle_Win"));
                    }
                    else
                    {
                        uiBehaviour.m_Label_Title.SetText(LocalString.Instance.Get("GuildBattle_Fail"));
                    }
                }
            }
        }
        

        private bool OnClose(IXUIButton iXUIButton)
        {
            GuildBattleTeamResult result = GuildBattleManager.Instance.BattleTeamResult;
            // The celebration is considered only in the EGUILDBATTLEPROCESS_FINAL stage and only
            // when the player's guild info and the result both exist.
            if (Logic.RoleGuild.Instance.PlayerGuildInfo != null &&
               result != null   &&
               GuildBattleManager.Instance.m_BattleTeamResult != null &&
               GuildBattleManager.Instance.m_BattleTeamResult.m_nBattleProcess == EGuildBattleProcess.EGUILDBATTLEPROCESS_FINAL)
            {
                //let's try if we can fury up
                Log.Debug("In");
                bool bInNextStage = false;
                uint dwMyGuildId = Logic.RoleGuild.Instance.PlayerGuildInfo.m_dwGuildID;
                // Winning qualifies directly. Otherwise, if this match belongs to the winner
                // group, either participant qualifies, so the losing side of such a match also
                // moves on.
                if (result.m_dwWinGuild == dwMyGuildId)
                {
                    bInNextStage = true;
                    Log.Debug("First or Third");
                }
                else if (result.m_oGuildBattleTeam.m_bWinnerGroup)
                {
                    if (result.m_oGuildBattleTeam.m_dwGuildID1 == dwMyGuildId || result.m_oGuildBattleTeam.m_dwGuildID2 == dwMyGuildId)
                    {
                        bInNextStage = true;
                        Log.Debug("second");
                    }
                }

                // The celebration dialog is opened before this one hides, and this dialog hides
                // whether or not the celebration opens.
                if (bInNextStage == true)
                {
                    //show fury up dialog box
                    DlgBase<DlgGuildBattleCelebrate, DlgGuildBattleCelebrateBehaviour>.singleton.SetVisible(true);
                }
            }
            SetVisible(false);
            return true;
        }

    }
}
