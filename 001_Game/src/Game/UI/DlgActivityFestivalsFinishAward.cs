/*
 * Award notice at the end of a festival gate. The award button or any mouse press (UIManager)
 * closes it.
 */
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgActivityFestivalsFinishAward : DlgBase<DlgActivityFestivalsFinishAward, DlgActivityFestivalsFinishAwardBehaviour>
    {
        public override string fileName { get { return "dlgactivityfestivalsfinishaward.ui"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Award.RegisterClickEventHandler(OnClickButtonAward);
        }

        public void ProcessMousePress()
        {
            if (!IsVisible() || !Prepared)
            {
                return;
            }
            SetVisible(false);
        }

        private bool OnClickButtonAward(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
