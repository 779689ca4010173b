/*
 * Shows the player's score and the highest score in a guild battle. ShowScores stores both values
 * and then either refreshes the open dialog or opens it. OnShow also refreshes, so both paths end
 * in OnRefresh writing the two labels.
 */
using UnityEngine;
using Game.UI.UICommon;
using Localization;

namespace Game.UI
{
    public class DlgGuildBattleInfo : DlgBase<DlgGuildBattleInfo, DlgGuildBattleInfoBehaviour>
    {
        private uint _highestScore = 0;
        private uint _myScore = 0;

        public override string fileName
        {
            get
            {
                return "GuildSystem/DlgGuildBattleInfo";
            }
        }
       
        public override void RegisterEvent()
        {
        }

        public void ShowScores(uint myScore, uint highestScore)
        {
            _highestScore = highestScore;
            _myScore = myScore;
            // When the dialog is already open, Refresh is called directly so the new values reach
            // the labels without reopening it.
            if (IsVisible() == true)
            {
                Refresh();
            }
            else
            {
                SetVisible(true);
            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            // Both scores are formatted with the same resource format string.
            this.GetBehaviour().m_Label_HighestScore.SetText(string.Format(StringTable.ResourceString36(), _highestScore));
            this.GetBehaviour().m_Label_MyScore.SetText(string.Format(StringTable.ResourceString36(), _myScore));
        }
    }
}
