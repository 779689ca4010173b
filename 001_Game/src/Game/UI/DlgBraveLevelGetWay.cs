/*
 * Lists the ways to gain power; closes on its close button.
 */
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgBraveLevelGetWay : DlgBase<DlgBraveLevelGetWay, DlgBraveLevelGetWayBehaviour>
    {
        public override string fileName
        {
            get { return "DlgBraveLevelGetWay.UI"; }
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
        }

        public bool OnClickClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
