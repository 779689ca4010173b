/*
 * Keeps the client's chat state and moves messages between input, the network and the chat
 * dialogs. Outgoing text is checked, masked and sent as PtcC2GReq_Say, and a copy waits in a
 * pending queue. OnMsgServerChatRes takes the oldest pending copy and, on success, files it by
 * channel. Incoming messages from OnMsgServerSysChatRes and local events are filed the same way
 * and pushed to DlgChat, DlgJoyStick3 and the fly-text bulletin. Every stored message gets the
 * next id from one shared counter and lives in ChatHistory, while world, guild, system and
 * per-friend lists cap how many stay there.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Game.Net;
using Game.Data;
using Game.UI;
using Game.Common;
using client.protocol;


namespace Game.Logic
{
    /// <summary>
    /// One chat line as stored and shown. The Add* methods set id from the shared counter. A
    /// voiceid of -1 means no voice, and OnMsgServerChatRes rewrites the content only when voiceid
    /// is 0 or more.
    /// </summary>
    public class ChatData
    {
        public int id;
        public string m_strName = string.Empty;
        public string m_strTargetName = string.Empty;
        public string m_strContent = string.Empty;
        public EChatChannel m_eChannel;
        public uint m_uiCharID;
        public uint m_uiTargetID;
        public int voiceid = -1;
    }

    /// <summary>
    /// Single shared instance holding all chat history. Every Add* method draws ids from
    /// chatHistoryId, so ids rise across all channels together.
    /// </summary>
    internal sealed class Chat
    {
        /// <summary>
        /// These limits are only defaults; the private constructor overwrites them from GameConfig.
        /// </summary>
        int MaxChatLength = 100;
        int MaxTalkNumPerFriend = 50;
        int MaxFirendTalkNum = 50;
        /// <summary>
        /// Set by OnMsgServerResWorldChatInfo from an ECOUNTTYPEE_PRICEWORLD reply; Reset leaves it
        /// unchanged.
        /// </summary>
        public uint WorldSendCost { get; private set; }
        /// <summary>
        /// Set from an ECOUNTTYPEE_FREEWORLD reply and set back to 0 by Reset.
        /// </summary>
        public uint FreeWorldChatSendTimes { get; private set; }

        public int ExprCharNum = 3;

        /// <summary>
        /// Sent messages waiting for their server result, oldest first. OnMsgServerChatRes pairs
        /// each result with entry 0, so results are matched to sends by order alone.
        /// </summary>
        private List<ChatData> m_SendBufferData = new List<ChatData>();

        /// <summary>
        /// 检测输入给字符串的长度是否超标
        /// </summary>
        public bool CheckInputLengthValid(string str)
        {
            // With MaxChatLength 100, text passes only if it is under 200 UTF-8 bytes and at most
            // 100 characters. For example, 70 Chinese characters take 210 UTF-8 bytes and fail the
            // byte test, although they are under the character cap.
            if (Encoding.UTF8.GetBytes(str).Length >= 2 * MaxChatLength || str.Length > MaxChatLength)  // 单个中文算2个字节长度
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_LengthLimit"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Drops every pending send; a result that later arrives while the queue is empty is
        /// ignored by OnMsgServerChatRes.
        /// </summary>
        public void ClearSendBuff()
        {
            m_SendBufferData.Clear();
        }

        public void Release()
        {
            Reset();
        }

        /// <summary>
        /// Clears every history list and queue and restarts the id counter, so the next stored
        /// message gets id 1 again. Release does exactly this.
        /// </summary>
        public void Reset()
        {
            m_ChatHistory.Clear();
            m_FamilyChatHistory.Clear();
            m_WorldChatHistory.Clear();
            m_SystemChatHistory.Clear();
            m_FriendChatDict.Clear();
            m_FriendChatList.Clear();
            m_SendBufferData.Clear();
            chatHistoryId = 0;
            SendMsgFriend.Clear();
            SenderFriendIdDict.Clear();
            FreeWorldChatSendTimes = 0;
        }

        #region World Chat
        /// <summary>
        /// 发送请求世界消息信息
        /// </summary>
        //请求免费发送世界消息的次数
        public void SendReqWorldChatFreeNum()
        {
            // Asks for the free world-chat count; OnMsgServerResWorldChatInfo stores a count of
            // this type in FreeWorldChatSendTimes.
            PtcC2GReq_Count req = new PtcC2GReq_Count();
            req.m_nCountType = ECountType.ECOUNTTYPEE_FREEWORLD;
            Client.Instance.Network.Send(req);
        }

        //请求发送世界消息的费用
        public void SendReqWorldChatCost()
        {
            // Asks for the world-chat price; a count of this type ends up in WorldSendCost.
            PtcC2GReq_Count req = new PtcC2GReq_Count();
            req.m_nCountType = ECountType.ECOUNTTYPEE_PRICEWORLD;
            Client.Instance.Network.Send(req);
        }

        /// <summary>
        /// Each reply carries one count type, so only the matching property changes. The dialog
        /// refreshes either way, even for other types.
        /// </summary>
        public void OnMsgServerResWorldChatInfo(PtcG2CRes_Count msg)
        {
            if (msg.m_nCountType == ECountType.ECOUNTTYPEE_FREEWORLD)
            {
                FreeWorldChatSendTimes = msg.m_dwCount;
            }

            if (msg.m_nCountType == ECountType.ECOUNTTYPEE_PRICEWORLD)
            {
                WorldSendCost = msg.m_dwCount;
            }
            //刷新对话
            DlgChat.singleton.Refresh();
        }
        #endregion

        #region Chat Data
        /// <summary>
        /// Id of the last stored message across all channels. Each Add* method increments it first,
        /// so stored ids start at 1 and do not repeat until Reset.
        /// </summary>
        int chatHistoryId = 0;
        /// <summary>
        /// 所有的聊天记录.
        /// </summary>
        private Dictionary<int, ChatData> m_ChatHistory = new Dictionary<int, ChatData>();
        /// <summary>
        /// Returns the live dictionary, not a copy. The channel and friend lists hold keys into it,
        /// and eviction removes entries here as well.
        /// </summary>
        public Dictionary<int, ChatData> ChatHistory
        {
            get
            {
                return m_ChatHistory;
            }
        }

        /// <summary>
        /// Reused result buffer: each GetFriendChatHistory(int) call clears it, so a list returned
        /// earlier changes under the caller.
        /// </summary>
        private List<ChatData> m_privateResult = new List<ChatData>();             //返回的最近聊天列表
        /// <summary>
        /// Walks ids from the newest down to 0 and keeps whisper entries until MaxCot are found,
        /// then reverses them to oldest-first; a MaxCot of 0 or less gives an empty list. Example:
        /// with ids 1 to 5, whispers at 2, 4 and 5, and MaxCot 2, it collects 5 then 4 and returns
        /// them as 4, 5.
        /// </summary>
        public List<ChatData> GetFriendChatHistory(int MaxCot)
        {
            m_privateResult.Clear();
            if (MaxCot < 0)
                return m_privateResult;
            int currentCount = 0;
            for (int i = chatHistoryId; i >= 0; i--)
            {
                if (currentCount >= MaxCot)
                    break;
                if (m_ChatHistory.ContainsKey(i))
                {

                    ChatData data = m_ChatHistory[i];

                    if (data.m_eChannel == client.protocol.EChatChannel.ECHATCHANNEL_WHISPER)
                    {
                        m_privateResult.Add(m_ChatHistory[i]);
                        currentCount++;
                    }
                }
            }
            m_privateResult.Reverse();
            return m_privateResult;
        }

        /// <summary>
        /// Takes the last MaxCot ids from the guild list in stored oldest-first order, skipping ids
        /// no longer in ChatHistory. With 50 ids and MaxCot 10 it reads indexes 40 to 49. A
        /// negative MaxCot starts past the end and returns nothing.
        /// </summary>
        public List<ChatData> GetGuildChatHistory(int MaxCot)
        {
            List<ChatData> guildChatHistory = new List<ChatData>();
            for (int i = Math.Max(m_FamilyChatHistory.Count - MaxCot, 0); i < m_FamilyChatHistory.Count; i++)
            {
                int chatId = m_FamilyChatHistory[i];
                if (ChatHistory.ContainsKey(chatId))
                {
                    guildChatHistory.Add(ChatHistory[chatId]);
                }
            }

            return guildChatHistory;
        }

        /// <summary>
        /// Collects up to MaxCot messages of any channel, newest first, by scanning ids downward.
        /// Unlike GetFriendChatHistory(int), it does not reverse the result and builds a new list
        /// each call.
        /// </summary>
        public List<ChatData> GetChatHistory(int MaxCot)
        {
            List<ChatData> chatDataList = new List<ChatData>();
            if (MaxCot < 0)
                return chatDataList;
            int currentCount = 0;
            for (int i = chatHistoryId; i >= 0; i--)
            {
                if (currentCount >= MaxCot)
                    break;
                if (m_ChatHistory.ContainsKey(i))
                {
                    chatDataList.Add(m_ChatHistory[i]);

                    currentCount++;
                }
            }
            return chatDataList;
        }

        // 最大世界消息数
        private int MaxWorldChatSize = 50;
        /// <summary>
        /// 全国聊天记录消息队列
        /// </summary>
        private List<int> m_WorldChatHistory = new List<int>();
        /// <summary>
        /// Live list of world message ids, oldest first, kept at or below MaxWorldChatSize by
        /// AddWorldChat.
        /// </summary>
        public List<int> WorldChatMsgIdList
        {
            get { return m_WorldChatHistory; }
        }

        // 最大公会消息数
        private int MaxFamilyChatSize = 50;
        /// <summary>
        /// 家族聊天记录消息队列
        /// </summary>
        private List<int> m_FamilyChatHistory = new List<int>();
        /// <summary>
        /// Live list of guild message ids, oldest first, kept at or below MaxFamilyChatSize by
        /// AddFamilyChat.
        /// </summary>
        public List<int> FamilyChatMsgIdList
        {
            get { return m_FamilyChatHistory; }
        }

        // 最大系统消息数
        private int MaxSystemChatSize = 50;
        /// <summary>
        /// 系统聊天记录消息队列
        /// </summary>
        private List<int> m_SystemChatHistory = new List<int>();
        /// <summary>
        /// Live list of system and fight message ids, oldest first, kept at or below
        /// MaxSystemChatSize by AddSystemChat.
        /// </summary>
        public List<int> SystemChatMsgIdList
        {
            get { return m_SystemChatHistory; }
        }

        /// <summary>
        /// Senders of whispers that arrived while their conversation was not open, oldest first,
        /// paired with their names. OnMsgServerSysChatRes appends to it, and PopChatQueue and
        /// DeleteChatInfo remove from it.
        /// </summary>
        public List<KeyValuePair<uint, string>> SendMsgFriend = new List<KeyValuePair<uint, string>>();  //发送指定消息给的玩家好友
        /// <summary>
        /// Holds the same ids as SendMsgFriend, so a sender is queued only once; every change to
        /// one must be made to the other.
        /// </summary>
        public HashSet<uint> SenderFriendIdDict = new HashSet<uint>();   //发送指定消息给的玩家好友
        /// <summary>
        /// Friends with stored whispers, in order of their first whisper. A friend already present
        /// keeps its place, and index 0 is evicted when the friend cap is reached.
        /// </summary>
        private List<uint> m_FriendChatList = new List<uint>();
        /// <summary>
        /// Whispers per friend id, oldest first; each one is also present in ChatHistory under its
        /// id.
        /// </summary>
        private Dictionary<uint, List<ChatData>> m_FriendChatDict = new Dictionary<uint, List<ChatData>>();

        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(Chat));
        /// <summary>
        /// Built once when the class is first used. The constructor copies its limits from
        /// GameConfig at that moment, so later config changes do not reach them.
        /// </summary>
        private static readonly Chat m_Instance = new Chat();
        public static Chat Instance
        {
            get
            {
                return m_Instance;
            }
        }

        private Chat()
        {
            MaxWorldChatSize = GameConfig.Instance.MaxWorldChatSize;
            MaxSystemChatSize = GameConfig.Instance.MaxSystemChatSize;
            MaxFamilyChatSize = GameConfig.Instance.MaxFamilyChatSize;
            // Both the friend-count cap and the per-friend message cap come from
            // MaxTalkNumPerFriend.
            MaxFirendTalkNum = GameConfig.Instance.MaxTalkNumPerFriend;
            MaxTalkNumPerFriend = GameConfig.Instance.MaxTalkNumPerFriend;
            // MaxChatLength takes MaxChatContentBytes. CheckInputLengthValid and SendMsgUserChat
            // use it as a character cap and double it as a byte cap.
            MaxChatLength = GameConfig.Instance.MaxChatContentBytes;
        }

        #endregion

        #region 发送聊天记录
        /// <summary>
        /// 发送聊天记录
        /// </summary>
        public void SendMsgUserChat(byte channel, string content)
        {
            // debug的额外功能
            if (Singleton<DebugCommand>.singleton.ProcessCommand(content))
                return;

            // World chat is refused locally below WorldChatMinLevel; the server can still refuse
            // with ECHATERRORTYPE_NOLEVEL.
            if (channel == (byte)client.protocol.EChatChannel.ECHATCHANNEL_WORLD &&
                PlayerRole.Instance.Level < GameConfig.Instance.WorldChatMinLevel)
            {
                DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("DlgChat_WorldChatMinLevel"), GameConfig.Instance.WorldChatMinLevel));
                return;
            }

            // Any regex match from the pattern table blocks the whole message, while the later
            // steps only mask words.
            if (IsFiltered(content))
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_ContentFiltered"));
                return;
            }

            // The text is trimmed to the length limits first, then masked and converted to links.
            // The final byte check measures the text in the form that is actually sent.
            content = Define.ValidateName(content, 2 * MaxChatLength, MaxChatLength, false);

            content = Chat.Instance.MaskWord(content);                 //过滤屏蔽词
            content = Singleton<UrlManager>.singleton.ConvertToUrl(content);

            if (Encoding.UTF8.GetBytes(content).Length > GameConfig.Instance.MaxChatMsgLen)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_LengthLimit"));
                return;
            }

            ChatData data = new ChatData();
            data.m_strContent = content;
            data.m_eChannel = (EChatChannel)channel;
            data.m_uiCharID = PlayerRole.Instance.Id;
            data.m_strName = PlayerRole.Instance.Name;

            PtcC2GReq_Say req = new PtcC2GReq_Say();
            // For channel messages the receiver id is the player's own id; the targeted overload
            // puts the target's id here instead.
            req.m_dwRecerID = data.m_uiCharID;
            req.m_nChannel = data.m_eChannel;
            req.m_strText.replace(Encoding.UTF8.GetBytes(data.m_strContent));

            Client.Instance.Network.Send(req);

            // The copy is queued only after Send. OnMsgServerChatRes files it in history when the
            // server reports success.
            m_SendBufferData.Add(data);
        }

        /// <summary>
        /// Targeted send used for whispers. Unlike the other overload, it has no level check and no
        /// final byte check, and it trims with the fixed limits 128 and 64 rather than
        /// MaxChatLength.
        /// </summary>
        public void SendMsgUserChat(byte channel, string content, uint targetId, string strTargetName)
        {
            // debug的额外功能
            if (Singleton<DebugCommand>.singleton.ProcessCommand(content))
                return;

            if (IsFiltered(content))
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_ContentFiltered"));
                return;
            }

            content = Define.ValidateName(content, 128, 64, false);

            content = Chat.Instance.MaskWord(content);                 //过滤屏蔽词
            content = Singleton<UrlManager>.singleton.ConvertToUrl(content);

            ChatData data = new ChatData();
            data.m_strContent = content;
            data.m_eChannel = (EChatChannel)channel;
            data.m_uiCharID = PlayerRole.Instance.Id;
            data.m_uiTargetID = targetId;
            data.m_strName = PlayerRole.Instance.Name;
            data.m_strTargetName = strTargetName;

            PtcC2GReq_Say req = new PtcC2GReq_Say();
            req.m_dwRecerID = data.m_uiTargetID;
            // The receiver's name goes as UTF-8 bytes alongside the receiver id.
            req.m_strRecerName.replace(Encoding.UTF8.GetBytes(strTargetName));

            req.m_nChannel = data.m_eChannel;
            req.m_strText.replace(Encoding.UTF8.GetBytes(data.m_strContent));

            Client.Instance.Network.Send(req);

            m_SendBufferData.Add(data);
        }

        /// <summary>
        /// 增加一个私聊
        /// </summary>
        public void AddPrivateChat(uint friendId, ChatData data)
        {
            // A cap of zero turns off private history entirely: the message is neither given an id
            // nor stored.
            if (MaxTalkNumPerFriend == 0 || MaxFirendTalkNum == 0)
                return;
            bool exist = false;
            //划分聊天记录列表
            chatHistoryId = chatHistoryId + 1;
            // The id is taken and the message stored before any eviction, so the new entry is
            // never the one removed.
            m_ChatHistory[chatHistoryId] = data;
            data.id = chatHistoryId;
            for (int i = 0; i < m_FriendChatList.Count; i++)
            {
                if (m_FriendChatList[i] == friendId)
                {
                    exist = true;
                    break;
                }
            }
            if (exist)
            {
                // Known friend whose list is full: the oldest message leaves both the friend's
                // list and ChatHistory. With a cap of 50 and 50 stored, the first is dropped and
                // the count stays at 50.
                List<ChatData> friendChatList = m_FriendChatDict[friendId];
                if (friendChatList.Count >= MaxTalkNumPerFriend)
                {
                    int historyId = friendChatList[0].id;
                    friendChatList.RemoveAt(0);
                    m_ChatHistory.Remove(historyId);
                }
                friendChatList.Add(data);
                return;
            }
            // New friend while the friend list is full: the friend at index 0 (the earliest first
            // whisper) is dropped from the order, and all its messages are removed from
            // ChatHistory.
            if (m_FriendChatList.Count >= MaxFirendTalkNum)
            {
                uint friendId2RemoveData = m_FriendChatList[0];
                m_FriendChatList.RemoveAt(0);
                List<ChatData> chatData2Remove = m_FriendChatDict[friendId2RemoveData];
                foreach (ChatData tmpData in chatData2Remove)
                {
                    m_ChatHistory.Remove(tmpData.id);
                }
            }

            // Starts this friend's list with the message and puts the friend last in the order.
            List<ChatData> chatData1 = new List<ChatData>();
            chatData1.Add(data);
            m_FriendChatDict[friendId] = chatData1;
            m_FriendChatList.Add(friendId);

        }

        public void AddWorldChat(ChatData data)
        {
            // A cap of 0 or less turns off world history: the message gets no id and is not
            // stored.
            if (MaxWorldChatSize <= 0)
            {
                return;
            }

            // The list never grows past the cap, so equality means full, and the oldest id leaves
            // both the list and ChatHistory before the new one is added. With a cap of 50 and ids
            // 1 to 50 stored, the next message evicts id 1.
            if (m_WorldChatHistory.Count == MaxWorldChatSize)
            {
                int firstChatMsg = m_WorldChatHistory[0];
                m_ChatHistory.Remove(firstChatMsg);
                m_WorldChatHistory.RemoveAt(0);
            }

            // Takes the next shared id, so world, guild, system and private ids interleave in
            // ChatHistory.
            chatHistoryId = chatHistoryId + 1;
            data.id = chatHistoryId;
            m_WorldChatHistory.Add(chatHistoryId);
            m_ChatHistory[chatHistoryId] = data;
        }

        public void AddSystemChat(ChatData data)
        {
            // Same capped queue as AddWorldChat, applied to system ids; a cap of 0 or less stores
            // nothing.
            if (MaxSystemChatSize <= 0)
            {
                return;
            }

            if (m_SystemChatHistory.Count == MaxSystemChatSize)
            {
                int firstChatMsg = m_SystemChatHistory[0];
                m_ChatHistory.Remove(firstChatMsg);
                m_SystemChatHistory.RemoveAt(0);
            }

            chatHistoryId = chatHistoryId + 1;
            data.id = chatHistoryId;
            m_SystemChatHistory.Add(chatHistoryId);
            m_ChatHistory[chatHistoryId] = data;
        }

        public void AddFamilyChat(ChatData data)
        {
            if (MaxFamilyChatSize <= 0)
            {
                return;
            }

            // Same eviction as AddWorldChat for the guild list: when the list is full its oldest
            // id is dropped before the new one is added.
            if (m_FamilyChatHistory.Count == MaxFamilyChatSize)
            {
                int firstChatMsg = m_FamilyChatHistory[0];
                if (m_ChatHistory.ContainsKey(firstChatMsg))
                {
                    m_ChatHistory.Remove(firstChatMsg);
                }
                m_FamilyChatHistory.RemoveAt(0);
            }

            chatHistoryId = chatHistoryId + 1;
            data.id = chatHistoryId;
            m_FamilyChatHistory.Add(chatHistoryId);
            m_ChatHistory[chatHistoryId] = data;
        }

        public bool IsFiltered(string content)
        {
            // Each entry's UnduewordPRO is used as a regular expression against the raw text. The
            // first match returns true, and an empty table lets every message through.
            foreach (DataUnduewordpro dataUnduewordpro in DataUnduewordproManager.Instance.DataList)
            {
                if (Regex.IsMatch(content, dataUnduewordpro.UnduewordPRO))
                {
                    return true;
                }
            }

            return false;
        }

        public string MaskWord(string content)
        {
            string str = content;
            // Each listed word is replaced with "**" as a literal, case-sensitive match, in table
            // order, so an earlier replacement can change what later words find.
            foreach (DataUndueword dUndueword in  DataUnduewordManager.Instance.DataList)
            {
                str = str.Replace(dUndueword.Word, "**");
            }


            // After the table words, this fixed pattern is masked regardless of letter case.
            str = Regex.Replace(str, "yqm", "**", RegexOptions.IgnoreCase);
            return str;
        }
        #endregion

        #region 消息接受，发送
        public List<ChatData> GetFriendChatHistory(uint uPlayerId)
        {
            // Returns the live per-friend list, oldest first, or null when the id has no stored
            // whispers, so callers must check for null.
            if (m_FriendChatDict.ContainsKey(uPlayerId))
            {
                return m_FriendChatDict[uPlayerId];
            }
            return null;
        }

        /// <summary>
        /// 删除指定消息给的好友
        /// </summary>
        /// <param name="playerId"></param>
        public void DeleteChatInfo(uint playerId)
        {
            // The id set is checked first, so the list is scanned only for queued senders. The
            // scan stops at the first match from the end, which is the only one because the set
            // keeps ids unique.
            if (SenderFriendIdDict.Contains(playerId))
            {
                for (int i = SendMsgFriend.Count - 1; i >= 0; i--)
                {
                    if (SendMsgFriend[i].Key == playerId)
                    {
                        SendMsgFriend.RemoveAt(i);
                        break;
                    }
                }
                SenderFriendIdDict.Remove(playerId);
            }
        }
        /// <summary>
        /// 第一项出队
        /// </summary>
        public void PopChatQueue()
        {
            // Removes the oldest queued sender from both the list and the id set; it does nothing
            // when the queue is empty.
            if (SendMsgFriend.Count > 0)
            {
                SenderFriendIdDict.Remove(SendMsgFriend[0].Key);
                SendMsgFriend.RemoveAt(0);
            }
        }

        public void OnBroadcastMessage(client.protocol.PtcG2CNtf_ScrollBar msg)
        {
            string msgStr = "";
            Define.GetStringFromOctets(msg.m_strContent, ref msgStr);

            // Broadcasts are shown in the bulletin and both chat views but never added to a
            // history list, so their id stays 0 and they are not in ChatHistory.
            ChatData data = new ChatData();

            data.m_eChannel = EChatChannel.ECHATCHANNEL_BROADCAST;
            data.m_strContent = msgStr;

            string strBulletinMsg = ParseChatData(data);

            DlgFlyText.singleton.AddBulletin(strBulletinMsg);
            DlgChat.singleton.AddChat(data);
            DlgJoyStick3.singleton.AddChat(data);
        }

        public void AddGuildCreateInfo(uint nGuildId, string strGuildName, string strGuildMasterName)
        {
            // GUILD_CREATE Information
            ChatData data = new ChatData();
            // Filed as world chat with the sender id and name left at 0 and empty, so the link is
            // the guild URL placed into the localized text.
            data.m_eChannel = EChatChannel.ECHATCHANNEL_WORLD;
            string strGuildUrl = Singleton<UrlManager>.singleton.GenerateGuildUrl(nGuildId, strGuildName);
            data.m_strContent = string.Format(LocalString.Instance.Get("Guild_New_Create"), strGuildMasterName, strGuildUrl);
            AddWorldChat(data);
            DlgChat.singleton.AddChat(data);
            DlgJoyStick3.singleton.AddChat(data);

            // Parsed after AddWorldChat; this bulletin is shown whatever HideWorldChatInMarquee
            // says.
            string strChatMsg = ParseChatData(data);
            DlgFlyText.singleton.AddBulletin(strChatMsg);
        } 

        public void OnMsgServerSysChatRes(PtcG2CNtf_RecSay msg)
        {
            string content = Encoding.UTF8.GetString(msg.m_strText.array());

            ChatData data = new ChatData();

            data.m_eChannel = msg.m_nChannel;
            // Sender name and text are decoded from octets straight into the new ChatData's
            // fields.
            Define.GetStringFromOctets(msg.m_strSenderName, ref data.m_strName);
            Define.GetStringFromOctets(msg.m_strText, ref data.m_strContent);
            data.m_uiCharID = msg.m_dwSenderID;

            // Routes by channel; channels without a case are neither stored nor shown.
            switch (msg.m_nChannel)
            {
                case EChatChannel.ECHATCHANNEL_GUILD:                                     // 家族
                {
                    AddFamilyChat(data);
                    DlgChat.singleton.AddChat(data);
                    DlgJoyStick3.singleton.AddChat(data);
                    break;
                }
                case EChatChannel.ECHATCHANNEL_WHISPER:                                     // 私聊
                {
                    // Stored under the sender's id, so the private history groups messages by
                    // conversation partner.
                    AddPrivateChat(msg.m_dwSenderID, data);
                    DlgChatPrivately.singleton.AddChat(data);
                    DlgChat.singleton.AddChat(data);
                    DlgJoyStick3.singleton.AddChat(data);
                    // Cap for the queue of waiting senders. With 20 or fewer entries a new sender
                    // is simply added; with 21, the oldest is dropped first, so the queue holds at
                    // most 21.
                    int chatHistoryMax = 20;    //私聊消息最大数保存
                    // Queue the sender and notify only when the private dialog is closed or open
                    // on someone else. A sender already queued is not added twice, but still
                    // triggers the notice.
                    if (!DlgChatPrivately.singleton.IsVisible() || DlgChatPrivately.singleton.ChatPlayerId != msg.m_dwSenderID)
                    {
                        if (!SenderFriendIdDict.Contains(msg.m_dwSenderID))
                        {
                            if (SendMsgFriend.Count > chatHistoryMax)
                            {
                                uint friendId = SendMsgFriend[0].Key;
                                SenderFriendIdDict.Remove(friendId);
                                SendMsgFriend.RemoveAt(0);
                            }
                            SenderFriendIdDict.Add(msg.m_dwSenderID);
                            SendMsgFriend.Add(new KeyValuePair<uint, string>(msg.m_dwSenderID, data.m_strName));
                        }
                        DlgJoyStick3.singleton.ShowAcceptNotice();
                    }
                    // The sender's last-chat time is updated with m_dwHTime.
                    RoleRelation.Instance.UpdateChatPlayer(msg.m_dwSenderID, msg.m_dwHTime);

                    // The contact list is refreshed only while it is the visible mode of the
                    // friend dialog.
                    if (DlgFriend.singleton.IsVisible() && DlgFriend.singleton.ShowMode == DlgFriend.Mode.Contact)
                    {
                        DlgFriend.singleton.Refresh();
                    }
                    break;
                }
                case EChatChannel.ECHATCHANNEL_WORLD:                                     // 世界
                {
                    // World lines from senders on the hate list are dropped completely: not stored
                    // and not shown.
                    if (!RoleRelation.Instance.IsHate(data.m_uiCharID))
                    {
                        AddWorldChat(data);
                        string strChatMsg = ParseChatData(data);
                        DlgChat.singleton.AddChat(data);
                        DlgJoyStick3.singleton.AddChat(data);
                        if (!UserConfig.Instance.HideWorldChatInMarquee)
                            DlgFlyText.singleton.AddBulletin(strChatMsg);
                    }
                }
                break;

                case EChatChannel.ECHATCHANNEL_SYS:                                     // 系统
                // System and fight lines share the system history and always go to the bulletin.
                // Fight lines can arrive in large bursts, and once the history is full each one
                // evicts the oldest system entry.
                case EChatChannel.ECHATCHANNEL_FIGHTINT:                                     // 战斗。注意：这个消息在战斗开始时会出现很多很多次
                {
                    AddSystemChat(data);
                    DlgChat.singleton.AddChat(data);
                    DlgJoyStick3.singleton.AddChat(data);

                    string strBulletinMsg = ParseChatData(data);
                    DlgFlyText.singleton.AddBulletin(strBulletinMsg);
                }
                break;
                default:
                    break;
            }
        }

        public void OnMsgServerChatRes(PtcG2CRes_Say msg)
        {
            // Each result uses up the oldest pending send, whatever the outcome; a result with
            // nothing pending is ignored.
            if (m_SendBufferData.Count > 0)
            {
                ChatData localChatData = m_SendBufferData[0];

                // A voice message has its content rewritten before the result is checked.
                if (localChatData.voiceid >= 0)
                {
                    localChatData.m_strContent = Singleton<UrlManager>.singleton.GenerateVoice(localChatData.m_strContent, localChatData.voiceid);
                }

                // The entry is removed before the switch, so a failed send is discarded and never
                // stored.
                m_SendBufferData.RemoveAt(0);
                switch (msg.m_nResult)
                {
                    case EChatErrorType.ECHATERRORTYPE_NOTFINDPLAYER:                                       // 角色不存
                        {
                            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_PlayerNotFound"));
                            break;
                        }
                    case EChatErrorType.ECHATERRORTYPE_HEI:
                        {
                            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_PlayerInHate"));
                            break;
                        }
                    case EChatErrorType.ECHATERRORTYPE_NOLEVEL:                                       // 世界
                        {
                            // For this error, m_dwHTime supplies the level figure shown in the
                            // message.
                            DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("DlgChat_WorldChatMinLevel"), msg.m_dwHTime));
                            break;
                        }
                    case EChatErrorType.ECHATERRORTYPE_NOCD:
                        {
                            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_ChatTimeLimit"));
                            break;
                        }
                    case EChatErrorType.ECHATERRORTYPE_NOINGUILD:
                        {
                            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_ChatNoGuild"));
                            break;
                        }
                    case EChatErrorType.ECHATERRORTYPE_GMFORBID:
                        {
                            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("DlgChat_GMForbid"));
                            break;
                        }
                    // Only a success result files the message. SYS and unlisted channels are
                    // accepted here but not stored.
                    case EChatErrorType.ECHATERRORTYPE_SUC:
                        {
                            switch (localChatData.m_eChannel)
                            {
                                case EChatChannel.ECHATCHANNEL_WORLD:
                                    {
                                        AddWorldChat(localChatData);
                                        string strChatMsg = ParseChatData(localChatData);
                                        if (!UserConfig.Instance.HideWorldChatInMarquee)
                                            DlgFlyText.singleton.AddBulletin(strChatMsg);
                                        DlgChat.singleton.AddChat(localChatData);
                                        // After the line is added, the dialog's world-chat info is
                                        // refreshed.
                                        DlgChat.singleton.RefreshWroldChatInfo();
                                        DlgJoyStick3.singleton.AddChat(localChatData);
                                        break;
                                    }
                                case EChatChannel.ECHATCHANNEL_GUILD:
                                    {
                                        AddFamilyChat(localChatData);
                                        DlgChat.singleton.AddChat(localChatData);
                                        DlgJoyStick3.singleton.AddChat(localChatData);
                                        break;
                                    }
                                case EChatChannel.ECHATCHANNEL_WHISPER:
                                    {
                                        // The player's own whisper is relabelled with the
                                        // partner's name and filed under the partner's id, so it
                                        // joins that conversation. ParseChatData later links
                                        // m_uiTargetID with this name.
                                        localChatData.m_strName = localChatData.m_strTargetName;
                                        AddPrivateChat(localChatData.m_uiTargetID, localChatData);
                                        DlgChatPrivately.singleton.AddChat(localChatData);
                                        DlgChat.singleton.AddChat(localChatData);
                                        DlgJoyStick3.singleton.AddChat(localChatData);
                                        RoleRelation.Instance.UpdateChatPlayer(localChatData.m_uiTargetID, msg.m_dwHTime);
                                        break;
                                    }
                                case EChatChannel.ECHATCHANNEL_SYS:
                                    {
                                        break;
                                    }
                                default:
                                    break;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        public string ParseChatData(ChatData chatData)
        {
            string strChat = "";
            // The default link points to the sender; only the player's own whispers swap it for
            // the target.
            string strPlayerUrl = Singleton<UrlManager>.singleton.GeneratePlayerUrl(chatData.m_uiCharID, chatData.m_strName, false);
            switch (chatData.m_eChannel)
            {
                case EChatChannel.ECHATCHANNEL_WHISPER:                                     // 私聊
                    {
                        // Own whisper: links the target id with m_strName, which
                        // OnMsgServerChatRes has already set to the target's name.
                        if (chatData.m_uiCharID == PlayerRole.Instance.Id)
                        {
                            strPlayerUrl = Singleton<UrlManager>.singleton.GeneratePlayerUrl(chatData.m_uiTargetID, chatData.m_strName, false);
                            strChat = string.Format(LocalString.Instance.Get("DlgChat_PrivateSay"), strPlayerUrl, chatData.m_strContent);
                        }
                        else
                        {
                            strChat = string.Format(LocalString.Instance.Get("DlgChat_PrivateOtherSay"), strPlayerUrl, chatData.m_strContent);
                        }
                    }
                    break;
                case EChatChannel.ECHATCHANNEL_SYS:                                         // 系统
                    {
                        strChat = string.Format(LocalString.Instance.Get("DlgChat_SystemSay"), chatData.m_strContent);
                    }
                    break;
                case EChatChannel.ECHATCHANNEL_WORLD:                                       // 世界
                    {
                        strChat = string.Format(LocalString.Instance.Get("DlgChat_WorldSay"), strPlayerUrl, chatData.m_strContent);
                    }
                    break;
                case EChatChannel.ECHATCHANNEL_GUILD:                                       // 家族
                    {
                        strChat = string.Format(LocalString.Instance.Get("DlgChat_GuildSay"), strPlayerUrl, chatData.m_strContent);
                    }
                    break;
                case EChatChannel.ECHATCHANNEL_BROADCAST:
                    {
                        strChat = string.Format(LocalString.Instance.Get("DlgChat_BrocastSay"), chatData.m_strContent);
                    }
                    break;
                default:
                    // Channels without a case, such as ECHATCHANNEL_FIGHTINT, return an empty
                    // string.
                    break;
            }

            return strChat;
        }

        public void OnAddItem(client.protocol.Octets m_oStrTip)
        {
            // Item tips go to the system history and DlgChat only, not to DlgJoyStick3 or the
            // bulletin.
            string strTip = "";
            Define.GetStringFromOctets(m_oStrTip, ref strTip);

            ChatData data = new ChatData();
            data.m_eChannel = EChatChannel.ECHATCHANNEL_SYS;
            data.m_strContent = strTip;

            AddSystemChat(data);
            DlgChat.singleton.AddChat(data);
        }


        public void OnAddDiamond(Int64 oldVal, Int64 newVal)
        {
            ChatData data = new ChatData();
            data.m_eChannel = EChatChannel.ECHATCHANNEL_SYS;
            // Shows the change as newVal - oldVal: going from 120 to 150 formats 30, and a drop
            // gives a negative figure.
            data.m_strContent = string.Format(LocalString.Instance.Get("DlgChat_MoneyAdd"), newVal - oldVal);

            AddSystemChat(data);
            DlgChat.singleton.AddChat(data);
        }

        public void OnAddMoney(Int64 oldVal, Int64 newVal)
        {
            ChatData data = new ChatData();
            data.m_eChannel = EChatChannel.ECHATCHANNEL_SYS;
            // Same system-line pattern as OnAddDiamond, formatting the difference between the two
            // totals.
            data.m_strContent = string.Format(LocalString.Instance.Get("DlgChat_DiamondAdd"), newVal - oldVal);

            AddSystemChat(data);
            DlgChat.singleton.AddChat(data);
        }
        #endregion
    }
}
