// The endless tower random-transfer dialog that a rush-tower reply of type 0 opens.
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgEndlessTowerRandomTransfer : DlgBase<DlgEndlessTowerRandomTransfer, DlgEndlessTowerRandomTransferBehaviour>
    {
        public override string fileName { get { return "DlgEndlessTowerRandomTransfer.UI"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseClick);
        }

        public void ShowRandTransfer()
        {
            SetVisible(true);
        }

        private bool OnCloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
