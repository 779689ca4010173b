// The guild wage dialog that RoleGuild opens; its close button hides it.
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgGuildWage : DlgBase<DlgGuildWage, DlgGuildWageBehaviour>
    {
        public override string fileName { get { return "DlgGuildWage.UI"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
