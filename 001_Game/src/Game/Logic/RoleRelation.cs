using System;
 using System.Collections.Generic;
 using UnityEngine;
 
 using Game.UI;
 using Game.Data;
 using Protocol = client.protocol;
 using System.Text;
 using Utility;
 
 namespace Game.Logic
 {
     /// <summary>
     /// Only one instance exists (see Instance and the private constructor), so every dialog and
     /// network handler reads and changes the same lists, and a change made by one handler is seen
     /// by all readers.
     /// </summary>
     class RoleRelation
     {
         /// <summary>
         /// Latest full relation list from OnMsgServerRelationList; BuildRealtionMap reads it, and
         /// it stays set until the next full list or Reset.
         /// </summary>
         public List<client.protocol.RelationInfo> m_ReationList;
         /// <summary>
         /// Holds the incoming nearby-player list only while buildAround runs;
         /// OnMsgServerAroundRelationList sets it back to null right afterwards.
         /// </summary>
         public List<client.protocol.RelationInfo> m_NearAroundRealtion;
 
 
         /// <summary>
         /// Reference times in Unity Time.time seconds; SendRelationPowerRequest and
         /// SendRelationListrRequest send only when more than 0.5 seconds separate the current time
         /// from these values.
         /// </summary>
         private float m_fLastRefreshPowerTime = 0.0f;
         private float m_fLastRefreshRelationList = 0.0f;
         #region WatchOnLine
         /// <summary>
         /// Data of the player being viewed (equipment slots, holy equipment slots, relation
         /// wrapper, guild name, VIP level, title), written by OnMsgServerResObserverFriend and
         /// read by the getters below.
         /// </summary>
         public WatchInfo   watchInfo = new WatchInfo();
         #endregion
         #region FriendRequest
         /// <summary>
         /// Pending incoming friend requests in arrival order; index 0 is always the one
         /// OnAnswerFriendRequest answers.
         /// </summary>
         private List<ReqInfo> m_FriendRequestList = new List<ReqInfo>();
         #endregion
         #region Friend
         /// <summary>
         /// Default cap on the friend list; the constructor replaces this and the other four caps
         /// with values from GameConfig.
         /// </summary>
         private int     nMaxFriendNumn =50;
         /// <summary>
         /// Friends sorted by descending AddToList priority, so online friends come before offline
         /// ones and, within each group, higher levels come first.
         /// </summary>
         private List<RelationWrapper>   m_FriendList = new List<RelationWrapper>();
         #endregion
 
         #region ContactFriend
         private int     nMaxContactFriendNumn = 20;
         private List<RelationWrapper>   m_ContactList = new List<RelationWrapper>();
         #endregion
 
         #region BlackListFriend
         private int     nMaxBlackListFriendNumn = 50;
         private List<RelationWrapper>   m_BlackList = new List<RelationWrapper>();
         #endregion
 
         #region TeamFriend
         private int     nMaxTeamFriendNum = 20;
         private List<RelationWrapper>   m_TeamFriendList = new List<RelationWrapper>();
         #endregion 
 
         #region AroundFriend
         private int     nMaxAroundFriendNum = 20;
         private List<RelationWrapper>   m_NearAroundList = new List<RelationWrapper>();
         #endregion 
 
         #region RecommandPlayer
         /// <summary>
         /// Filled only by OnMsgServerRecommandPlayer, which replaces its whole content on each
         /// message.
         /// </summary>
         public List<RelationWrapper>   m_RecommandPlayerList = new List<RelationWrapper>();
         #endregion
 
         private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(RoleRelation));  
         /// <summary>
         /// Does the same as Reset; nothing beyond the cleared collections is released.
         /// </summary>
         public void Release()
         {
             Reset();
         }
         /// <summary>
         /// Returns the shared instance to an empty state, so lists must be rebuilt from new server
         /// messages. watchInfo is replaced with a fresh object rather than cleared, so code still
         /// holding the old object keeps seeing the old data.
         /// </summary>
         public void Reset()
         {
             watchInfo = new WatchInfo();
             m_RecommandPlayerList.Clear();
             m_FriendRequestList.Clear();
             m_FriendList.Clear();          
             m_ContactList.Clear();
             m_BlackList.Clear();
             m_TeamFriendList.Clear();
             m_NearAroundList.Clear();
                      
             // After this, BuildRealtionMap and buildAround need new server lists before they can
             // run again, because both iterate these fields.
             m_ReationList = null;            
             m_NearAroundRealtion = null;
 
             m_RelationDict.Clear();
 
             // While this is null, SendUpdateTag logs an error and sends nothing, and
             // OnMsgServerUpdateDecl ignores the local player's own declaration.
             m_RoleInfo = null;
             m_SearchList.Clear();
             m_PlayerFightDict.Clear();
         }
 
         #region WatchPlayer
 
         /// <summary>
         /// Decides whether an item belongs to the watched player by comparing its m_qwUniqID with
         /// every filled watched equipment slot. Null input or an object that is not a CItemData
         /// gives false. Example: if slot 3 holds an item with the same unique id, the loop returns
         /// true at i = 3.
         /// </summary>
         public bool IsSeePlayerEquip(System.Object data)
         {
             if (data == null)
             {
                 return false;
             }
             Protocol.CItemData item = data as Protocol.CItemData;
             if (item != null)
             {
                 for (int i = 0; i < watchInfo.m_WatchedPlayerCItems.Length; i++)
                 {
                     if (watchInfo.m_WatchedPlayerCItems[i] != null && item.m_oItemBase.m_qwUniqID == watchInfo.m_WatchedPlayerCItems[i].m_oItemBase.m_qwUniqID)
                     {
                         return true;
                     }
                 }
             }
             return false;
         }
 
         /// <summary>
         /// Counts watched equipment in slots 0 to 5 whose equip table entry has the given set id;
         /// slots above 5 are never counted. Empty slots and items for which ItemManager returns no
         /// equip are skipped. Example: three of those six slots holding pieces of set 12 give 3.
         /// The slot array must have at least six entries.
         /// </summary>
         public int GetEquipNumBySetID(int setID)
         {
             int nNum = 0;
             for (int i = 0; i <= 5; i++)
             {
                 if (watchInfo.m_WatchedPlayerCItems[i] == null)
                 {
                     continue;
                 }
                 EquipItem equip = ItemManager.Instance.GetEquip((int)watchInfo.m_WatchedPlayerCItems[i].m_oItemBase.m_dwItemID);
                 if (equip != null && equip.Equip.SetID == setID)
                 {
                     ++nNum;
                 }
             }
             return nNum;
         }
 
         /// <summary>
         /// Returns the live slot array indexed by equip part, with null for empty parts, so
         /// callers see later rewrites by OnMsgServerResObserverFriend.
         /// </summary>
         public Protocol.CItemData[] GetWatchedPlayerCItem()
         {
             if (watchInfo == null)
             {
                 return null;
             }
             return watchInfo.m_WatchedPlayerCItems;
         }
 
         /// <summary>
         /// Returns the live holy equipment array, indexed by holy part 0 to 3, with null for empty
         /// parts.
         /// </summary>
         public Protocol.CItemData[] GetHolyEquipItem()
         {
             if (watchInfo == null)
             {
                 return null;
             }
 
             return watchInfo.m_HolyEquipItems;
         }
 
         /// <summary>
         /// This getter and the two below return null or 0 only when watchInfo itself is null;
         /// otherwise they return whatever the last observe reply stored.
         /// </summary>
         public RelationWrapper GetWatchedPlayerRelation()
         {
             if (watchInfo == null)
             {
                 return null;
             }
             return watchInfo.wrapper;
         }
         public string GetWatchedPlayerGuildName()
         {
             if (watchInfo == null)
             {
                 return null;
             }
             return watchInfo.strGuildName;
         }
 
         public uint GetWatchedPlayerVipLevel()
         {
             if (watchInfo == null)
             {
                 return 0;
             }
             return watchInfo.vipLevel;
         }
         #endregion
         #region Recommand
         public List<RelationWrapper> GetRecommandPlayerList()
         {
             return m_RecommandPlayerList;
         }
         /// <summary>
         /// Replaces the recommendation list with one wrapper per server entry. These wrappers get
         /// only info; priority, decoded name and declaration are not filled as AddToList would do.
         /// </summary>
         public void OnMsgServerRecommandPlayer(Protocol.PtcG2CNtf_PostFriend msg)
         {
             m_RecommandPlayerList.Clear();
             for (int i = 0; i < msg.m_oVecRList.Count; ++i)
             {
                 RelationWrapper wrapper = new RelationWrapper();
                 wrapper.info = msg.m_oVecRList[i];
                 m_RecommandPlayerList.Add(wrapper);
             }
         }
         #endregion
 
 
         #region FriendRequest
         /// <summary>
         /// Exposes the live request queue, so anything removed or added through it changes what
         /// OnAnswerFriendRequest answers next.
         /// </summary>
         public List<ReqInfo> AddFreindReqeusltList
         {
             get { return m_FriendRequestList; }
         }
         #endregion
 
         #region Friend
         /// <summary>
         /// Player-id sets that mirror who is a friend and who is blacklisted, so IsFriend(uint)
         /// and IsHate(uint) need no list scan; BuildRealtionMap fills them and
         /// OnMsgServerUpdateRelation keeps them in step.
         /// </summary>
         private HashSet<uint>  m_FriendDict = new HashSet<uint>();
         private HashSet<uint>   m_BlackDict = new HashSet<uint>();
         /// <summary>
         /// Private, so m_Instance is the only instance. It reads the five list caps from
         /// GameConfig, so GameConfig.Instance must be usable when this class is first initialised.
         /// </summary>
         private RoleRelation()
         {
             nMaxFriendNumn = GameConfig.Instance.MaxFriendNum;
             nMaxContactFriendNumn = GameConfig.Instance.MaxContactListNum;
             nMaxBlackListFriendNumn = GameConfig.Instance.MaxBlackListNum;
             nMaxTeamFriendNum = GameConfig.Instance.MaxTeamListNum;
             nMaxAroundFriendNum = GameConfig.Instance.MaxAroundListNum;
         }
         public RelationWrapper GetRoleRelationInfo()
         {
             return m_RoleInfo;
         }
         public static RoleRelation Instance
         {
             get { return m_Instance; }
         }
         /// <summary>
         /// Created by the static initializer, so Instance never returns null.
         /// </summary>
         private static readonly RoleRelation m_Instance = new RoleRelation();
 
 
         /// <summary>
         /// Answers the oldest pending request with the message box result. Yes sends acceptance
         /// and No sends refusal, and each pops index 0. Any other result leaves the request queued
         /// for a later answer. When the queue becomes empty, NotifyCenter re-checks the
         /// friend-apply notice.
         /// </summary>
         public void OnAnswerFriendRequest(Dlg_MessageBox.MessageBoxReturn ret, object objectData)
         {
             if (m_FriendRequestList.Count > 0)
             {
                 if (ret == Dlg_MessageBox.MessageBoxReturn.Yes)
                 {
                     SendAcceptMakeFried(m_FriendRequestList[0].unPlayerId);
                     m_FriendRequestList.RemoveAt(0);
                 }
                 else if (ret == Dlg_MessageBox.MessageBoxReturn.No)
                 {
                     SendRefuseMakeFried(m_FriendRequestList[0].unPlayerId);
                     m_FriendRequestList.RemoveAt(0);
                 }
 
                 if (m_FriendRequestList.Count == 0)
                 {
                     NotifyCenter.Instance.CheckNotifyTypeState(NotifyType.NotifyFriendApply);
                 }
             }
         }
 
         /// <summary>
         /// Works on the relation bit mask, not a player id: true only when bit 0 (friended) is set
         /// and bit 3 (blacklist) is clear. Example: mask 0x09 has both bits, so HasFriended is
         /// true but IsFriend is false; mask 0x03 gives true.
         /// </summary>
         public bool IsFriend(ushort val)
         {
             return ( HasFriended(val) && ! IsInBlackList(val));
 
         }
         /// <summary>
         /// Overload on a player id, answered from the friend id set. Passing a ushort selects the
         /// bit-mask overload above instead, so the argument type decides which check runs.
         /// </summary>
         public bool IsFriend(uint PlayerID)
         {
             return m_FriendDict.Contains(PlayerID);
         }
         /// <summary>
         /// Bit 1 of the relation mask marks a contact; example: 0x02 and 0x03 give true, 0x01
         /// gives false.
         /// </summary>
         public bool IsContact(ushort val)
         {
             return ((val >> 1) & 0x01) != 0;
         }
         /// <summary>
         /// Tests bit 3, the same bit as IsHate(ushort).
         /// </summary>
         public bool IsInBlackList(ushort val)
         {
             return ((val >> 3) & 0x01) != 0;
         }
         /// <summary>
         /// Bit 0 alone; unlike IsFriend(ushort) it ignores the blacklist bit.
         /// </summary>
         public bool HasFriended(ushort val)
         {
             return (val & 0x01) != 0;
         }
 
         /// <summary>
         /// Bit 2 of the relation mask marks a team friend; example: 0x04 gives true, 0x0B gives
         /// false.
         /// </summary>
         public bool IsTeamFriend(ushort val)
         {
             return ((val >> 2) & 0x01) != 0;
         }
         /// <summary>
         /// Bit 3 of the relation mask, the bit that BuildRealtionMap uses to place an entry in the
         /// blacklist.
         /// </summary>
         public bool IsHate(ushort val)
         {
             return ((val >> 3) & 0x01) != 0;
         }
         /// <summary>
         /// Player-id overload, answered from the blacklist id set rather than from a mask.
         /// </summary>
         public bool IsHate(uint playerID)
         {
             return m_BlackDict.Contains(playerID);
         }
         /// <summary>
         /// These getters hand out the live lists, not copies; GetBlackList and
         /// GetFriendListInBlack return the same list.
         /// </summary>
         public List<RelationWrapper> GetContackList()
         {
             return m_ContactList;
         }
 
         public List<RelationWrapper> GetBlackList()
         {
             return m_BlackList;
         }
         public List<RelationWrapper> GetTeamList()
         {
             return m_TeamFriendList;
         }
         public List<RelationWrapper> GetFriendList()
         {
             return m_FriendList;
         }
         public List<RelationWrapper> GetFriendListInBlack()
         {
             return m_BlackList;
         }
         public List<RelationWrapper> GetPlayerAround()
         {
             return m_NearAroundList;
         }
 
         /// <summary>
         /// Blanks the watched player's wrapper while a new observe request is pending, so no old
         /// name or info is shown; the equipment arrays stay as they are until the reply rewrites
         /// them.
         /// </summary>
         public void ClearWatchInfo()
         {
             ClearWrapper(ref watchInfo.wrapper);
         }
 
         /// <summary>
         /// Resets the wrapper's fields in place; the wrapper object itself must already exist,
         /// because only its fields are assigned.
         /// </summary>
         public void ClearWrapper(ref RelationWrapper wrapper)
         {
             wrapper.info = null;
             wrapper.name = "";
             wrapper.decl = "";
             wrapper.flag = RelationChangeStatus.NONE;
             wrapper.priority = 0;
         }
         /// <summary>
         /// Handles the reply to SendObserverFriend. An offline result shows a message and returns,
         /// leaving watchInfo as it was. Otherwise both equipment arrays are cleared and refilled
         /// by part, the profile fields are stored, and DlgSeePlayer is opened and refreshed for
         /// that player.
         /// </summary>
         public void OnMsgServerResObserverFriend(Protocol.PtcG2CRes_ObserveFriend msg)
         {
             m_Log.DebugFormat("[Friend]Receive Observer Friend Result:{0}", msg.m_oFriendInfo.m_dwPlayerID);
 
             if (msg.m_nResult == client.protocol.ERelationErrorType.ERELATIONERRORTYPE_OFFLINE)
             {
                 Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_PlayerOffLine"));
                 return;
            }
 
             // Every slot is cleared first so parts the player no longer wears do not keep the
             // previous player's items.
             for (int i = 0; i < watchInfo.m_WatchedPlayerCItems.Length; i++)
             {
                 watchInfo.m_WatchedPlayerCItems[i] = null;
             }
             for (int i = 0; i < msg.m_oEquipInfo.m_oVecEquipInfo.Count; i++)
             {
                 Protocol.CItemData itemInfo = msg.m_oEquipInfo.m_oVecEquipInfo[i];
                 uint iThemID = itemInfo.m_oItemBase.m_dwItemID;
                 // The part index comes from ItemManager by item id. Items whose part falls
                 // outside 0 to 8 are dropped, and a second item for the same part overwrites the
                 // first. The slot array must therefore have at least nine entries.
                 int iPart = ItemManager.Instance.GetEquipPartByEquipId((int)iThemID);
                 if (iPart >= 0 && iPart < 9)
                 {
                     watchInfo.m_WatchedPlayerCItems[iPart] = itemInfo;
                 }
             }
 
             for (int i = 0; i < watchInfo.m_HolyEquipItems.Length; ++i)
             {
                 watchInfo.m_HolyEquipItems[i] = null;
             }
             for (int i = 0; i < msg.m_oHolyEquipInfo.m_oVecEquipInfo.Count; ++i)
             {
                 Protocol.CItemData itemInfo = msg.m_oHolyEquipInfo.m_oVecEquipInfo[i];
                 // Holy items are placed by the part id that RoleHolyEquip derives from the item;
                 // parts outside 0 to 3 are dropped.
                 int nPartID = RoleHolyEquip.Instance.GetPartIDByHolyEquip(itemInfo);
                 if (nPartID >= 0 && nPartID < 4)
                 {
                     watchInfo.m_HolyEquipItems[nPartID] = itemInfo;
                 }
             }
 
 
             // Profile data is stored only after both arrays are filled, so the dialog opened
             // below reads complete data.
             watchInfo.wrapper.info = msg.m_oFriendInfo;
             watchInfo.vipLevel = msg.m_btVIPLevel;
             watchInfo.nTitleID = msg.m_btTitle;
             Game.Data.Define.GetStringFromOctets(msg.m_strGuildName, ref watchInfo.strGuildName);
             DlgSeePlayer.singleton.SetDressID(msg.m_wFashion);
             DlgSeePlayer.singleton.m_wArenaRank = msg.m_wArenaRank;
             DlgSeePlayer.singleton.m_btBraveLevel = msg.m_btBraveLevel;
             DlgSeePlayer.singleton.OpenForPlayer(msg.m_oFriendInfo.m_dwPlayerID);
             DlgSeePlayer.singleton.Refresh();
 
         }
 
         /// <summary>
         /// Sends the observe request and then blanks the watched wrapper; the result arrives later
         /// in OnMsgServerResObserverFriend.
         /// </summary>
         public void SendObserverFriend(uint PlayerID)
         {
             m_Log.DebugFormat("[Friend]Send Observer Friend Request:{0}", PlayerID);
             Protocol.PtcC2GReq_ObserveFriend send = new client.protocol.PtcC2GReq_ObserveFriend();
             send.m_dwPlayerID = PlayerID;
             Client.Instance.Network.Send(send);
             ClearWatchInfo();
         }
 
         /// <summary>
         /// The nearby list comes back in OnMsgServerAroundRelationList.
         /// </summary>
         public void SendReqNearRelation()
         {
             m_Log.DebugFormat("[Friend]Send NearAroundReqest");
             Protocol.PtcC2GReq_AroundList send = new client.protocol.PtcC2GReq_AroundList();
             Client.Instance.Network.Send(send);
         }
         /// <summary>
         /// Replaces the nearby list: the incoming vector is parked in m_NearAroundRealtion only
         /// for buildAround, then released, and the friend dialog's nearby view is refreshed.
         /// </summary>
         public void OnMsgServerAroundRelationList(Protocol.PtcG2CRes_AroundList msg)
         {
             m_Log.DebugFormat("[Friend]Recevie Around List, Cot:{0}", msg.m_oVecRList.Count);
             m_NearAroundRealtion = msg.m_oVecRList;
             m_NearAroundList.Clear();
             buildAround();
             m_NearAroundRealtion = null;
             DlgFriend.singleton.RefreshAround();
         }
 
         /// <summary>
         /// Inserts every parked nearby entry in priority order and then cuts the list to
         /// nMaxAroundFriendNum. m_NearAroundRealtion must be non-null when this runs.
         /// </summary>
         public void buildAround()
         {
             m_Log.DebugFormat("[Friend]Begin To Build Around List, Cot:{0}", m_NearAroundRealtion.Count);
             for (int i = 0; i < m_NearAroundRealtion.Count; ++i)
             {
                 m_Log.DebugFormat("[Friend]Begin To Build Around List, idx:{0}", i);
                 // Each nearby player is marked online before insertion, which changes the
                 // server's info object itself, so ordering among them falls to level and then
                 // create time.
                 m_NearAroundRealtion[i].m_btOnLine = 1;
                 AddToList(ref m_NearAroundList, m_NearAroundRealtion[i], this.nMaxAroundFriendNum);
             }
             ClampList(ref m_NearAroundList, nMaxAroundFriendNum);
         }
         /// <summary>
         /// Applies a friend's new level. Level is part of the sort priority, so a changed entry is
         /// removed and reinserted rather than edited where it stands.
         /// </summary>
         public void OnMsgServerFriendUpdateLevel(Protocol.PtcG2CNtf_UpdateLevel msg)
         {
             m_Log.DebugFormat("[Friend]Level Up for{0}", msg.m_dwPlayerID);
             Protocol.RelationInfo pNode = null;
             for (int i = 0; i < m_FriendList.Count; ++i)
             {
                 if (m_FriendList[i].info.m_dwPlayerID == msg.m_dwPlayerID)
                 {
                     // An unchanged level leaves the list alone; only the dialog is refreshed.
                     if (msg.m_btNewLevel == m_FriendList[i].info.m_btlevel)
                     {
                         break;
                     }
                     // The same info object is updated and reused for the reinsertion, so other
                     // references to it see the new level too.
                     pNode = m_FriendList[i].info;
                     pNode.m_btlevel = msg.m_btNewLevel;
                     m_FriendList.RemoveAt(i);
                     break;
                 }
             }
             if (pNode != null)
             {
                 AddToList(ref m_FriendList, pNode, this.nMaxFriendNumn);
                 ClampList(ref m_FriendList, nMaxFriendNumn);
             }
             DlgFriend.singleton.Refresh();
         }
         /// <summary>
         /// Applies new tags to the local player or to a matching friend, and to matching search
         /// results. Tags are not part of the priority, so nothing is re-sorted.
         /// </summary>
         public void OnMsgServerUpdateTag(Protocol.PtcG2CNtf_UpdateTeag msg)
         {
             // The local player's own tags go into m_RoleInfo, which must already have been built
             // by OnMsgServerRelationList.
             if (msg.m_dwPlayerID == Game.PlayerRole.Instance.Id)
             {
                 m_RoleInfo.info.m_btTeag1 = msg.m_btTeag1;
                 m_RoleInfo.info.m_btTeag2 = msg.m_btTeag2;
                 m_RoleInfo.info.m_btTeag3 = msg.m_btTeag3;
             }
             else
             {
                 for (int i = 0; i < m_FriendList.Count; ++i)
                 {
                     if (m_FriendList[i].info.m_dwPlayerID == msg.m_dwPlayerID)
                     {
                         m_FriendList[i].info.m_btTeag1 = msg.m_btTeag1;
                         m_FriendList[i].info.m_btTeag2 = msg.m_btTeag2;
                         m_FriendList[i].info.m_btTeag3 = msg.m_btTeag3;
                     }
                 }
             }
             // Search results are patched whichever branch ran above, so an open search dialog
             // shows the new tags as well.
             for (int i = 0; i < m_SearchList.Count; ++i)
             {
                 if (m_SearchList[i].info.m_dwPlayerID == msg.m_dwPlayerID)
                 {
                     m_SearchList[i].info.m_btTeag1 = msg.m_btTeag1;
                     m_SearchList[i].info.m_btTeag2 = msg.m_btTeag2;
                     m_SearchList[i].info.m_btTeag3 = msg.m_btTeag3;
                 }
             }
             if (DlgFriendSearch.singleton.IsVisible())
             {
                 DlgFriendSearch.singleton.Refresh();
             }
             DlgFriend.singleton.Refresh();
             DlgFriendPersonality.singleton.Refresh();
         }
         /// <summary>
         /// Same flow as OnMsgServerUpdateTag, but for the mood value; again m_RoleInfo must exist
         /// when the id is the local player's.
         /// </summary>
         public void OnMsgServerUpdateMode(Protocol.PtcG2CNtf_UpdateMood msg)
         {
             if (msg.m_dwPlayerID == Game.PlayerRole.Instance.Id)
             {
                 m_RoleInfo.info.m_btMood = msg.m_btMood;
             }
             else
             {
                 for (int i = 0; i < m_FriendList.Count; ++i)
                 {
                     if (m_FriendList[i].info.m_dwPlayerID == msg.m_dwPlayerID)
                     {
                         m_FriendList[i].info.m_btMood = msg.m_btMood;
                     }
                 }
             }
 
             for (int i = 0; i < m_SearchList.Count; ++i)
             {
                 if (m_SearchList[i].info.m_dwPlayerID == msg.m_dwPlayerID)
                 {
                     m_SearchList[i].info.m_btMood = msg.m_btMood;
                 }
             }
             if (DlgFriendSearch.singleton.IsVisible())
             {
                 DlgFriendSearch.singleton.Refresh();
             }
             DlgFriend.singleton.Refresh();
             DlgFriendPersonality.singleton.Refresh();
         }
 
         /// <summary>
         /// Applies a friend's online state change. The online flag occupies the high part of the
         /// priority, so a change moves the entry between the online block at the top and the
         /// offline block below it.
         /// </summary>
         public void OnMsgServerFriendOnLineOffLine(Protocol.PtcG2CNtf_UpdateOnLine msg)
         {
             m_Log.DebugFormat("[Friend] OnLine Or Off Line for{0} online{1}", msg.m_dwPlayerID, msg.m_btOnLine);
             Protocol.RelationInfo pNode = null;
             for (int i = 0; i < m_FriendList.Count; ++i)
             {
                 if (m_FriendList[i].info.m_dwPlayerID == msg.m_dwPlayerID)
                 {
                     // Same state as already stored: no reinsertion, only a dialog refresh.
                     if (msg.m_btOnLine == m_FriendList[i].info.m_btOnLine)
                     {
                         break;
                     }
                     pNode = m_FriendList[i].info;
                     pNode.m_btOnLine = msg.m_btOnLine;
                     m_FriendList.RemoveAt(i);
                     break;
                 }
             }
             if (pNode != null)
             {
                 AddToList(ref m_FriendList, pNode, this.nMaxFriendNumn);
                 ClampList(ref m_FriendList, nMaxFriendNumn);
             }
             DlgFriend.singleton.Refresh();
         }
 
         /// <summary>
         /// Moves a contact to its new position after a chat by setting its create time to dwTime
         /// and reinserting it. Returns true only if the player was in the contact list. Because
         /// one entry is removed and one added, the count is unchanged and no clamp is needed.
         /// </summary>
         public bool UpdateChatPlayer(uint PlayerId,uint dwTime)
         {
             m_Log.DebugFormat("[Friend] Update Cont from chat info for {0}", PlayerId);
             bool bNeedSendSucceedMessage = false;
             for (int i = 0; i < m_ContactList.Count; ++i)
             {
                 if (m_ContactList[i].info.m_dwPlayerID == PlayerId)
                 {
                     client.protocol.RelationInfo node = m_ContactList[i].info;
                     node.m_dwCreateTime = dwTime;
                     m_ContactList.RemoveAt(i);
                     AddToList(ref m_ContactList, node, this.nMaxContactFriendNumn);
                     bNeedSendSucceedMessage = true;
                     break;
                 }
             }
             return bNeedSendSucceedMessage;
         }
         /// <summary>
         /// Applies one player's changed relation mask to every relation list. For each list the
         /// old entry is removed; it is reinserted when the matching bit is still set, or added as
         /// new when it was absent and the bit is now set. Friend and blacklist changes also update
         /// the id sets and show a message. All four lists are clamped afterwards, and an open
         /// private chat with that player is refreshed.
         /// </summary>
         public void OnMsgServerUpdateRelation(Protocol.PtcG2CNtf_UpdateRelation msg)
         {
             m_Log.DebugFormat("[Friend] Recevie UpdateRelation for {0}", msg.m_oRInfo.m_dwPlayerID);
             bool bNeedSendSucceedMessage = false;
             // Reinsertion rather than in-place editing matters because the new info can carry a
             // different level, online flag or create time and so a different priority.
             for (int i = 0; i < m_FriendList.Count; ++i)
             {
                 if (m_FriendList[i].info.m_dwPlayerID == msg.m_oRInfo.m_dwPlayerID)
                 {
                     m_Log.DebugFormat("[Friend] Update Friend Relation for {0}", msg.m_oRInfo.m_dwPlayerID);
                     m_FriendList.RemoveAt(i);
                     if (IsFriend(msg.m_oRInfo.m_wRelation))
                     {
                         m_Log.DebugFormat("[Friend] Make Friend Success for {0}", msg.m_oRInfo.m_dwPlayerID);
                         AddToList(ref m_FriendList, msg.m_oRInfo, this.nMaxFriendNumn);
                         bNeedSendSucceedMessage = true;
                     }
                     else
                     {
                         // No longer a friend: drop the id from the friend set and announce the
                         // removal, using the name decoded from the message.
                         m_FriendDict.Remove(msg.m_oRInfo.m_dwPlayerID);
                         string strBase = LocalString.Instance.Get("Friend_DelFriendSuccess");
                         string strName = null;
                         Define.GetStringFromOctets(msg.m_oRInfo.m_strname, ref strName);
                         string strMessage = string.Format(strBase, strName);
                         DlgFlyText.singleton.AddSystemInfo(strMessage);
                     }
                     break;
                 }
             }
             // The flag here only means the entry was reinserted above. A player who was absent
             // from the list but is now a friend is recorded in the id set, announced, and
             // inserted.
             if(!bNeedSendSucceedMessage && IsFriend(msg.m_oRInfo.m_wRelation)  )
             {
                 m_Log.DebugFormat("[Friend] New Make Friend Success for {0}", msg.m_oRInfo.m_dwPlayerID);
                 m_FriendDict.Add( msg.m_oRInfo.m_dwPlayerID);
                 string strName = null;
                 Define.GetStringFromOctets(msg.m_oRInfo.m_strname,ref strName);
                 DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Friend_MakeFriendSuccess"), strName));
                 AddToList(ref m_FriendList, msg.m_oRInfo, this.nMaxFriendNumn);
             }
 
             // The same remove-then-reinsert pattern repeats for contacts and team friends without
             // messages. The flag is reset before each list so one list's outcome does not affect
             // the next.
             bNeedSendSucceedMessage = false;
             for (int i = 0; i < m_ContactList.Count; ++i)
             {
                 if (m_ContactList[i].info.m_dwPlayerID == msg.m_oRInfo.m_dwPlayerID)
                 {
                     m_Log.DebugFormat("[Friend] Update Cont Relation for {0}", msg.m_oRInfo.m_dwPlayerID);
                     m_ContactList.RemoveAt(i);
                     if (IsContact(msg.m_oRInfo.m_wRelation))
                     {                       
                         AddToList(ref m_ContactList, msg.m_oRInfo, this.nMaxContactFriendNumn);
                         bNeedSendSucceedMessage = true;
                     }
                     break;
                 }
             }
             if (!bNeedSendSucceedMessage && IsContact(msg.m_oRInfo.m_wRelation))
             {
                 m_Log.DebugFormat("[Friend] New Make Friend Success for {0}", msg.m_oRInfo.m_dwPlayerID);
                 AddToList(ref m_ContactList, msg.m_oRInfo, this.nMaxContactFriendNumn);
             }
 
 
             bNeedSendSucceedMessage = false;
             for (int i = 0; i < m_TeamFriendList.Count; ++i)
             {
                 if (m_TeamFriendList[i].info.m_dwPlayerID == msg.m_oRInfo.m_dwPlayerID)
                 {
                     m_Log.DebugFormat("[Friend] Update  Relation for {0}", msg.m_oRInfo.m_dwPlayerID);
                     m_TeamFriendList.RemoveAt(i);
                     if (IsTeamFriend(msg.m_oRInfo.m_wRelation))
                     {
                         AddToList(ref m_TeamFriendList, msg.m_oRInfo, this.nMaxTeamFriendNum);
                         bNeedSendSucceedMessage = true;
                     }
 
                     break;
                 }
             }
             if (!bNeedSendSucceedMessage && IsTeamFriend(msg.m_oRInfo.m_wRelation))
             {
                 m_Log.DebugFormat("[Friend] New Make Friend Success for {0}", msg.m_oRInfo.m_dwPlayerID);
                 AddToList(ref m_TeamFriendList, msg.m_oRInfo, this.nMaxTeamFriendNum);
             }
 
             bNeedSendSucceedMessage = false;
             // Blacklist pass: leaving the blacklist removes the id from the blacklist set with a
             // message; a new blacklist entry adds it to the set with a message.
             for (int i = 0; i < m_BlackList.Count; ++i)
             {
                 if (m_BlackList[i].info.m_dwPlayerID == msg.m_oRInfo.m_dwPlayerID)
                 {
                     m_Log.DebugFormat("[Friend] Update  Relation for {0}", msg.m_oRInfo.m_dwPlayerID);
                     m_BlackList.RemoveAt(i);                   
                     if (IsHate(msg.m_oRInfo.m_wRelation))
                     {
 
                         AddToList(ref m_BlackList, msg.m_oRInfo, this.nMaxBlackListFriendNumn);
                         bNeedSendSucceedMessage = true;
                     }
                     else
                     {
                         m_BlackDict.Remove(msg.m_oRInfo.m_dwPlayerID);
                         string strName = null;
                         Define.GetStringFromOctets(msg.m_oRInfo.m_strname, ref strName);
                         string strMessage = string.Format(LocalString.Instance.Get("Friend_RemoveHateSuccess"), strName); 
                         DlgFlyText.singleton.AddSystemInfo(strMessage);

                     }
                     break;
                 }
             }
             if (!bNeedSendSucceedMessage && IsHate(msg.m_oRInfo.m_wRelation))
             {
                 m_BlackDict.Add(msg.m_oRInfo.m_dwPlayerID);
                 m_Log.DebugFormat("[Friend] New Make Friend Success for {0}", msg.m_oRInfo.m_dwPlayerID);
                 AddToList(ref m_BlackList, msg.m_oRInfo, this.nMaxBlackListFriendNumn);
                 string strName = null;
                 Define.GetStringFromOctets(msg.m_oRInfo.m_strname, ref strName);
                 string strMessage = string.Format(LocalString.Instance.Get("Friend_MakeHateSuccess"), strName);
                 DlgFlyText.singleton.AddSystemInfo(strMessage);
             }

             // A nearby player who has become a friend leaves the nearby list; other changes leave
             // that nearby entry untouched.
             for (int i = 0; i < m_NearAroundList.Count; ++i)
             {
                 if (m_NearAroundList[i].info.m_dwPlayerID == msg.m_oRInfo.m_dwPlayerID)
                 {
                     m_Log.DebugFormat("[Friend] Update Near Relation for {0}", msg.m_oRInfo.m_dwPlayerID);
                     if (IsFriend(msg.m_oRInfo.m_wRelation))
                     {
                         m_NearAroundList.RemoveAt(i);
                     }
                     
                     break;
                 }
             }
 
             bNeedSendSucceedMessage = false;
             // The new entries above were inserted without any cap, so the lists are cut back
             // here, dropping the lowest-priority entries.
             ClampList(ref m_FriendList, nMaxFriendNumn);
             ClampList(ref m_ContactList, nMaxContactFriendNumn);
             ClampList(ref m_TeamFriendList, nMaxTeamFriendNum);
             ClampList(ref m_BlackList, nMaxBlackListFriendNumn);
             DlgFriend.singleton.Refresh();
             // The private chat dialog is refreshed only when it is open with this same player.
             if (DlgChatPrivately.singleton.IsVisible() && DlgChatPrivately.singleton.ChatPlayerId == msg.m_oRInfo.m_dwPlayerID)
             {
                 DlgChatPrivately.singleton.Refresh();
             }
         }
         /// <summary>
         /// Asks the server to delete the blacklist relation; make type 8 equals the bit IsHate
         /// tests. The local lists change only when OnMsgServerUpdateRelation arrives, while the
         /// wrapper flag marks the pending request meanwhile.
         /// </summary>
         public void SendReqDelHate(RelationWrapper  info)
         {
             m_Log.DebugFormat("[Friend] Send ReqFrined {0} {1}", info.info.m_dwPlayerID, System.Text.Encoding.UTF8.GetString(info.info.m_strname.array(), 0, info.info.m_strname.size()));
             Protocol.PtcC2GReq_DelRelation send = new client.protocol.PtcC2GReq_DelRelation();
             send.m_dwPlayerID = info.info.m_dwPlayerID;
             send.m_wMkaeType = 8;
             Client.Instance.Network.Send(send);
             info.flag = RelationChangeStatus.RequestDelFriend;
         }
         /// <summary>
         /// Same request with make type 1, the friended bit that HasFriended tests.
         /// </summary>
         public void SendReqDelFriend(RelationWrapper info)
         {
             m_Log.DebugFormat("[Friend] Send ReqFrined {0} {1}", info.info.m_dwPlayerID, System.Text.Encoding.UTF8.GetString(info.info.m_strname.array(), 0, info.info.m_strname.size()));
             Protocol.PtcC2GReq_DelRelation send = new client.protocol.PtcC2GReq_DelRelation();
             send.m_dwPlayerID = info.info.m_dwPlayerID;
             send.m_wMkaeType = 1;
             Client.Instance.Network.Send(send);
             info.flag = RelationChangeStatus.RequestDelFriend;
         }
 
         /// <summary>
         /// Sends a friend request with make type 1 and shows the waiting message at once; the
         /// outcome arrives in OnMsgServerResMakeRelation and, on success,
         /// OnMsgServerUpdateRelation.
         /// </summary>
         public void SendReqAddFriend(uint PlayerId)
         {
             m_Log.DebugFormat("[Friend] Send ReqFrined {0} ", PlayerId);
             Protocol.PtcC2GReq_MakeRelation send = new client.protocol.PtcC2GReq_MakeRelation();
             send.m_dwPlayerID = PlayerId;
             send.m_wMkaeType = 1;
             Client.Instance.Network.Send(send);
             Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_WaitForAnswer"));
         }
         /// <summary>
         /// Wrapper form: logs the decoded name, sends by id, and marks the wrapper as having a
         /// pending add.
         /// </summary>
         public void SendReqAddFriend(RelationWrapper info)
         {
             m_Log.DebugFormat("[Friend] Send ReqFrined {0} {1}", info.info.m_dwPlayerID, System.Text.Encoding.UTF8.GetString(info.info.m_strname.array(), 0, info.info.m_strname.size()));
             SendReqAddFriend(info.info.m_dwPlayerID);
             info.flag = RelationChangeStatus.RequestAddFriend;
         }
         public void OnMsgResDelRelation(Protocol.PtcG2CRes_DelRelation msg)
         {
             Protocol.ERelationErrorType err = msg.m_nResult;            
         }
 
         /// <summary>
         /// Returns without sending when the wrapper or its info is null. It uses make type 8, the
         /// blacklist bit, and the wrapper gets the same pending-add flag as a friend request.
         /// </summary>
         public void SendReqAddBlackList(RelationWrapper  info)
         {
             if (info == null || info.info == null)
             {
                 return;
             }
             m_Log.DebugFormat("[Friend] Send ReqBlackList {0} {1}", info.info.m_dwPlayerID, System.Text.Encoding.UTF8.GetString(info.info.m_strname.array(), 0, info.info.m_strname.size()));
             Protocol.PtcC2GReq_MakeRelation send = new client.protocol.PtcC2GReq_MakeRelation();
             send.m_dwPlayerID = info.info.m_dwPlayerID;
             send.m_wMkaeType = 8;
             Client.Instance.Network.Send(send);
             info.flag = RelationChangeStatus.RequestAddFriend;
         }
 
         /// <summary>
         /// Turns a make-relation result code into a user message. SUCCESS, INHATE and any unknown
         /// code show nothing here; list changes come through OnMsgServerUpdateRelation.
         /// </summary>
         public void OnMsgServerResMakeRelation(Protocol.PtcG2CRes_MakeRelation msg)
         {
             m_Log.DebugFormat("[Friend] Recevie Ret For MakeRelation {0} retval {1}", msg.m_dwPlayerID, msg.m_nResult);
             
             switch (msg.m_nResult)
             {
                 case Protocol.ERelationErrorType.ERELATIONERRORTYPE_OFFLINE:
                     // For an offline target, one message is shown for each queued incoming
                     // request from that same player id, and the message shows the id rather than
                     // a name.
                     for (int i = 0; i < m_FriendRequestList.Count; ++i )
                     {
                         if (m_FriendRequestList[i].unPlayerId == msg.m_dwPlayerID)
                         {
                             Game.UI.DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Friend_OffLine"), m_FriendRequestList[i].unPlayerId));
                         }
                     }
                   
                     break;
                 case Protocol.ERelationErrorType.ERELATIONERRORTYPE_MAXNUM:                    
                     Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_MaxNum"));
                     break;
                 case Protocol.ERelationErrorType.ERELATIONERRORTYPE_OBJECTMAXNUM:
                     Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_OtherMaxNum"));
                     break;
                 // Already-related result: the local id sets decide the text, and both messages
                 // appear if the player is in both sets.
                 case Protocol.ERelationErrorType.ERELATIONERRORTYPE_ALDERMAKE:
 
                     if (IsFriend(msg.m_dwPlayerID))
                     {
                         Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_DupAddFriend"));
                     }
                     if( IsHate(msg.m_dwPlayerID) )
                     {
                         Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_DupAddHate"));
                     }
                     break;
                 case Protocol.ERelationErrorType.ERELATIONERRORTYPE_SUCCESS:
                 case Protocol.ERelationErrorType.ERELATIONERRORTYPE_INHATE:
                 default:
                     break;
             }
 
         }
 
         /// <summary>
         /// Queues an incoming friend request. The notice is shown even for a repeat request, but a
         /// player id already queued is not added twice.
         /// </summary>
         public void OnMsgServerAddFrinedRequest(Protocol.PtcG2CNtf_RecMakeFriend msg)
         {
             m_Log.DebugFormat("Receive FriendAdd Request{0}", msg.m_dwPlayerID);
             string strName = System.Text.Encoding.UTF8.GetString(msg.m_strPlayerName.array(), 0, msg.m_strPlayerName.size());
             Game.UI.DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Friend_ReceiveAddFriendReq"), strName));
             int i;
             for (i = 0; i < m_FriendRequestList.Count; ++i)
             {
                 if (m_FriendRequestList[i].unPlayerId == msg.m_dwPlayerID)
                 {
                     m_Log.DebugFormat("Receive FriendAdd Request{0} Already Exits",msg.m_dwPlayerID);                 
                     return;
                 }
             }
 
             m_Log.DebugFormat("Receive FriendAdd Request{0} and Added to List ", msg.m_dwPlayerID);
             // When more than 50 requests are already queued, the oldest is dropped before the new
             // one is appended.
             if (m_FriendRequestList.Count > 50)
             {
                 m_FriendRequestList.RemoveAt(0);
             }
             ReqInfo newInfo = new ReqInfo();
             newInfo.strName = strName;
             newInfo.unProfession = msg.m_wProfession;
             newInfo.unPlayerId = msg.m_dwPlayerID;
             newInfo.unLevel = msg.m_btlevel;
             m_FriendRequestList.Add(newInfo);
             // Lets NotifyCenter re-evaluate its notices now that the queue has grown.
             NotifyCenter.Instance.CheckNotifyItems();
         }
         /// <summary>
         /// Acceptance reply: m_btbOK 1 means yes; SendRefuseMakeFried sends the same message with
         /// 0.
         /// </summary>
         public void SendAcceptMakeFried(uint PlayerId)
         {
             m_Log.DebugFormat("Send AcceptFriend Request{0}", PlayerId);
             Protocol.PtcC2GAck_MakeRelation send = new client.protocol.PtcC2GAck_MakeRelation();
             send.m_dwPlayerID = PlayerId;
             send.m_btbOK = 1;
             Client.Instance.Network.Send(send);           
         }
 
         /// <summary>
         /// The server receives all three tags at once, so the two slots not being changed are
         /// resent with their current values. Example: idx 1 and tagId 7 send (m_btTeag1, 7,
         /// m_btTeag3). An idx outside 0 to 2 resends the current tags unchanged, and tagId is cast
         /// to a byte.
         /// </summary>
         public void SendUpdateTag(int idx, int tagId)
         {
             if( m_RoleInfo != null)
             {
                 m_Log.DebugFormat("[Friend] send update tag for {0} {1}", idx, tagId);
                 Protocol.PtcC2GReq_ChangeTeag send = new client.protocol.PtcC2GReq_ChangeTeag();
                 if (idx == 0)
                 {
                     send.m_btTeag1 = (byte)tagId;
                 }
                 else
                 {
                     send.m_btTeag1 = m_RoleInfo.info.m_btTeag1;
                 }
 
                 if (idx == 1)
                 {
                     send.m_btTeag2 = (byte)tagId;
                 }
                 else
                 {
                     send.m_btTeag2 = m_RoleInfo.info.m_btTeag2;
                 }
 
                 if (idx == 2)
                 {
                     send.m_btTeag3 = (byte)tagId;
                 }
                 else
                 {
                     send.m_btTeag3 = m_RoleInfo.info.m_btTeag3;
                 }
                 Client.Instance.Network.Send(send);
             }
             else
             {
                 m_Log.ErrorFormat("[Friend] send update tag but role info is null");
             }
         }
 
         /// <summary>
         /// Only reports the outcome; stored tags are changed by OnMsgServerUpdateTag, not here.
         /// </summary>
         public void OnMsgServerResUpdateTag(Protocol.PtcG2CRes_ChangeTeag msg)
         {
             m_Log.DebugFormat("[Friend]Receive UpdateTag Res{0}",msg.m_nResult);
             if (msg.m_nResult != Protocol.ERelationErrorType.ERELATIONERRORTYPE_SUCCESS)
             {
                 Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_TagUpdateFailed"));
             }
             else
             {                
                 Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_TagUpdateSuccess"));
             }            
         }
 
         /// <summary>
         /// The declaration is sent as UTF-8 bytes that replace the request's octet field.
         /// </summary>
         public void SendUpdateDecl(string str)
         {
             m_Log.DebugFormat("[Friend]Send ChangeDecl Res{0}", str);
             Protocol.PtcC2GReq_ChangeDecl send = new client.protocol.PtcC2GReq_ChangeDecl();
             send.m_strDecl.replace(Encoding.UTF8.GetBytes(str));
             Client.Instance.Network.Send(send);
         }
         /// <summary>
         /// Reports the outcome only; the stored declaration changes in OnMsgServerUpdateDecl.
         /// </summary>
         public void OnMsgServerResUpdateDecl(Protocol.PtcG2CRes_ChangeDecl msg)
         {
             m_Log.DebugFormat("[Friend]Receive ChangeDecl Res{0}", msg.m_nResult);
             if (msg.m_nResult != Protocol.ERelationErrorType.ERELATIONERRORTYPE_SUCCESS)
             {
                 Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_DeclUpdateFailed"));
             }
             else
             {
                 Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_DeclUpdateSuccess"));                
             }
         }
 
         public void SendUpdateMood(int MoodID)
         {
             m_Log.DebugFormat("[Friend]Send ChangeMood Res{0}", MoodID);
             Protocol.PtcC2GReq_ChangMood send = new client.protocol.PtcC2GReq_ChangMood();
             send.m_btMood = (byte)MoodID;
             Client.Instance.Network.Send(send);
         }
 
 
         /// <summary>
         /// Reports the outcome only; the stored mood changes in OnMsgServerUpdateMode.
         /// </summary>
         public void OnMsgServerResUpdateMood(Protocol.PtcG2CRes_ChangMood msg)
         {
             m_Log.DebugFormat("[Friend]Receive ChangeMood Res{0}", msg.m_nResult);
             if (msg.m_nResult != Protocol.ERelationErrorType.ERELATIONERRORTYPE_SUCCESS)
             {
                 Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_MoodUpdateFailed"));
             }
             else
             {
                 Game.UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_MoodUpdateSuccess"));
             }      
         }
 
 
         public void SendRefuseMakeFried(uint PlayerId)
         {
             m_Log.DebugFormat("[Friend]Send AddFriend Request{0}", PlayerId);
             Protocol.PtcC2GAck_MakeRelation send = new client.protocol.PtcC2GAck_MakeRelation();
             send.m_dwPlayerID = PlayerId;
             send.m_btbOK = 0;
             Client.Instance.Network.Send(send);
         }
         /// <summary>
         /// Shows that the other player turned down the request; the name is decoded as UTF-8 over
         /// the octet's reported size.
         /// </summary>
         public void OnMsgServerRefusal(Protocol.PtcG2CNtf_Refusal msg)
         {
            string strPlayerName= System.Text.Encoding.UTF8.GetString(msg.m_strPlayerName.array(), 0, msg.m_strPlayerName.size());
            m_Log.DebugFormat("[Friend]Receive Refuse Friend Request from {0}", msg.m_dwPlayerID,strPlayerName);
            DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("Friend_RefuseMakeFriend"),strPlayerName));
         }
 
         /// <summary>
         /// Rebuilds all relation state from a full server list. A new m_RoleInfo holds the local
         /// player's own mood, tags and declaration. The friend, contact, team and blacklist lists
         /// and both id sets are emptied, then BuildRealtionMap refills them.
         /// </summary>
         public void OnMsgServerRelationList(Protocol.PtcG2CRes_RelationList msg)
         {
             m_Log.DebugFormat("[Friend]Receive RelationList cot{0}",msg.m_oVecRList.Count);
             m_ReationList = msg.m_oVecRList;
             m_RoleInfo = new RelationWrapper();
             m_RoleInfo.info = new Protocol.RelationInfo();
             m_RoleInfo.info.m_btMood = msg.m_btMood;
             m_RoleInfo.info.m_btTeag1 = msg.m_btTeag1;
             m_RoleInfo.info.m_btTeag2 = msg.m_btTeag2;
             m_RoleInfo.info.m_btTeag3 = msg.m_btTeag3;
             m_RoleInfo.info.m_strDecl = msg.m_strDecl;
             string strName = System.Text.Encoding.UTF8.GetString(msg.m_strDecl.array(), 0, msg.m_strDecl.size());
             m_RoleInfo.decl = strName;
             // Emptying first makes the new list replace the old rather than add duplicates; the
             // nearby, search and recommendation lists are not touched.
             m_FriendList.Clear();
             m_ContactList.Clear();
             m_TeamFriendList.Clear();
             m_BlackList.Clear();
             m_FriendDict.Clear();
             m_BlackDict.Clear();
 
             BuildRealtionMap();
             DlgFriend.singleton.Refresh();
         }
 
 
         /// <summary>
         /// The three search senders fill different fields of the same request: the name as UTF-8
         /// bytes, a player id, or a tag.
         /// </summary>
         public void SendSearchByName(string name)
         {
             m_Log.DebugFormat("[Friend] Send Search ByName:{0}", name);
             Protocol.PtcC2GReq_Search send = new client.protocol.PtcC2GReq_Search();
             send.m_strPlayerName.replace(System.Text.Encoding.UTF8.GetBytes(name));
             Client.Instance.Network.Send(send);
         }
         public void SendSearchByRoleId(uint playerId)
         {
             m_Log.DebugFormat("[Friend] Send Search ByPlayerId:{0}", playerId);
             Protocol.PtcC2GReq_Search send = new client.protocol.PtcC2GReq_Search();
             send.m_dwPlayerID = playerId; 
             Client.Instance.Network.Send(send);
         }
 
         public void SendSearchByTag(byte tag)
         {
             m_Log.DebugFormat("[Friend] Send Search ByTag:{0}", tag);
             Protocol.PtcC2GReq_Search send = new client.protocol.PtcC2GReq_Search();
             send.m_btTeag = tag;
             Client.Instance.Network.Send(send);
         }
         /// <summary>
         /// Replaces the search results with the server's entries minus the local player. Non-empty
         /// results are copied into the search dialog, which is shown and refreshed; otherwise an
         /// empty-result message appears.
         /// </summary>
         public void OnMsgServerResSearch(Protocol.PtcG2CRes_Search msg)
         {
             m_Log.DebugFormat("[Friend] Recevie Search Result, Cot{0}", msg.m_oVecRList.Count);
             m_SearchList.Clear();
             for (int i = 0; i < msg.m_oVecRList.Count; ++i )
             {
                 m_Log.DebugFormat("[Friend] Recevie Search Result At {0} ID{1}", i, msg.m_oVecRList[i].m_dwPlayerID);
                 if (msg.m_oVecRList[i].m_dwPlayerID != PlayerRole.Instance.Id)
                 {
                     RelationWrapper wrapper = new RelationWrapper();
                     wrapper.info = msg.m_oVecRList[i];
                     m_SearchList.Add(wrapper);
                 }
             }
             if (m_SearchList.Count > 0)
             {
                 // Each result's id, raw name bytes, profession (cast to a byte), level and fight
                 // power are copied into the array the dialog takes.
                 DlgFriendSearch.singleton.SetFriendInfos(m_SearchList.ConvertAll(w => new B.PlayerInfo
                 {
                     m_roleid = w.info.m_dwPlayerID, m_rolename = w.info.m_strname.getBytes(), m_career = (byte)w.info.m_wProfession, m_level = w.info.m_btlevel, m_fightvalue = w.info.m_dwFightPower,
                 }).ToArray());
                 DlgFriendSearch.singleton.SetVisible(true);
                 DlgFriendSearch.singleton.Refresh();
             }
             else
             {
                 DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_Search_Empty"));
             }
         }
         public List<RelationWrapper> GetSearchResult()
         {
             return m_SearchList;
         }
 
         /// <summary>
         /// Stores a new declaration, both raw and decoded, for the local player or a matching
         /// friend, and for matching search results. For the local player it logs an error and
         /// stops if m_RoleInfo is not yet built.
         /// </summary>
         public void OnMsgServerUpdateDecl(Protocol.PtcG2CNtf_UpdateDecl msg)
         {
             m_Log.DebugFormat("[Friend]Receive UpdateDecl {0} {1}", msg.m_dwPlayerID, System.Text.Encoding.UTF8.GetString(msg.m_strDecl.array()));
             if (msg.m_dwPlayerID == PlayerRole.Instance.Id)
             {
                 if (m_RoleInfo == null)
                 {
                     m_Log.ErrorFormat("receive role Decl but role info is null");
                     return;
                 }
                 m_RoleInfo.info.m_strDecl = msg.m_strDecl;
                 string strName = System.Text.Encoding.UTF8.GetString(msg.m_strDecl.array(), 0, msg.m_strDecl.size());
                 m_RoleInfo.decl = strName;
             }
             else
             {
                 for (int i = 0; i < m_FriendList.Count; ++i)
                 {
                     if (m_FriendList[i].info.m_dwPlayerID == msg.m_dwPlayerID)
                     {
                         m_FriendList[i].info.m_strDecl = msg.m_strDecl;
                         m_FriendList[i].decl = System.Text.Encoding.UTF8.GetString(msg.m_strDecl.array(), 0, msg.m_strDecl.size());
                     }
                 }
             }
 
             for (int i = 0; i < m_SearchList.Count; ++i)
             {
                 if (m_SearchList[i].info.m_dwPlayerID == msg.m_dwPlayerID)
                 {
                     m_SearchList[i].info.m_strDecl = msg.m_strDecl;
                     m_SearchList[i].decl = System.Text.Encoding.UTF8.GetString(msg.m_strDecl.array(), 0, msg.m_strDecl.size());
                 }
             }
             if (DlgFriendSearch.singleton.IsVisible())
             {
                 DlgFriendSearch.singleton.Refresh();
             }
             DlgFriend.singleton.Refresh();
             DlgFriendPersonality.singleton.Refresh();
         }
         /// <summary>
         /// Walks m_ReationList and inserts each entry into every list whose bit is set, so one
         /// player can appear in several lists at once. Friend and blacklist ids also go into their
         /// sets. The lists are clamped only after the loop, so caps keep the highest-priority
         /// entries. m_ReationList must be non-null.
         /// </summary>
         public void BuildRealtionMap()
         {
             m_Log.DebugFormat("Begin to BuildRealtionMap cot{0}", m_ReationList.Count);
             for (int i = 0; i < m_ReationList.Count; ++i)
             {
                 m_Log.DebugFormat("Begin to BuildRealtionMap{0}", i);
                 if (IsFriend(m_ReationList[i].m_wRelation))
                 {
                     m_Log.DebugFormat("Add Friend{0}", i);
                     m_FriendDict.Add(m_ReationList[i].m_dwPlayerID);
                     AddToList(ref m_FriendList, m_ReationList[i], this.nMaxFriendNumn);
                 }
                 if (IsContact(m_ReationList[i].m_wRelation))
                 {
                     m_Log.DebugFormat("Add Contact{0}", i);
                     AddToList(ref m_ContactList, m_ReationList[i], this.nMaxContactFriendNumn);
                 }
                 if (IsTeamFriend(m_ReationList[i].m_wRelation))
                 {
                     m_Log.DebugFormat("Add Team{0}", i);
                     AddToList(ref m_TeamFriendList, m_ReationList[i], this.nMaxTeamFriendNum);
                 }
 
                 if (IsHate(m_ReationList[i].m_wRelation))
                 {
                     m_BlackDict.Add(m_ReationList[i].m_dwPlayerID);
                     m_Log.DebugFormat("Add Hate{0}", i);
                     AddToList(ref m_BlackList, m_ReationList[i], this.nMaxBlackListFriendNumn);
                 }
             }
             ClampList(ref m_FriendList, nMaxFriendNumn);
             ClampList(ref m_ContactList, nMaxContactFriendNumn);
             ClampList(ref m_TeamFriendList, nMaxTeamFriendNum);
             ClampList(ref m_BlackList, nMaxBlackListFriendNumn);
         }
         /// <summary>
         /// Wraps info and inserts it so destList stays sorted by descending priority. Callers cut
         /// the list afterwards with ClampList.
         /// </summary>
         public void AddToList(ref List<RelationWrapper> destList, Protocol.RelationInfo info, int MaxCot)
         {
             RelationWrapper wrapper = new RelationWrapper();
             wrapper.info = info;
             // Priority packs online flag, level and create time into one number: (level +
             // online×65536) shifted up 32 bits, plus create time. Example: online, level 30,
             // create time 1000 gives 65566×2^32 + 1000. Any online player therefore outranks any
             // offline one while level stays below 65536.
             wrapper.priority = (ulong)(info.m_btlevel + (info.m_btOnLine << 16));
             wrapper.priority <<= 32;
             wrapper.priority += wrapper.info.m_dwCreateTime;
             Define.GetStringFromOctets(info.m_strname, ref wrapper.name);
             Define.GetStringFromOctets(info.m_strDecl, ref wrapper.decl);
             int i = 0;
             // Stops at the first entry whose priority is not higher, so a new entry goes ahead of
             // equal ones. Example: priorities [50, 40, 40, 10] with a new 40 insert it at index
             // 1.
             for (; i < destList.Count; i++)
             {
                 if (destList[i].priority <= wrapper.priority)
                     break;
             }
             destList.Insert(i, wrapper);            
         }
 
         /// <summary>
         /// Drops the tail beyond MaxCot, which under AddToList ordering holds the lowest
         /// priorities. Example: 23 entries and MaxCot 20 remove indexes 20 to 22. A list at or
         /// under the cap is unchanged.
         /// </summary>
         public void ClampList(ref List<RelationWrapper> destList, int MaxCot)
         {
             if (destList.Count > MaxCot)
             {
                 destList.RemoveRange(MaxCot, destList.Count - MaxCot);
             }
         }
 
         /// <summary>
         /// Asks whether a player exists and is online; the answer arrives in OnMsgResPlayerInfo.
         /// </summary>
         public void SendPalyerInfoReq(uint PlayerId)
         {
             Protocol.PtcC2GReq_FindPlayer send = new client.protocol.PtcC2GReq_FindPlayer();
             send.m_dwPlayerID = PlayerId;
             Client.Instance.Network.Send(send);
         }
 
         /// <summary>
         /// An offline player only produces a message. For an online one, a minimal wrapper holding
         /// just the id and raw name is passed to the chat selection dialog.
         /// </summary>
         public void OnMsgResPlayerInfo(Protocol.PtcG2CRes_FindPlayer msg)
         {
             if (msg.m_btOnLine == 0)
             {
                 DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Friend_PlayerOffLine"));
             }
             else
             {
                 RelationWrapper wrapper = new RelationWrapper();
                 wrapper.info = new Protocol.RelationInfo();
                 wrapper.info.m_dwPlayerID = msg.m_dwPlayerID;
                 wrapper.info.m_strname = msg.m_strPlayerName;
                 DlgChatSelect.singleton.ShowSelect(wrapper);
             }
         }
         /// <summary>
         /// Sends only when Time.time exceeds m_fLastRefreshRelationList by more than 0.5 seconds;
         /// the reply is handled by OnMsgServerRelationList.
         /// </summary>
         public void SendRelationListrRequest()
         {          
             if (Time.time - m_fLastRefreshRelationList > 0.5f)
             {
                 m_Log.DebugFormat("[Friend]Send RelationListRequest");
                 Protocol.PtcC2GReq_RelationList send = new client.protocol.PtcC2GReq_RelationList();
                 Client.Instance.Network.Send(send);
             }
         }
 
         /// <summary>
         /// Same 0.5 second check against m_fLastRefreshPowerTime; the reply is handled by
         /// OnMsgUpdateRelationPower.
         /// </summary>
         public void SendRelationPowerRequest()
         {        
             if (Time.time - m_fLastRefreshPowerTime > 0.5f)
             {
                 m_Log.DebugFormat("[Friend]Send PowerRequest");
                 Protocol.PtcC2GReq_RelationPowerList send = new client.protocol.PtcC2GReq_RelationPowerList();
                 Client.Instance.Network.Send(send);
             }
         }
 
 
         /// <summary>
         /// Merges fight powers into the cache by player id, overwriting known ids and keeping ids
         /// absent from this message. The friend dialog is refreshed only if it is visible.
         /// </summary>
         public void OnMsgUpdateRelationPower(Protocol.PtcG2CRes_RelationPowerList msg)
         {
             m_Log.DebugFormat("[Friend]Receive RelationPowerList cot:{0}",msg.m_oVecRList.Count);
             for (int i = 0; i < msg.m_oVecRList.Count; ++i)
             {
                 m_PlayerFightDict[msg.m_oVecRList[i].m_dwPlayerID] = msg.m_oVecRList[i].m_dwFightPower;
             }
             if (DlgFriend.singleton.IsVisible())
             {
                 DlgFriend.singleton.Refresh();
             }
 
         }
 
         /// <summary>
         /// Returns true and writes the cached power for a known id; for an unknown id it returns
         /// false and leaves unFightPower as it was.
         /// </summary>
         public bool GetFightPower( uint unPlayerId, ref uint unFightPower)
         {
             if (m_PlayerFightDict.ContainsKey(unPlayerId))
             {
                 unFightPower = m_PlayerFightDict[unPlayerId];
                 return true;
             }
             return false;
         }
 
         /// <summary>
         /// Sends the same accept or refuse answer for every queued request in order, then empties
         /// the queue.
         /// </summary>
         public void NtfAllFriendRequest(bool bAgree)
         {
             for (int i = 0; i < m_FriendRequestList.Count; i++)
             {
                 ReqInfo reqInfo = m_FriendRequestList[i];
                 if (bAgree)
                 {
                     SendAcceptMakeFried(reqInfo.unPlayerId);
                 }
                 else
                 {
                     SendRefuseMakeFried(reqInfo.unPlayerId);
                 }
             }
             m_FriendRequestList.Clear();
         }
 
         private Dictionary<uint, client.protocol.RelationInfo> m_RelationDict = new Dictionary<uint, client.protocol.RelationInfo>(); 
         /// <summary>
         /// Local player's own entry (mood, tags, declaration), created by OnMsgServerRelationList;
         /// it is null before that and after Reset.
         /// </summary>
         private RelationWrapper m_RoleInfo = null;
         /// <summary>
         /// Latest search results without the local player, replaced by each OnMsgServerResSearch
         /// and patched by the tag, mood and declaration notifications.
         /// </summary>
         private List<RelationWrapper>   m_SearchList = new List<RelationWrapper>();
         /// <summary>
         /// Fight power per player id, filled by OnMsgUpdateRelationPower and read through
         /// GetFightPower.
         /// </summary>
         private Dictionary<uint, uint> m_PlayerFightDict = new Dictionary<uint, uint>();
 
         #endregion
     }
 }
