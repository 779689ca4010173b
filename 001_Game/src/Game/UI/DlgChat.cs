/*
 * Drives the chat window. It keeps one channel selected out of world, guild, system and whisper,
 * fills the text list with that channel's history, and sends typed text to the selected channel at
 * most once per configured interval. m_eChatTypeSelected holds the selected channel, and
 * m_setChatType mirrors it as the filter AddChat applies to every message, so each path that
 * changes the channel resets the set before reloading content. m_strInputText caches the last
 * accepted input, so length checks, emote insertion and refreshes all build on that value even
 * while the UI isn't prepared.
 */
using System;
using System.Collections.Generic;
using DataInterop;
using Game.Logic;
using Game.UI.UICommon;
using UnityEngine;
using client.protocol;

namespace Game.UI {
public class DlgChat : DlgBase<DlgChat, DlgChatBehaviour>
{
  private float m_fTimeLastSendMsg;
  /// <summary>
  /// Tab order of the channel list: selecting item i picks chanelArr[i], so this array and the tabs
  /// in the UI resource must stay in the same order.
  /// </summary>
  public EChatChannel[] chanelArr = new EChatChannel[4]
  {
    EChatChannel.ECHATCHANNEL_WORLD,
    EChatChannel.ECHATCHANNEL_GUILD,
    EChatChannel.ECHATCHANNEL_SYS,
    EChatChannel.ECHATCHANNEL_WHISPER
  };
  private EChatChannel m_eChatTypeSelected = EChatChannel.ECHATCHANNEL_WORLD;
  /// <summary>
  /// The channels whose messages AddChat will show. The constructor seeds it with world so messages
  /// pass the filter before any tab is chosen.
  /// </summary>
  private HashSet<EChatChannel> m_setChatType = new HashSet<EChatChannel>();
  private string m_strInputText = "";

  public override string fileName
  {
    get
    {
      return "DlgChat.UI";
    }
  }

  public DlgChat()
  {
    this.m_setChatType.Add(EChatChannel.ECHATCHANNEL_WORLD);
  }

  public void ShowGuildChatWithoutVoiceChat()
  {
    this.m_eChatTypeSelected = EChatChannel.ECHATCHANNEL_GUILD;
    this.SetVisible(true);
    this.Refresh();
  }

  public void ShowGuildChat()
  {
    this.m_eChatTypeSelected = EChatChannel.ECHATCHANNEL_GUILD;
    this.SetVisible(true);
    this.Refresh();
  }

  public override void Init()
  {
    this.uiBehaviour.m_List_Emotion.SetVisible(false);
    // A panel without its layout (development mode) has no fixed channel tabs; it gets one for each channel of chanelArr.
    for (int i = this.uiBehaviour.m_ChatTypes.Count; i < this.chanelArr.Length; i++) this.uiBehaviour.m_ChatTypes.AddListItem();
    // Nor emote rows: it gets one per row of the emotion table, showing its sprite.
    for (int i = this.uiBehaviour.m_List_Emotion.Count; i < DataEmotionManager.Instance.DataList.Count; i++) this.uiBehaviour.m_List_Emotion.AddListItem().SetIconSprite(DataEmotionManager.Instance.DataList[i].Expression);
  }

  public override void Reset()
  {
  }

  /// <summary>
  /// An index outside chanelArr returns false and leaves the selection unchanged. The set is reset
  /// before RefreshChatContent runs, because AddChat drops messages from channels not in it.
  /// </summary>
  public bool OnChangeInfoType(IXUIListItem uiListItem)
  {
    int index = uiListItem.Index;
    if (index < 0 || index >= this.chanelArr.Length)
      return false;
    this.m_eChatTypeSelected = this.chanelArr[index];
    this.m_setChatType.Clear();
    this.m_setChatType.Add(this.m_eChatTypeSelected);
    this.RefreshChannel();
    this.RefreshChatContent();
    return true;
  }

  public override void RegisterEvent()
  {
    this.uiBehaviour.m_ChatTypes.RegisterListOnSelectEventHandler(new ListOnSelectEventHandler(this.OnChangeInfoType));
    this.uiBehaviour.m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnButtonBackClick));
    this.uiBehaviour.m_Send.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnButtonSendClick));
    this.uiBehaviour.m_Input_Other.RegisterInputOnChange(new InputOnChangeEventHandler(this.OnInputChange));
    this.uiBehaviour.m_TextList_Info.RegisterUrlClickEventHandler(new UrlClickEventHandler(UrlManager.singleton.OnUrlClickEventHandler));
    this.uiBehaviour.m_Expression.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnButtonExpressClick));
    this.uiBehaviour.m_List_Emotion.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnListEmotionClick));
    this.uiBehaviour.m_Show.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnButtonShowClick));
    this.uiBehaviour.m_ToFriend.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnAddFriend));
    this.uiBehaviour.m_Checkbox_Marquee.RegisterOnClickEventHandler(new CheckBoxOnClickEventHandler(this.OnMarqueeCheck));
  }

  public bool OnMarqueeCheck(IXUICheckBox iCheckBox)
  {
    // The checkbox state is written to user config and saved immediately on every click.
    UserConfig.Instance.HideWorldChatInMarquee = iCheckBox.bChecked;
    UserConfig.Instance.SaveUserConfig();
    return true;
  }

  public bool OnAddFriend(IXUIButton iXUIButton)
  {
    DlgFriend.singleton.ShowFriend();
    return true;
  }

  public bool OnAuto(IXUICheckBox iCheckBox)
  {
    UserConfig.Instance.AutoPlayVoice = iCheckBox.bChecked;
    UserConfig.Instance.SaveUserConfig();
    return true;
  }

  public void RefreshWroldChatInfo()
  {
    this.RefreshChannel();
  }

  /// <summary>
  /// Rebuilds the list from scratch. Whisper reads the friend chat history, capped at
  /// MaxTalkNumShowInMainChat entries. The other channels walk their list of message ids and look
  /// each id up in ChatHistory, skipping ids with no entry or a null entry. Every message still
  /// goes through AddChat, so only messages whose channel is in m_setChatType appear.
  /// </summary>
  private void RefreshChatContent()
  {
    if (!this.Prepared)
      return;
    this.uiBehaviour.m_TextList_Info.Clear();
    if (this.m_eChatTypeSelected == EChatChannel.ECHATCHANNEL_WHISPER)
    {
      List<ChatData> friendChatHistory = Chat.Instance.GetFriendChatHistory(GameConfig.Instance.MaxTalkNumShowInMainChat);
      for (int index = 0; index < friendChatHistory.Count; ++index)
      {
        if (friendChatHistory[index] != null)
          this.AddChat(friendChatHistory[index]);
      }
    }
    else
    {
      List<int> intList = null;
      if (this.m_eChatTypeSelected == EChatChannel.ECHATCHANNEL_WORLD)
        intList = Chat.Instance.WorldChatMsgIdList;
      if (this.m_eChatTypeSelected == EChatChannel.ECHATCHANNEL_GUILD)
        intList = Chat.Instance.FamilyChatMsgIdList;
      if (this.m_eChatTypeSelected == EChatChannel.ECHATCHANNEL_SYS)
        intList = Chat.Instance.SystemChatMsgIdList;
      if (intList != null)
      {
        foreach (int key in intList)
        {
          ChatData chatData;
          if (Chat.Instance.ChatHistory.TryGetValue(key, out chatData) && chatData != null)
            this.AddChat(chatData);
        }
      }
    }
    // Scrolling again after the loop means the list also ends at the bottom when the channel has
    // no messages.
    this.uiBehaviour.m_TextList_Info.GotoLastLine();
  }

  protected override void RefreshImplement()
  {
    this.RefreshChannel();
    this.RefreshChatContent();
  }

  public bool IsChanelEnable(EChatChannel eChatType)
  {
    bool flag = this.m_setChatType.Contains(eChatType);
    return flag;
  }

  public void AddChat(ChatData chatData)
  {
    // Returns without adding when the dialog isn't prepared, the data is null, or the message's
    // channel isn't in the filter set. Otherwise it appends the parsed text and scrolls to the
    // end.
    if (!this.Prepared || chatData == null || !this.IsChanelEnable(chatData.m_eChannel))
      return;
    this.uiBehaviour.m_TextList_Info.Add(Chat.Instance.ParseChatData(chatData));
    this.uiBehaviour.m_TextList_Info.GotoLastLine();
  }

  private bool OnButtonBackClick(IXUIButton uiButton)
  {
    this.SetVisible(false);
    return true;
  }

  private bool CheckOperation(EChatChannel eChatType)
  {
    // For example, with ChatSendTimeLimit 3 and the last send at Time.time 10, a click at 12 gives
    // 2 < 3, so a notice is shown and false is returned. A click at 13 passes.
    if (Time.time - this.m_fTimeLastSendMsg < GameConfig.Instance.ChatSendTimeLimit)
    {
      DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_ChatTimeLimit"));
      return false;
    }
    return true;
  }

  public override void SetVisible(bool bVisible)
  {
    base.SetVisible(bVisible);
  }

  private void RefreshChannel()
  {
    if (!this.Prepared)
      return;
    this.uiBehaviour.m_Show.SetVisible(true);
    this.uiBehaviour.m_Expression.SetVisible(true);
    this.uiBehaviour.m_Send.SetVisible(true);
    // The marquee checkbox is hidden first and shown again only for the world channel, where its
    // tick mirrors HideWorldChatInMarquee.
    this.uiBehaviour.m_Checkbox_Marquee.gameObject.active = false;
    switch (this.m_eChatTypeSelected)
    {
      case EChatChannel.ECHATCHANNEL_WORLD:
        this.uiBehaviour.m_Group_Send.gameObject.active = true;
        this.uiBehaviour.m_Checkbox_Marquee.gameObject.active = true;
        this.uiBehaviour.m_Checkbox_Marquee.bChecked = UserConfig.Instance.HideWorldChatInMarquee;
        break;
      case EChatChannel.ECHATCHANNEL_GUILD:
        this.uiBehaviour.m_Group_Send.gameObject.active = true;
        break;
      // Whisper and every channel not listed, including system, hide the send group.
      case EChatChannel.ECHATCHANNEL_WHISPER:
        this.uiBehaviour.m_Group_Send.gameObject.active = false;
        break;
      default:
        this.uiBehaviour.m_Group_Send.gameObject.active = false;
        break;
    }
    // Selects the tab whose channel matches the selection and resets the filter set to that
    // channel, keeping the tabs, the set and m_eChatTypeSelected in step.
    for (int index = 0; index < this.uiBehaviour.m_ChatTypes.Count; ++index)
    {
      if (this.chanelArr[index] == this.m_eChatTypeSelected)
      {
        this.uiBehaviour.m_ChatTypes.SetSelectedIndex(index);
        EChatChannel chanel = this.chanelArr[index];
        this.m_setChatType.Clear();
        this.m_setChatType.Add(chanel);
      }
    }
    // The cached text is written back and then read again, so m_strInputText matches what the
    // control actually holds after SetText.
    this.uiBehaviour.m_Input_Other.SetVisible(true);
    this.uiBehaviour.m_Input_Other.SetText(this.m_strInputText);
    this.m_strInputText = this.uiBehaviour.m_Input_Other.GetText();
  }

  private bool OnButtonSendClick(IXUIButton uiButton)
  {
    if (!this.CheckOperation(this.m_eChatTypeSelected))
      return false;
    // The timestamp is taken before the empty-text check, so clicking send with empty input still
    // starts a new interval.
    this.m_fTimeLastSendMsg = Time.time;
    string text = this.uiBehaviour.m_Input_Other.GetText();
    if (text.Length > 0)
      Chat.Instance.SendMsgUserChat((byte) this.m_eChatTypeSelected, text);
    // The comparison uses Unity's null check on uiBehaviour, which is also true for a destroyed
    // behaviour, before the input is cleared.
    if (null != uiBehaviour && this.uiBehaviour.m_Input_Other != null)
      this.uiBehaviour.m_Input_Other.SetText("");
    this.m_strInputText = "";
    return true;
  }

  private bool OnButtonExpressClick(IXUIButton iXUIButton)
  {
    bool flag = this.uiBehaviour.m_List_Emotion.IsVisible();
    this.uiBehaviour.m_List_Emotion.SetVisible(!flag);
    return true;
  }

  private bool OnButtonShowClick(IXUIButton iXUIButton)
  {
    DlgItemSelect.singleton.ShowDisp();
    return true;
  }

  private bool OnButtonTeamClick(IXUIButton iXUIButton)
  {
    return true;
  }

  private bool OnListEmotionClick(IXUIListItem uiListItem)
  {
    // Only the first sprite of the clicked item names the emote. The generated markup goes through
    // AddInput, so it is dropped if the result would fail the length check, and the emote list
    // closes either way.
    if (uiListItem.Sprites.Count > 0)
    {
      string spriteName = uiListItem.Sprites[0].spriteName;
      this.AddInput(UrlManager.singleton.GenerateEmotion(spriteName));
    }
    this.uiBehaviour.m_List_Emotion.SetVisible(false);
    return true;
  }

  private bool OnButtonCoordinateClick(IXUIButton iXUIButton)
  {
    DataWorldmap dataByMapId = DataWorldmapManager.Instance.GetDataByMapId(SceneManager.Instance.MapId);
    if (dataByMapId == null)
      return true;
    string pos = UrlManager.singleton.GeneratePosUrl(dataByMapId.MapName, PlayerRole.Instance.Pos.x, PlayerRole.Instance.Pos.z);
    this.AddInput(pos);
    return true;
  }

  private bool OnInputChange(IXUIInput uiInput)
  {
    string text = uiInput.GetText();
    // An edit that fails the length check is undone by writing the last accepted text back into
    // the control. Only text that passes updates the cache.
    if (!this.IsValidInputLength(text))
    {
      if (this.Prepared)
        this.uiBehaviour.m_Input_Other.SetText(this.m_strInputText);
      return true;
    }
    this.m_strInputText = text;
    return true;
  }

  public bool IsValidInputLength(string strText)
  {
    return Chat.Instance.CheckInputLengthValid(strText);
  }

  public void AddInput(string strText)
  {
    // Appends to the cached text, not to the control's current text. If the combined text fails
    // the length check, nothing changes. The cache is updated even when the UI isn't prepared, and
    // RefreshChannel later writes it into the input.
    string text = this.m_strInputText + strText;
    if (!this.IsValidInputLength(text))
      return;
    this.m_strInputText = text;
    if (!this.Prepared)
      return;
    this.uiBehaviour.m_Input_Other.SetText(this.m_strInputText);
  }
}
}
