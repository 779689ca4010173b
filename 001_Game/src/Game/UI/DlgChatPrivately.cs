/*
 * Runs a private chat window for a single partner set by ChatWithPlayer. The window shows whisper
 * history filtered to that partner, sends typed text over the whisper channel and offers
 * emoticons, an item show button and an add-friend button. m_strInputText mirrors the input box so
 * that emoticons can be appended and typed text survives refreshes. Sending has a one-second
 * cooldown, friend requests use GameConfig.FriendCD, and players for whom IsHate is true cannot be
 * messaged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Game.Logic;
using Game.Logic.NewBieGuide;
using Game.UI.UICommon;
using UnityEngine;
using GInspect;
namespace Game.UI
{
      
    public class DlgChatPrivately : DlgBase<DlgChatPrivately, DlgChatPrivatelyBehaviour>
    {
        /// <summary>
        /// Current partner; every filter and request in this dialog uses it, so it must be set
        /// before Refresh runs.
        /// </summary>
        private uint m_FriendPlayerId;
        private string m_FriendName;
        /// <summary>
        /// Time of the last send that passed the cooldown, compared by CheckOperation.
        /// </summary>
        private float m_fTimeLastSendMsg = 0;
        /// <summary>
        /// Shadow copy of the input box text, kept even while the window is not Prepared.
        /// </summary>
        private string m_strInputText;
        /// <summary>
        /// Time of the last friend request, used only by OnAddFriend.
        /// </summary>
        private float m_fLastSendTime=0f;
        public uint ChatPlayerId
        {
            get
            {
                return m_FriendPlayerId;
            }
        }

        /// <summary>
        /// Name of the layout resource this dialog loads.
        /// </summary>
        public override string fileName
        {
            get
            {
                return "DlgChatPrivately.UI";
            }
        }

        public override void SetVisible(bool bV)
        {
            base.SetVisible(bV);
        }

        public override void Init()
        {
            // Starts with the emoticon list hidden; OnButtonExpressClick toggles it afterwards.
            uiBehaviour.m_List_Emotion.SetVisible(false);
        }

        public override void Reset()
        {
        }

        private bool OnInputChange(IXUIInput uiInput)
        {
            // Keeps the shadow copy in step with typing, so AddInput appends to what the user
            // actually sees.
            m_strInputText = uiInput.GetText();
            return true;
        }
        public void AddInput(string strText)
        {
            string strCurText = m_strInputText + strText;
            // Rejects text that reaches 128 UTF-8 bytes or exceeds 64 characters; e.g. 42
            // three-byte characters (126 bytes) pass, but 43 (129 bytes) are refused. A refused
            // append leaves the old text unchanged.
            if (Encoding.UTF8.GetBytes(strCurText).Length >= 128 || strCurText.Length > 64)//聊天输入限制字符64个
            {
                //系统提示输入长度超出
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_LengthLimit"));
                return;
            }
            m_strInputText = strCurText;
            // Without a prepared view the text is only stored; RefreshChat later writes it into
            // the input box.
            if (this.Prepared)
            {
                uiBehaviour.m_Input_Other.SetText(m_strInputText);
            }
            
        }
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonBackClick);
            uiBehaviour.m_Send.RegisterClickEventHandler(OnButtonSendClick);
            uiBehaviour.m_Input_Other.RegisterInputOnChange(OnInputChange);
            uiBehaviour.m_TextList_Info.RegisterUrlClickEventHandler(UrlManager.singleton.OnUrlClickEventHandler);
            uiBehaviour.m_Expression.RegisterClickEventHandler(OnButtonExpressClick);
            uiBehaviour.m_List_Emotion.RegisterListOnClickEventHandler(OnListEmotionClick);
            uiBehaviour.m_Show.RegisterClickEventHandler(OnButtonShowClick);
            uiBehaviour.m_Button_AddFriend.RegisterClickEventHandler(OnAddFriend);
        }

        public bool OnAddFriend(IXUIButton iXUIButton)
        {
            // Clicks within FriendCD seconds of the last request are ignored silently, and the
            // click still returns true.
            if (Time.time - m_fLastSendTime > GameConfig.Instance.FriendCD)
            {
                RoleRelation.Instance.SendReqAddFriend(m_FriendPlayerId);
                m_fLastSendTime = Time.time;
            }
            return true;
        }

        private bool OnButtonShowClick(IXUIButton iXUIButton)
        {
            DlgItemSelect.singleton.ShowDisp();
            return true;
        }

        private bool OnButtonExpressClick(IXUIButton iXUIButton)
        {
            uiBehaviour.m_List_Emotion.SetVisible(!uiBehaviour.m_List_Emotion.IsVisible());
            return true;
        }

        

        private bool OnListEmotionClick(IXUIListItem uiListItem)
        {
            // Uses the first sprite's name; items without sprites insert nothing, but the list
            // still closes.
            if (uiListItem.Sprites.Count > 0)
            {
                string spriteName = uiListItem.Sprites[0].spriteName;
                string strEmotion = UrlManager.singleton.GenerateEmotion(spriteName);
                // Goes through AddInput, so emoticon markup counts toward the length limit.
                AddInput(strEmotion);
            }
            uiBehaviour.m_List_Emotion.SetVisible(false);
            return true;
        }

        private bool CheckOperation()
        {
            // E.g. last send at 10.0 and a click at 10.6 gives 0.6, so the send is refused with a
            // tip.
            if (Time.time - this.m_fTimeLastSendMsg < 1.0f)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_ChatTimeLimit"));
                return false;
            }
            return true;
        }

        private bool OnButtonSendClick(IXUIButton uiButton)
        {
            if(this.CheckOperation() == false)
            {
                return false;
            }
            // Stamped before the block and empty-text checks, so a refused or empty send also
            // starts the cooldown.
            m_fTimeLastSendMsg = Time.time;

            if (!RoleRelation.Instance.IsHate(m_FriendPlayerId))
            {
                string strText = uiBehaviour.m_Input_Other.GetText();
                // Empty text sends nothing, but the box is still cleared.
                if (strText.Length > 0)
                {
                    Game.Logic.Chat.Instance.SendMsgUserChat((byte)client.protocol.EChatChannel.ECHATCHANNEL_WHISPER, strText, m_FriendPlayerId, m_FriendName);
                }
                uiBehaviour.m_Input_Other.SetText("");
            }
            else
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton
                    .AddSystemInfo(string.Format(LocalString.Instance.Get("DlgChat_PlayerInMyHate")));
            }
            // Cleared on both branches so the next refresh does not restore the old text.
            m_strInputText = "";
            return true;
        }

        private bool OnButtonBackClick(IXUIButton uiButton)
        {
            this.SetVisible(false);
            return true;
        }

        protected override void RefreshImplement()
        {
            this.RefreshChat();
        }

        private void RefreshChat()
        {
            // Without prepared widgets there is nothing to fill; the stored partner and input text
            // are used once the view is ready.
            if (!this.Prepared)
            {
                return;
            }
            uiBehaviour.m_Label_Title.SetText(string.Format(LocalString.Instance.Get("ChatPrivate_Tilte"),m_FriendName));
            // Rebuilds the list from the start so that repeated refreshes do not duplicate lines;
            // AddChat applies the channel and partner filter to each entry.
            uiBehaviour.m_TextList_Info.Clear();

            List<Logic.ChatData> chatDatas = Chat.Instance.GetFriendChatHistory(m_FriendPlayerId);
            if (chatDatas != null)
            {
                foreach (ChatData chatData in chatDatas)
                {
                    AddChat(chatData);
                }
            }

            uiBehaviour.m_TextList_Info.GotoLastLine();
            uiBehaviour.m_Input_Other.SetVisible(true);

            uiBehaviour.m_Input_Other.SetText(m_strInputText);
            // Reads back what the widget actually holds after SetText, so the shadow copy matches
            // the box.
            m_strInputText = uiBehaviour.m_Input_Other.GetText();


            // The button stays visible unless the partner is a friend and IsHate is false for
            // them.
            if (RoleRelation.Instance.IsFriend(m_FriendPlayerId) == true &&
                RoleRelation.Instance.IsHate(m_FriendPlayerId) == false)
            {
                uiBehaviour.m_Button_AddFriend.SetVisible(false);
            }
            else
            {
                uiBehaviour.m_Button_AddFriend.SetVisible(true);
            }
        }
        public void AddChat(ChatData chatData)
        {
            // Being public, it can also be called for a single message; each call scrolls to the
            // last line.
            if (!this.Prepared || chatData == null)
            {
                return;
            }
            if (chatData.m_eChannel != client.protocol.EChatChannel.ECHATCHANNEL_WHISPER)
            {
                return;
            }
            string text = "";
            text = Chat.Instance.ParseChatData(chatData);

            // Keeps only messages sent by the partner or addressed to them.
            if (chatData.m_uiCharID == m_FriendPlayerId || chatData.m_uiTargetID == m_FriendPlayerId)
            {
                uiBehaviour.m_TextList_Info.Add(text);
                uiBehaviour.m_TextList_Info.GotoLastLine();
            }
        }

        public void ChatWithPlayer(UInt32 unOnlyId, string strUrlText)
        {
            m_FriendPlayerId = unOnlyId;
            m_FriendName = strUrlText;
            // Runs before the window is shown, for the partner id just set.
            Game.Logic.Chat.Instance.DeleteChatInfo(m_FriendPlayerId);
            this.SetVisible(true);
            // Refresh comes after the id and name are set, because RefreshChat reads both for the
            // title, history and button state.
            this.Refresh();
        }
       
    }
}
