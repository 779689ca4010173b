/*
 * Phone chat bubble showing the single latest chat message whose channel DlgChatDynamic allows.
 * Messages enter through SetPivot, which checks the channel, fetches display text from GetChatText
 * and hands it to ShowBubble. ShowBubble clears the list before adding, so only one entry is ever
 * kept. Showing this dialog hides DlgChatMain, and tapping the bubble text opens the chat dialog.
 * On show, the behaviour is hidden while DlgChatBubbleDynamic.CurrentMode is inside an ID range.
 */
using UnityEngine;
using App.Tiles;
using Localization;
using Models;
using Game;
using Game.UI;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgChatBubblePhone : DlgBase<DlgChatBubblePhone, DlgChatBubblePhoneBehaviour>, IDlgChatBubbleDynamic, IDlgDynamic
    {
        public override string fileName
        {
            get
            {
                return StringTable.GetString2390();
            }
        }

        public override int layer
        {
            get
            {
                return 1;
            }
        }

        public override bool Persist
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// ShowBubble sets _showTime to the current game time and clears _isUpdate. StopCurrent
        /// sets _isUpdate to true.
        /// </summary>
        float _showTime = 0.0f;
        bool _isUpdate = false;

        /// <summary>
        /// Set by SetOffsetY, which DlgChatBubbleDynamic.SetMode calls.
        /// </summary>
        int _targetID;

        public override void Init()
        {
        }

        public override void Reset()
        {

        }
     
        public override void RegisterEvent()
        {
            // A tap anywhere on the bubble text goes to OnChatTextClick, which opens the chat
            // dialog.
            this.uiBehaviour.m_TextList_Chat.RegisterClickEventHandler(new TextListClickEventHandler(OnChatTextClick));
        }

        public void SetOffsetY(int targetID)
        {
            this._targetID = targetID;
            // Passes the current visibility back through SetVisible so the show path runs again
            // with the new target ID stored.
            SetVisible(IsVisible());
        }

        public override void SetVisible(bool bVisible)
        {
            base.SetVisible(bVisible);
            // Runs after the base call, and only when showing, so the bubble and DlgChatMain are
            // never both made visible through this path.
            if (bVisible)
            {
                DlgBase<DlgChatMain, DlgChatMainBehaviour>.singleton.SetVisible(false);
            }
        }

        protected override void OnShow()
        {
            // Both bounds are exclusive: CurrentMode 1005 hides the behaviour, while 1000 or 1013
            // shows it.
            if (1000 < DlgDynamicBase<DlgChatBubbleDynamic, IDlgChatBubbleDynamic>.singleton.CurrentMode &&
                DlgDynamicBase<DlgChatBubbleDynamic, IDlgChatBubbleDynamic>.singleton.CurrentMode < 1013)
            {
                this.uiBehaviour.SetVisible(false);
            }
            else
            {
                this.uiBehaviour.SetVisible(true);
            }
            return ;
        }

        protected override void RefreshList()
        {
            // Prepared guards every widget access, because the list may not exist yet.
            if (Prepared == false)
            {
                return;
            }

            this.uiBehaviour.m_TextList_Chat.Clear();

            // Each allowed record overwrites the previous one, since ShowBubble clears first.
            // Records A allowed, B blocked, C allowed leave only C shown. SetPivot repeats the
            // channel check.
            foreach (ChatMessage record in ChatManager.GetInstance().GetAllChatRecords())
            {
                if (DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.singleton.IsTargetAllow((Usage)(int)record.channel))
                {
                    SetPivot(record);
                }
            }
        }

        public override void Update()
        {
            if (IsVisible() == false)
            {
                return;
            }

            // Update does nothing further unless StopCurrent has set _isUpdate since the last
            // ShowBubble.
            if (this._isUpdate == false)
            {
                return;
            }
        }

        public void SetPivot(ChatMessage chatRecord)
        {
            if (Prepared == false)
            {
                return;
            }
            // Messages from disallowed channels are dropped silently, and the current bubble
            // stays.
            if (DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.singleton.IsTargetAllow((Usage)(int)chatRecord.channel))
            {
                string content = DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.singleton.GetChatText(chatRecord);
                this.ShowBubble(content);
            }
        }

        void ShowBubble(string text)
        {
            if (Prepared == false)
            {
                return;
            }
            this.uiBehaviour.m_TextList_Chat.Clear();
            this.uiBehaviour.m_TextList_Chat.Add(text);
            // Scrolls back to the top so a long message starts at its first line.
            this.uiBehaviour.m_TextList_Chat.GotoFirstLine();
            this._showTime = UnityEngine.Time.time;
            this._isUpdate = false;
        }

        void StopCurrent()
        {
            if (Prepared == false)
            {
                return;
            }
            this._isUpdate = true;
        }

        bool OnButton(IXUIButton button)
        {
            return true;
        }

        bool OnChatTextClick(IXUITextList list)
        {
            // Returning true reports the click as handled to the text list.
            DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.singleton.SetVisible(true);
            return true;
        }
	}
}
