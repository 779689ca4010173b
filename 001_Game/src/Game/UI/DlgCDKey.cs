/*
 * Lets the player type a gift code and send it to the server. Closing only hides the dialog.
 */
using Game.UI.UICommon;
using UnityEngine;
using Localization;
using Gameplay;

namespace Game.UI
{
    public class DlgCDKey : DlgBase<DlgCDKey, DlgCDKeyBehaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.CachedString2363();
            }
        }


        //点击事件-----------------------------------------------------------------------
        public override void RegisterEvent()
        {
            //关闭CDKey对话框
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(CloseBtn);
            //获取CDKey
            GetBehaviour().m_Button_OK.RegisterClickEventHandler(OnGetCDKeyLoginAwardBtn);
        }

        //关闭CDKey对话框
        private bool CloseBtn(IXUIButton button)
        {
            SetVisible(false);

            return true;
        }

        //获取CDKey
        private bool OnGetCDKeyLoginAwardBtn(IXUIButton button)
        {
            // Sends the input box's current text through the network client as typed. The dialog
            // stays open after sending, and only Close hides it.
            GrailNetwork.GetNetworkClient().SendCdKey(GetBehaviour().m_Input_CDKey.GetText());
            return true;
        }

    }
}
