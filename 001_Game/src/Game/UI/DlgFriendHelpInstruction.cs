/*
 * Shows a static help page for the friend dialog. It is opened from DlgFriendHelp's instruction
 * button, and both its close and OK buttons just hide it.
 */
using UnityEngine;
using Game.UI.UICommon;
using Localization;

namespace Game.UI
{
    public class DlgFriendHelpInstruction : DlgBase<DlgFriendHelpInstruction, DlgFriendHelpInstructionBehaviour>
    {
        public override string fileName
        {
            get { return StringTable.CachedString2460(); }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Both buttons have the same effect; the page holds no state to save.
        /// </summary>
        public override void RegisterEvent()
        {
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(OnClickCloseBtn);
            GetBehaviour().m_Button_OK.RegisterClickEventHandler(OnClickOkBtn);
        }

        bool OnClickCloseBtn(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        bool OnClickOkBtn(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }
    }
}
