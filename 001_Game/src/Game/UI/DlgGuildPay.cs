// The guild pay dialog that Guild opens; its close button hides it.
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgGuildPay : DlgBase<DlgGuildPay, DlgGuildPayBehaviour>
    {
        public override string fileName { get { return "DlgGuildPay.UI"; } }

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
