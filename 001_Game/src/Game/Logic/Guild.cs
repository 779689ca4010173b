/*
 * Keeps the client's single copy of the player's guild (called "family" in the network messages)
 * and of the guild battle event, and connects it to the server and the UI dialogs. Each Req or
 * SendMsg method builds one client message and sends it without changing local state. The state
 * changes only when the matching OnMsgServer handler deserializes the reply or notification,
 * copies its fields into this object and then opens, refreshes or hides a dialog or shows fly
 * text. Full snapshots replace the stored lists by reference, while the add, remove and update
 * handlers edit the member and applicant lists in place. The permission checks read the local
 * player's entry in the member list, so they only give true once a member snapshot has arrived.
 */
using UnityEngine;
using Game.Msg;
using System.Collections.Generic;
using System.Text;
using Game.UI;
using static Game.Client;
using Game.Common;
using System;

namespace Game.Logic
{
    class Guild
    {
        #region 家族大作战
        /// <summary>
        /// Camp chosen in the guild battle. eFamilyCampNone is treated as "not joined" when the
        /// territory reply picks which dialog to open.
        /// </summary>
        private EFamilyCamp m_FamilyCamp;
        public EFamilyCamp FamilyCamp
        {
            get 
            {
                return m_FamilyCamp;
            }
            // Only this class assigns the camp: the join and change acknowledgements, the
            // territory reply and Reset.
            private set
            {
                m_FamilyCamp = value;
            }
        }

        /// <summary>
        /// Set only by the territory data reply and cleared by Reset. The same holds for the center
        /// rank, center score and the two PVE counters below.
        /// </summary>
        private string m_CenterOccupiedFamilyName = string.Empty;
        public string CenterOccupiedFamilyName
        {
            get { return m_CenterOccupiedFamilyName; }
        }

        private int m_CenterRank;
        public int CenterRank
        {
            get { return m_CenterRank; }
        }

        private uint m_CenterScore;
        public uint CenterScore
        {
            get { return m_CenterScore; }
        }

        /// <summary>
        /// Arrives as a byte in the territory reply, so it is in the range 0 to 255 when stored.
        /// </summary>
        private int m_PVECommonLeftTimes;
        public int PVECommonLeftTimes
        {
            get { return m_PVECommonLeftTimes; }
        }

        private int m_PVECenterLeftTimes;
        public int PVECenterLeftTimes
        {
            get { return m_PVECenterLeftTimes; }
        }

        /// <summary>
        /// True after a successful sign reply, false after a successful cancel reply, and
        /// overwritten by every successful battle detail reply.
        /// </summary>
        private bool m_HaveSigned;
        public bool HaveSigned
        {
            get { return m_HaveSigned; }
        }

        private bool m_ShowBattleIcon;
        public bool ShowBattleIcon
        {
            get
            {
                return m_ShowBattleIcon;
            }
            // Every assignment calls the joystick dialog, even when the value does not change.
            // Reset assigning false also calls it.
            set
            {
                m_ShowBattleIcon = value;

                DlgJoyStick2Dynamic.singleton.InformGuildBattleWeekend();
            }
        }   

        /// <summary>
        /// Written by both the battle detail reply and the sign list reply, so whichever of the two
        /// arrives last decides the value.
        /// </summary>
        private EFamilyBattleStatus m_BattleStatus;
        public EFamilyBattleStatus BattleStatus
        {
            get { return m_BattleStatus; }
        }

        /// <summary>
        /// The territory reply replaces this list object rather than filling it. A reference taken
        /// earlier through TerritoryList keeps the old entries.
        /// </summary>
        private List<TerritoryData> m_TerritoryList = new List<TerritoryData>();
        public List<TerritoryData> TerritoryList
        {
            get { return m_TerritoryList; }
        }

        /// <summary>
        /// The three bracket lists are replaced only by a successful battle detail reply. Reset
        /// clears whatever lists are current at that time.
        /// </summary>
        private List<BattleTwoSidesData> m_QuarterfinalList = new List<BattleTwoSidesData>();
        public List<BattleTwoSidesData> QuarterfinalList
        {
            get { return m_QuarterfinalList; }
        }

        private List<BattleTwoSidesData> m_SemifinalList = new List<BattleTwoSidesData>();
        public List<BattleTwoSidesData> SemifinalList
        {
            get { return m_SemifinalList; }
        }

        private List<BattleTwoSidesData> m_FinalsList = new List<BattleTwoSidesData>();
        public List<BattleTwoSidesData> FinalsList
        {
            get { return m_FinalsList; }
        }

        private bool m_IsWatchingGame;
        public bool IsWatchingGame
        {
            get { return m_IsWatchingGame; }
            // The setter also switches the global UI state: true selects WatchingGame and false
            // selects Main. Reset therefore always ends in the Main state.
            set
            {
                m_IsWatchingGame = value;
                if (m_IsWatchingGame)
                {
                    Common.Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.WatchingGame);
                }
                else
                {
                    Common.Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Main);
                }
            }
        }

        /// <summary>
        /// Linear scan that returns the first territory with a matching ID, or null when the list
        /// is empty or has no match.
        /// </summary>
        public TerritoryData GetTerritoryDataByID(int id)
        {
            foreach (TerritoryData data in TerritoryList)
            {
                if (data.m_uiTerritoryID == id)
                    return data;
            }
            return null;
        }

        /// <summary>
        /// The camp enum is sent as a byte. The answer arrives in OnMsgServerFamilyAckJoinCamp.
        /// </summary>
        public void ReqJoinCamp(EFamilyCamp camp)
        {
            MsgClientFamilyReqJoinCamp msg = new MsgClientFamilyReqJoinCamp();
            msg.m_ebtFamilyCamp = (byte)camp;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On success it stores the camp, shows a success text and then asks for territory data.
        /// Because the camp is no longer None, that reply opens the land dialog instead of the
        /// enter dialog.
        /// </summary>
        public void OnMsgServerFamilyAckJoinCamp(RecvMsgPacket packet)
        {
            MsgServerFamilyAckJoinCamp msg = new MsgServerFamilyAckJoinCamp();
            msg.Deserialize(packet);

            EFamilyBattleReturnValue result = (EFamilyBattleReturnValue)msg.m_ebtResult;
            switch (result)
            {
                case EFamilyBattleReturnValue.eFamilyBattleReturnValue_Correct:
                    {
                        FamilyCamp = (EFamilyCamp)msg.m_ebtFamilyCamp;

                        // Only camps A and B have a suffix text. Any other camp leaves it empty,
                        // so the message shows only the base success string.
                        string campText = string.Empty;
                        if (Guild.Instance.FamilyCamp == EFamilyCamp.eFamilyCampA) { campText = Client.Instance.GetString("DlgGuildBattleLand_OutsideWorld"); }
                        else if (Guild.Instance.FamilyCamp == EFamilyCamp.eFamilyCampB) { campText = Client.Instance.GetString("DlgGuildBattleLand_InsideWorld"); }
                        DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("GuildBattle_JoinCampSuccess") + campText);

                        //再申请信息
                        Guild.Instance.ReqTerritoryData();
                        break;
                    }
                default:
                    {
                        // The raw result byte indexes the name table of return values, and the
                        // name found there is used as the string key for the error text.
                        DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString(EnumName.EFamilyBattleReturnValueName[msg.m_ebtResult]));
                        break;
                    }
            }
        }

        public void ReqChangeCamp()
        {
            MsgClientFamilyReqChangeCamp msg = new MsgClientFamilyReqChangeCamp();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// The change reply carries no camp, so the new camp is computed locally: A becomes B, and
        /// every other value, None included, becomes A.
        /// </summary>
        public void OnMsgServerFamilyAckChangeCamp(RecvMsgPacket packet)
        {
            MsgServerFamilyAckChangeCamp msg = new MsgServerFamilyAckChangeCamp();
            msg.Deserialize(packet);

            if (msg.m_ebtResult == (byte)EFamilyBattleReturnValue.eFamilyBattleReturnValue_Correct)
            {
                FamilyCamp = (m_FamilyCamp == EFamilyCamp.eFamilyCampA) ? EFamilyCamp.eFamilyCampB : EFamilyCamp.eFamilyCampA;
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("GuildBattle_ChangeCampSuccess"));
            }
            else 
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString(EnumName.EFamilyBattleReturnValueName[msg.m_ebtResult]));
            }
        }

        public void ReqTerritoryData()
        {
            MsgClientFamilyReqTerritoryData msg = new MsgClientFamilyReqTerritoryData();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Takes a complete territory snapshot: camp, territory list, both PVE counters and the
        /// center ownership data. The stored camp then decides which territory dialog to open.
        /// </summary>
        public void OnMsgServerFamilyAckTerritoryData(RecvMsgPacket packet)
        {
            MsgServerFamilyAckTerritoryData msg = new MsgServerFamilyAckTerritoryData();
            msg.Deserialize(packet);

            FamilyCamp = (EFamilyCamp)msg.m_ebtFamilyCamp;
            m_TerritoryList = msg.m_oVecTerritoryList;
            m_PVECommonLeftTimes = msg.m_btCommonLeftTimes;
            m_PVECenterLeftTimes = msg.m_btCenterLeftTimes;
            m_CenterOccupiedFamilyName = msg.m_strCenterOccupiedFamilyName;
            m_CenterRank = msg.m_btCenterRank;
            m_CenterScore = msg.m_uiCenterScore;

            // No camp means the player has not joined yet, so the camp choice dialog opens.
            // Otherwise the territory map dialog opens.
            if (FamilyCamp == EFamilyCamp.eFamilyCampNone)
            {
                DlgGuildBattleEnter.singleton.SetVisible(true);
            }
            else
            {
                DlgGuildBattleLand.singleton.SetVisible(true);
            }
        }

        public void ReqExploreTerritory(int territoryID)
        {
            MsgClientFamilyReqExploreTerritory msg = new MsgClientFamilyReqExploreTerritory();
            // The ID is cast to byte. Values above 255 wrap, for example 256 is sent as 0.
            msg.m_btTerritoryID = (byte)territoryID;
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Only failures produce feedback here. A successful exploration changes no local state in
        /// this handler.
        /// </summary>
        public void OnMsgServerFamilyAckExploreTerritory(RecvMsgPacket packet)
        {
            MsgServerFamilyAckExploreTerritory msg = new MsgServerFamilyAckExploreTerritory();
            msg.Deserialize(packet);

            if (msg.m_ebtResult != (byte)EFamilyBattleReturnValue.eFamilyBattleReturnValue_Correct)
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString(EnumName.EFamilyBattleReturnValueName[msg.m_ebtResult]));
            }
        }

        public void ReqBattleScoreList()
        {
            MsgClientFamilyReqBattleScoreList msg = new MsgClientFamilyReqBattleScoreList();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// The score list is passed straight to the PVE list dialog and is not stored in this
        /// object.
        /// </summary>
        public void OnMsgServerFamilyAckBattleScoreList(RecvMsgPacket packet)
        {
            MsgServerFamilyAckBattleScoreList msg = new MsgServerFamilyAckBattleScoreList();
            msg.Deserialize(packet);

            DlgGuildBattlePVEList.singleton.OpenWithResults(msg.m_oVecScoreList);
        }

        public void OnMsgServerFamilyNotifyBattleScore(RecvMsgPacket packet)
        {
            MsgServerFamilyNotifyBattleScore msg = new MsgServerFamilyNotifyBattleScore();
            msg.Deserialize(packet);

            // Passes the player's own score and the highest score to the battle info dialog.
            // Neither value is kept here.
            DlgGuildBattleInfo.singleton.ShowScores(msg.m_uiSelfScore, msg.m_uiHighestScore);
        }

        /// <summary>
        /// The start or end text is shown first. Assigning ShowBattleIcon afterwards also informs
        /// the joystick dialog.
        /// </summary>
        public void OnMsgServerFamilyNotifyShowBattleIcon(RecvMsgPacket packet)
        {
            MsgServerFamilyNotifyShowBattleIcon msg = new MsgServerFamilyNotifyShowBattleIcon();
            msg.Deserialize(packet);

            if (msg.m_bShow == true)
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("GuildBattle_PVPWarBegin"));
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("GuildBattle_PVPWarEnd"));
            }

            ShowBattleIcon = msg.m_bShow;
        }

        public void ReqBattleDetail()
        {
            MsgClientFamilyReqBattleDetail msg = new MsgClientFamilyReqBattleDetail();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On success it replaces status, sign flag and all three bracket lists. It refreshes the
        /// main battle dialog if that dialog is open, and opens it otherwise. Failures leave the
        /// old data in place.
        /// </summary>
        public void OnMsgServerFamilyAckBattleDetail(RecvMsgPacket packet)
        {
            MsgServerFamilyAckBattleDetail msg = new MsgServerFamilyAckBattleDetail();
            msg.Deserialize(packet);
            if (msg.m_ebtResult == (byte)EFamilyBattleReturnValue.eFamilyBattleReturnValue_Correct)
            {
                m_BattleStatus = (EFamilyBattleStatus)msg.m_ebtStatus;
                m_HaveSigned = msg.m_bbHaveSigned;
                m_QuarterfinalList = msg.m_oVecQuarterfinalList;
                m_SemifinalList = msg.m_oVecSemifinalList;
                m_FinalsList = msg.m_oVecFinalsList;

                if (DlgGuildBattleMain.singleton.IsVisible())
                {
                    DlgGuildBattleMain.singleton.Refresh();
                }
                else
                {
                    DlgGuildBattleMain.singleton.SetVisible(true);
                }

            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString(EnumName.EFamilyBattleReturnValueName[msg.m_ebtResult]));
            }
        }

        public void ReqSign()
        {
            MsgClientFamilyReqSign msg = new MsgClientFamilyReqSign();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// On success it marks the guild as signed and closes the main battle dialog if it is open.
        /// The next ReqBattleDetail reopens it with fresh data.
        /// </summary>
        public void OnMsgServerFamilyAckSign(RecvMsgPacket packet)
        {
            MsgServerFamilyAckSign msg = new MsgServerFamilyAckSign();
            msg.Deserialize(packet);

            if (msg.m_ebtResult == (byte)EFamilyBattleReturnValue.eFamilyBattleReturnValue_Correct)
            {
                m_HaveSigned = true;
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("GuildWar_SignSuccess"));

                if (DlgGuildBattleMain.singleton.IsVisible())
                {
                    DlgGuildBattleMain.singleton.SetVisible(false);
                }
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString(EnumName.EFamilyBattleReturnValueName[msg.m_ebtResult]));
            }
        }

        public void ReqCancelSign()
        {
            MsgClientFamilyReqCancelSign msg = new MsgClientFamilyReqCancelSign();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Unlike the sign reply, a successful cancel refreshes the main dialog and does not hide
        /// it.
        /// </summary>
        public void OnMsgServerFamilyAckCancelSign(RecvMsgPacket packet)
        {
            MsgServerFamilyAckCancelSign msg = new MsgServerFamilyAckCancelSign();
            msg.Deserialize(packet);

            if (msg.m_ebtResult == (byte)EFamilyBattleReturnValue.eFamilyBattleReturnValue_Correct)
            {
                m_HaveSigned = false;
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("GuildWar_CancelSuccess"));

                DlgGuildBattleMain.singleton.Refresh();
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString(EnumName.EFamilyBattleReturnValueName[msg.m_ebtResult]));
            }
        }

        public void ReqSignList()
        {
            MsgClientFamilyReqSignList msg = new MsgClientFamilyReqSignList();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// The status is always stored. In the combat state an extra notice is shown, but the apply
        /// dialog still opens with the list.
        /// </summary>
        public void OnMsgServerFamilyAckSignList(RecvMsgPacket packet)
        {
            MsgServerFamilyAckSignList msg = new MsgServerFamilyAckSignList();
            msg.Deserialize(packet);

            m_BattleStatus = (EFamilyBattleStatus)msg.m_ebtStatus;
            if (m_BattleStatus == EFamilyBattleStatus.eFamilyBattleStatus_Combat)
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("GuildWar_SignListCombat"));
            }

            DlgGuildBattleApply.singleton.ShowWithEntries(msg.m_oVecSignList);
        }

        public void ReqFinalResult()
        {
            MsgClientFamilyReqFinalResult msg = new MsgClientFamilyReqFinalResult();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Success opens the award dialog with the result list. The list is not stored here.
        /// </summary>
        public void OnMsgServerFamilyAckFinalResult(RecvMsgPacket packet)
        {
            MsgServerFamilyAckFinalResult msg = new MsgServerFamilyAckFinalResult();
            msg.Deserialize(packet);

            if (msg.m_ebtResult == (byte)EFamilyBattleReturnValue.eFamilyBattleReturnValue_Correct)
            {
                DlgGuildBattleAwardList.singleton.ShowRewards(msg.m_oVecResultList);
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString(EnumName.EFamilyBattleReturnValueName[msg.m_ebtResult]));
            }
        }

        public void ReqCombatTeamInfo()
        {
            MsgClientFamilyReqCombatTeamInfo msg = new MsgClientFamilyReqCombatTeamInfo();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// m_bInFighting decides between opening the match dialog, which gets the team list, both
        /// remaining counts and the own team index, and showing a "not in fighting" notice.
        /// </summary>
        public void OnMsgServerFamilyAckCombatTeamInfo(RecvMsgPacket packet)
        {
            MsgServerFamilyAckCombatTeamInfo msg = new MsgServerFamilyAckCombatTeamInfo();
            msg.Deserialize(packet);

            if (msg.m_bInFighting == true)
            {
                DlgGuildBattleMatch.singleton.OpenWithTeams(msg.m_oVecTeamInfoList, msg.m_btSelfTeamLeftNum, msg.m_btOppositeTeamLeftNum, msg.m_btTeamIndex);
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("DlgGuildBattleMatch_NotInFighting"));
            }
        }

        /// <summary>
        /// Only Win and Lose have a text. Any other result value leaves the text empty and still
        /// shows the box.
        /// </summary>
        public void OnMsgServerFamilyNotifyCombatResult(RecvMsgPacket packet)
        {
            MsgServerFamilyNotifyCombatResult msg = new MsgServerFamilyNotifyCombatResult();
            msg.Deserialize(packet);

            string resultContent = string.Empty;
            switch ((EFamilyCombatResult)msg.m_ebtResult)
            {
                case EFamilyCombatResult.eFamilyCombatResult_Win: { resultContent = Client.Instance.GetString("eFamilyCombatResult_Win"); break; }
                case EFamilyCombatResult.eFamilyCombatResult_Lose: { resultContent = Client.Instance.GetString("eFamilyCombatResult_Lose"); break; }
            }

            // Shows an OK-only message box whose default return is OK and which has no callback.
            Dlg_MessageBox.singleton.Show(
                resultContent,
                string.Empty,
                Dlg_MessageBox.MessageBoxType.OK,
                null, null, null, null, null,
                5.0f,
                Dlg_MessageBox.MessageBoxReturn.OK,
                null);
        }

        /// <summary>
        /// Called from the UI and from OnWatchGameCallBackEventHandler when the player accepts the
        /// watching prompt.
        /// </summary>
        public void ReqWatching()
        {
            MsgClientFamilyReqWatching msg = new MsgClientFamilyReqWatching();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Success sets IsWatchingGame, whose setter moves the UI into the WatchingGame state.
        /// </summary>
        public void OnMsgServerFamilyAckWatching(RecvMsgPacket packet)
        {
            MsgServerFamilyAckWatching msg = new MsgServerFamilyAckWatching();
            msg.Deserialize(packet);

            if (msg.m_ebtResult == (byte)EFamilyBattleReturnValue.eFamilyBattleReturnValue_Correct)
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("GuildWar_WatchingGame"));

                IsWatchingGame = true;
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString(EnumName.EFamilyBattleReturnValueName[msg.m_ebtResult]));
            }
        }

        public void ReqCancelWatching()
        {
            MsgClientFamilyReqCancelWatching msg = new MsgClientFamilyReqCancelWatching();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Success clears IsWatchingGame, which returns the UI to the Main state.
        /// </summary>
        public void OnMsgServerFamilyAckCancelWatching(RecvMsgPacket packet)
        {
            MsgServerFamilyAckCancelWatching msg = new MsgServerFamilyAckCancelWatching();
            msg.Deserialize(packet);

            if (msg.m_ebtResult == (byte)EFamilyBattleReturnValue.eFamilyBattleReturnValue_Correct)
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString("GuildWar_CancelWatchingGame"));

                IsWatchingGame = false;
            }
            else
            {
                DlgFlyText.singleton.AddSystemInfo(Client.Instance.GetString(EnumName.EFamilyBattleReturnValueName[msg.m_ebtResult]));
            }
        }

        public void OnMsgServerFamilyNotifyCombatBeginLeftTime(RecvMsgPacket packet)
        {
            MsgServerFamilyNotifyCombatBeginLeftTime msg = new MsgServerFamilyNotifyCombatBeginLeftTime();
            msg.Deserialize(packet);

            // The unsigned seconds are cast to int. Values above int.MaxValue would become
            // negative.
            DlgGuildBattleTime.singleton.StartCountdown((int)msg.m_uiLeftTime);
        }

        /// <summary>
        /// Team updates are dropped unless the watching flag is set, so they only reach the dialog
        /// after a successful watching reply.
        /// </summary>
        public void OnMsgServerFamilyNotifyWatchingTeamInfo(RecvMsgPacket packet)
        {
            MsgServerFamilyNotifyWatchingTeamInfo msg = new MsgServerFamilyNotifyWatchingTeamInfo();
            msg.Deserialize(packet);

            if (IsWatchingGame)
            {
                DlgGuildBattleWatching.singleton.Show(msg);
            }
        }

        /// <summary>
        /// Asks the player whether to watch. The answer goes to OnWatchGameCallBackEventHandler.
        /// </summary>
        public void OnMsgServerFamilyNotifyWatching(RecvMsgPacket packet)
        {
            MsgServerFamilyNotifyWatching msg = new MsgServerFamilyNotifyWatching();
            msg.Deserialize(packet);

            Dlg_MessageBox.singleton.Show(Client.Instance.GetString("GuildBattle_WatchingNotify"), string.Empty, 0.0f, OnWatchGameCallBackEventHandler);
        }

        /// <summary>
        /// Only OK sends the watching request. Any other button does nothing.
        /// </summary>
        private void OnWatchGameCallBackEventHandler(Dlg_MessageBox.MessageBoxReturn ret, System.Object objectData)
        {
            if (ret == Dlg_MessageBox.MessageBoxReturn.OK)
            {
                ReqWatching();
            }
        }
        #endregion

        #region 家族推送
        private List<PostFamilyData> m_FamilyPushList = new List<PostFamilyData>();
        public List<PostFamilyData> FamilyPushList
        {
            get { return m_FamilyPushList; }
        }

        /// <summary>
        /// Replaces the push list with the one from the message and always opens the push dialog.
        /// </summary>
        public void OnMsgServerPostFamilyList(RecvMsgPacket packet)
        {
            MsgServerPostFamilyList msg = new MsgServerPostFamilyList();
            msg.Deserialize(packet);
            m_FamilyPushList = msg.m_oVecData;
            DlgGuildPush.singleton.SetVisible(true);
        }
        #endregion

        #region 家族按钮
        /// <summary>
        /// Returns false when the local player is not in the member list or the rank has no
        /// configuration row. Otherwise it returns the rank's Disband flag. The next four checks
        /// follow the same steps with a different flag.
        /// </summary>
        public bool CanDisbandGuild()
        {
            FamilyMemberData member = GetMember(PlayerRole.Instance.Id);
            if (member == null)
                return false;

            DataFamilyRank data = DataFamilyRankManager.Instance.GetDataByRank(member.m_btFamilyRank);
            if (data == null)
                return false;

            return data.Disband;
        }

        /// <summary>
        /// Same lookup as CanDisbandGuild, returning the rank's Invite flag.
        /// </summary>
        public bool CanInvite()
        {
            FamilyMemberData member = GetMember(PlayerRole.Instance.Id);
            if (member == null)
                return false;

            DataFamilyRank data = DataFamilyRankManager.Instance.GetDataByRank(member.m_btFamilyRank);
            if (data == null)
                return false;

            return data.Invite;
        }

        /// <summary>
        /// Same lookup, returning the rank's Kick flag.
        /// </summary>
        public bool CanKick()
        {
            FamilyMemberData member = GetMember(PlayerRole.Instance.Id);
            if (member == null)
                return false;

            DataFamilyRank data = DataFamilyRankManager.Instance.GetDataByRank(member.m_btFamilyRank);
            if (data == null)
                return false;

            return data.Kick;
        }

        /// <summary>
        /// Same lookup, returning the rank's ChangeNotice flag.
        /// </summary>
        public bool CanChangeNotice()
        {
            FamilyMemberData member = GetMember(PlayerRole.Instance.Id);
            if (member == null)
                return false;

            DataFamilyRank data = DataFamilyRankManager.Instance.GetDataByRank(member.m_btFamilyRank);
            if (data == null)
                return false;

            return data.ChangeNotice;
        }

        /// <summary>
        /// Same lookup, returning the rank's ChangeRank flag.
        /// </summary>
        public bool CanChangeRank()
        {
            FamilyMemberData member = GetMember(PlayerRole.Instance.Id);
            if (member == null)
                return false;

            DataFamilyRank data = DataFamilyRankManager.Instance.GetDataByRank(member.m_btFamilyRank);
            if (data == null)
                return false;

            return data.ChangeRank;
        }

        /// <summary>
        /// Transfer does not use the rank table. It is allowed only when the local player's ID
        /// equals the stored leader ID, the same test IsLeader makes.
        /// </summary>
        public bool CanTransfer()
        {
            if (PlayerRole.Instance.Id == m_uiGuildLeaderID)
            {
                return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Sends the request only while no guild ID is stored. After OnMsgServerGuildTellInfo
        /// stores a nonzero ID, later calls do nothing until Reset or ClearGuildData sets the ID
        /// back to 0.
        /// </summary>
        public void RequestGuildInfo()
        {
            if (m_uiGuildID == 0)
            {
                MsgClientFamilyReqInfo msg = new MsgClientFamilyReqInfo();

                Client.Instance.Network.Send(msg);
            }
        }

        #region 客户端的命令
        /// <summary>
        /// The name is sent as UTF-8 bytes. The result arrives in OnMsgServerAckCreateGuildResult.
        /// </summary>
        public void SendMsgCreateGuild(string strFamilyName)
        {
            MsgClientCreateFamily msgClientCreateFamily = new MsgClientCreateFamily();
            msgClientCreateFamily.m_abtFamilyName = Encoding.UTF8.GetBytes(strFamilyName);
            Client.Instance.Network.Send(msgClientCreateFamily);
        }

        /// <summary>
        /// On success the build dialog is hidden first. Then every result, success included, shows
        /// its localized text if its value indexes into the name table. Out-of-range results are
        /// ignored silently.
        /// </summary>
        public void OnMsgServerAckCreateGuildResult(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerCreateFamilyResult msgConfirm = new MsgServerCreateFamilyResult();
            msgConfirm.Deserialize(packet);

            if ((ECreateFamilyResult)msgConfirm.m_usResult == ECreateFamilyResult.eCFRSuccess)
            {
                DlgGuildBuild.singleton.SetVisible(false);
            }

            if (msgConfirm.m_usResult >= EnumName.ECreateFamilyResultName.Length)
                return;

            DlgFlyText.singleton.AddSystemInfo(
                LocalString.Instance.Get(EnumName.ECreateFamilyResultName[msgConfirm.m_usResult]));
        }

        public void SendMsgDisbandGuild()
        {
            MsgClientDisbandFamily msgClientDisbandFamily = new MsgClientDisbandFamily();

            Client.Instance.Network.Send(msgClientDisbandFamily);
        }

        /// <summary>
        /// The ID in the message is passed on, but OnDisbandGuild clears the local guild data
        /// whatever it is.
        /// </summary>
        public void OnMsgServerDisbandGuild(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerDisbandFamily msgServerDisbandFamily = new MsgServerDisbandFamily();
            msgServerDisbandFamily.Deserialize(packet);

            //在这里申请退出界面的预销毁和销毁
            OnDisbandGuild(msgServerDisbandFamily.m_uiID);
        }

        /// <summary>
        /// Updates the guild ID and guild name shown for one character. The update is ignored when
        /// the character is not loaded or is not a Player.
        /// </summary>
        public void OnMsgServerUpdateGuildPersonalInfo(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerUpdateFamilyPersonalInfo msgServerUpdateFamilyPersonalInfo = new MsgServerUpdateFamilyPersonalInfo();
            msgServerUpdateFamilyPersonalInfo.Deserialize(packet);
            Player player = CharacterManager.Instance.FindCharacter(msgServerUpdateFamilyPersonalInfo.m_uiPlayerID) as Player;
            if (player == null)
            {
                return;
            }
            player.GuildID = msgServerUpdateFamilyPersonalInfo.m_uiFamilyID;
            // A family ID of 0 means the player has no guild, so the displayed name is cleared.
            if (msgServerUpdateFamilyPersonalInfo.m_uiFamilyID == 0)
            {
                player.GuildName = string.Empty;
            }
            else
            {
                // 在头像上显示军团名 
                string str = Encoding.UTF8.GetString(msgServerUpdateFamilyPersonalInfo.m_abtFamilyName);
                // The name comes as a fixed byte buffer. Cutting at the first NUL removes the
                // padding, for example "Abc\0\0" becomes "Abc". Without a NUL the whole string is
                // kept.
                int i = str.IndexOf('\0');

                if (i > 0)
                    str = str.Substring(0, i);

                player.GuildName = str;
            }
        }

        //向服务器请求加入公会
        public void SendMsgClientReqJoinGuild(uint unFamilyID)
        {
            // The "sent" text is shown as soon as the request leaves. It does not confirm that the
            // server accepted the application.
            MsgClientReqJoinFamily msg = new MsgClientReqJoinFamily();
            msg.m_uiFamilyID = unFamilyID;

            Client.Instance.Network.Send(msg);
            DlgFlyText.singleton.AddSystemInfo(
                LocalString.Instance.Get("Guild_ApplyJoinHasSent"));
        }

        //向服务器发送取消加入公会
        public void SendMsgClientFamilyAskCaneclJoin(uint unFamilyID)
        {
            // The cancel request is also confirmed to the player right after sending, before any
            // server reply.
            MsgClientFamilyAskCaneclJoin msg = new MsgClientFamilyAskCaneclJoin();
            msg.m_uiFamilyID = unFamilyID;

            Client.Instance.Network.Send(msg);
            DlgFlyText.singleton.AddSystemInfo(
                LocalString.Instance.Get("Guild_CancelJoinHasSent"));
        }

        //公会中，其他人加入时，族长会收到一条消息
        public void OnMsgServerReqJoinGuild(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            // The new applicant is added to the join list, or replaces an entry with the same ID.
            MsgServerReqJoinFamily msg = new MsgServerReqJoinFamily();
            msg.Deserialize(packet);

            OnAddJoin(msg.m_stData);
        }

        /// <summary>
        /// bResult tells the server whether the applicant with this player ID is accepted. A later
        /// DelJoin or MemberAdd message updates the lists.
        /// </summary>
        public void SendMsgClientAckJoinGuild(uint unPlayerID, bool bResult)
        {
            MsgClientAckJoinFamily msg = new MsgClientAckJoinFamily();
            msg.m_uiMemberID = unPlayerID;
            msg.m_bResult = bResult;

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Removes the applicant with the given ID from the join list.
        /// </summary>
        public void OnMsgServerGuildDelJoin(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyDelJoin msg = new MsgServerFamilyDelJoin();
            msg.Deserialize(packet);

            OnDelJoin(msg.m_uiMemberID);
        }

        /// <summary>
        /// Adds the member, or replaces the entry with the same ID.
        /// </summary>
        public void OnMsgServerGuildMemberAdd(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyMemberAdd msg = new MsgServerFamilyMemberAdd();
            msg.Deserialize(packet);

            OnAddMember(msg.m_stData);
        }

        /// <summary>
        /// Full guild snapshot. Both lists are replaced by the message's lists, all base fields are
        /// overwritten and the player's displayed guild name is updated. Storing a nonzero ID stops
        /// later RequestGuildInfo calls from sending.
        /// </summary>
        public void OnMsgServerGuildTellInfo(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyTellInfo msg = new MsgServerFamilyTellInfo();
            msg.Deserialize(packet);

            m_listGuildMember = msg.m_stData.m_oVecMember;
            m_listGuildJoin = msg.m_stData.m_oVecJoin;
            m_uiGuildID = msg.m_stData.m_uiID;
            m_strGuildName = msg.m_stData.m_strName;
            PlayerRole.Instance.GuildName = m_strGuildName;
            m_uiGuildLeaderID = msg.m_stData.m_uiLeader;
            m_strNotice = msg.m_stData.m_strNotice;
            m_uiCreateTime = msg.m_stData.m_uiCreateTime;
            m_uiMemberTotalPower = msg.m_stData.m_uiMemberTotalPower;
            m_strHireNewMemberNotice = msg.m_stData.m_strHireNewMemberNotice;
            m_btLevel = msg.m_stData.m_btLevel;
            m_uiMoney = msg.m_stData.m_uiMoney;
            m_abtElderLevel = msg.m_stData.m_abtElderLevel;

            DlgGuild.singleton.Refresh();
            DlgGuildMember.singleton.Refresh();

            // Anger, gain and pray counts are not part of the snapshot. They are requested here
            // and arrive through OnMsgServerGuildRetMyExpandData.
            SendMsgClientGuildQueryMyExpandData();
        }

        public void SendMsgClientGuildInvite(string strPlayerName)
        {
            MsgClientFamilyInvite msg = new MsgClientFamilyInvite();
            // The invited player is identified by name, sent as UTF-8 bytes.
            msg.m_abtPlayerName = Encoding.UTF8.GetBytes(strPlayerName);

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Decodes the inviting player's name and the guild name and shows the invitation. The
        /// answer goes back through SendMsgClientGuildAckInvite with this guild ID.
        /// </summary>
        public void OnMsgServerGuildInvite(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyInvite msg = new MsgServerFamilyInvite();
            msg.Deserialize(packet);

            uint unGuildID = msg.m_uiFamilyID;
            // Unlike the personal info handler, these decoded names are not cut at a NUL.
            string strPlayerName = Encoding.UTF8.GetString(msg.m_abtPlayerName);
            string strGuildName = Encoding.UTF8.GetString(msg.m_abtFamilyName);

            DlgGuildBeInvited.singleton.ShowInvitation(unGuildID, strGuildName, strPlayerName);
        }

        public void SendMsgClientGuildAckInvite(uint unGuildID, bool bResult)
        {
            MsgClientFamilyAckInvite msg = new MsgClientFamilyAckInvite();
            msg.m_bResult = bResult;
            msg.m_uiFamilyID = unGuildID;

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Leaving changes nothing locally. A member removal notice carrying the player's own ID
        /// then clears the guild data in OnDelMember.
        /// </summary>
        public void SendMsgClientGuildReqLeave()
        {
            MsgClientFamilyReqLeave msg = new MsgClientFamilyReqLeave();
            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Removes the member. If the removed ID is the local player's, all guild data is cleared
        /// instead.
        /// </summary>
        public void OnMsgServerGuildMemberRemove(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyMemberRemove msg = new MsgServerFamilyMemberRemove();
            msg.Deserialize(packet);

            uint unPlayerID = msg.m_uiMemberID;

            OnDelMember(unPlayerID);
        }

        public void SendMsgClientGuildKick(uint unMemberID)
        {
            MsgClientFamilyKick msg = new MsgClientFamilyKick();
            msg.m_uiMemberID = unMemberID;

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Copies the same base fields as the full snapshot. It leaves the member and join lists
        /// and the player's displayed guild name unchanged and does not request the extra data.
        /// </summary>
        public void OnMsgServerGuildUpdateBase(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyUpdateBase msg = new MsgServerFamilyUpdateBase();
            msg.Deserialize(packet);

            m_uiGuildID = msg.m_stData.m_uiID;
            m_strGuildName = msg.m_stData.m_strName;
            m_uiGuildLeaderID = msg.m_stData.m_uiLeader;
            m_strNotice = msg.m_stData.m_strNotice;
            m_uiCreateTime = msg.m_stData.m_uiCreateTime;
            m_uiMemberTotalPower = msg.m_stData.m_uiMemberTotalPower;
            m_strHireNewMemberNotice = msg.m_stData.m_strHireNewMemberNotice;
            m_btLevel = msg.m_stData.m_btLevel;
            m_uiMoney = msg.m_stData.m_uiMoney;
            m_abtElderLevel = msg.m_stData.m_abtElderLevel;

            DlgGuild.singleton.Refresh();
            DlgGuildMember.singleton.Refresh();
        }

        /// <summary>
        /// Replaces the stored entry that has the same member ID.
        /// </summary>
        public void OnMsgServerGuildMemberUpdate(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyMemberUpdate msg = new MsgServerFamilyMemberUpdate();
            msg.Deserialize(packet);

            OnGuildMemberUpdate(msg.m_stData);
        }

        /// <summary>
        /// Only the online flag of an existing member changes. m_bShow is passed on, and no dialog
        /// is refreshed here.
        /// </summary>
        public void OnMsgServerFamilyMemberOnline(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyMemberOnline msg = new MsgServerFamilyMemberOnline();
            msg.Deserialize(packet);

            OnGuildMemberOnline(msg.m_uiMemberID, msg.m_bOnline, msg.m_bShow);
        }

        public void SendMsgClientReqGuildList(uint unPage)
        {
            MsgClientReqFamilyList msg = new MsgClientReqFamilyList();
            msg.m_uiPage = unPage;

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Stores one page of the guild list together with the current page and the total page
        /// count, then refreshes the list dialog.
        /// </summary>
        public void OnMsgServerAckGuildList(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerAckFamilyList msg = new MsgServerAckFamilyList();
            msg.Deserialize(packet);

            m_listGuildData = msg.m_oVecData;
            m_unGuildListPageCount = msg.m_uiAllPage;
            m_unGuildListCurPage = msg.m_uiPage;

            DlgGuildList.singleton.Refresh();
        }

        /// <summary>
        /// The notice is sent as UTF-8 bytes. The stored notice changes only when a later base
        /// update or snapshot arrives.
        /// </summary>
        public void SendMsgClientGuildChangeNotice(string strNotice)
        {
            MsgClientFamilyChangeNotice msg = new MsgClientFamilyChangeNotice();
            msg.m_abtNotice = Encoding.UTF8.GetBytes(strNotice);

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Same as the notice change, for the recruiting notice.
        /// </summary>
        public void SendMsgClientFamilyChangeHireNewerNotice(string strHireNotice)
        {
            MsgClientFamilyChangeHireNewerNotice msg = new MsgClientFamilyChangeHireNewerNotice();
            msg.m_abtNotice = Encoding.UTF8.GetBytes(strHireNotice);

            Client.Instance.Network.Send(msg);
        }

        public void SendMsgClientGuildChangeLeader(uint unMemberID)
        {
            MsgClientFamilyChangeLeader msg = new MsgClientFamilyChangeLeader();
            msg.m_uiMemberID = unMemberID;

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Only the stored leader ID changes here. Member entries are not touched.
        /// </summary>
        public void OnMsgServerGuildChangeLeader(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyChangeLeader msg = new MsgServerFamilyChangeLeader();
            msg.Deserialize(packet);

            uint unLeaderID = msg.m_uiNewLeader;

            m_uiGuildLeaderID = unLeaderID;
            DlgGuild.singleton.RefreshInfo();
        }

        /// <summary>
        /// Requests a new rank for one member. The change reaches the client as a member update.
        /// </summary>
        public void SendMsgClientGuildChangeRank(uint unMemberID, byte bRank)
        {
            MsgClientFamilyChangeRank msg = new MsgClientFamilyChangeRank();
            msg.m_uiMemberID = unMemberID;
            msg.m_btRank = bRank;

            Client.Instance.Network.Send(msg);
        }

        public void SendMsgClientGuildAskUpgrade()
        {
            MsgClientFamilyAskUpgrade msg = new MsgClientFamilyAskUpgrade();

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Shows the localized text whose key is "EFamilyUpgradeResult." followed by the enum name,
        /// when the value is inside the name table. Success refreshes the member dialog and a lack
        /// of money opens the pay dialog.
        /// </summary>
        public void OnMsgServerGuildAskUpgradeResult(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyAskUpgradeResult msg = new MsgServerFamilyAskUpgradeResult();
            msg.Deserialize(packet);

            EFamilyUpgradeResult eResult = (EFamilyUpgradeResult)msg.m_usResult;

            if ((int)eResult < EnumName.EFamilyUpgradeResultName.Length && (int)eResult >= 0)
            {
                string strContext = String.Format("{0}.{1}", "EFamilyUpgradeResult", EnumName.EFamilyUpgradeResultName[msg.m_usResult]);

                DlgFlyText.singleton.AddSystemInfo(
                    LocalString.Instance.Get(strContext));
            }

            if (eResult == EFamilyUpgradeResult.eUFRSuccess)
            {
                DlgGuildMember.singleton.Refresh();
            }
            else if (eResult == EFamilyUpgradeResult.eUFRNoMoney)
            {
                DlgGuildPay.singleton.SetVisible(true);
            }
        }

        public void SendMsgClientGuildAskDonate(uint unMoney)
        {
            MsgClientFamilyAskDonate msg = new MsgClientFamilyAskDonate();
            msg.m_uiMoney = unMoney;

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Any in-range result shows text under the "EFamilyDonateResult." key. Only result 0
        /// continues to the member dialog refresh.
        /// </summary>
        public void OnMsgServerFamilyAskDonateResult(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyAskDonateResult msg = new MsgServerFamilyAskDonateResult();
            msg.Deserialize(packet);

            if (msg.m_usResult < EnumName.EFamilyDonateResultName.Length && msg.m_usResult >= 0)
            {
                string strContext = String.Format("{0}.{1}", "EFamilyDonateResult", EnumName.EFamilyDonateResultName[msg.m_usResult]);

                DlgFlyText.singleton.AddSystemInfo(
                    LocalString.Instance.Get(strContext));
            }

            if (msg.m_usResult != 0)
            {
                return;
            }

            DlgGuildMember.singleton.Refresh();
        }

        //申请挑战BOSS
        public void SendMsgClientGuildAskChallengeBoss(byte btBossIndex)
        {
            MsgClientFamilyAskChallengeBoss msg = new MsgClientFamilyAskChallengeBoss();
            msg.m_btBoss = btBossIndex;

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Result 0 closes the boss dialog without any text. Nonzero results show their localized
        /// text when they are inside the name table.
        /// </summary>
        public void OnMsgServerGuildAskChallengeBossResult(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyAskChallengeBossResult msg = new MsgServerFamilyAskChallengeBossResult();
            msg.Deserialize(packet);

            if (msg.m_usResult != 0)
            {
                if (msg.m_usResult < EnumName.EFamilyChallengeBossResultName.Length && msg.m_usResult >= 0)
                {
                    string strContext = String.Format("{0}.{1}", "EFamilyChallengeBossResult", EnumName.EFamilyChallengeBossResultName[msg.m_usResult]);

                    DlgFlyText.singleton.AddSystemInfo(
                        LocalString.Instance.Get(strContext));
                }
            }
            else
            {
                DlgGuildBoss.singleton.SetVisible(false);
            }
        }

        public void SendMsgClientGuildQueryMyExpandData()
        {
            MsgClientFamilyQueryMyExpandData msg = new MsgClientFamilyQueryMyExpandData();

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Stores the pray counts, anger and gain. It always refreshes the pray dialog, and
        /// refreshes the boss dialog only while that dialog is visible.
        /// </summary>
        public void OnMsgServerGuildRetMyExpandData(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyRetMyExpandData msg = new MsgServerFamilyRetMyExpandData();
            msg.Deserialize(packet);

            m_ausBout = msg.m_ausBout;
            m_btAnger = msg.m_btAnger;
            m_btGain = msg.m_btGain;

            DlgGuildPray.singleton.Refresh();

            if (DlgGuildBoss.singleton.IsVisible())
            {
                DlgGuildBoss.singleton.Refresh();
            }
        }

        public void SendMsgClientGuildAskClifford(byte btType)
        {
            MsgClientFamilyAskClifford msg = new MsgClientFamilyAskClifford();
            msg.m_btType = btType;

            Client.Instance.Network.Send(msg);
        }

        /// <summary>
        /// Result 0 shows the pray result with the negated crit flag. Other results show text under
        /// the "EFamilyCliffordResult." key when they are inside the table.
        /// </summary>
        public void OnMsgServerGuildAskCliffordResult(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyAskCliffordResult msg = new MsgServerFamilyAskCliffordResult();
            msg.Deserialize(packet);

            if (msg.m_usResult == 0)
            {
                DlgGuildPray.singleton.ShowPrayResult(!msg.m_bCrit);

                // m_btDrop is an index into the pray rows configured for this type. An index past
                // the end of the list, or a missing list, skips the lookup.
                List<DataUnionPray> dataList = DataUnionPrayManager.Instance.GetDataListByID(msg.m_btType);
                int iDropIndex = msg.m_btDrop;

                if (dataList != null && iDropIndex < dataList.Count)
                {
                    DataUnionPray data = dataList[iDropIndex];
                    if (data != null)
                    {
                        DataItem dataItem = DataItemManager.Instance.GetDataByID(data.Item);
                        if (dataItem != null)
                        {
                        }
                    }
                }

            }
            else if (msg.m_usResult < EnumName.EFamilyCliffordResultName.Length && msg.m_usResult >= 0)
            {
                string strContext = String.Format("{0}.{1}", "EFamilyCliffordResult", EnumName.EFamilyCliffordResultName[msg.m_usResult]);

                DlgFlyText.singleton.AddSystemInfo(
                    LocalString.Instance.Get(strContext));
            }
        }

        public void SendMsgClientGuildAskUpgradeElder(byte btElderIndex)
        {
            MsgClientFamilyAskUpgradeElder msg = new MsgClientFamilyAskUpgradeElder();
            msg.m_btnElder = btElderIndex;

            Client.Instance.Network.Send(msg);
        }

        public void OnMsgServerGuildAskUpgradeElderResult(RecvMsgPacket packet)
        {
            if (packet == null)
                return;

            MsgServerFamilyAskUpgradeElderResult msg = new MsgServerFamilyAskUpgradeElderResult();
            msg.Deserialize(packet);

            // Result 2 additionally opens the pay dialog. The text below is shown for every
            // in-range result, result 0 included.
            if (msg.m_usResult != 0)
            {
                if (msg.m_usResult == 2)
                {
                    DlgGuildPay.singleton.SetVisible(true);
                }
            }

            if (msg.m_usResult < EnumName.EFamilyUpgradeUpgradeElderResultName.Length && msg.m_usResult >= 0)
            {
                string strContext = String.Format("{0}.{1}", "EFamilyUpgradeUpgradeElderResult", EnumName.EFamilyUpgradeUpgradeElderResultName[msg.m_usResult]);

                DlgFlyText.singleton.AddSystemInfo(
                    LocalString.Instance.Get(strContext));
            }
        }

        #endregion

        #region 成员

        /// <summary>
        /// Created eagerly when the type is first used. The private constructor leaves Instance as
        /// the only object of this class.
        /// </summary>
        private static readonly Guild m_Instance = new Guild();

        public static Guild Instance { get { return m_Instance; } }

        private Guild()
        { }

        /// <summary>
        /// Zero means no guild is loaded. RequestGuildInfo relies on this to decide whether to ask
        /// the server.
        /// </summary>
        public uint m_uiGuildID;                    //公会ID，由服务器分配
        public string m_strGuildName = "";                 //公会名称
        public uint m_uiGuildLeaderID;              //会长角色ID
        public byte m_btGuildPicID;                 //公会头像
        private uint m_uiMoney;                     //公会金钱
        private byte m_btAnger;                     //怒气值 
        private byte m_btGain;                      //收益倍率
        public string m_strNotice = "";                    //公会公告内容
        public string m_strHireNewMemberNotice = string.Empty;   //公会公告内容
        public uint m_uiCreateTime;                 //创建公会的时间
        public uint m_uiMemberTotalPower;           //成员总战力
        private byte m_btLevel;                     //公会等级
        private byte[] m_abtElderLevel = new byte[4];   //长老1,2,3的等级
        /// <summary>
        /// Replaced by the array from each extra data reply. Reset allocates a new array instead of
        /// zeroing the old one.
        /// </summary>
        private ushort[] m_ausBout = new ushort[3];        //当天的供奉次数
        string m_LeaderName = string.Empty;
        private uint m_unGuildListPageCount;        //公会列表总页数
        private uint m_unGuildListCurPage;          //公会列表当前页
        private List<FamilyMemberData> m_listGuildMember = new List<FamilyMemberData>();    //公会成员列表
        private List<FamilyMemberData> m_listGuildJoin = new List<FamilyMemberData>();      //公会申请列表

        private List<FamilySimpleData> m_listGuildData = new List<FamilySimpleData>();     //某页公会列表
        private List<FamilySimpleData> m_listAllGuildSimpleData = new List<FamilySimpleData>();      //所有公会简略列表

        /// <summary>
        /// These properties return the live lists and arrays. A caller changing them changes the
        /// stored guild state directly.
        /// </summary>
        public int MemberCount { get { return m_listGuildMember.Count; } }
        public List<FamilyMemberData> JoinList { get { return m_listGuildJoin; } }
        public string Notice { get { return m_strNotice; } }
        public List<FamilyMemberData> MemberList { get { return m_listGuildMember; } }
        public uint GuildID { get { return m_uiGuildID; } }
        public string GuildName { get { return m_strGuildName; } }
        public uint GuildLeaderID { get { return m_uiGuildLeaderID; } }
        public uint CreateTime { get { return m_uiCreateTime; } }
        public uint Power { get { return m_uiMemberTotalPower; } }
        public string HireNotice { get { return m_strHireNewMemberNotice; } }
        public List<FamilySimpleData> GuildList { get { return m_listGuildData; } }
        public uint GuildListPageCount { get { return m_unGuildListPageCount; } }
        public uint GuildListCurPage { get { return m_unGuildListCurPage; } }
        public byte Level { get { return m_btLevel; } }
        public uint Money { get { return m_uiMoney; } }
        public byte[] ElderLevel { get { return m_abtElderLevel; } }
        public ushort[] PrayCount { get { return m_ausBout; } }
        public byte Anger { get { return m_btAnger; } }
        public byte Gain { get { return m_btGain; } }
        #endregion

        #region 方法
        
        /// <summary>
        /// Returns every guild and battle field to its empty value and switches the social dialog
        /// to the Friend tab. ShowBattleIcon and IsWatchingGame go through their setters, so the
        /// joystick dialog is informed and the UI state becomes Main.
        /// </summary>
        public void Reset()
        {
            if (this != null)
            {
                m_uiGuildID = 0;                    //公会ID，由服务器分配
                m_strGuildName = string.Empty;                 //公会名称
                m_uiGuildLeaderID = 0;              //会长角色ID
                m_btGuildPicID = 0;                 //公会头像
                m_strNotice = string.Empty;                    //公会公告内容
                m_uiCreateTime = 0;                 //创建公会的时间
                m_uiMemberTotalPower = 0;           //成员总战力
                m_strHireNewMemberNotice = string.Empty;   //公会公告内容
                m_LeaderName = string.Empty;
                m_listGuildMember.Clear();          //公会成员列表

                m_listGuildJoin.Clear();            //公会申请列表
                m_unGuildListPageCount = 0;         //公会列表总页数
                m_unGuildListCurPage = 0;           //公会列表当前页
                m_listGuildData.Clear();            //某页公会列表
                m_listAllGuildSimpleData.Clear();   //所有公会简略列表

                m_btLevel = 0;
                m_uiMoney = 0;
                // New arrays are allocated, so references obtained earlier through ElderLevel or
                // PrayCount keep their old values.
                m_abtElderLevel = new byte[4];
                m_ausBout = new ushort[3];
                m_btAnger = 0;
                m_btGain = 0;

                DlgFunctionSocial.singleton.SetTab(DlgFunctionSocial.enumDlgType.Friend);

                #region 家族大作战
                FamilyCamp = EFamilyCamp.eFamilyCampNone;

                m_CenterOccupiedFamilyName = String.Empty;
                m_CenterRank = 0;
                m_CenterScore = 0;
                m_PVECommonLeftTimes = 0;
                m_PVECenterLeftTimes = 0;
                m_HaveSigned = false;
                ShowBattleIcon = false;
                m_BattleStatus = EFamilyBattleStatus.eFamilyBattleStatus_None;

                m_TerritoryList.Clear();
                m_QuarterfinalList.Clear();
                m_SemifinalList.Clear();
                m_FinalsList.Clear();

                IsWatchingGame = false;
                #endregion
            }
        }

        /// <summary>
        /// An entry with the same ID is removed and the new data is appended, so an updated member
        /// moves to the end. For example, adding B' to [A, B, C] gives [A, C, B'].
        /// </summary>
        private void OnAddMember(FamilyMemberData memberData)
        {
            if (this == null)
                return;

            FamilyMemberData oldMemberData = GetMember(memberData.m_uiID);
            if (oldMemberData != null)
                m_listGuildMember.Remove(oldMemberData);

            m_listGuildMember.Add(memberData);

            if (DlgGuild.singleton.IsVisible())
                DlgGuild.singleton.Refresh();
        }

        /// <summary>
        /// If the removed ID is the local player's own, the player has left the guild. All guild
        /// data is cleared and the method returns before the member dialog refresh, because
        /// ClearGuildData already hides that dialog.
        /// </summary>
        private void OnDelMember(uint id)
        {
            if (this == null)
                return;

            if (PlayerRole.Instance.Id == id)
            {
                ClearGuildData();
                return;
            }

            // Removes only the first entry with a matching ID and stops there.
            for (int i = 0; i < m_listGuildMember.Count; i++)
            {
                if (m_listGuildMember[i].m_uiID == id)
                {
                    m_listGuildMember.RemoveAt(i);
                    break;
                }
            }

            if (DlgGuild.singleton.IsVisible())
                DlgGuild.singleton.Refresh();
        }

        /// <summary>
        /// Applicants are handled the same way as members: a duplicate ID is replaced and the new
        /// entry moves to the end of the join list.
        /// </summary>
        private void OnAddJoin(FamilyMemberData memberData)
        {
            if (this == null)
                return;

            FamilyMemberData oldMemberData = GetJoin(memberData.m_uiID);
            if (oldMemberData != null)
                m_listGuildJoin.Remove(oldMemberData);

            m_listGuildJoin.Add(memberData);

            if (DlgGuildApplyList.singleton.IsVisible())
                DlgGuildApplyList.singleton.Refresh();
        }


        /// <summary>
        /// Removes the first matching applicant and refreshes the apply list dialog only while it
        /// is visible.
        /// </summary>
        private void OnDelJoin(uint id)
        {
            if (this == null)
                return;

            for (int i = 0; i < m_listGuildJoin.Count; i++)
            {
                if (m_listGuildJoin[i].m_uiID == id)
                {
                    m_listGuildJoin.RemoveAt(i);
                    break;
                }
            }

            if (DlgGuildApplyList.singleton.IsVisible()) 
                DlgGuildApplyList.singleton.Refresh();
        }

        /// <summary>
        /// The guild ID argument is not compared with anything. Any disband notice clears the local
        /// guild.
        /// </summary>
        private void OnDisbandGuild(uint unGuildID)
        {
            if (this == null)
                return;

            ClearGuildData();
        }

        /// <summary>
        /// Clears membership and base fields and hides the guild, apply list and member information
        /// dialogs. Level, money, elder levels, pray data and all battle state stay as they are
        /// until Reset.
        /// </summary>
        private void ClearGuildData()
        {
            m_listGuildJoin.Clear();
            m_listGuildMember.Clear();
            m_uiGuildID = 0;
            m_strGuildName = string.Empty;

            m_uiGuildLeaderID = 0;
            m_btGuildPicID = 0;
            m_strNotice = string.Empty;
            m_uiCreateTime = 0;
            m_uiMemberTotalPower = 0;
            m_strHireNewMemberNotice = string.Empty;

            DlgGuild.singleton.SetVisible(false);
            DlgGuildApplyList.singleton.SetVisible(false);
            DlgGuildMemberInformation.singleton.SetVisible(false);
        }

        private void OnGuildMemberOnline(uint unMemberID, bool bOnline, bool bShow)
        {
            if (this == null)
                return;

            FamilyMemberData memberData = GetMember(unMemberID);
            if (memberData != null)
            {
                memberData.m_bOnline = bOnline;
            }
        }

        /// <summary>
        /// Replaces every entry whose ID matches. The loop does not break, and nothing is added
        /// when there is no match.
        /// </summary>
        private void OnGuildMemberUpdate(FamilyMemberData memberDataNew)
        {
            if (memberDataNew == null)
                return;
            for (int i = 0; i < m_listGuildMember.Count; i++)
            {
                FamilyMemberData memberDataOld = m_listGuildMember[i];
                if (memberDataOld.m_uiID == memberDataNew.m_uiID)
                {
                    m_listGuildMember[i] = memberDataNew;
                }
            }

            // The member and pray dialogs are refreshed only when the update is for the local
            // player.
            if (memberDataNew.m_uiID == PlayerRole.Instance.Id)
            {
                DlgGuildMember.singleton.Refresh();

                DlgGuildPray.singleton.Refresh();
            }
        }

        /// <summary>
        /// Linear search by member ID. Returns null when there is no match, which the permission
        /// checks treat as "not allowed".
        /// </summary>
        public FamilyMemberData GetMember(uint id)
        {
            foreach (FamilyMemberData IMemberData in m_listGuildMember)
            {
                if (IMemberData.m_uiID == id)
                {
                    return IMemberData;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null for a negative index or one past the end, instead of throwing.
        /// </summary>
        public FamilyMemberData GetMemberByIndex(int index)
        {
            if (index < 0 || index >= m_listGuildMember.Count)
            {
                return null;
            }
            return m_listGuildMember[index];
        }

        /// <summary>
        /// Same search as GetMember, over the applicant list.
        /// </summary>
        public FamilyMemberData GetJoin(uint id)
        {
            foreach (FamilyMemberData IMemberData in m_listGuildJoin)
            {
                if (IMemberData.m_uiID == id)
                {
                    return IMemberData;
                }
            }
            return null;
        }

        /// <summary>
        /// Same bounds rule as GetMemberByIndex, over the applicant list.
        /// </summary>
        public FamilyMemberData GetJoinByIndex(int index)
        {
            if (index < 0 || index >= m_listGuildJoin.Count)
            {
                return null;
            }
            return m_listGuildJoin[index];
        }

        /// <summary>
        /// Compares the local player's ID with the stored leader ID. It gives the same result as
        /// CanTransfer.
        /// </summary>
        public bool IsLeader()
        {
            if (PlayerRole.Instance.Id == m_uiGuildLeaderID)
            {
                return true;
            }

            return false;
        }

        #endregion 方法
    }
}
