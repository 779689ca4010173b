/*
 * Receives chat-related packets through handlers registered on NetConnect, turns them into
 * ChatMessage entries or fly-text popups, and forwards each stored entry to the chat, main chat,
 * bubble and world-map dialogs. ChatManager is a single static instance that keeps a capped
 * message history and per-sender groups for messages whose Channel is 5. Each sender of such a
 * message is queued as a pending whisper name, and FlushPendingWhispers later moves those names
 * into an open-whisper list of at most four. Outgoing text goes through SendChatPacket, which
 * first offers it to GmCommandProcessor; only a true result stops it, otherwise it is truncated,
 * filtered, link-encoded and sent. GmCommandProcessor matches slash commands by keyword and runs
 * client-side developer actions, keeping a little static state between calls.
 */
namespace App.Tiles
{
    using App.Configuration;
    using Catalog;
    using Common;
    using Core;
    using Dispatch;
    using Flags;
    using Game.UI;
    using global::Gameplay;
    using Localization;
    using log4net;
    using Loot;
    using Payloads;
    using Platform;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using UnityEngine;

    /// <summary>
    /// All state lives in instance lists that the accessors hand out directly, so callers see, and
    /// can change, the live collections.
    /// </summary>
    internal sealed class ChatManager
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ChatManager));
        /// <summary>
        /// Created eagerly when the type is initialized; with the private constructor, GetInstance
        /// is the only way to reach it.
        /// </summary>
        private static readonly ChatManager instance = new ChatManager();
        public const int MaxMessages = 200;
        private const int ReservedLimit = 10;
        private const int MaxGroupMessages = 50;
        private const int MaxOpenWhispers = 4;
        /// <summary>
        /// History in arrival order, oldest first; AddMessage trims it from the front.
        /// </summary>
        private List<ChatMessage> messages = new List<ChatMessage>(0xc8);
        /// <summary>
        /// One list per sender. A group is identified only by the SenderName of its first message, and
        /// null or empty groups are removed lazily whenever the groups are scanned.
        /// </summary>
        private List<List<ChatMessage>> messageGroups = new List<List<ChatMessage>>();
        /// <summary>
        /// Sender names ordered oldest to newest, at most four, waiting for FlushPendingWhispers.
        /// Clear does not empty this list.
        /// </summary>
        private List<string> pendingWhispers = new List<string>();
        /// <summary>
        /// Names with an open whisper conversation. TryAddOpenWhisper keeps them free of duplicates
        /// and caps them at four.
        /// </summary>
        private List<string> openWhispers = new List<string>();

        private ChatManager()
        {
        }

        /// <summary>
        /// Binds the five incoming packet ids to the handlers below; nothing in this class
        /// processes server chat until this has run.
        /// </summary>
        public void RegisterHandlers()
        {
            NetConnect.Instance().Register(0x203, new Action<EquipSoulData>(this.OnChatPacket));
            NetConnect.Instance().Register(0x303, new Action<EquipSoulData>(this.OnSystemTextPacket));
            NetConnect.Instance().Register(0x403, new Action<EquipSoulData>(this.OnNoticePacket));
            NetConnect.Instance().Register(0x503, new Action<EquipSoulData>(this.OnBroadcastPacket));
            NetConnect.Instance().Register(0x603, new Action<EquipSoulData>(this.OnTextEffectPacket));
        }

        public void Start()
        {
        }

        /// <summary>
        /// Empties history, open whispers and groups. pendingWhispers keeps its names, so a later
        /// FlushPendingWhispers can still reopen them.
        /// </summary>
        public void Clear()
        {
            if (this.messages != null)
            {
                this.messages.Clear();
            }
            this.openWhispers.Clear();
            this.messageGroups.Clear();
        }

        public void Stop()
        {
        }

        private void OnChatPacket(EquipSoulData data)
        {
            IncomingChatPacket packet = new IncomingChatPacket();
            packet.Read(data);
            ChatMessage item = new ChatMessage();
            item.Channel = packet.Channel;
            item.SenderId = packet.SenderId;
            item.Extra = packet.Extra;
            item.SenderName = packet.SenderName;
            item.Message = packet.Content;
            // Blocked senders are dropped after parsing and before anything is stored or shown, so
            // they never reach history, groups or pending whispers.
            if (PlayerRecordCache.Instance().IsBlocked(packet.SenderId))
            {
                return;
            }
            this.AddMessage(item);
            // Messages with Channel 5 are also filed into the sender's group and pending
            // whispers. The joystick dialog is unlocked only while the chat dialog is hidden.
            if (item.Channel == 5)
            {
                this.AddToWhisperGroup(item);
                if (!DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.IsVisible())
                {
                    DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.Instance.Unlock();
                }
            }
        }

        /// <summary>
        /// The oldest entry is dropped only once more than 200 are held, so the list grows to 201
        /// and stays there. Example: with 201 entries, one is removed and one added, leaving 201.
        /// Every stored message is then forwarded to the chat dialog, main chat, bubble and world
        /// map in that order.
        /// </summary>
        public void AddMessage(ChatMessage message)
        {
            if (this.messages.Count > 200)
            {
                this.messages.RemoveAt(0);
            }
            this.messages.Add(message);
            DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.AddMessage(message);
            DlgBase<DlgChatMain, DlgChatMainBehaviour>.singleton.AppendChatMessage(message);
            DlgDynamicBase<DlgChatBubbleDynamic, IDlgChatBubbleDynamic>.Instance.HandleEntry(message);
            DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.HandleChatMessage(message);
        }

        /// <summary>
        /// Shown only as a fly-text system line and never stored in history. The name looked up for
        /// TextId sits between two fixed strings and is followed by the content.
        /// </summary>
        private void OnSystemTextPacket(EquipSoulData data)
        {
            SystemTextPacket packet = new SystemTextPacket();
            packet.Read(data);
            string saveDataExcelString = NameLookup.GetName((int) packet.TextId);
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(StringTable.ResourceString194() + saveDataExcelString + StringTable.ResourceString196() + packet.Content);
        }

        private void OnNoticePacket(EquipSoulData data)
        {
            NoticePacket packet = new NoticePacket();
            packet.Read(data);
            // Notices stored through AddSystemMessage get Channel 6 and the system title.
            this.AddSystemMessage(packet.Content);
        }

        private void OnBroadcastPacket(EquipSoulData data)
        {
            BroadcastPacket packet = new BroadcastPacket();
            packet.Read(data);
            // Broadcasts take the same path as notices, so the two cannot be told apart in
            // history.
            this.AddSystemMessage(packet.Content);
        }

        /// <summary>
        /// Shown as a bulletin popup only; text effects are not kept in history.
        /// </summary>
        private void OnTextEffectPacket(EquipSoulData data)
        {
            TextEffectPacket packet = new TextEffectPacket();
            packet.Read(data);
            string text = packet.Content;
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowBulletin(text);
        }

        /// <summary>
        /// Sends with ResourceString8 as the target value, the same value FlushPendingWhispers uses
        /// to mean no name chosen.
        /// </summary>
        public void SendChatMessage(byte channel, string text)
        {
            this.SendChatPacket(channel, text, StringTable.ResourceString8());
        }

        /// <summary>
        /// The GM command check comes first and sees the raw text. Only a true return suppresses
        /// sending, so most slash commands both run and go out as chat.
        /// </summary>
        public void SendChatPacket(byte channel, string text, string target)
        {
            if (ServiceLocator<GmCommandProcessor>.Instance().ExecuteCommand(text))
            {
                return;
            }
            // Truncation runs before filtering and link encoding, so any text those two steps add
            // is not limited by it.
            text = AttributeFormatter.Truncate(text, 0x80, 0x40, false);
            text = this.FilterText(text);
            text = ServiceLocator<LinkFormatter>.Instance().EncodeLinks(text);
            // One send path: the main chat request (foreign 5 whisper, 2 guild, 1 world).
            if (channel == 5)
            {
                Game.Logic.Chat.Instance.SendMsgUserChat((byte)client.protocol.EChatChannel.ECHATCHANNEL_WHISPER, text, 0u, target);
            }
            else if (channel == 1 || channel == 2)
            {
                Game.Logic.Chat.Instance.SendMsgUserChat((byte)(channel == 1 ? client.protocol.EChatChannel.ECHATCHANNEL_WORLD : client.protocol.EChatChannel.ECHATCHANNEL_GUILD), text);
            }
            else
            {
                Log.WarnFormat("Chat channel {0} has no server channel", channel);
            }
        }

        /// <summary>
        /// Local-only entry with Channel 6 and a fixed system title; it passes through AddMessage
        /// and therefore its cap.
        /// </summary>
        public void AddSystemMessage(string text)
        {
            ChatMessage s2 = new ChatMessage();
            s2.Channel = 6;
            s2.SenderName = StringTable.GetString778();
            s2.Message = text;
            this.AddMessage(s2);
        }

        /// <summary>
        /// Like AddSystemMessage but with Channel 7 and the notice title.
        /// </summary>
        public void AddNoticeMessage(string text)
        {
            ChatMessage s2 = new ChatMessage();
            s2.Channel = 7;
            s2.SenderName = StringTable.GetString779();
            s2.Message = text;
            this.AddMessage(s2);
        }

        /// <summary>
        /// Runs the profanity filter through ref on a local copy. It then replaces every
        /// case-insensitive match of the StringTable pattern with a fixed replacement string.
        /// </summary>
        // The text as it may be shown: forbidden words filtered and the pattern replaced.
        public string GetReplacedText(string text) { return FilterText(text); }

        public string FilterText(string text)
        {
            string input = text;
            ProfanityFilter.Instance().Filter(ref input);
            return Regex.Replace(input, StringTable.GetString780(), StringTable.ResourceString64(), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Moves queued senders into open whispers, newest first, and stops at the first name
        /// TryAddOpenWhisper refuses: the local player or a full list. The older names left untried
        /// are discarded by the final Clear. Example: pending [A, B, C] with open [X, Y, Z] adds C
        /// and makes it the target, refuses B because four are open, never tries A, and posts C.
        /// </summary>
        public void FlushPendingWhispers()
        {
            // ResourceString8 marks that no target has been chosen yet.
            string target = StringTable.ResourceString8();
            for (int i = this.pendingWhispers.Count - 1; i >= 0; i--)
            {
                if (!this.TryAddOpenWhisper(this.pendingWhispers[i]))
                {
                    break;
                }
                // Only the first accepted name, which is the newest, becomes the target, and it
                // may be a conversation that was already open.
                if (target == StringTable.ResourceString8())
                {
                    target = this.pendingWhispers[i];
                }
            }
            // If no pending name was accepted but whispers are open, the most recently opened one
            // is posted instead. Nothing is posted when no whisper is open.
            if (this.openWhispers.Count > 0)
            {
                if (target != StringTable.ResourceString8())
                {
                    DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.PostText(target);
                }
                else
                {
                    DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.PostText(this.openWhispers[this.openWhispers.Count - 1]);
                }
            }
            this.pendingWhispers.Clear();
        }

        /// <summary>
        /// Removes the first match only and reports whether it was found. Since TryAddOpenWhisper
        /// never adds duplicates, one removal is enough.
        /// </summary>
        public bool RemoveOpenWhisper(string name)
        {
            for (int i = 0; i < this.openWhispers.Count; i++)
            {
                if (name == this.openWhispers[i])
                {
                    this.openWhispers.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true both for a newly added name and for one already open. Returns false for the
        /// local player's own name, and when four are already open, in which case it also shows a
        /// localized notice. The duplicate check runs before the cap, so reopening an existing
        /// conversation succeeds even at four.
        /// </summary>
        public bool TryAddOpenWhisper(string name)
        {
            for (int i = 0; i < this.openWhispers.Count; i++)
            {
                if (name == this.openWhispers[i])
                {
                    return true;
                }
            }
            if (name == GameContext.GetInstance().GetName())
            {
                return false;
            }
            if (this.openWhispers.Count >= 4)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.Instance().Localize(StringTable.GetString781()));
                return false;
            }
            this.openWhispers.Add(name);
            return true;
        }

        /// <summary>
        /// Returns the live group whose first message has this SenderName, or null. The scan also prunes
        /// null or empty groups, and the i-- keeps the loop on the element that shifted into the
        /// removed slot.
        /// </summary>
        public List<ChatMessage> FindMessageGroup(string name)
        {
            for (int i = 0; i < this.messageGroups.Count; i++)
            {
                List<ChatMessage> list = this.messageGroups[i];
                if ((list == null) || (list.Count <= 0))
                {
                    this.messageGroups.RemoveAt(i);
                    i--;
                }
                else
                {
                    ChatMessage item = list[0];
                    if (item.SenderName == name)
                    {
                        return list;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the live list, so changes made by callers bypass the duplicate and cap checks in
        /// TryAddOpenWhisper.
        /// </summary>
        public List<string> GetOpenWhispers()
        {
            return this.openWhispers;
        }

        /// <summary>
        /// Keeps pendingWhispers ordered with the most recent name last. Empty names and the local
        /// player's own name are ignored.
        /// </summary>
        private void TrackPendingWhisper(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            if (name == GameContext.GetInstance().GetName())
            {
                return;
            }
            // A name already present is moved to the end by shifting the later entries left. For
            // example, [A, B, C] with A becomes [B, C, A].
            for (int i = 0; i < this.pendingWhispers.Count; i++)
            {
                if (this.pendingWhispers[i] == name)
                {
                    while (i < (this.pendingWhispers.Count - 1))
                    {
                        this.pendingWhispers[i] = this.pendingWhispers[i + 1];
                        i++;
                    }
                    this.pendingWhispers[this.pendingWhispers.Count - 1] = name;
                    return;
                }
            }
            // A new name evicts the oldest once four are held, so the list never exceeds four
            // through this method.
            if (this.pendingWhispers.Count >= 4)
            {
                this.pendingWhispers.RemoveAt(0);
            }
            this.pendingWhispers.Add(name);
        }

        /// <summary>
        /// Appends the message to its sender's group, creating the group when needed, then records
        /// the sender as a pending whisper. Groups are keyed by SenderName, which OnChatPacket fills
        /// with the sender name.
        /// </summary>
        private void AddToWhisperGroup(ChatMessage message)
        {
            List<ChatMessage> list = this.FindMessageGroup(message.SenderName);
            if (list == null)
            {
                // Eviction runs only when this sender has no group and 200 groups already exist.
                // It removes the earliest group whose sender has no open whisper, and drops any
                // empty groups it passes on the way. If every group belongs to an open whisper,
                // nothing is evicted.
                if (this.messageGroups.Count >= 200)
                {
                    for (int j = 0; j < this.messageGroups.Count; j++)
                    {
                        List<ChatMessage> list2 = this.messageGroups[j];
                        if ((list2 == null) || (list2.Count <= 0))
                        {
                            this.messageGroups.RemoveAt(j);
                            j--;
                        }
                        else
                        {
                            ChatMessage item = list2[0];
                            if (item != null)
                            {
                                bool flag = false;
                                for (int k = 0; k < this.openWhispers.Count; k++)
                                {
                                    if (this.openWhispers[k] == item.SenderName)
                                    {
                                        flag = true;
                                        break;
                                    }
                                }
                                if (!flag)
                                {
                                    this.messageGroups.RemoveAt(j);
                                    // Only one group is evicted for each new group, hence the
                                    // break.
                                    break;
                                }
                            }
                        }
                    }
                }
                // The new group is filled a few lines below within the same call, so it is never
                // seen empty by a later scan.
                list = new List<ChatMessage>();
                this.messageGroups.Add(list);
            }
            // Each group keeps its latest 50 messages. A group already holding 50 drops its oldest
            // entry, and after the add it still holds 50.
            if (list.Count >= 50)
            {
                list.RemoveAt(0);
            }
            list.Add(message);
            // Every incoming grouped message refreshes its sender's place in pendingWhispers.
            this.TrackPendingWhisper(message.SenderName);
        }

        /// <summary>
        /// Returns the live history list rather than a copy, so changes by callers affect what
        /// AddMessage trims.
        /// </summary>
        public List<ChatMessage> GetMessages()
        {
            return this.messages;
        }

        public static ChatManager GetInstance()
        {
            return instance;
        }

        // The chat dialogs' names for the members above.
        public static ChatManager Instance() { return instance; }
        public List<ChatMessage> GetMessageList() { return this.GetMessages(); }
        public List<ChatMessage> GetAllChatRecords() { return this.GetMessages(); }
        public List<string> GetPlayerList() { return this.GetOpenWhispers(); }
        public List<ChatMessage> GetPrivateMessageList(string name) { return this.FindMessageGroup(name); }
        public bool AddChatTypeTab(string name) { return this.TryAddOpenWhisper(name); }
        public bool ReleaseChatPrivateTab(string name) { return this.RemoveOpenWhisper(name); }
        public void SendChatMessage(byte channel, string text, string target) { this.SendChatPacket(channel, text, target); }
    }

    /// <summary>
    /// Handles developer slash commands typed into chat. Its only state between calls is the static
    /// effect id and animation name, which let a toggling command stop what an earlier call
    /// started.
    /// </summary>
    internal class GmCommandProcessor : ServiceLocator<GmCommandProcessor>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(GmCommandProcessor));
        /// <summary>
        /// Id of the effect started by the effect command, or InvalidId when none is playing.
        /// </summary>
        private static int currentEffectId = SoundManager.InvalidId();
        /// <summary>
        /// Name of the animation last started by the animation command; ResourceString8 marks that
        /// none is current.
        /// </summary>
        private static string currentAnimation = StringTable.ResourceString8();

        /// <summary>
        /// Only text starting with '/' is considered. A command matches when its keyword begins at
        /// index 1, directly after the slash, and the first matching branch wins, so a keyword that
        /// is a prefix of a later one shadows it. Returns true only for the act and sfx list
        /// toggles and the effect, teleport and animation commands. Every other path returns false,
        /// so SendChatPacket also sends that text as chat. Unparseable numbers outside the try
        /// blocks throw out of this method.
        /// </summary>
        // The main lineage's name (Chat.SendMsgUserChat calls DebugCommand.ProcessCommand).
        public bool ProcessCommand(string command)
        {
            return this.ExecuteCommand(command);
        }

        public bool ExecuteCommand(string command)
        {
            if (string.IsNullOrEmpty(command) || ((command.Length < 1) || (command[0] != '/')))
            {
                return false;
            }
            if (command.IndexOf(StringTable.GetString782()) == 1)
            {
                try
                {
                    // Reconfigures log4net from a text asset in Resources. When the asset is not
                    // found the configuration is left as it was, and failures are reported through
                    // Unity's log.
                    TextAsset asset = Resources.Load(StringTable.GetString783(), typeof(TextAsset)) as TextAsset;
                    if (asset != null)
                    {
                        log4net.Config.XmlConfigurator.Configure(new System.IO.MemoryStream(asset.bytes));
                    }
                }
                catch (Exception exception)
                {
                    Debug.LogError(StringTable.GetString784() + exception.Message);
                }
                return false;
            }
            else if (command.IndexOf(StringTable.GetString785()) == 1)
            {
                // Stops all sounds, then plays sound 0x3e6 at each integer point of an 8 by 8 grid
                // around the player at height 3.5. The cast truncates, so at x = 10.7 the value i
                // runs from 6 to 13, and the two loops make 64 plays in total.
                SoundManager.Instance().StopAll();
                Vector3 posi = GameContext.GetInstance().GetPosition();
                for (int i = ((int) posi.x) - 4; i < (((int) posi.x) + 4); i++)
                {
                    for (int j = ((int) posi.z) - 4; j < (((int) posi.z) + 4); j++)
                    {
                        SoundManager.Instance().Play(0x3e6, GameContext.GetInstance().GetId(), new Vector3(i, 3.5f, j));
                    }
                }
                return false;
            }
            else if (command.IndexOf(StringTable.GetString786()) == 1)
            {
                // Uses the same 64-point grid as the previous command, with sound 0x3e7.
                SoundManager.Instance().StopAll();
                Vector3 vectord2 = GameContext.GetInstance().GetPosition();
                for (int k = ((int) vectord2.x) - 4; k < (((int) vectord2.x) + 4); k++)
                {
                    for (int m = ((int) vectord2.z) - 4; m < (((int) vectord2.z) + 4); m++)
                    {
                        SoundManager.Instance().Play(0x3e7, GameContext.GetInstance().GetId(), new Vector3(k, 3.5f, m));
                    }
                }
                return false;
            }
            else if (command.IndexOf(StringTable.GetString787()) == 1)
            {
                // Off also stops everything already playing; Low and High below only change the
                // kind.
                SoundManager.Instance().SetKind(SoundManager.EffectKind.Off);
                SoundManager.Instance().StopAll();
                return false;
            }
            else if (command.IndexOf(StringTable.GetString788()) == 1)
            {
                SoundManager.Instance().SetKind(SoundManager.EffectKind.Low);
                return false;
            }
            else if (command.IndexOf(StringTable.GetString789()) == 1)
            {
                SoundManager.Instance().SetKind(SoundManager.EffectKind.High);
                return false;
            }
            else if (command.IndexOf(StringTable.GetString790()) == 1)
            {
                DlgBase<DlgListAct, DlgListActBehaviour>.singleton.SetVisible(!DlgBase<DlgListAct, DlgListActBehaviour>.singleton.IsVisible());
                return true;
            }
            else if (command.IndexOf(StringTable.GetString791()) == 1)
            {
                DlgBase<DlgListSfx, DlgListSfxBehaviour>.singleton.SetVisible(!DlgBase<DlgListSfx, DlgListSfxBehaviour>.singleton.IsVisible());
                return true;
            }
            else if (command.IndexOf(StringTable.GetString792()) == 1)
            {
                // The argument is the text after the first GetString793().Length characters.
                // Non-numeric text makes Convert.ToInt32 throw out of this method.
                int num2 = Convert.ToInt32(command.Substring(StringTable.GetString793().Length));
                // Ids below InvalidId are ignored and InvalidId itself stops the current effect.
                // Any other id first stops the current effect, then plays one unit in front of the
                // player along its normalized forward vector.
                if (num2 < SoundManager.InvalidId())
                {
                    return true;
                }
                if (num2 == SoundManager.InvalidId())
                {
                    SoundManager.Instance().Stop(currentEffectId);
                    currentEffectId = SoundManager.InvalidId();
                }
                else
                {
                    if (currentEffectId != SoundManager.InvalidId())
                    {
                        SoundManager.Instance().Stop(currentEffectId);
                    }
                    currentEffectId = SoundManager.Instance().Play(num2, GameContext.GetInstance().GetId(), GameContext.GetInstance().GetPosition() + GameContext.GetInstance().GetGameObject().transform.forward.normalized);
                }
                return true;
            }
            else if (command.IndexOf(StringTable.GetString794()) == 1)
            {
                // Acts only when LocalSettings reports enabled. x is parsed from the text after
                // the first ResourceString267 separator up to the second, and z from everything
                // after the second; both integers are then used as float coordinates. Without two
                // separators nothing happens, yet the command is still consumed.
                if (ServiceLocator<LocalSettings>.Instance().GetEnabled())
                {
                    int index = command.IndexOf(StringTable.ResourceString267());
                    if (index > 0)
                    {
                        int num4 = command.IndexOf(StringTable.ResourceString267(), index + 1);
                        if (num4 > index)
                        {
                            float posx = Convert.ToInt32(command.Substring(index + 1, num4 - index));
                            float posz = Convert.ToInt32(command.Substring(num4 + 1));
                            GameContext.GetInstance().TeleportTo(posx, posz);
                        }
                    }
                }
                return true;
            }
            else if (command.IndexOf(StringTable.GetString795()) == 1)
            {
                // Repeating the current animation name stops it and clears currentAnimation. Any
                // other non-empty name plays once and becomes the current one.
                string text = command.Substring(StringTable.GetString796().Length);
                if ((text != StringTable.ResourceString8()) && (text.Length > 0))
                {
                    if (text == currentAnimation)
                    {
                        currentAnimation = StringTable.ResourceString8();
                        GameContext.GetInstance().e().Stop(text);
                    }
                    else
                    {
                        currentAnimation = text;
                        GameContext.GetInstance().e().Play(text, ChatUtility.ChatChannel.Custom, WrapMode.Once, false);
                    }
                }
                return true;
            }
            if (command.IndexOf(StringTable.GetString797()) == 1)
            {
                return false;
            }
            if (command.IndexOf(StringTable.GetString798()) == 1)
            {
                // Times adding 100000 ints to a list created with capacity 10, plus a loop that
                // counts through them, then logs the count and the elapsed milliseconds.
                List<int> list = new List<int>(10);
                System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                stopwatch.Start();
                for (int j = 0; j < 0x186a0; j++)
                {
                    list.Add(j);
                }
                int num6 = 0;
                while (num6 < list.Count)
                {
                    num6++;
                }
                stopwatch.Stop();
                Log.InfoFormat(StringTable.GetString799(), list.Count, stopwatch.ElapsedMilliseconds);
                return false;
            }
            if (command.IndexOf(StringTable.GetString800()) == 1)
            {
                // Logs five Unity colors through a format string.
                Log.InfoFormat(StringTable.GetString801(), new object[] { Color.white, Color.black, Color.yellow, Color.blue, Color.red });
                return false;
            }
            if (command.IndexOf(StringTable.GetString802()) == 1)
            {
                MapScaleService.Instance().Toggle();
                return false;
            }
            if (command.IndexOf(StringTable.GetString803()) == 1)
            {
                // Sends a skill study request for the number after the keyword; non-numeric text
                // throws.
                int num8 = Convert.ToInt32(command.Substring(StringTable.GetString804().Length));
                ServiceLocator<SkillStudyRequestMessage>.Instance().Send(num8);
                return false;
            }
            if (command.IndexOf(StringTable.GetString805()) == 1)
            {
                AutoFightManager.Instance().StartAndPersistAuto();
                return false;
            }
            if (command.IndexOf(StringTable.GetString806()) == 1)
            {
                AutoFightManager.Instance().Stop();
                return false;
            }
            if (command.IndexOf(StringTable.GetString807()) == 1)
            {
                // Appends a link to the local player to the chat dialog's text.
                string text2 = ServiceLocator<LinkFormatter>.Instance().FormatPlayerLink(GameContext.GetInstance().GetId());
                DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.AppendText(text2);
                return false;
            }
            if (command.IndexOf(StringTable.GetString808()) == 1)
            {
                // Passes the whole command text, keyword included, to ShowBc.
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowBc(command);
                return false;
            }
            if (command.IndexOf(StringTable.GetString809()) == 1)
            {
                PlayerData.Instance().Reload();
                return false;
            }
            if (command.IndexOf(StringTable.GetString810()) == 1)
            {
                DlgBase<DlgGuildBuild, DlgGuildBuildBehaviour>.singleton.SetVisible(true);
                return false;
            }
            if (command.IndexOf(StringTable.GetString811()) == 1)
            {
                DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.SetVisible(!DlgBase<DlgGuild, DlgGuildBehaviour>.singleton.IsVisible());
                return false;
            }
            if (command.IndexOf(StringTable.GetString812()) == 1)
            {
                DlgBase<DlgGuildList, DlgGuildListBehaviour>.singleton.SetVisible(!DlgBase<DlgGuildList, DlgGuildListBehaviour>.singleton.IsVisible());
                return false;
            }
            if (command.IndexOf(StringTable.GetString813()) == 1)
            {
                DlgBase<DlgGuildBoss, DlgGuildBossBehaviour>.singleton.SetVisible(!DlgBase<DlgGuildBoss, DlgGuildBossBehaviour>.singleton.IsVisible());
                return false;
            }
            if (command.IndexOf(StringTable.GetString814()) == 1)
            {
                // The bare keyword opens the map at the player's location. With a suffix, the
                // number after it is cast to uint and used as a map id.
                if (command.Length <= StringTable.GetString814().Length + 1)
                {
                    DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.OpenAtCurrentLocation();
                    return false;
                }
                uint mapID = (uint) Convert.ToInt32(command.Substring(StringTable.GetString815().Length));
                DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.OpenToWorldPoint(mapID);
                return false;
            }
            if (command.IndexOf(StringTable.GetString816()) == 1)
            {
                // Runs the second space-separated token as a script; further tokens are ignored,
                // and failures are logged instead of thrown.
                string[] separator = command.Split(new char[] { ' ' });
                if (separator.Length >= 2)
                {
                    try
                    {
                        string ss = separator[1];
                        GameState.Instance().RunScript(ss);
                        return false;
                    }
                    catch (Exception exception2)
                    {
                        Log.ErrorFormat(StringTable.GetString817(), exception2.ToString(), exception2.Message);
                        return false;
                    }
                }
                return false;
            }
            if (command.IndexOf(StringTable.GetString818()) == 1)
            {
                // Passes the second space-separated token to Process.Start; exceptions are logged.
                string[] textArray2 = command.Split(new char[] { ' ' });
                if (textArray2.Length >= 2)
                {
                    try
                    {
                        string text4 = textArray2[1];
                        System.Diagnostics.Process.Start(text4);
                        return false;
                    }
                    catch (Exception exception3)
                    {
                        Log.ErrorFormat(StringTable.GetString819(), exception3.ToString(), exception3.Message);
                        return false;
                    }
                }
                return false;
            }
            if (command.IndexOf(StringTable.GetString820()) == 1)
            {
                EquipManager.Instance().Open(11);
                return false;
            }
            if (command.IndexOf(StringTable.GetString821()) == 1)
            {
                string[] textArray3 = command.Split(new char[] { ' ' });
                if (textArray3.Length >= 2)
                {
                    try
                    {
                        string text5 = textArray3[1];
                        // Parsed as Int16, so values outside -32768 to 32767 throw and are logged.
                        // Only a positive value restarts the game state.
                        int num11 = Convert.ToInt16(text5);
                        if (num11 > 0)
                        {
                            GameState.Instance().Restart();
                        }
                        return false;
                    }
                    catch (Exception exception4)
                    {
                        Log.ErrorFormat(StringTable.GetString822(), exception4.ToString(), exception4.Message);
                        return false;
                    }
                }
                return false;
            }
            if (command.IndexOf(StringTable.GetString823()) == 1)
            {
                DlgBase<DlgTipEquipStr, DlgTipEquipStrBehaviour>.singleton.SetVisible(!DlgBase<DlgTipEquipStr, DlgTipEquipStrBehaviour>.singleton.IsVisible());
                return false;
            }
            if (command.IndexOf(StringTable.GetString824()) == 1)
            {
                PlayerWallet.Instance.IsEnabled = true;
                return false;
            }
            if (command.IndexOf(StringTable.GetString825()) == 1)
            {
                // Throws on purpose. Nothing here or in SendChatPacket catches it, so it
                // propagates to whoever sent the text.
                throw new Exception(StringTable.GetString826());
            }
            if (command.IndexOf(StringTable.GetString827()) == 1)
            {
                DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.ToggleAll();
                return false;
            }
            if (command.IndexOf(StringTable.GetString828()) == 1)
            {
                // Flips the mode's initialized flag, then restarts the client session.
                ModeState.GetInstance().SetInitialized(!ModeState.GetInstance().IsInitialized());
                global::Game.Client.Instance.Restart();
                return false;
            }
            if (command.IndexOf(StringTable.GetString829()) == 1)
            {
                DlgBase<DlgAFK, DlgAFKBehaviour>.singleton.SetVisible(true);
                return false;
            }
            if (command.IndexOf(StringTable.GetString830()) == 1)
            {
                // Logs the quality level before and after raising it one step, then shows the new
                // level. The next three commands follow the same pattern, lowering it one step or
                // setting level 0 or level 2.
                Log.ErrorFormat(StringTable.GetString831(), QualitySettings.GetQualityLevel());
                QualitySettings.IncreaseLevel();
                Log.ErrorFormat(StringTable.GetString832(), QualitySettings.GetQualityLevel());
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(string.Format(StringTable.GetString833(), QualitySettings.GetQualityLevel()));
                return false;
            }
            if (command.IndexOf(StringTable.GetString834()) == 1)
            {
                Log.ErrorFormat(StringTable.GetString835(), QualitySettings.GetQualityLevel());
                QualitySettings.DecreaseLevel();
                Log.ErrorFormat(StringTable.GetString836(), QualitySettings.GetQualityLevel());
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(string.Format(StringTable.GetString833(), QualitySettings.GetQualityLevel()));
                return false;
            }
            if (command.IndexOf(StringTable.GetString837()) == 1)
            {
                Log.ErrorFormat(StringTable.GetString838(), QualitySettings.GetQualityLevel());
                QualitySettings.SetQualityLevel(0);
                Log.ErrorFormat(StringTable.GetString839(), QualitySettings.GetQualityLevel());
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(string.Format(StringTable.GetString833(), QualitySettings.GetQualityLevel()));
                return false;
            }
            if (command.IndexOf(StringTable.GetString840()) == 1)
            {
                Log.ErrorFormat(StringTable.GetString838(), QualitySettings.GetQualityLevel());
                QualitySettings.SetQualityLevel(2);
                Log.ErrorFormat(StringTable.GetString839(), QualitySettings.GetQualityLevel());
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(string.Format(StringTable.GetString833(), QualitySettings.GetQualityLevel()));
                return false;
            }
            if (command.IndexOf(StringTable.GetString841()) == 1)
            {
                // This and the next two commands each flip one ClientState flag: visible, locked
                // and active.
                ClientState.GetInstance().SetVisible(!ClientState.GetInstance().GetVisible());
                return false;
            }
            if (command.IndexOf(StringTable.GetString842()) == 1)
            {
                ClientState.GetInstance().SetLocked(!ClientState.GetInstance().GetLocked());
                return false;
            }
            if (command.IndexOf(StringTable.GetString843()) == 1)
            {
                ClientState.GetInstance().SetActive(!ClientState.GetInstance().GetActive());
                return false;
            }
            if (command.IndexOf(StringTable.GetString844()) == 1)
            {
                // This and the following three numeric commands share one shape. Each parses the
                // second token as Int32, announces and applies it only when it is at least 1, and
                // logs parse failures without throwing. They call SetMaxLoading, SetMaxCached and
                // SpawnDecoys, or set updateInterval.
                string[] strArray5 = command.Split(new char[] { ' ' });
                if (strArray5.Length >= 2)
                {
                    try
                    {
                        string text6 = strArray5[1];
                        int num12 = Convert.ToInt32(text6);
                        if (num12 > 0)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(string.Format(StringTable.GetString845(), num12));
                            ResourceLoader.Instance().SetMaxLoading(num12);
                        }
                        return false;
                    }
                    catch (Exception exception5)
                    {
                        Log.ErrorFormat(StringTable.GetString846(), exception5.ToString(), exception5.Message);
                        return false;
                    }
                }
                return false;
            }
            if (command.IndexOf(StringTable.GetString847()) == 1)
            {
                string[] textArray7 = command.Split(new char[] { ' ' });
                if (textArray7.Length >= 2)
                {
                    try
                    {
                        string text7 = textArray7[1];
                        int num13 = Convert.ToInt32(text7);
                        if (num13 > 0)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(string.Format(StringTable.GetString848(), num13));
                            ResourceLoader.Instance().SetMaxCached(num13);
                        }
                        return false;
                    }
                    catch (Exception exception6)
                    {
                        Log.ErrorFormat(StringTable.GetString849(), exception6.ToString(), exception6.Message);
                        return false;
                    }
                }
                return false;
            }
            if (command.IndexOf(StringTable.GetString850()) == 1)
            {
                string[] textArray8 = command.Split(new char[] { ' ' });
                if (textArray8.Length >= 2)
                {
                    try
                    {
                        string text8 = textArray8[1];
                        int num14 = Convert.ToInt32(text8);
                        if (num14 > 0)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(string.Format(StringTable.GetString851(), num14));
                            ActorRegistry.Instance.SpawnDecoys(num14);
                        }
                        return false;
                    }
                    catch (Exception exception7)
                    {
                        Log.ErrorFormat(StringTable.GetString852(), exception7.ToString(), exception7.Message);
                        return false;
                    }
                }
                return false;
            }
            if (command.IndexOf(StringTable.GetString853()) == 1)
            {
                string[] textArray9 = command.Split(new char[] { ' ' });
                if (textArray9.Length >= 2)
                {
                    try
                    {
                        string text9 = textArray9[1];
                        int num15 = Convert.ToInt32(text9);
                        if (num15 >= 1)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(string.Format(StringTable.GetString854(), num15));
                            ActorRegistry.Instance.updateInterval = num15;
                        }
                        return false;
                    }
                    catch (Exception exception8)
                    {
                        Log.ErrorFormat(StringTable.GetString855(), exception8.ToString(), exception8.Message);
                        return false;
                    }
                }
                return false;
            }
            if (command.IndexOf(StringTable.GetString856()) == 1)
            {
                ResourceLoader.Instance().UnloadUnused();
                return false;
            }
            if (command.IndexOf(StringTable.GetString857()) == 1)
            {
                global::Session.GameContext.Instance().SetDebugMode(true);
                return false;
            }
            if (command.IndexOf(StringTable.GetString858()) == 1)
            {
                DlgBase<DlgHolyGrail, DlgHolyGrailBehaviour>.singleton.SetVisible(true);
                return false;
            }
            if (command.IndexOf(StringTable.GetString859()) == 1)
            {
                global::a.DropService.Instance().Reset();
                return false;
            }
            if (command.IndexOf(StringTable.GetString860()) == 1)
            {
                PlayerWallet.Instance.SendErrorCode(1u);
                return false;
            }
            // Slash text matching no keyword ends here and is sent as ordinary chat.
            return false;
        }
    }
}
