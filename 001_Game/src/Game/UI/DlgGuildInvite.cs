// The guild invite dialog opened from the friend list: shows the chosen player's name; OK sends the guild
// invite through the guild service, close hides it.
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgGuildInvite : DlgBase<DlgGuildInvite, DlgGuildInviteBehaviour>
    {
        public override string fileName { get { return "DlgGuildInvite.UI"; } }

        private string m_PlayerName = string.Empty;

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnOkClick);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        public void SetInviteGuildPlayerName(string name)
        {
            m_PlayerName = name ?? string.Empty;
            if (Prepared)
                uiBehaviour.m_Label_Name.SetText(m_PlayerName);
        }

        protected override void OnShow()
        {
            base.OnShow();
            uiBehaviour.m_Label_Name.SetText(m_PlayerName);
        }

        private bool OnOkClick(IXUIButton button)
        {
            if (m_PlayerName.Length > 0)
                App.Tiles.GuildBattleManager.Instance().InviteJoinGuild(m_PlayerName);
            SetVisible(false);
            return true;
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
