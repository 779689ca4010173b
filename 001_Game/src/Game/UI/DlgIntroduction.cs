/*
 * Shows a dialog whose Ok and Cancel buttons each send a statistics event before acting: agreeing
 * hides the dialog, while declining leaves it open and appends an IntroductionPage state to the
 * network manager's state machine.
 */
using System.Runtime.CompilerServices;
using Cross;
using Flags;
using Gameplay;
using Game.UI.UICommon;
using K;
using Localization;
using UnityEngine;

namespace Game.UI
{
    public class DlgIntroduction : DlgBase<DlgIntroduction, DlgIntroductionBehaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.CachedString2627();
            }
        }

        public override int layer
        {
            get
            {
                return -8;
            }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            // The buttons do nothing until RegisterEvent has run; both handlers return true.
            base.GetBehaviour().m_Button_Ok.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnClickAgree));
            base.GetBehaviour().m_Button_Cancel.RegisterClickEventHandler(new Game.UI.UICommon.ButtonClickEventHandler(this.OnClickReject));
        }

        private bool OnClickAgree(Game.UI.UICommon.IXUIButton btn)
        {
            GrailNetwork.GetNetworkClient().SendStatistics(StringTable.CachedString2628());
            base.SetVisible(false);
            return true;
        }

        private bool OnClickReject(Game.UI.UICommon.IXUIButton btn)
        {
            GrailNetwork.GetNetworkClient().SendStatistics(StringTable.CachedString2629());
            // Nothing here calls SetVisible, so declining leaves the dialog showing and any change
            // of screen comes through the appended state.
            IntroductionPage state = new IntroductionPage();
            NetworkManager.Instance().GetStateMachine().AppendState(state);
            return true;
        }
    }
}
