/*
 * Equipment upgrade hints of the brave level; the get-way button opens the ways to gain power.
 */
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgBraveLevelEquipUp : DlgBase<DlgBraveLevelEquipUp, DlgBraveLevelEquipUpBehaviour>
    {
        public override string fileName
        {
            get { return "DlgBraveLevelEquipUp.UI"; }
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_ButtonGetWay.RegisterClickEventHandler(OnClickGetWay);
        }

        public bool OnClickGetWay(IXUIButton button)
        {
            DlgBraveLevelGetWay.singleton.SetVisible(true);
            return true;
        }

        public bool OnClickClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
