/*
 * Forwards chat bubble calls to either the PC or the phone bubble dialog. ResolveDynamicInterface
 * chooses by its bLogin flag, while Refresh chooses by UIFactory.IsPcMode, so the two choices come
 * from different sources. SetMode keeps the target ID that CurrentMode exposes and passes it on to
 * the resolved behaviour.
 */
using UnityEngine;
using Core;
using Platform;
using App.Tiles;
using Game.UI;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgChatBubbleDynamic : DlgDynamicBase<DlgChatBubbleDynamic, IDlgChatBubbleDynamic>
    {
        /// <summary>
        /// Read back through CurrentMode, which the phone bubble's OnShow checks against an ID
        /// range.
        /// </summary>
        int _targetID;

        public int CurrentMode
        {
            get
            {
                return this._targetID;
            }
        }

        public void HandleEntry(ChatMessage message)
        {
            base.GetBehaviour.SetPivot(message);
        }

        protected override IDlgChatBubbleDynamic ResolveDynamicInterface(bool bLogin)
        {
            if (bLogin)
            {
                // bLogin true selects the PC bubble dialog; false selects the phone one.
                return DlgBase<DlgChatBubble, DlgChatBubbleBehaviour>.singleton;
            }
            return DlgBase<DlgChatBubblePhone, DlgChatBubblePhoneBehaviour>.singleton;
        }

        public void Refresh()
        {
            if (ServiceLocator<UIFactory>.Get().IsPcMode())
            {
                DlgBase<DlgChatBubble, DlgChatBubbleBehaviour>.singleton.Refresh();
            }
            else
            {
                DlgBase<DlgChatBubblePhone, DlgChatBubblePhoneBehaviour>.singleton.Refresh();
            }
        }

        public void SetMode(int targetID)
        {
            // Stored before forwarding, so anything the forwarded call does that reads CurrentMode
            // already sees the new ID.
            this._targetID = targetID;
            base.GetBehaviour.SetOffsetY(targetID);
        }
    }
}
