/*
 * Drives a chat bubble that always exists and shows only the newest message from the channels the
 * chat dialog marks as visible. Showing the bubble hides the main chat and stores that choice in
 * the user config, and the expand button reverses both. OnRefresh replays the whole message
 * history through SetPivot. Each accepted message clears the text list before adding itself, so
 * only the last visible one stays. Filtering and formatting are left to the chat dialog's dynamic
 * instance.
 */
using UnityEngine;
using Game.UI.UICommon;
using App.Tiles;
using Models;
using Localization;

namespace Game.UI
{
    public class DlgChatBubble : DlgBase<DlgChatBubble, DlgChatBubbleBehaviour>, IDlgChatBubbleDynamic, IDlgDynamic
    {
        private float m_lastTime; //上一条消息的显示时间
        private bool m_bNeedReset;
        public override string fileName { get { return StringTable.CachedString2389(); } }
        public override int layer { get { return 1; } }

        /// <summary>
        /// 需要一直存在的
        /// </summary>
        public override bool Persist
        {
            get { return true; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// UI关联事件
        /// </summary>
        public override void RegisterEvent()
        {
            this.getBehaviour().m_Button_Max.RegisterClickEventHandler(_BtnExpandChannel);
        }

        public void SetOffsetY(int offsetY)
        {
            SetVisible(IsVisible());
        }

        public override void SetVisible(bool bVisible)
        {
            // The bubble and the main chat are never shown together: showing the bubble hides
            // DlgChatMain, and the config flag follows the bubble's visibility either way.
            base.SetVisible(bVisible);
            if (bVisible)
            {
                DlgChatMain.singleton.SetVisible(false);
                UserConfig.Instance.IsSetChatBubble = true;
            }
            else
            {
                UserConfig.Instance.IsSetChatBubble = false;
            } 
        }

        protected override void OnShow()
        {
            // Modes strictly between 1000 and 1013 hide the behaviour. Mode 1005 hides it, while
            // modes 1000 and 1013 show it. Only the behaviour is hidden here, not the dialog
            // itself.
            if (1000 < DlgDynamicBase<DlgChatBubbleDynamic, IDlgChatBubbleDynamic>.Instance.CurrentMode 
                && DlgDynamicBase<DlgChatBubbleDynamic, IDlgChatBubbleDynamic>.Instance.CurrentMode < 1013)
            {
                getBehaviour().SetVisible(false);
                return;
            }
            getBehaviour().SetVisible(true);
        }

        protected override void OnRefresh()
        {
            // Prepared guards every method that touches the behaviour, so calls made before the
            // widgets are ready do nothing.
            if (!Prepared)
            {
                return;
            }
            getBehaviour().m_TextList_Chat.Clear();
            foreach (ChatMessage record in ChatManager.GetInstance().GetMessages())
            {
                // The channel is checked here and again inside SetPivot, and the record's Channel
                // is cast to the channel enum.
                if (DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.IsChannelVisible((Usage)record.Channel))
                {
                    SetPivot(record);
                }
            }
        }

        public override void Update()
        {
            if (!IsVisible())
            {
                return;
            }

            // 淡出
            if (m_bNeedReset)
            {
                return;
            }
        }

        public void SetPivot(ChatMessage record)
        {
            if (!Prepared)
            {
                return;
            }

            if (DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.IsChannelVisible((Usage)record.Channel))
            {
                string text = DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.FormatMessage(record);
                OnChatRecord(text);
            }
        }

        private void OnChatRecord(string text)
        {
            if (!Prepared)
            {
                return;
            }
            // 更新显示的聊天内容
            getBehaviour().m_TextList_Chat.SetVisible(true);
            getBehaviour().m_Sprite_BG.SetVisible(true);
            getBehaviour().m_TextList_Chat.Clear();
            getBehaviour().m_TextList_Chat.Add(text);
            getBehaviour().m_TextList_Chat.GotoFirstLine();


            // 开始淡出, 重置显示时间
            m_lastTime = Time.time;
            // Marks the bubble as showing content. _OnChatReset sets this back after it hides the
            // text and the background.
            m_bNeedReset = false;
        }

        private void _OnChatReset()
        {
            if (!Prepared)
            {
                return;
            }
            getBehaviour().m_TextList_Chat.SetVisible(false);
            getBehaviour().m_Sprite_BG.SetVisible(false);
            m_bNeedReset = true;
        }

        private bool _BtnExpandChannel(IXUIButton btn)
        {
            SetVisible(false);
            DlgChatMain.singleton.SetVisible(true);
            return true;
        }

        private bool _HyperLinkTextClick(IXUITextList list)
        {
            DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.SetVisible(true);
            return true;
        }
    }
}
