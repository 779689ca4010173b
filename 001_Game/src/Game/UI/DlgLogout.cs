/*
 * The leave-the-game prompt in three uses: the player's exit (OK quits, No closes), and two
 * notices with a single OK that quits: a device with too little memory, and the server's stop
 * notice (ServerConfig.m_ServerStopNotice).
 */
using UnityEngine;
using Game.Data;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgLogout : DlgBase<DlgLogout, DlgLogoutBehaviour>
    {
        private bool m_bConfirm = false;
        private string m_strNotice = null;

        public override string fileName { get { return "DlgLogout.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnQuitClick);
            uiBehaviour.m_Button_Ok1.RegisterClickEventHandler(OnQuitClick);
            uiBehaviour.m_Button_No.RegisterClickEventHandler(OnNoClick);
        }

        protected override void OnShow()
        {
            uiBehaviour.m_Button_Ok.SetVisible(m_bConfirm);
            uiBehaviour.m_Button_No.SetVisible(m_bConfirm);
            uiBehaviour.m_Button_Ok1.SetVisible(!m_bConfirm);
            if (null != m_strNotice)
            {
                uiBehaviour.m_Label_Tip.SetText(m_strNotice);
            }
        }

        public void ShowSystemExit()
        {
            Open(true, null);
        }

        public void ShowMemForb()
        {
            Open(false, null);
        }

        public void ShowServerStopNotice()
        {
            Open(false, ServerConfig.Instance.m_ServerStopNotice.m_strNotice);
        }

        private void Open(bool bConfirm, string strNotice)
        {
            m_bConfirm = bConfirm;
            m_strNotice = strNotice;
            SetVisible(true);
        }

        private bool OnQuitClick(IXUIButton button)
        {
            Application.Quit();
            return true;
        }

        private bool OnNoClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
