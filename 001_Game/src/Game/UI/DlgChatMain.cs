/*
 * Shows the chat log and input box, filtered by the channel visibility that DlgChatDynamic
 * reports, and trades places with the compact bubble view. ShowDpad is a two-step toggle: the
 * first call opens the panel or its m_Group_Test input group, and a later call with typed text
 * sends it. The flag m_needShowChatBubbleDlg carries that request across a show, because OnShow
 * applies it to m_Group_Test and then clears it. m_sceneId, stored by SetSceneId, decides in
 * OnShow whether the behaviour itself is shown.
 */
namespace Game.UI
{
    using App.Tiles;
    using Game.UI.UICommon;
    using Localization;
    using Models;
    using UnityEngine;

    public class DlgChatMain : DlgBase<DlgChatMain, DlgChatMainBehaviour>
    {
        /// <summary>
        /// Set by ShowDpad and consumed once by OnShow. It stays true if ShowDpad returns early
        /// because the dialog is not prepared.
        /// </summary>
        private bool m_needShowChatBubbleDlg;
        private int m_sceneId;

        public void ShowDpad()
        {
            // Set before any early return, so a hidden dialog opened here shows its input group on
            // its next OnShow.
            this.m_needShowChatBubbleDlg = true;
            if (!base.IsVisible())
            {
                base.SetVisible(true);
                DlgDynamicBase<DlgChatBubbleDynamic, IDlgChatBubbleDynamic>.Instance.SetVisible(false);
                return;
            }
            if (!base.Prepared)
            {
                return;
            }
            if (!base.GetBehaviour().m_Group_Test.IsVisible())
            {
                base.GetBehaviour().m_Group_Test.SetVisible(true);
            }
            else if (base.GetBehaviour().m_Input.GetText() != StringTable.ResourceString8())
            {
                this.ExecSend(null);
            }
        }

        public void AppendChatMessage(ChatMessage message)
        {
            if (base.Prepared)
            {
                // The message's Channel is cast to the channel Usage, and messages from hidden
                // channels are dropped.
                if (DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.IsChannelVisible((Usage) message.Channel))
                {
                    string chatContent = DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.FormatMessage(message);
                    base.GetBehaviour().m_TextList_Chat.Add(chatContent);
                }
            }
        }

        protected override void OnRefresh()
        {
            if (!base.Prepared)
            {
                return;
            }
            // Rebuilds the list from scratch with every stored message, so a change to channel
            // visibility takes effect here.
            base.GetBehaviour().m_TextList_Chat.Clear();
            foreach (ChatMessage message in ChatManager.GetInstance().GetMessages())
            {
                if (DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.IsChannelVisible((Usage) message.Channel))
                {
                    this.AppendChatMessage(message);
                }
            }
        }

        private bool ExecClickBubble(IXUIButton button)
        {
            base.SetVisible(false);
            DlgDynamicBase<DlgChatBubbleDynamic, IDlgChatBubbleDynamic>.Instance.SetVisible(true);
            return true;
        }

        private bool ExecClickChatList(IXUITextList list)
        {
            // Clicking a line in the log opens the full chat view by the same path as tapping the
            // background.
            this.ExecClose(null);
            return true;
        }

        private bool ExecClose(IXUISprite sprite)
        {
            DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.SetVisible(true);
            return true;
        }

        private bool ExecSend(IXUIButton button)
        {
            string text = base.GetBehaviour().m_Input.GetText();
            // Sends the raw input on channel 1. This method does not check the text; only the
            // ShowDpad path does.
            ChatManager.GetInstance().SendChatMessage(1, text);
            // Resets the input to the same value that ShowDpad compares against, so a repeat press
            // does not send again.
            base.GetBehaviour().m_Input.SetText(StringTable.ResourceString8());
            // The sent text is also echoed locally, both as system info and as bulletin fly text.
            DlgFlyText.singleton.ShowSystemInfo(text);
            DlgFlyText.singleton.ShowBulletin(text);
            return true;
        }

        public override void Init()
        {
        }

        protected override void OnShow()
        {
            this.Refresh();
            if (base.GetBehaviour().m_Group_Test != null)
            {
                base.GetBehaviour().m_Group_Test.SetVisible(this.m_needShowChatBubbleDlg);
            }
            this.m_needShowChatBubbleDlg = false;
            // The range is exclusive: scene id 1005 hides the behaviour, while 1000 and 1013 leave
            // it shown.
            if ((1000 < this.m_sceneId) && (this.m_sceneId < 1013))
            {
                base.GetBehaviour().SetVisible(false);
            }
            else
            {
                base.GetBehaviour().SetVisible(true);
            }
        }

        public override void RegisterEvent()
        {
            base.GetBehaviour().m_Sprite_BG.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.ExecClose));
            base.GetBehaviour().m_Button_Min.RegisterClickEventHandler(new ButtonClickEventHandler(this.ExecClickBubble));
            base.GetBehaviour().m_Send.RegisterClickEventHandler(new ButtonClickEventHandler(this.ExecSend));
            base.GetBehaviour().m_TextList_Chat.RegisterClickEventHandler(new TextListClickEventHandler(this.ExecClickChatList));
        }

        public void SetSceneId(int sceneId)
        {
            this.m_sceneId = sceneId;
            // Reapplies the current visibility through the override, so a visible panel hides the
            // bubble view again.
            this.SetVisible(base.IsVisible());
        }

        public override void SetVisible(bool visible)
        {
            base.SetVisible(visible);
            // Only showing affects the bubble view. Hiding leaves it as it is, which is why
            // ExecClickBubble turns it on itself.
            if (visible)
            {
                DlgDynamicBase<DlgChatBubbleDynamic, IDlgChatBubbleDynamic>.Instance.SetVisible(false);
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

        public override string fileName
        {
            get
            {
                return StringTable.CachedString2392();
            }
        }
    }
}
