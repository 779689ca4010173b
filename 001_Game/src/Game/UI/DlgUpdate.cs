/*
 * Shows the DlgUpdateMethod dialog. On open the tip label gets the NoMemory text from
 * TextResources, and the continue button, wired in RegisterEvent, hands control back to
 * NetworkManager through ContinueUpdate.
 */
using System;
using UnityEngine;
using Game.UI.UICommon;
namespace Game.UI
{
    public class DlgUpdate : DlgBase<DlgUpdate, DlgUpdateBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "DlgUpdateMethod";
            }
        }
        // No back-key or always-on-top handling reads these two (DlgBase and UIManager have no such step).
        public bool CanCloseByBackKey()
        {
            return false;
        }
        public bool IsAlwaysOnTop()
        {
            return true;
        }
        /// <summary>
        /// Init and Reset are overridden with empty bodies and do not call the base versions.
        /// </summary>
        public override void Init()
        {
        }
        public override void Reset()
        {
        }
        public override void RegisterEvent()
        {
            this.GetUIBehaviour().m_Button_Continue.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnContinueClick));
        }
        public bool OnContinueClick(IXUIButton button)
        {
            Flags.NetworkManager.GetInstance().ContinueUpdate();
            return true;
        }
        public bool OnQuitClick(IXUIButton button)
        {
            Application.Quit();
            return true;
        }
        protected override void OnOpen()
        {
            this.GetUIBehaviour().m_Label_Tip.SetText(global::App.Configuration.TextResources.GetInstance().GetText("NoMemory"));
        }
    }
}
