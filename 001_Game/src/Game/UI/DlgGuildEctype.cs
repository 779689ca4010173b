// The guild dungeon dialog that DlgGuildMain opens: showing it asks the server for the guild dungeon info;
// its close button hides it; the enter button enters the guild stage, the team button forms its team.
using client.protocol;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgGuildEctype : DlgBase<DlgGuildEctype, DlgGuildEctypeBehaviour>
    {
        public override string fileName { get { return "DlgGuildEctype.UI"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_Button_Ok2.RegisterClickEventHandler(OnEnterClick);
            uiBehaviour.m_Button_No2.RegisterClickEventHandler(OnTeamClick);
        }

        // The entries left today, as the server's guild dungeon info gives them.
        public byte EnterNum { get; private set; }

        public void ShowEnterNum(byte num)
        {
            EnterNum = num;
            if (IsVisible())
            {
                uiBehaviour.m_Label_Tip.SetText(num.ToString());
            }
        }

        private bool OnEnterClick(IXUIButton button)
        {
            if (RoleGuild.Instance.SendReqForEnterGuildEctype())
            {
                SetVisible(false);
            }
            return true;
        }

        private bool OnTeamClick(IXUIButton button)
        {
            RoleGuild.Instance.GuildEctypeTeam();
            SetVisible(false);
            return true;
        }

        protected override void OnShow()
        {
            base.OnShow();
            Client.Instance.Network.Send(new PtcC2GReq_GuildEctypeInfo());
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
