/*
 * Registers handlers for the add-friend, view-player and close buttons of a confirmation box. The
 * close handler hides the dialog with SetVisible(false). Every handler returns true.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Logic;

namespace Game.UI
{
    public class DlgFriendConfirmBox : DlgBase<DlgFriendConfirmBox, DlgFriendConfirmBoxBehaviour>
    {
        public override string fileName
        {
            get { return "DlgFriendConfirmBox.UI"; }
        }
        public override void Init()
        {
        }
        public override void Reset()
        {
        }
        /// <summary>
        /// The button fields come from the behaviour panel, so that panel must be initialised
        /// before this registration runs.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_AddFriend.RegisterClickEventHandler(OnButtonAddFriend);
            uiBehaviour.m_Button_SeePlayer.RegisterClickEventHandler(OnButtonSeePlayer);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
        }
        public bool OnButtonAddFriend(IXUIButton iXUIButton)
        {
            return true;
        }
        public bool OnButtonSeePlayer(IXUIButton iXUIButton)
        {
            return true;
        }
        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }
    }
}
