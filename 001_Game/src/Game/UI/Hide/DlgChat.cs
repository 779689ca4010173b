/*
 * Drives a chat panel that lists chat history, filters it by channel and sends player input to the
 * chat service. A set of visible channels, the current send channel, the whisper receiver and the
 * pending input text are shared by all the handlers. OnShow builds the panel in a fixed order:
 * checkboxes from the channel set, the open-whisper list, the history, and then the popup and
 * input boxes. SetChannel formats and appends each message that passes the filters. OnClick_Send
 * and TrySetMessageStyle send text only after CheckChatCondition's cooldown and channel checks
 * pass.
 */
using System.Collections.Generic;
using System.Text;
using Platform;
using Gameplay;
using Models;
using Localization;
using App.Tiles;
using App.Configuration;
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI.Hide
{
    /// <summary>
    /// UI handlers and public methods share the fields below and the ChatManager singleton, and
    /// re-derive the widgets from these fields rather than from earlier widget state.
    /// </summary>
    public class DlgChat : DlgBase<DlgChat, DlgChatBehaviour>, IDlgChatDynamic, IDlgDynamic
    {
        // 非固定参数
        private bool g_bPrivateChat = false;
        /// <summary>
        /// Holds the channels whose messages SetChannel shows. Each Add and Remove in this class
        /// uses one of seven Usage values, so the set never holds any other value. Repeating an Add
        /// leaves a HashSet unchanged.
        /// </summary>
        private HashSet<Usage> g_hsChannelMask = new HashSet<Usage>();
        /// <summary>
        /// The channel OnClick_Send uses. Usage.Third selects the private input box and whisper
        /// sending, and any other value uses the shared input box.
        /// </summary>
        private Usage g_CurMajorChannelType = Usage.First;
        /// <summary>
        /// The whisper target's name. An empty value makes popup index 4 open the social friend tab
        /// instead of switching to private chat.
        /// </summary>
        private string g_strReceiver = "";
        /// <summary>
        /// Text being composed. The input-change handlers, SetMessage and SetChatChannel all read
        /// and write it, so it survives a switch between the two input boxes.
        /// </summary>
        private string g_strContext = "";
        /// <summary>
        /// The Time.time value of the last accepted send. CheckChatCondition measures its
        /// one-second cooldown from this value.
        /// </summary>
        private float g_fSendTime = 0.0f;

        // DlgDynamic接口实现
        public override string fileName { get { return "Chat/DlgChat"; } }
        public override bool Persist { get { return true; } }
        public override int layer { get { return 0; } }

        public DlgChat()
            : base()
        {
            // Every channel the class handles starts out visible, so OnShow checks each channel
            // checkbox the first time it runs.
            g_hsChannelMask.Add(Usage.Third);
            g_hsChannelMask.Add(Usage.First);
            g_hsChannelMask.Add(Usage.ThirdAlias);
            g_hsChannelMask.Add(Usage.Second);
            g_hsChannelMask.Add(Usage.SecondAlias);
            g_hsChannelMask.Add(Usage.FirstAlias);
            g_hsChannelMask.Add(Usage.Fourth);
            g_hsChannelMask.Add(Usage.FirstAlias);
        }

        public override void Init()
        {
            //聊天室
            base.GetBehaviour().m_Label_PlayerName.SetText(StringDefine.None);
            // The order of these AddItem calls fixes popup indexes 0 to 4. OnSelect_PopChoseChat
            // and SetChatChannel both map those indexes to channels, so reordering the items means
            // changing both switches.
            base.GetBehaviour().m_PopupList.Clear();
            base.GetBehaviour().m_PopupList.AddItem(global::Flags.NetworkManager.GetInstance().A(StringDefine.ChatNear));
            base.GetBehaviour().m_PopupList.AddItem(global::Flags.NetworkManager.GetInstance().A(StringDefine.ChatWorld));
            base.GetBehaviour().m_PopupList.AddItem(global::Flags.NetworkManager.GetInstance().A(StringDefine.ChatBang));
            base.GetBehaviour().m_PopupList.AddItem(global::Flags.NetworkManager.GetInstance().A(StringDefine.ChatTeam));
            base.GetBehaviour().m_PopupList.AddItem(global::Flags.NetworkManager.GetInstance().A(StringDefine.ChatFriend));
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            //聊天室
            base.GetBehaviour().m_World.RegisterOnCheckEventHandler(OnChecked_World);
            // Each channel checkbox adds its channel to the visible set or removes it, then
            // rebuilds the history.
            base.GetBehaviour().m_Map.RegisterOnCheckEventHandler(OnChecked_Near);
            base.GetBehaviour().m_Team.RegisterOnCheckEventHandler(OnChecked_Team);
            base.GetBehaviour().m_Private_chat.RegisterOnCheckEventHandler(OnChecked_Private);
            base.GetBehaviour().m_System.RegisterOnCheckEventHandler(OnChecked_System);
            base.GetBehaviour().m_News.RegisterOnCheckEventHandler(OnChecked_News);
            base.GetBehaviour().m_Guild.RegisterOnCheckEventHandler(OnChecked_Guild);
            base.GetBehaviour().m_Button_CloseAll.RegisterClickEventHandler(OnClick_Button_CloseAll);
            base.GetBehaviour().m_Send.RegisterClickEventHandler(OnClick_Send);
            base.GetBehaviour().m_PopupList.RegisterPopupListSelectEventHandler(OnSelect_PopChoseChat);
            // Change and submit on both input boxes feed the same handler, so the field always
            // holds the text of whichever box was edited last.
            base.GetBehaviour().m_Input_Other.RegisterInputOnChange(OnValueChange_Input);
            base.GetBehaviour().m_Input_Other.RegisterInputOnSubmit(OnValueChange_Input);
            base.GetBehaviour().m_Input_Private.RegisterInputOnChange(OnValueChange_Input);
            base.GetBehaviour().m_Input_Private.RegisterInputOnSubmit(OnValueChange_Input);
            // Link clicks in the history go straight to the shared LinkFormatter service, not to a
            // handler in this class.
            base.GetBehaviour().m_TextList_Info.RegisterUrlClickEventHandler(global::Core.ServiceLocator<LinkFormatter>.Instance().OnUrlClicked);
            base.GetBehaviour().m_Expression.RegisterClickEventHandler(OnClick_Button_EmotionShow);
            base.GetBehaviour().m_Coordinate.RegisterClickEventHandler(OnClick_Button_MapPos);
            base.GetBehaviour().m_List_Emotion.RegisterListOnClickEventHandler(OnClick_List_Emotion);
            base.GetBehaviour().m_Equipment.RegisterClickEventHandler(OnClick_Button_Character);

            base.GetBehaviour().m_Button_Team.RegisterClickEventHandler(OnClick_Button_Team);
            base.GetBehaviour().m_Button_Quick.RegisterClickEventHandler(OnClick_Button_Quick);
            base.GetBehaviour().m_Button_Pet.RegisterClickEventHandler(OnClick_Button_Pet);

            base.GetBehaviour().m_List_FriendMessage.RegisterListOnSelectEventHandler(OnClick_SelectFriendList);
            base.GetBehaviour().m_Button_Private.RegisterClickEventHandler(OnClick_Button_Private);
        }

        protected override void OnHide()
        {
            // Closes the emotion picker so it is not left open the next time the panel is shown.
            base.GetBehaviour().m_List_Emotion.SetVisible(false);

            Refresh();
        }

        protected override void OnShow()
        {
            // Every rebuild below touches behaviour widgets, so nothing runs until Prepared is
            // true.
            if (false == Prepared)
            {
                return;
            }

            base.GetBehaviour().m_News.bChecked = true;
            // Sets each checkbox from the visible-channel set so the toggles match the filter kept
            // across hides. m_News ends up following Usage.Fourth.
            base.GetBehaviour().m_Private_chat.bChecked = TrySetStyle(Usage.Third);
            base.GetBehaviour().m_Map.bChecked = TrySetStyle(Usage.First);
            base.GetBehaviour().m_System.bChecked = TrySetStyle(Usage.ThirdAlias);
            base.GetBehaviour().m_Guild.bChecked = TrySetStyle(Usage.FirstAlias);
            base.GetBehaviour().m_Team.bChecked = TrySetStyle(Usage.Second);
            base.GetBehaviour().m_World.bChecked = TrySetStyle(Usage.SecondAlias);
            base.GetBehaviour().m_News.bChecked = TrySetStyle(Usage.Fourth);

            // This runs before Reload_ChatInfo because in private mode the history is read from
            // the selected friend item. It can also clear private mode when no whispers are open.
            Refresh_FriendMessageList();
            Reload_ChatInfo();
            SetChatChannel();
        }

        //插入聊天记录
        public void SetChannel(ChatMessage message)
        {
            // Returns early when the panel is not prepared or the message is null, so callers may
            // pass history entries without checking them.
            if (false == Prepared || null == message)
            {
                return;
            }

            // 是否需要显示
            if (false == TrySetStyle((Usage)message.channel))
            {
                return;
            }

            // In private mode only whispers are shown, and only those sent by the local player or
            // by the selected friend. Example: friend "A" is selected and a whisper arrives from
            // "B". The message is not added, and the private button appears with the label "B" so
            // the player can open that conversation.
            if (g_bPrivateChat)
            {
                if ((Usage)message.channel != Usage.Third)
                {
                    return;
                }
                Game.UI.UICommon.IXUIListItem lst_item = base.GetBehaviour().m_List_FriendMessage.GetSelectedItem();
                string friend = string.Empty;
                if (lst_item != null)
                {
                    Game.UI.UICommon.IXUILabel label_name = lst_item.GetUIObject("Label_Name") as Game.UI.UICommon.IXUILabel;
                    if (label_name != null)
                        friend = label_name.GetText();
                }
                // The local player's own whispers always pass this check, whichever friend is
                // selected.
                if (message.roleID != global::Flags.GameContext.GetInstance().f() && message.roleName != friend)
                {
                    base.GetBehaviour().m_Button_Private.SetVisible(true);
                    base.GetBehaviour().m_Label_Private.SetText(message.roleName);
                    return;
                }
            }

            string strFormatText = string.Empty;

            // The visible-set check above already limits the channel to seven values, and each of
            // them has a case. Every shown message is formatted by GetChannelName and followed by
            // an empty line as a separator.
            switch ((Usage)message.channel)
            {
                case Usage.Third:
                    strFormatText = GetChannelName(message);
                    base.GetBehaviour().m_TextList_Info.Add(strFormatText);
                    base.GetBehaviour().m_TextList_Info.AddLine("");
                    break;
                case Usage.First:
                    strFormatText = GetChannelName(message);
                    base.GetBehaviour().m_TextList_Info.Add(strFormatText);
                    base.GetBehaviour().m_TextList_Info.AddLine("");
                    break;
                case Usage.ThirdAlias:
                    strFormatText = GetChannelName(message);
                    base.GetBehaviour().m_TextList_Info.Add(strFormatText);
                    base.GetBehaviour().m_TextList_Info.AddLine("");
                    break;
                case Usage.FirstAlias:
                    strFormatText = GetChannelName(message);
                    base.GetBehaviour().m_TextList_Info.Add(strFormatText);
                    base.GetBehaviour().m_TextList_Info.AddLine("");
                    break;
                case Usage.Second:
                    strFormatText = GetChannelName(message);
                    base.GetBehaviour().m_TextList_Info.Add(strFormatText);
                    base.GetBehaviour().m_TextList_Info.AddLine("");
                    break;
                case Usage.SecondAlias:
                    strFormatText = GetChannelName(message);
                    base.GetBehaviour().m_TextList_Info.Add(strFormatText);
                    base.GetBehaviour().m_TextList_Info.AddLine("");
                    break;
                case Usage.Fourth:
                    strFormatText = GetChannelName(message);
                    base.GetBehaviour().m_TextList_Info.Add(strFormatText);
                    base.GetBehaviour().m_TextList_Info.AddLine("");
                    break;
            }
        }

        /// <summary>
        /// Returns whether the channel is in the visible set. It changes no style or state.
        /// </summary>
        public bool TrySetStyle(Usage channel)
        {
            bool bIn = g_hsChannelMask.Contains(channel);
            return bIn;
        }

        /// <summary>
        /// Appends text to the pending input, for example a coordinate or emotion link. The result
        /// is limited to under 128 UTF-8 bytes and at most 64 characters. Example: 43 CJK
        /// characters are 129 bytes at three bytes each, so they are refused even though 43 is
        /// below 64. 65 ASCII characters are refused by the length limit. When refused, a notice is
        /// shown and the pending text stays unchanged.
        /// </summary>
        public void SetMessage(string text)
        {
            string strText = g_strContext + text;
            int byteSize = UTF8Encoding.UTF8.GetBytes(strText).Length;
            if (byteSize >= 128 || strText.Length > 64)
            {
                DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringDefine.ChatInputBihuimeitemanchangbudanongtianzhijiada));
                return;
            }

            g_strContext = strText;
            // When the panel is not prepared the text is only stored. SetChatChannel writes it
            // into the visible box later.
            if (Prepared)
            {
                // The text goes into the box that matches the current channel, so it lands where
                // OnClick_Send will read it.
                if (Usage.Third == g_CurMajorChannelType)
                {
                    base.GetBehaviour().m_Input_Private.SetText(g_strContext);
                }
                else
                {
                    base.GetBehaviour().m_Input_Other.SetText(g_strContext);
                }
            }
        }

        /// <summary>
        /// Sends str on the given channel without touching the input boxes. It records the send
        /// time, so the cooldown is shared with OnClick_Send.
        /// </summary>
        public bool TrySetMessageStyle(string str, Usage channel)
        {
            bool bReturn = CheckChatCondition(channel);
            if (bReturn == false)
            {
                return false;
            }
            // Whispers need a receiver, which this path does not carry, so Usage.Third is refused
            // here. The condition check runs first, so its notice can still appear for a refused
            // whisper.
            if (channel == Usage.Third)
            {
                return false;
            }
            g_fSendTime = Time.time;
            ChatManager.Instance().SendChatMessage((byte)channel, str);
            return true;
        }

        /// <summary>
        /// Opens a whisper with the named player. If ChatManager refuses to add the open whisper,
        /// no state changes at all. Otherwise the method only sets private mode, the channel and
        /// the receiver, and shows the chat dynamic dialog. Refresh_FriendMessageList,
        /// Reload_ChatInfo and SetChatChannel turn this state into widgets.
        /// </summary>
        public void AppendMessage(string url)
        {
            if (false == ChatManager.Instance().TryAddOpenWhisper(url))
            {
                return;
            }

            g_bPrivateChat = true;
            g_CurMajorChannelType = Usage.Third;
            g_strReceiver = url;
            DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.SetVisible(true);
        }

        public void OnChannelSelected(Usage eChannel)
        {

        }

        /// <summary>
        /// Rebuilds the friend list from ChatManager's open whispers and chooses which list is
        /// visible. With no open whispers, private mode is forced off.
        /// </summary>
        private void Refresh_FriendMessageList()
        {
            if (false == Prepared)
            {
                return;
            }

            base.GetBehaviour().m_List_FriendMessage.Clear();
            List<string> friends = ChatManager.Instance().GetOpenWhispers();
            if (friends.Count <= 0)
                g_bPrivateChat = false;
            // The channel-type group and the friend group are shown in turn, never both at once.
            base.GetBehaviour().m_ChatTypes.SetVisible(!g_bPrivateChat);
            base.GetBehaviour().m_Group_FriendMessage.SetVisible(g_bPrivateChat);
            if (!g_bPrivateChat)
                base.GetBehaviour().m_Button_Private.SetVisible(false);

            for (int index = 0; index < friends.Count; index++)
            {
                Game.UI.UICommon.IXUIListItem item = base.GetBehaviour().m_List_FriendMessage.AddListItem();
                if (item == null)
                {
                    continue;
                }
                else
                {
                    item.SetText("Label_Name", friends[index]);
                }
            }

            // Index 0 is selected by default. The loop then selects and checks the item whose name
            // equals the receiver, and unchecks every other item. Example: whispers ["A","B"] with
            // receiver "B" select index 1. If no name matches, index 0 stays selected with no item
            // checked.
            if (base.GetBehaviour().m_List_FriendMessage.Count > 0)
            {
                //默认选中第一个好友
                base.GetBehaviour().m_List_FriendMessage.SetSelectedIndex(0);

                for (int index = 0; index < base.GetBehaviour().m_List_FriendMessage.Count; index++)
                {
                    Game.UI.UICommon.IXUIListItem item = base.GetBehaviour().m_List_FriendMessage.GetItemByIndex(index);
                    if (item == null)
                    {
                        continue;
                    }
                    else
                    {
                        Game.UI.UICommon.IXUICheckBox cb = item.GetUIObject("Check_Selected") as Game.UI.UICommon.IXUICheckBox;
                        Game.UI.UICommon.IXUILabel label_name = item.GetUIObject("Label_Name") as Game.UI.UICommon.IXUILabel;
                        if (label_name != null && label_name.GetText() == g_strReceiver)
                        {
                            base.GetBehaviour().m_List_FriendMessage.SetSelectedIndex(index);
                            if (cb != null)
                                cb.bChecked = true;
                        }
                        else
                        {
                            if (cb != null)
                                cb.bChecked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the history and replays stored messages through SetChannel, so the current
        /// filters are applied again. Call it after any change to the visible set, the mode or the
        /// selected friend.
        /// </summary>
        private void Reload_ChatInfo()
        {
            if (false == Prepared)
            {
                return;
            }
            base.GetBehaviour().m_TextList_Info.Clear();

            // 加载聊天信息
            if (g_bPrivateChat == false)
            {
                List<ChatMessage> recentMsgList = ChatManager.Instance().GetMessages();
                for (int index = 0; index < recentMsgList.Count; ++index)
                {
                    ChatMessage Message = recentMsgList[index];
                    SetChannel(Message);
                }
            }
            else 
            {
                Game.UI.UICommon.IXUIListItem lst_item = base.GetBehaviour().m_List_FriendMessage.GetSelectedItem();
                if (lst_item != null) 
                {
                    Game.UI.UICommon.IXUILabel label_name = lst_item.GetUIObject("Label_Name") as Game.UI.UICommon.IXUILabel;
                    if (label_name != null) 
                    {
                        List<ChatMessage> infos = ChatManager.Instance().FindMessageGroup(label_name.GetText());
                        if (null != infos)
                        {
                            foreach(ChatMessage item in infos)
                            {
                                SetChannel(item);
                            }
                        }
                    }
                }
            }
            // Scrolls to the newest line after the rebuild.
            base.GetBehaviour().m_TextList_Info.GotoLastLine();
        }

        // 设置当前聊天频道
        private void SetChatChannel()
        {
            if (false == Prepared)
            {
                return;
            }
            // Keeps the popup in step with the current channel, using the index mapping from Init.
            // Usage.ThirdAlias and Usage.Fourth have no popup entry, so the selection is left as
            // it was.
            switch (g_CurMajorChannelType)
            {
                case Usage.SecondAlias:
                    base.GetBehaviour().m_PopupList.SelectedIndex = 0;
                    break;
                case Usage.First:
                    base.GetBehaviour().m_PopupList.SelectedIndex = 1;
                    break;
                case Usage.FirstAlias:
                    base.GetBehaviour().m_PopupList.SelectedIndex = 2;
                    break;
                case Usage.Second:
                    base.GetBehaviour().m_PopupList.SelectedIndex = 3;
                    break;
                case Usage.Third:
                    base.GetBehaviour().m_PopupList.SelectedIndex = 4;
                    break;
                case Usage.ThirdAlias:
                    break;
                case Usage.Fourth:
                    break;
            }
            // In private mode the private box and the receiver label are shown. Pending text is
            // restored only when a receiver exists. Reading the text back keeps the field equal to
            // what the box actually holds.
            if (g_CurMajorChannelType.Equals(Usage.Third))
            {
                if (g_strReceiver.Length > 0)
                {
                    base.GetBehaviour().m_Input_Private.SetText(g_strContext);
                    g_strContext = base.GetBehaviour().m_Input_Private.GetText();
                }
                base.GetBehaviour().m_Label_PlayerName.SetText(g_strReceiver);
                base.GetBehaviour().m_Input_Private.SetVisible(true);
                base.GetBehaviour().m_Input_Other.SetVisible(false);
            }
            else
            {
                // On the other channels the receiver label is cleared, and the shared box shows
                // the pending text, which is then read back the same way.
                base.GetBehaviour().m_Label_PlayerName.SetText(StringDefine.None);
                base.GetBehaviour().m_Input_Private.SetVisible(false);
                base.GetBehaviour().m_Input_Other.SetVisible(true);
                base.GetBehaviour().m_Input_Other.SetText(g_strContext);
                g_strContext = base.GetBehaviour().m_Input_Other.GetText();
            }
        }

        /// <summary>
        /// Maps the popup index to a channel, using the reverse of SetChatChannel's mapping. Index
        /// 5 changes nothing.
        /// </summary>
        private bool OnSelect_PopChoseChat(short idx)
        {
            bool bLastPrivate = g_bPrivateChat;
            switch (idx)
            {
                case 0:
                    g_bPrivateChat = false;
                    g_CurMajorChannelType = Usage.SecondAlias;
                    break;
                case 1:
                    g_bPrivateChat = false;
                    g_CurMajorChannelType = Usage.First;
                    break;
                case 2:  //帮会聊天
                    g_bPrivateChat = false;
                    g_CurMajorChannelType = Usage.FirstAlias;
                    break;
                case 3: //队伍聊天
                    g_bPrivateChat = false;
                    g_CurMajorChannelType = Usage.Second;
                    break;
                case 4: //个人聊天
                    // Without a receiver, the social friend tab opens so the player can pick
                    // someone. The channel and mode stay unchanged, and SetChatChannel below sets
                    // the popup back to the current channel.
                    if (g_strReceiver.Length == 0)
                    {
                        DlgFunctionSocial.singleton.SetTab(DlgFunctionSocial.enumDlgType.Friend);
                        DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Social);
                    }
                    else
                    {
                        g_CurMajorChannelType = Usage.Third;
                        g_bPrivateChat = true;
                    }
                    break;
                case 5:
                    break;
            }
            SetChatChannel();
            // The lists are rebuilt only when the mode flips. Example: switching from index 0 to
            // index 4 with receiver "A" turns private mode on, so the friend list and the whisper
            // history are loaded. Switching between indexes 0 and 3 only updates the inputs.
            if (bLastPrivate != g_bPrivateChat)
            {
                Refresh_FriendMessageList();
                Reload_ChatInfo();
            }
            return true;
        }

        // 聊天频道开关处理
        private bool OnChecked_World(Game.UI.UICommon.IXUICheckBox ck)
        {
            if (ck.bChecked)
            {
                g_hsChannelMask.Add(Usage.SecondAlias);
            }
            else
            {
                g_hsChannelMask.Remove(Usage.SecondAlias);
            }
            Reload_ChatInfo();
            return true;
        }

        private bool OnChecked_Near(Game.UI.UICommon.IXUICheckBox ck)
        {
            if (ck.bChecked)
            {
                g_hsChannelMask.Add(Usage.First);
            }
            else
            {
                g_hsChannelMask.Remove(Usage.First);
            }
            Reload_ChatInfo();
            return true;
        }

        private bool OnChecked_Team(Game.UI.UICommon.IXUICheckBox ck)
        {
            if (ck.bChecked)
            {
                g_hsChannelMask.Add(Usage.Second);
            }
            else
            {
                g_hsChannelMask.Remove(Usage.Second);
            }
            Reload_ChatInfo();
            return true;
        }

        private bool OnChecked_Private(Game.UI.UICommon.IXUICheckBox ck)
        {
            if (ck.bChecked)
            {
                g_hsChannelMask.Add(Usage.Third);
            }
            else
            {
                g_hsChannelMask.Remove(Usage.Third);
            }
            Reload_ChatInfo();
            return true;
        }

        private bool OnChecked_System(Game.UI.UICommon.IXUICheckBox ck)
        {
            if (ck.bChecked)
            {
                g_hsChannelMask.Add(Usage.ThirdAlias);
            }
            else
            {
                g_hsChannelMask.Remove(Usage.ThirdAlias);
            }
            Reload_ChatInfo();
            return true;
        }

        /// <summary>
        /// This checkbox changes nothing and reloads nothing, so Usage.Fourth cannot be hidden from
        /// the UI.
        /// </summary>
        private bool OnChecked_News(Game.UI.UICommon.IXUICheckBox ck)
        {
            return true;
        }

        private bool OnChecked_Guild(Game.UI.UICommon.IXUICheckBox ck)
        {
            if (ck.bChecked)
            {
                g_hsChannelMask.Add(Usage.FirstAlias);
            }
            else
            {
                g_hsChannelMask.Remove(Usage.FirstAlias);
            }
            Reload_ChatInfo();
            return true;
        }

        /// <summary>
        /// In private mode this closes the selected whisper. The receiver becomes the first
        /// remaining open whisper. If none remain, the channel reverts to Usage.SecondAlias and the
        /// receiver keeps the closed name. In public mode it hides this panel and the quick-chat
        /// panel.
        /// </summary>
        private bool OnClick_Button_CloseAll(Game.UI.UICommon.IXUIButton btn)
        {
            if (g_bPrivateChat)
            {
                Game.UI.UICommon.IXUIListItem lst_item = base.GetBehaviour().m_List_FriendMessage.GetSelectedItem();
                if (lst_item != null)
                {
                    Game.UI.UICommon.IXUILabel label_name = lst_item.GetUIObject("Label_Name") as Game.UI.UICommon.IXUILabel;
                    if (label_name != null)
                    {
                        ChatManager.Instance().RemoveOpenWhisper(label_name.GetText());
                        g_strReceiver = label_name.GetText();
                    }
                }
                // Reads the open-whisper list after the removal, so the closed name cannot be
                // picked again here.
                if (ChatManager.Instance().GetOpenWhispers().Count > 0)
                {
                    g_strReceiver = ChatManager.Instance().GetOpenWhispers()[0];
                }
                else
                    g_CurMajorChannelType = Usage.SecondAlias;
                
                Refresh();
            }
            else 
            {
                SetVisible(false);
                DlgChatQuick.singleton.SetVisible(false);
            }
            return true;
        }

        /// <summary>
        /// Shows one notice and returns false at the first failed check, tested in this order: a
        /// one-second cooldown for all channels, then three channel-specific conditions. Example: a
        /// send at 10.2 and another attempt at 11.0 differ by 0.8 s, so the second is refused.
        /// </summary>
        private bool CheckChatCondition(Usage channel)
        {
            if (Time.time - g_fSendTime < 1f)
            {
                DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.wT()));
                return false;
            }
            // Usage.SecondAlias is refused while the game context's H() value is below 15.
            if (channel == Usage.SecondAlias && global::Flags.GameContext.GetInstance().H() < 15)
            {
                DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.wt()));
                return false;
            }
            // Usage.FirstAlias needs a nonzero own guild id.
            if (channel == Usage.FirstAlias && GuildBattleManager.Instance().GetOwnGuildId() == 0u)
            {
                DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.wU()));
                return false;
            }
            // Usage.Second needs TeamService.A().a() to be true.
            if (channel == Usage.Second && !TeamService.A().a())
            {
                DlgFlyText.singleton.AddSystemInfo(TextLocalizer.GetInstance().GetText(StringTable.wu()));
                return false;
            }
            return true;
        }

        private bool OnClick_Send(Game.UI.UICommon.IXUIButton btn)
        {
            bool bReturn = CheckChatCondition(g_CurMajorChannelType);
            if (bReturn == false)
            {
                return false;
            }

            // The time is recorded once the checks pass, even when the box is empty and nothing is
            // sent, so an empty send still restarts the cooldown.
            g_fSendTime = Time.time;   //更新上次发送时刻
            // Whispers go through SendChatPacket with the receiver. Every other channel uses
            // SendChatMessage, which takes no receiver.
            if (g_CurMajorChannelType.Equals(Usage.Third))
            {
                string strContext = base.GetBehaviour().m_Input_Private.GetText();
                if (strContext.Length > 0)
                {
                    ChatManager.Instance().SendChatPacket((byte)g_CurMajorChannelType, strContext, g_strReceiver);
                }
                base.GetBehaviour().m_Input_Private.SetText(StringDefine.Empty);
            }
            else
            {
                string strText = base.GetBehaviour().m_Input_Other.GetText();
                if (strText.Length > 0)
                {
                    ChatManager.Instance().SendChatMessage((byte)g_CurMajorChannelType, strText);
                }
                base.GetBehaviour().m_Input_Other.SetText(StringDefine.Empty);
            }
            // The pending text is cleared along with the boxes, and SetChatChannel then refreshes
            // the visible input from the cleared state.
            g_strContext = StringDefine.Empty;
            SetChatChannel();
            return true;
        }

        private bool OnClick_Button_EmotionShow(Game.UI.UICommon.IXUIButton btn)
        {
            base.GetBehaviour().m_List_Emotion.SetVisible(!base.GetBehaviour().m_List_Emotion.IsVisible());
            return true;
        }

        private bool OnClick_Button_Character(Game.UI.UICommon.IXUIButton btn)
        {
            DlgFunctionRole.singleton.SetSelectedType(DlgFunctionRole.enumDlgType.Attribute);
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Role);
            return true;
        }

        //获取超链
        private bool OnClick_Button_MapPos(Game.UI.UICommon.IXUIButton btn)
        {
            // Does nothing when the current map id has no map info. Otherwise a coordinate link is
            // built from the map name and the x and z components of the game context's L(), and
            // appended through SetMessage's length limits.
            MapInfo mapInfo = MapInfoManager.Instance().GetMapInfo(global::Session.GameContext.Instance().GetMapId());
            if (mapInfo == null)
            {
                return true;
            }
            EntityBase player = global::Flags.GameContext.GetInstance();
            string s = global::Core.ServiceLocator<LinkFormatter>.Instance().GetCoordinate(mapInfo.GetMapName(), player.L().x, player.L().z);
            SetMessage(s);
            return true;
        }

        private bool OnClick_List_Emotion(Game.UI.UICommon.IXUIListItem item)
        {
            // Only the first sprite's name of the clicked item is turned into an emotion string.
            // The picker closes whether or not anything was appended.
            if (item.Sprites.Count > 0)
            {
                string strName = item.Sprites[0].spriteName;
                string str2Send = global::Core.ServiceLocator<LinkFormatter>.Instance().GetEmotionString(strName);
                SetMessage(str2Send);
            }
            base.GetBehaviour().m_List_Emotion.SetVisible(false);
            return true;
        }

        private bool OnValueChange_Input(Game.UI.UICommon.IXUIInput ip)
        {
            // Whichever box fired the event overwrites the shared pending text.
            g_strContext = ip.GetText();
            return true;
        }

        private bool OnClick_Button_Quick(Game.UI.UICommon.IXUIButton btn)
        {
            DlgChatQuick.singleton.SetVisible(!DlgChatQuick.singleton.IsVisible());
            return true;
        }

        private bool OnClick_Button_Team(Game.UI.UICommon.IXUIButton btn)
        {
            // The team link goes into the chat dynamic dialog's SetMessage, not into this panel's
            // input.
            string s = global::Core.ServiceLocator<LinkFormatter>.Instance().GetTeamInfo(global::Flags.GameContext.GetInstance().f());
            DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.SetMessage(s);
            return true;
        }

        private bool OnClick_Button_Pet(Game.UI.UICommon.IXUIButton btn)
        {
            DlgPetSelect.singleton.ShowWithType(DlgPetSelect.OpenType.Chat);
            return true;
        }

        private bool OnClick_SelectFriendList(Game.UI.UICommon.IXUIListItem item)
        {

            // A null item is treated as handled, and the receiver and the history are left
            // unchanged.
            if (item == null)
            {
                return true;
            }

            Game.UI.UICommon.IXUILabel label_name = item.GetUIObject("Label_Name") as Game.UI.UICommon.IXUILabel;
            if (label_name != null)
            {
                g_strReceiver = label_name.GetText();
            }
            // Checks only the checkbox whose Index equals the clicked item's, so exactly one
            // friend appears selected. The history is then reloaded for that friend.
            for (int index = 0; index < base.GetBehaviour().m_List_FriendMessage.Count; index++)
            {
                Game.UI.UICommon.IXUIListItem child = base.GetBehaviour().m_List_FriendMessage.GetItemByIndex(index);
                if (child != null)
                {
                    Game.UI.UICommon.IXUICheckBox cb = child.GetUIObject("Check_Selected") as Game.UI.UICommon.IXUICheckBox;
                    if (cb != null)
                        cb.bChecked = child.Index == item.Index;
                }
            }
            Reload_ChatInfo();
            base.GetBehaviour().m_Label_PlayerName.SetText(g_strReceiver);
            return true;
        }

        private bool OnClick_Button_Private(Game.UI.UICommon.IXUIButton btn)
        {
            // Opens a whisper with the name SetChannel last placed on the private label, then
            // hides the button until another unselected sender's whisper arrives.
            AppendMessage(base.GetBehaviour().m_Label_Private.GetText());
            base.GetBehaviour().m_Button_Private.SetVisible(false);
            return true;
        }

        //消息显示处理
        public string GetChannelName(ChatMessage message)
        {
            string formatText = StringDefine.Empty;
            string strPlayerName = global::Core.ServiceLocator<LinkFormatter>.Instance().GetPlayerName(message.roleID, message.roleName, false);
            switch ((Usage)message.channel)
            {
                // 收到悄悄话信息
                case Usage.Third:
                    // The local player's own whispers use the outgoing template and all others use
                    // the incoming one. Both are filled with the same sender link.
                    if (message.roleID == global::Flags.GameContext.GetInstance().f())
                    {
                        formatText = string.Format(TextLocalizer.GetInstance().GetText(StringDefine.ChatWhisperYouToOther), strPlayerName, message.strMsg);
                    }
                    else
                    {
                        formatText = string.Format(TextLocalizer.GetInstance().GetText(StringDefine.ChatWhisperOtherToYou), strPlayerName, message.strMsg);
                    }
                    break;
                case Usage.First:   //附近聊天
                    formatText = string.Format(TextLocalizer.GetInstance().GetText(StringDefine.ChatNearMessage), strPlayerName, message.strMsg);
                    break;
                // 收到系统信息
                case Usage.ThirdAlias:
                    formatText = string.Format(TextLocalizer.GetInstance().GetText(StringDefine.ChatSystemMessage), message.strMsg);
                    break;
                case Usage.Second:   //队伍聊天
                    formatText = string.Format(TextLocalizer.GetInstance().GetText(StringDefine.ChatTeamMessage), strPlayerName, message.strMsg);
                    break;
                case Usage.SecondAlias:  //世界聊天
                    formatText = string.Format(TextLocalizer.GetInstance().GetText(StringDefine.ChatWorldMessage), strPlayerName, message.strMsg);
                    break;
                case Usage.FirstAlias:  //帮会聊天
                    formatText = string.Format(TextLocalizer.GetInstance().GetText(StringDefine.ChatBangMessage), strPlayerName, message.strMsg);
                    break;
                case Usage.Fourth: //声望聊天
                    formatText = message.strMsg;
                    break;
            }
            return formatText;
        }
    }
}
