// The guild fire dialog that RoleGuild opens and refreshes; its close button hides it.
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgGuildFire : DlgBase<DlgGuildFire, DlgGuildFireBehaviour>
    {
        public override string fileName { get { return "DlgGuildFire.UI"; } }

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
