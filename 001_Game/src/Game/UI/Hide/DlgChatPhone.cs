/*
 * Drives a chat dialog that displays filtered chat history, lets the player choose a send type,
 * and sends typed text through ChatManager. A set of shown message types filters every history
 * line through SetChannel, and the checkboxes add or remove types from that set. A second mode,
 * switched by m_IsPrivate, replaces the type checkboxes with a list of conversation partners and
 * shows only Usage.Third messages involving the selected partner. The popup list selects
 * m_SelectedType, and TranslateSelect keeps the popup index, the two input fields and the shared
 * text buffer in step with that choice. RefreshView rebuilds everything in a fixed order: checkbox
 * states, partner list, history text, then input selector.
 */
namespace Game.UI.Hide
{
    using App.Configuration;
    using App.Tiles;
    using Core;
    using Flags;
    using Game.UI.UICommon;
    using Gameplay;
    using Localization;
    using Models;
    using global::Platform;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;

    public class DlgChatPhone : DlgBase<DlgChatPhone, DlgChatPhoneBehaviour>, IDlgChatDynamic, IDlgDynamic
    {
        /// <summary>
        /// Time.time of the last accepted send; IsFitSendCondition blocks another send until one
        /// second has passed since this value.
        /// </summary>
        private float m_fShowInputPrivateTime;
        /// <summary>
        /// True while the dialog shows one partner's conversation instead of the filtered general
        /// history; ShowMessage forces it back to false when ChatManager's player list is empty.
        /// </summary>
        private bool m_IsPrivate;
        /// <summary>
        /// Name of the current conversation partner; SetChannel, ShowMessage and OnSend_Click
        /// compare against it or send to it, and OnSelect_List only allows Usage.Third when its
        /// length is nonzero.
        /// </summary>
        private string m_PrivatePlayer = StringTable.ResourceString8();
        /// <summary>
        /// Type used for the next send and for choosing which input field is visible;
        /// TranslateSelect maps it to a popup index.
        /// </summary>
        private Usage m_SelectedType = Usage.First;
        /// <summary>
        /// Display filter consulted by TrySetStyle; each type checkbox adds or removes its type,
        /// and SetChannel drops any message whose type is not in the set.
        /// </summary>
        private HashSet<Usage> m_ShowChatType = new HashSet<Usage>();
        /// <summary>
        /// Text buffer shared by both input fields, kept in sync by OnChangeInfoList and appended
        /// to by SetMessage, so pending text survives switching between the private and other
        /// input.
        /// </summary>
        private string m_szInputPrivate = StringTable.ResourceString8();

        /// <summary>
        /// Starts with every type that GetChannelName formats in the display set, so all message
        /// kinds are shown until a checkbox removes one.
        /// </summary>
        public DlgChatPhone()
        {
            this.m_ShowChatType.Add(Usage.Third);
            this.m_ShowChatType.Add(Usage.First);
            this.m_ShowChatType.Add(Usage.ThirdAlias);
            this.m_ShowChatType.Add(Usage.Second);
            this.m_ShowChatType.Add(Usage.SecondAlias);
            this.m_ShowChatType.Add(Usage.FirstAlias);
            this.m_ShowChatType.Add(Usage.Fourth);
            this.m_ShowChatType.Add(Usage.FirstAlias);
        }

        /// <summary>
        /// Builds the display line for one message by choosing a localized format template by
        /// message type and filling it with the sender name from LinkFormatter and the message
        /// text. Usage.Third picks one of two templates depending on whether the sender's role id
        /// is the local player's. Usage.ThirdAlias fills only the message text, and Usage.Fourth
        /// returns the raw text unformatted. A type not listed in the switch returns the initial
        /// string-table value unchanged.
        /// </summary>
        public string GetChannelName(ChatMessage chatInfo)
        {
            string strInfo = StringTable.ResourceString8();
            string name = ServiceLocator<LinkFormatter>.GetInstance().GetPlayerName(chatInfo.roleID, chatInfo.roleName, false);
            switch ((Usage)chatInfo.type)
            {
                case Usage.Third:
                    if (chatInfo.roleID == GameContext.GetPlayer().GetRoleId())
                    {
                        strInfo = string.Format(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2382()), name, chatInfo.strMsg);
                        break;
                    }
                    strInfo = string.Format(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2383()), name, chatInfo.strMsg);
                    break;

                case Usage.First:
                    strInfo = string.Format(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2384()), name, chatInfo.strMsg);
                    break;

                case Usage.ThirdAlias:
                    strInfo = string.Format(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2385()), chatInfo.strMsg);
                    break;

                case Usage.Second:
                    strInfo = string.Format(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2386()), name, chatInfo.strMsg);
                    break;

                case Usage.SecondAlias:
                    strInfo = string.Format(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2387()), name, chatInfo.strMsg);
                    break;

                case Usage.FirstAlias:
                    strInfo = string.Format(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2388()), name, chatInfo.strMsg);
                    break;

                case Usage.Fourth:
                    strInfo = chatInfo.strMsg;
                    break;
            }
            return strInfo;
        }

        /// <summary>
        /// Only a membership test on the display set; RefreshView uses it to restore checkbox
        /// states and SetChannel uses it to filter messages.
        /// </summary>
        public bool TrySetStyle(Usage chatType)
        {
            return this.m_ShowChatType.Contains(chatType);
        }

        /// <summary>
        /// Appends a fragment such as a coordinate, emotion or link to the pending text, rejecting
        /// the whole append with a fly-text notice when the combined string reaches 128 UTF-8 bytes
        /// or exceeds 64 characters. For example, 40 three-byte characters give 120 bytes and pass,
        /// while 43 give 129 bytes and are rejected; 65 ASCII characters fail on the character
        /// limit alone. On rejection the buffer keeps its previous contents.
        /// </summary>
        public void SetMessage(string input)
        {
            string str = this.m_szInputPrivate + input;
            if ((Encoding.UTF8.GetBytes(str).Length >= 0x80) || (str.Length > 0x40))
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowText(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2376()));
            }
            else
            {
                this.m_szInputPrivate = str;
                // The buffer is updated even when the UI is not prepared, so the text appears in
                // the field on the next TranslateSelect.
                if (base.Prepared)
                {
                    if (Usage.Third == this.m_SelectedType)
                    {
                        base.m_ctr.uiBehaviour.m_Input_Private.SetText(this.m_szInputPrivate);
                    }
                    else
                    {
                        base.m_ctr.uiBehaviour.m_Input_Other.SetText(this.m_szInputPrivate);
                    }
                }
            }
        }

        /// <summary>
        /// Sends a message for an external caller on the given type, returning false when the send
        /// conditions fail or the type is Usage.Third, which needs a partner name that this path
        /// does not take. The condition check runs first, so a cooldown or level notice can appear
        /// even for Usage.Third.
        /// </summary>
        public bool TrySetMessageStyle(string message, Usage chatType)
        {
            if (!this.IsFitSendCondition(chatType))
            {
                return false;
            }
            if (Usage.Third == chatType)
            {
                return false;
            }
            // Stamping the time before sending starts the one-second cooldown that
            // IsFitSendCondition enforces for both this path and OnSend_Click.
            this.m_fShowInputPrivateTime = Time.time;
            ChatManager.GetInstance().SendChatMessage((byte) chatType, message);
            return true;
        }

        /// <summary>
        /// Rebuilds the partner list from ChatManager and shows either it or the type checkboxes
        /// depending on m_IsPrivate. It selects index 0, then reselects and checks the item whose
        /// label equals m_PrivatePlayer and unchecks all others. If no label matches, index 0 stays
        /// selected while every checkbox is cleared.
        /// </summary>
        private void ShowMessage()
        {
            if (base.Prepared)
            {
                base.m_ctr.uiBehaviour.m_List_FriendMessage.Clear();
                List<string> playerList = ChatManager.GetInstance().GetPlayerList();
                // With no partners left private mode cannot be shown, so the flag is cleared here
                // before the visibility toggles read it.
                if (playerList.Count <= 0)
                {
                    this.m_IsPrivate = false;
                }
                base.m_ctr.uiBehaviour.m_ChatTypes.SetVisible(!this.m_IsPrivate);
                base.m_ctr.uiBehaviour.m_Group_FriendMessage.SetVisible(this.m_IsPrivate);
                if (!this.m_IsPrivate)
                {
                    // The invite button is only offered inside private mode, so it is hidden
                    // whenever the general history is shown.
                    base.m_ctr.uiBehaviour.m_Button_Private.SetVisible(false);
                }
                for (int i = 0; i < playerList.Count; i++)
                {
                    IXUIListItem item = base.m_ctr.uiBehaviour.m_List_FriendMessage.AddListItem();
                    if (item != null)
                    {
                        item.SetText(StringTable.ResourceString2375(), playerList[i]);
                    }
                }
                if (base.m_ctr.uiBehaviour.m_List_FriendMessage.Count > 0)
                {
                    base.m_ctr.uiBehaviour.m_List_FriendMessage.SetSelectedIndex(0);
                    for (int j = 0; j < base.m_ctr.uiBehaviour.m_List_FriendMessage.Count; j++)
                    {
                        IXUIListItem itemByIndex = base.m_ctr.uiBehaviour.m_List_FriendMessage.GetItemByIndex(j);
                        if (itemByIndex != null)
                        {
                            IXUICheckBox listItemElement = itemByIndex.GetUIObject(StringTable.ResourceString2377()) as IXUICheckBox;
                            IXUILabel label = itemByIndex.GetUIObject(StringTable.ResourceString2375()) as IXUILabel;
                            if ((label != null) && (label.GetText() == this.m_PrivatePlayer))
                            {
                                base.m_ctr.uiBehaviour.m_List_FriendMessage.SetSelectedIndex(j);
                                if (listItemElement != null)
                                {
                                    listItemElement.bChecked = true;
                                }
                            }
                            else if (listItemElement != null)
                            {
                                listItemElement.bChecked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears and refills the history text. In general mode it passes every stored message
        /// through SetChannel, which applies the type filter. In private mode it loads only the
        /// stored conversation for the selected partner's label text, and shows nothing when no
        /// item is selected or ChatManager returns null.
        /// </summary>
        private void ShowMessageInfo()
        {
            if (base.Prepared)
            {
                base.m_ctr.uiBehaviour.m_TextList_Info.Clear();
                if (!this.m_IsPrivate)
                {
                    foreach (ChatMessage current in ChatManager.GetInstance().GetMessageList())
                    {
                        this.SetChannel(current);
                    }
                }
                else
                {
                    IXUIListItem selectedItem = base.m_ctr.uiBehaviour.m_List_FriendMessage.GetSelectedItem();
                    if (selectedItem != null)
                    {
                        IXUILabel label = selectedItem.GetUIObject(StringTable.ResourceString2375()) as IXUILabel;
                        if (label != null)
                        {
                            List<ChatMessage> list = ChatManager.GetInstance().GetPrivateMessageList(label.GetText());
                            if (list != null)
                            {
                                foreach (ChatMessage chatInfo in list)
                                {
                                    this.SetChannel(chatInfo);
                                }
                            }
                        }
                    }
                }
                // Scrolls to the newest line after refilling so the latest message stays in view.
                base.m_ctr.uiBehaviour.m_TextList_Info.GotoLastLine();
            }
        }

        /// <summary>
        /// Maps m_SelectedType to a popup index and shows the matching input field. The indices 0
        /// to 4 mirror the cases in OnSelect_List and the item order added in Init.
        /// Usage.ThirdAlias and Usage.Fourth leave the popup index unchanged.
        /// </summary>
        private void TranslateSelect()
        {
            if (base.Prepared)
            {
                switch (this.m_SelectedType)
                {
                    case Usage.SecondAlias:
                        base.m_ctr.uiBehaviour.m_PopupList.SelectedIndex = 0;
                        break;

                    case Usage.First:
                        base.m_ctr.uiBehaviour.m_PopupList.SelectedIndex = 1;
                        break;

                    case Usage.FirstAlias:
                        base.m_ctr.uiBehaviour.m_PopupList.SelectedIndex = 2;
                        break;

                    case Usage.Second:
                        base.m_ctr.uiBehaviour.m_PopupList.SelectedIndex = 3;
                        break;

                    case Usage.Third:
                        base.m_ctr.uiBehaviour.m_PopupList.SelectedIndex = 4;
                        break;

                    case Usage.ThirdAlias:
                        break;

                    case Usage.Fourth:
                        break;
                }
                // Writing the buffer into the visible field and reading it back leaves
                // m_szInputPrivate equal to what that field actually holds after the switch.
                if (this.m_SelectedType.Equals(Usage.Third))
                {
                    // With no partner name, the private field is shown without copying the buffer
                    // into it, so its previous contents remain.
                    if (this.m_PrivatePlayer.Length > 0)
                    {
                        base.m_ctr.uiBehaviour.m_Input_Private.SetText(this.m_szInputPrivate);
                        this.m_szInputPrivate = base.m_ctr.uiBehaviour.m_Input_Private.GetText();
                    }
                    base.m_ctr.uiBehaviour.m_Label_PlayerName.SetText(this.m_PrivatePlayer);
                    base.m_ctr.uiBehaviour.m_Input_Private.SetVisible(true);
                    base.m_ctr.uiBehaviour.m_Input_Other.SetVisible(false);
                }
                else
                {
                    base.m_ctr.uiBehaviour.m_Label_PlayerName.SetText(StringTable.ResourceString8());
                    base.m_ctr.uiBehaviour.m_Input_Private.SetVisible(false);
                    base.m_ctr.uiBehaviour.m_Input_Other.SetVisible(true);
                    base.m_ctr.uiBehaviour.m_Input_Other.SetText(this.m_szInputPrivate);
                    this.m_szInputPrivate = base.m_ctr.uiBehaviour.m_Input_Other.GetText();
                }
            }
        }

        /// <summary>
        /// Fills the type popup with five labels, each passed through FilterBadWord; their order
        /// defines indices 0 to 4 used by OnSelect_List and TranslateSelect, so reordering here
        /// requires changing both.
        /// </summary>
        public override void Init()
        {
            base.m_ctr.uiBehaviour.m_Label_PlayerName.SetText(StringTable.ResourceString8());
            base.m_ctr.uiBehaviour.m_PopupList.Clear();
            base.m_ctr.uiBehaviour.m_PopupList.AddItem(NetworkManager.GetInstance().FilterBadWord(StringTable.ResourceString2370()));
            base.m_ctr.uiBehaviour.m_PopupList.AddItem(NetworkManager.GetInstance().FilterBadWord(StringTable.ResourceString2371()));
            base.m_ctr.uiBehaviour.m_PopupList.AddItem(NetworkManager.GetInstance().FilterBadWord(StringTable.ResourceString2372()));
            base.m_ctr.uiBehaviour.m_PopupList.AddItem(NetworkManager.GetInstance().FilterBadWord(StringTable.ResourceString2373()));
            base.m_ctr.uiBehaviour.m_PopupList.AddItem(NetworkManager.GetInstance().FilterBadWord(StringTable.ResourceString2374()));
        }

        /// <summary>
        /// Checks in order: a one-second cooldown since the last send, a minimum level of 15 for
        /// Usage.SecondAlias, a nonzero guild id for Usage.FirstAlias, and a valid team for
        /// Usage.Second. The first failing check shows its notice and returns false. For example, a
        /// last send at 10.4 seconds and a new attempt at 11.2 gives 0.8, so it is blocked.
        /// </summary>
        private bool IsFitSendCondition(Usage chatType)
        {
            if ((Time.time - this.m_fShowInputPrivateTime) < 1f)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowText(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2378()));
                return false;
            }
            if ((chatType == Usage.SecondAlias) && (GameContext.GetPlayer().GetLevel() < 15))
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowText(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2379()));
                return false;
            }
            if ((chatType == Usage.FirstAlias) && (GuildBattleManager.GetInstance().GetGuildId() == 0))
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowText(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2380()));
                return false;
            }
            if ((chatType == Usage.Second) && !TeamService.GetInstance().IsTeamValid())
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowText(TextLocalizer.GetInstance().GetConvertText(StringTable.ResourceString2381()));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens a private conversation with the named player only when ChatManager.AddChatTypeTab
        /// returns true; otherwise the mode, selected type and partner stay as they were. On
        /// success it switches to private mode with Usage.Third and shows the dynamic chat dialog
        /// instance.
        /// </summary>
        public void AppendMessage(string friendName)
        {
            if (ChatManager.GetInstance().AddChatTypeTab(friendName))
            {
                this.m_IsPrivate = true;
                this.m_SelectedType = Usage.Third;
                this.m_PrivatePlayer = friendName;
                DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.SetVisible(true);
            }
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Each checkbox maps to one type in the display set. Both input fields route change and
        /// submit events to the same handler, so the shared buffer follows whichever field is being
        /// edited. URL clicks in the history go to LinkFormatter.
        /// </summary>
        public override void RegisterEvent()
        {
            base.m_ctr.uiBehaviour.m_World.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnWorld_Visible));
            base.m_ctr.uiBehaviour.m_Map.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnMap_Visible));
            base.m_ctr.uiBehaviour.m_Team.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnTeam_Visible));
            base.m_ctr.uiBehaviour.m_Private_chat.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnPrivate_Visible));
            base.m_ctr.uiBehaviour.m_System.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnSystem_OnCheck));
            base.m_ctr.uiBehaviour.m_News.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnNewsCheckEvent));
            base.m_ctr.uiBehaviour.m_Guild.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnGuild_Select));
            base.m_ctr.uiBehaviour.m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClose_Click));
            base.m_ctr.uiBehaviour.m_Send.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnSend_Click));
            base.m_ctr.uiBehaviour.m_PopupList.RegisterPopupListSelectEventHandler(new PopupListSelectEventHanler(this.OnSelect_List));
            base.m_ctr.uiBehaviour.m_Input_Other.RegisterInputOnChange(new InputOnChangeEventHandler(this.OnChangeInfoList));
            base.m_ctr.uiBehaviour.m_Input_Other.RegisterInputOnSubmit(new InputOnSubmitEventHandler(this.OnChangeInfoList));
            base.m_ctr.uiBehaviour.m_Input_Private.RegisterInputOnChange(new InputOnChangeEventHandler(this.OnChangeInfoList));
            base.m_ctr.uiBehaviour.m_Input_Private.RegisterInputOnSubmit(new InputOnSubmitEventHandler(this.OnChangeInfoList));
            base.m_ctr.uiBehaviour.m_TextList_Info.RegisterUrlClickEventHandler(new UrlClickEventHandler(ServiceLocator<LinkFormatter>.GetInstance().OnUrlClicked));
            base.m_ctr.uiBehaviour.m_Expression.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnEmotion_Click));
            base.m_ctr.uiBehaviour.m_Coordinate.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnCoordinate_Click));
            base.m_ctr.uiBehaviour.m_List_Emotion.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnEmotion_ItemClick));
            base.m_ctr.uiBehaviour.m_Equipment.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnEquipment_Click));
            base.m_ctr.uiBehaviour.m_Button_Team.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnTeamBtn_Click));
            base.m_ctr.uiBehaviour.m_Button_Quick.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnQuick_Click));
            base.m_ctr.uiBehaviour.m_Button_Pet.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnPet_Click));
            base.m_ctr.uiBehaviour.m_List_FriendMessage.RegisterListOnSelectEventHandler(new ListOnSelectEventHandler(this.OnFriend_Select));
            base.m_ctr.uiBehaviour.m_Button_Private.RegisterClickEventHandler(new ButtonClickEventHandler(this.ForCustom_OnSendPrivate));
        }

        public void OnChannelSelected(Usage chatType)
        {
        }

        /// <summary>
        /// The emotion picker is hidden on every show before the full refresh.
        /// </summary>
        protected override void OnShow()
        {
            base.m_ctr.uiBehaviour.m_List_Emotion.SetVisible(false);
            this.Refresh();
        }

        /// <summary>
        /// The order matters: ShowMessage may clear m_IsPrivate and sets the selected partner item,
        /// which ShowMessageInfo then reads in private mode. TranslateSelect runs last so the input
        /// field matches the final mode.
        /// </summary>
        protected override void RefreshView()
        {
            if (base.Prepared)
            {
                base.m_ctr.uiBehaviour.m_News.bChecked = true;
                // Checkbox states are restored from the display set so a reopened dialog shows the
                // filters that are still in effect.
                base.m_ctr.uiBehaviour.m_Private_chat.bChecked = this.TrySetStyle(Usage.Third);
                base.m_ctr.uiBehaviour.m_Map.bChecked = this.TrySetStyle(Usage.First);
                base.m_ctr.uiBehaviour.m_System.bChecked = this.TrySetStyle(Usage.ThirdAlias);
                base.m_ctr.uiBehaviour.m_Guild.bChecked = this.TrySetStyle(Usage.FirstAlias);
                base.m_ctr.uiBehaviour.m_Team.bChecked = this.TrySetStyle(Usage.Second);
                base.m_ctr.uiBehaviour.m_World.bChecked = this.TrySetStyle(Usage.SecondAlias);
                base.m_ctr.uiBehaviour.m_News.bChecked = this.TrySetStyle(Usage.Fourth);
                this.ShowMessage();
                this.ShowMessageInfo();
                this.TranslateSelect();
            }
        }

        /// <summary>
        /// Appends one message to the history if its type passes the display filter. In private
        /// mode only Usage.Third messages are shown, and only those sent by the local player or by
        /// the partner whose name is on the selected list item.
        /// </summary>
        public void SetChannel(ChatMessage chatInfo)
        {
            if (base.Prepared && (chatInfo != null))
            {
                if (!this.TrySetStyle((Usage)chatInfo.type))
                {
                    return;
                }
                if (this.m_IsPrivate)
                {
                    if ((Usage)chatInfo.type != Usage.Third)
                    {
                        return;
                    }
                    IXUIListItem selectedItem = base.m_ctr.uiBehaviour.m_List_FriendMessage.GetSelectedItem();
                    string str = StringTable.ResourceString8();
                    if (selectedItem != null)
                    {
                        IXUILabel label = selectedItem.GetUIObject(StringTable.ResourceString2375()) as IXUILabel;
                        if (label != null)
                        {
                            str = label.GetText();
                        }
                    }
                    // A private message from someone other than the open partner is not shown;
                    // instead the invite button appears with the sender's name, and
                    // ForCustom_OnSendPrivate uses that label to open a conversation with them.
                    if ((chatInfo.roleID != GameContext.GetPlayer().GetRoleId()) && (chatInfo.roleName != str))
                    {
                        base.m_ctr.uiBehaviour.m_Button_Private.SetVisible(true);
                        base.m_ctr.uiBehaviour.m_Label_Private.SetText(chatInfo.roleName);
                        return;
                    }
                }
                string info = StringTable.ResourceString8();
                info = this.GetChannelName(chatInfo);
                base.m_ctr.uiBehaviour.m_TextList_Info.Add(info);
                // Each message is followed by a separator line from the string table.
                base.m_ctr.uiBehaviour.m_TextList_Info.AddLine(StringTable.ResourceString267());
            }
        }

        /// <summary>
        /// Opens a conversation with the sender shown on the invite label through AppendMessage,
        /// then hides the button whether or not a new tab was added.
        /// </summary>
        private bool ForCustom_OnSendPrivate(IXUIButton button)
        {
            this.AppendMessage(base.m_ctr.uiBehaviour.m_Label_Private.GetText());
            base.m_ctr.uiBehaviour.m_Button_Private.SetVisible(false);
            return true;
        }

        /// <summary>
        /// Shared by both inputs' change and submit events, so the buffer always holds the text of
        /// the field last edited.
        /// </summary>
        private bool OnChangeInfoList(IXUIInput input)
        {
            this.m_szInputPrivate = input.GetText();
            return true;
        }

        /// <summary>
        /// In private mode closes the selected partner's tab through ChatManager, then makes the
        /// first remaining partner current. When none remain it switches the send type to
        /// Usage.SecondAlias, and the Refresh lets ShowMessage drop out of private mode. Outside
        /// private mode it hides this dialog together with the quick-chat dialog.
        /// </summary>
        private bool OnClose_Click(IXUIButton button)
        {
            if (this.m_IsPrivate)
            {
                IXUIListItem selectedItem = base.m_ctr.uiBehaviour.m_List_FriendMessage.GetSelectedItem();
                if (selectedItem != null)
                {
                    IXUILabel label = selectedItem.GetUIObject(StringTable.ResourceString2375()) as IXUILabel;
                    if (label != null)
                    {
                        ChatManager.GetInstance().ReleaseChatPrivateTab(label.GetText());
                        this.m_PrivatePlayer = label.GetText();
                    }
                }
                this.m_PrivatePlayer = StringTable.ResourceString8();
                if (ChatManager.GetInstance().GetPlayerList().Count > 0)
                {
                    this.m_PrivatePlayer = ChatManager.GetInstance().GetPlayerList()[0];
                }
                else
                {
                    this.m_SelectedType = Usage.SecondAlias;
                }
                this.Refresh();
            }
            else
            {
                this.SetVisible(false);
                DlgBase<DlgChatQuick, DlgChatQuickBehaviour>.singleton.SetVisible(false);
            }
            return true;
        }

        /// <summary>
        /// Appends a coordinate link for the current map, built from the map name and the player's
        /// x and z position, through SetMessage, so the length limits apply. It does nothing when
        /// the map id has no MapInfo.
        /// </summary>
        private bool OnCoordinate_Click(IXUIButton button)
        {
            MapInfo mapInfo = MapInfoManager.Instance().GetMapInfo(global::Session.GameContext.GetInstance().GetMapId());
            if (mapInfo == null)
            {
                return true;
            }
            string coordinate = ServiceLocator<LinkFormatter>.GetInstance().GetCoordinate(mapInfo.GetMapName(), GameContext.GetPlayer().GetPosition().x, GameContext.GetPlayer().GetPosition().z);
            this.SetMessage(coordinate);
            return true;
        }

        private bool OnEmotion_Click(IXUIButton button)
        {
            base.m_ctr.uiBehaviour.m_List_Emotion.SetVisible(!base.m_ctr.uiBehaviour.m_List_Emotion.IsVisible());
            return true;
        }

        /// <summary>
        /// Uses the first sprite's name to build an emotion string and appends it through
        /// SetMessage; items without sprites append nothing. The picker is hidden in either case.
        /// </summary>
        private bool OnEmotion_ItemClick(IXUIListItem a_listItem)
        {
            if (a_listItem.Sprites.Count > 0)
            {
                string spriteName = a_listItem.Sprites[0].spriteName;
                string coortString = ServiceLocator<LinkFormatter>.GetInstance().GetEmotionString(spriteName);
                this.SetMessage(coortString);
            }
            base.m_ctr.uiBehaviour.m_List_Emotion.SetVisible(false);
            return true;
        }

        /// <summary>
        /// Selects the attribute tab on the role dialog before the main dialog shows its role tab,
        /// so the role view opens on that tab.
        /// </summary>
        private bool OnEquipment_Click(IXUIButton button)
        {
            DlgBase<DlgFunctionRole, DlgFunctionRoleBehaviour>.singleton.SetSelectedType(DlgFunctionRole.enumDlgType.Attribute);
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Role);
            return true;
        }

        private bool OnPet_Click(IXUIButton button)
        {
            DlgBase<DlgPetSelect, DlgPetSelectBehaviour>.singleton.SetVedio(DlgPetSelect.OpenType.PetBtn);
            return true;
        }

        /// <summary>
        /// Makes the clicked partner current and checks only its checkbox by comparing item
        /// indices. It then reloads that partner's history and shows their name in the header.
        /// </summary>
        private bool OnFriend_Select(IXUIListItem a_listItem)
        {
            if (a_listItem == null)
            {
                return true;
            }
            IXUILabel label = a_listItem.GetUIObject(StringTable.ResourceString2375()) as IXUILabel;
            if (label != null)
            {
                this.m_PrivatePlayer = label.GetText();
            }
            for (int i = 0; i < base.m_ctr.uiBehaviour.m_List_FriendMessage.Count; i++)
            {
                IXUIListItem itemByIndex = base.m_ctr.uiBehaviour.m_List_FriendMessage.GetItemByIndex(i);
                if (itemByIndex != null)
                {
                    IXUICheckBox listItemElement = itemByIndex.GetUIObject(StringTable.ResourceString2377()) as IXUICheckBox;
                    if (listItemElement != null)
                    {
                        listItemElement.bChecked = itemByIndex.Index == a_listItem.Index;
                    }
                }
            }
            this.ShowMessageInfo();
            base.m_ctr.uiBehaviour.m_Label_PlayerName.SetText(this.m_PrivatePlayer);
            return true;
        }

        /// <summary>
        /// Toggles Usage.FirstAlias in the display set and reloads the history; the partner list is
        /// not rebuilt.
        /// </summary>
        private bool OnGuild_Select(IXUICheckBox a_cbox)
        {
            if (a_cbox.bChecked)
            {
                this.m_ShowChatType.Add(Usage.FirstAlias);
            }
            else
            {
                this.m_ShowChatType.Remove(Usage.FirstAlias);
            }
            this.ShowMessageInfo();
            return true;
        }

        /// <summary>
        /// Toggles Usage.First in the display set and reloads the history.
        /// </summary>
        private bool OnMap_Visible(IXUICheckBox a_cbox)
        {
            if (a_cbox.bChecked)
            {
                this.m_ShowChatType.Add(Usage.First);
            }
            else
            {
                this.m_ShowChatType.Remove(Usage.First);
            }
            this.ShowMessageInfo();
            return true;
        }

        private bool OnNewsCheckEvent(IXUICheckBox a_cbox)
        {
            return true;
        }

        /// <summary>
        /// Toggles Usage.Third in the display set and reloads the history; with it removed,
        /// SetChannel shows nothing even in private mode.
        /// </summary>
        private bool OnPrivate_Visible(IXUICheckBox a_cbox)
        {
            if (a_cbox.bChecked)
            {
                this.m_ShowChatType.Add(Usage.Third);
            }
            else
            {
                this.m_ShowChatType.Remove(Usage.Third);
            }
            this.ShowMessageInfo();
            return true;
        }

        private bool OnQuick_Click(IXUIButton button)
        {
            DlgBase<DlgChatQuick, DlgChatQuickBehaviour>.singleton.SetVisible(!DlgBase<DlgChatQuick, DlgChatQuickBehaviour>.singleton.IsVisible());
            return true;
        }

        /// <summary>
        /// Indices 0 to 3 pick a type and leave private mode. Index 4 enters private mode only when
        /// a partner name exists; otherwise it opens the social dialog's friend tab and changes no
        /// state, so TranslateSelect moves the popup back to the previous type. For example, with
        /// Usage.SecondAlias selected and no partner, choosing 4 returns the popup to index 0. The
        /// lists are rebuilt only when the private flag actually changed.
        /// </summary>
        private bool OnSelect_List(short itemSelected)
        {
            bool flag = this.m_IsPrivate;
            switch (itemSelected)
            {
                case 0:
                    this.m_IsPrivate = false;
                    this.m_SelectedType = Usage.SecondAlias;
                    break;

                case 1:
                    this.m_IsPrivate = false;
                    this.m_SelectedType = Usage.First;
                    break;

                case 2:
                    this.m_IsPrivate = false;
                    this.m_SelectedType = Usage.FirstAlias;
                    break;

                case 3:
                    this.m_IsPrivate = false;
                    this.m_SelectedType = Usage.Second;
                    break;

                case 4:
                    if (this.m_PrivatePlayer.Length == 0)
                    {
                        DlgBase<DlgFunctionSocial, DlgFunctionSocialBehaviour>.singleton.SetTab(DlgFunctionSocial.enumDlgType.Friend);
                        DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Social);
                    }
                    else
                    {
                        this.m_SelectedType = Usage.Third;
                        this.m_IsPrivate = true;
                    }
                    break;
            }
            this.TranslateSelect();
            if (flag != this.m_IsPrivate)
            {
                this.ShowMessage();
                this.ShowMessageInfo();
            }
            return true;
        }

        /// <summary>
        /// Returns false without sending when a condition fails. Otherwise it stamps the cooldown
        /// time, even if the field is empty, and sends Usage.Third text to m_PrivatePlayer or other
        /// text on the selected type. Empty text is not sent. The used field and the shared buffer
        /// are then cleared and TranslateSelect re-syncs the visible field.
        /// </summary>
        private bool OnSend_Click(IXUIButton button)
        {
            if (!this.IsFitSendCondition(this.m_SelectedType))
            {
                return false;
            }
            this.m_fShowInputPrivateTime = Time.time;
            if (this.m_SelectedType.Equals(Usage.Third))
            {
                string text = base.m_ctr.uiBehaviour.m_Input_Private.GetText();
                if (text.Length > 0)
                {
                    ChatManager.GetInstance().SendChatMessage((byte) this.m_SelectedType, text, this.m_PrivatePlayer);
                }
                base.m_ctr.uiBehaviour.m_Input_Private.SetText(StringTable.ResourceString8());
            }
            else
            {
                string str2 = base.m_ctr.uiBehaviour.m_Input_Other.GetText();
                if (str2.Length > 0)
                {
                    ChatManager.GetInstance().SendChatMessage((byte) this.m_SelectedType, str2);
                }
                base.m_ctr.uiBehaviour.m_Input_Other.SetText(StringTable.ResourceString8());
            }
            this.m_szInputPrivate = StringTable.ResourceString8();
            this.TranslateSelect();
            return true;
        }

        /// <summary>
        /// Toggles Usage.ThirdAlias in the display set and reloads the history.
        /// </summary>
        private bool OnSystem_OnCheck(IXUICheckBox a_cbox)
        {
            if (a_cbox.bChecked)
            {
                this.m_ShowChatType.Add(Usage.ThirdAlias);
            }
            else
            {
                this.m_ShowChatType.Remove(Usage.ThirdAlias);
            }
            this.ShowMessageInfo();
            return true;
        }

        /// <summary>
        /// Toggles Usage.Second in the display set and reloads the history.
        /// </summary>
        private bool OnTeam_Visible(IXUICheckBox a_cbox)
        {
            if (a_cbox.bChecked)
            {
                this.m_ShowChatType.Add(Usage.Second);
            }
            else
            {
                this.m_ShowChatType.Remove(Usage.Second);
            }
            this.ShowMessageInfo();
            return true;
        }

        /// <summary>
        /// Builds a team-info link for the local player's role id and appends it through the
        /// dynamic chat instance's SetMessage rather than this object's.
        /// </summary>
        private bool OnTeamBtn_Click(IXUIButton button)
        {
            string teamInfo = ServiceLocator<LinkFormatter>.GetInstance().GetTeamInfo(GameContext.GetPlayer().GetRoleId());
            DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.SetMessage(teamInfo);
            return true;
        }

        /// <summary>
        /// Toggles Usage.SecondAlias in the display set and reloads the history.
        /// </summary>
        private bool OnWorld_Visible(IXUICheckBox a_cbox)
        {
            if (a_cbox.bChecked)
            {
                this.m_ShowChatType.Add(Usage.SecondAlias);
            }
            else
            {
                this.m_ShowChatType.Remove(Usage.SecondAlias);
            }
            this.ShowMessageInfo();
            return true;
        }

        /// <summary>
        /// Resource name read from the string table.
        /// </summary>
        public override string fileName
        {
            get
            {
                return StringTable.ResourceString2393();
            }
        }

        public override bool Persist
        {
            get
            {
                return true;
            }
        }

        public override int layer
        {
            get
            {
                return 0;
            }
        }
    }
}
