// The guild member information dialog that Guild hides after a member change.
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgGuildMemberInformation : DlgBase<DlgGuildMemberInformation, DlgGuildMemberInformationBehaviour>
    {
        public override string fileName { get { return "DlgGuildMemberInformation.UI"; } }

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
