/*
 * Loads the DlgFriendMessageBox.UI layout and binds its send and no-send buttons to handlers that
 * return true and do nothing else. Init and Reset are empty.
 */
using UnityEngine;

namespace Game.UI
{
    public class DlgFriendMessageBox : DlgBase<DlgFriendMessageBox, DlgFriendMessageBoxBehaviour>
    {
        public string nOpenId = string.Empty;

        public override string fileName
        {
            get
            {
                return "DlgFriendMessageBox.UI";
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
            uiBehaviour.m_Button_Send.RegisterClickEventHandler(OnClickButtonSend);
            uiBehaviour.m_Button_NoSend.RegisterClickEventHandler(OnClickButtonNoSend);
        }

        public bool OnClickButtonSend(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            return true;
        }

        public bool OnClickButtonNoSend(Game.UI.UICommon.IXUIButton iXUIButton)
        {
            return true;
        }
    }
}
