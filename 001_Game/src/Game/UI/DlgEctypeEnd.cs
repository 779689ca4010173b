/*
 * Failure screen with three buttons. Close just hides it. The power button leaves the tower and
 * arena dialogs and opens the brave-level dialog. The girl button swaps the hint text and then
 * hides itself.
 */
using Game.Common;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgEctypeEnd : DlgBase<DlgEctypeEnd, DlgEctypeEndBehaviour>
    {
        #region override
        public override string fileName
        {
            get { return "DlgEctypeEnd.UI"; }
        }
        /// <summary>
        /// Sets the man hint and shows the girl button. Because a click hides that button, the swap
        /// to the girl hint happens at most once per Init.
        /// </summary>
        public override void Init()
        {
            uiBehaviour.m_Button_Girl.SetVisible(true);
            uiBehaviour.m_Label_Text1.SetText(LocalString.Instance.Get("LocalName_Ectype_FailMainCityTipMan"));
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonCloseClick);
            uiBehaviour.m_Button_Power.RegisterClickEventHandler(OnButtonPowerClick);
            uiBehaviour.m_Button_Girl.RegisterClickEventHandler(OnButtonPowerGirlClick);
        }

        bool OnButtonCloseClick(IXUIButton uiButton)
        {
            SetVisible(false);

            return true;
        }

        /// <summary>
        /// The tower dialog is hidden only when it is visible. The arena dialog is closed
        /// unconditionally before the brave-level dialog opens.
        /// </summary>
        bool OnButtonPowerClick(IXUIButton uiButton)
        {
            if (DlgEndlessTower.singleton.IsVisible())
            {
                DlgEndlessTower.singleton.SetVisible(false);
            }
            DlgArena.singleton.CloseDlg();
            DlgBraveLevel.singleton.SetVisible(true);
            SetVisible(false);

            return true;
        }

        bool OnButtonPowerGirlClick(IXUIButton uiButton)
        {
            uiBehaviour.m_Button_Girl.SetVisible(false);
            uiBehaviour.m_Label_Text1.SetText(LocalString.Instance.Get("LocalName_Ectype_FailMainCityTipGirl"));

            return true;
        }

        #endregion
    }
}
