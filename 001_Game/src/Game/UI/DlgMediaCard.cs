/*
 * Runs the promotional card dialog. RegisterEvent wires the change button to OnSubmit and the
 * close button to OnClose. OnSubmit reads the typed code and checks its UTF-8 byte length, then
 * either sends a check request to the server or shows a length warning. OnMsgServerCheckMediaCard
 * handles the server's reply: it clears the input, shows the message chosen by the result code,
 * and closes the dialog on success.
 */
using System;
using System.Text;
using client.protocol;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgMediaCard : DlgBase<DlgMediaCard, DlgMediaCardBehaviour>
    {
        public override String fileName
        {
            get { return "DlgMediaCard.UI"; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Change.RegisterClickEventHandler(OnSubmit);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClose);
        }

        public bool OnClose(IXUIButton iButton)
        {
            this.SetVisible(false);

            return true;
        }

        /// <summary>
        /// Counts UTF-8 bytes rather than characters, so a code must have at least 1 and fewer than
        /// MaxMediaCardLength bytes. With a limit of 20, a 19-byte code passes and a 20-byte code
        /// fails; each non-ASCII character uses two or more bytes. A null string makes GetBytes
        /// throw.
        /// </summary>
        public bool CheckInput(String str)
        {
            Byte[] bytes = Encoding.UTF8.GetBytes(str);

            int len = bytes.Length;

            if(len==0 || len>=GameConfig.Instance.MaxMediaCardLength )
            {
                return false;
            }

            return true;
        }

        public bool OnSubmit(IXUIButton iButton)
        {
            String str = uiBehaviour.m_Input_Other.GetText();

            if(CheckInput(str))
            {
                this.SendReqForMediaCard(str);
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("MediaCard_Invalid_Length"));
            }
            return true;
        }

        private void SendReqForMediaCard(String str)
        {
            PtcC2GReq_CheckCard msg = new PtcC2GReq_CheckCard();
            
            // The code is sent as the same UTF-8 bytes that CheckInput measured.
            msg.m_strCardNum.replace(Encoding.UTF8.GetBytes(str));

            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerCheckMediaCard(PtcG2CRes_CheckCard msg)
        {
            // The input box is cleared only when the dialog's widgets are prepared, but the result
            // message is shown either way.
            if (Prepared)
            {
                uiBehaviour.m_Input_Other.SetText("");
            }

            // Result 0 is the only code that closes the dialog. Each other listed code just picks
            // a localized message key, and an unlisted code shows nothing and leaves the dialog
            // open.
            if (msg.m_wResult == 0)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("MediaCard_Success"));
                this.SetVisible(false);
            }
            if (msg.m_wResult == 1)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("MediaCard_Failed"));
            }
            if (msg.m_wResult == 360)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("MediaCard_USED"));
            }
            if (msg.m_wResult == 361)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("MediaCard_NOT_EXIST"));
            }
            if (msg.m_wResult == 362)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("MediaCard_NOT_SAME_TYPE"));
            }
        }
    }
}
