/*
 * Keeps the client's copy of the player's party: the leader id and name, the member list, pending
 * invitations and a fixed buffer of searched world teams. Request methods check local state and
 * send a protocol message. The OnMsgServer handlers write the server's replies into that state,
 * then refresh the party dialogs and notify two activity dialogs. All of this state sits on one
 * instance reached through Instnace, which the handlers and the dialogs share. Member order
 * matters: the team info handler rebuilds the list in a set order, and a leader change swaps the
 * first two entries.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using Game.UI;
using Game.Common;
using UnityEngine;
using Game.Data;
using client.protocol;
using Game.Map;
using static Game.Effect;
using Game.Logic;

namespace Game{
    class Team
    {
        /// <summary>
        /// Fixed length of m_WorldTeamList, the buffer that search results are copied into.
        /// </summary>
        private const int MaxTeamMsgNum = 30;
        /// <summary>
        /// One party member as the client shows it, filled either from the local PlayerRole or from
        /// a server member record.
        /// </summary>
        public class StrTeamMember
        {
            public uint PlayerID;
            public string strname = string.Empty;
            public byte Profession;
            public byte level;
            public uint FightPower;
            /// <summary>
            /// For other members this is the model id looked up from the dress table, falling back
            /// to 10001 when the dress id has no entry; for the local player it is
            /// PlayerRole.DressID.
            /// </summary>
            public int DressID;//获取模型ID
            /// <summary>
            /// The dress id as received, or CharacterManager's dress id for the local player, kept
            /// next to the resolved model id.
            /// </summary>
            public int DressCsvID;
        };
        /// <summary>
        /// One received invitation; m_InvateTeamInfo keeps these newest first.
        /// </summary>
        public class StrInvateJoinTeam
        {
            public UInt16 TeamID;
            public byte ChapterIndex;
            public byte StageIndex;
            public byte DiffIndex;
            public string strname = string.Empty;
            public byte Profession;
            public byte level;
        };
        /// <summary>
        /// Created eagerly; the private constructor fills the world list before any handler can
        /// write into it.
        /// </summary>
        private static readonly Team m_Instance = new Team();
        private UInt32 m_LeaderId = 0;
        private String m_LeaderName = string.Empty;
        private List<StrTeamMember> m_Members = new List<StrTeamMember>();
        /// <summary>
        /// Slots are reused across searches, and OnMsgServerTellSearchedTeam marks unused ones by
        /// setting m_wTeamID to 0.
        /// </summary>
        public TeamInfo[] m_WorldTeamList = new TeamInfo[MaxTeamMsgNum];
        /// <summary>
        /// Time.time of the last search request. The negative start lets an early refresh pass: at
        /// Time.time 0 with a 10 second cooldown, 0 - (-15) = 15 is not below 10, so CanReFresh
        /// allows it.
        /// </summary>
        public float m_LastReFreshTime = -15.0f;
        public List<StrInvateJoinTeam> m_InvateTeamInfo = new List<StrInvateJoinTeam>();
        public static Team Instnace
        {
            get { return m_Instance; }
        }
        /// <summary>
        /// Every slot gets an object, so the search handler can assign fields without null checks.
        /// </summary>
        private Team()
        {
            for (int i = 0; i < m_WorldTeamList.Length; i++)
            {
                m_WorldTeamList[i] = new TeamInfo();
            }
        }

        /// <summary>
        /// The member list includes the local player's own entry, so a non-empty list means the
        /// player is in a team.
        /// </summary>
        public bool InTeam
        {
            get { return m_Members.Count > 0; }
        }
        /// <summary>
        /// m_LeaderId is 0 after Clear, so this is false outside a team unless the player's id is
        /// 0.
        /// </summary>
        public bool IsRoleLeader
        {
            get { return PlayerRole.Instance.Id == m_LeaderId; }
        }
        public int Count
        {
            get { return m_Members.Count; }
        }
        public uint LeaderId
        {
            get { return m_LeaderId; }
        }

        public String LeaderName
        {
            get { return m_LeaderName; }
        }

        /// <summary>
        /// Two members count as full; OnMsgServerChangeTeamLeader also uses this to decide whether
        /// to swap the first two entries.
        /// </summary>
        public bool Full
        {
            get { return Count >= 2; }
        }
        public void Update()
        {
 
        }
        /// <summary>
        /// Replaces every world list slot with a fresh object; membership, leader and invitations
        /// are left as they are, unlike Reset.
        /// </summary>
        public void Release()
        {
            m_WorldTeamList = new TeamInfo[MaxTeamMsgNum];
            for (int i = 0; i < m_WorldTeamList.Length; i++)
            {
                m_WorldTeamList[i] = new TeamInfo();
            }
        }
        public void Reset()
        {
            Clear();
        }
        /// <summary>
        /// Leaves the world team list and m_LastReFreshTime untouched.
        /// </summary>
        private void Clear()
        {
            m_LeaderId = 0;
            m_LeaderName = string.Empty;
            m_Members.Clear();
            m_InvateTeamInfo.Clear();

        }
        /// <summary>
        /// Removes only the first entry with that id; the two dialog notifications fire even when
        /// no entry matched.
        /// </summary>
        private void RemoveMember(uint id)
        {
            for (int i = 0; i < m_Members.Count; ++i)
            {
                if (m_Members[i].PlayerID == id)
                {
                    m_Members.RemoveAt(i);
                    break;
                }
            }

            DlgBase<DlgActivityConfirmBox, DlgActivityConfirmBoxBehaviour>.singleton.NotifyTeamChanged();
            DlgBase<DlgRelicSeekTreasure, DlgRelicSeekTreasureBehaviour>.singleton.NotifyTeamChanged();
        }
        public bool IsTeamMember(UInt32 id)
        {
            return GetMember(id) == null ? false : true;
        }
        public StrTeamMember GetMember(uint id)
        {
            for (int i = 0; i < m_Members.Count; ++i)
            {
                if (m_Members[i].PlayerID == id)
                {
                    return m_Members[i];
                }
            }
            return null;
        }
        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public StrTeamMember GetMemberByIndex(int index)
        {
            if (index < 0 || index >= Count)
            {
                return null;
            }

            return m_Members[index];
        }
        /// <summary>
        /// Returns the first entry that is not the local player, which is the partner in a
        /// two-member team; null when the player is alone or has no team.
        /// </summary>
        public StrTeamMember GetMemberExceptMe()
        {
            for (int i = 0; i < m_Members.Count; ++i)
            {
                if (m_Members[i].PlayerID != PlayerRole.Instance.Id)
                {
                    return m_Members[i];
                }
            }
            return null;
        }
        private void UpdateTeamInfos()
        {

        }

        /// <summary>
        /// Closes the setting, confirm and invite dialogs first, then shows either the party info
        /// panel (in a team) or the team search list (no team). In the Ectype UI state only the
        /// hiding happens; neither panel is opened or refreshed.
        /// </summary>
        private void UpdateTeamUI()
        {
            if (DlgPartySetting.singleton.IsVisible())
            {
                DlgPartySetting.singleton.SetVisible(false);
            }
            if (DlgPartyConfirm.singleton.IsVisible())
            {
                DlgPartyConfirm.singleton.SetVisible(false);
            }
            if (DlgPartyInvite.singleton.IsVisible())
            {
                DlgPartyInvite.singleton.SetVisible(false);
            }
            if (Instnace.InTeam)
            {
                DlgParty.singleton.SetVisible(false);
                if (Singleton<UIManager>.singleton.CurrentUIState != UIManager.UIState.Ectype)
				{
					if (!DlgPartyInfo.singleton.IsVisible())
					{
					    DlgPartyInfo.singleton.SetVisible(true);
					}
					else
					{
						DlgPartyInfo.singleton.Reset();
						DlgPartyInfo.singleton.Refresh();
					}
				}
            }
            else
            {
                DlgPartyInfo.singleton.SetVisible(false);
                if (Singleton<UIManager>.singleton.CurrentUIState != UIManager.UIState.Ectype)
                {
                    if (!DlgParty.singleton.IsVisible())
                    {
						// The search filters are reset to -1 and the request is sent with its
						// fields unset, so the list opens on an unfiltered search.
						DlgParty.singleton.SetSearchTeamCondition(-1, -1, -1);
                        PtcC2GReq_SearchTeam req = new PtcC2GReq_SearchTeam();
                        Client.Instance.Network.Send(req);
                        DlgParty.singleton.OnDisplay(false);
                    }
                    else
                    {
                        DlgParty.singleton.RefreshTeamList(true);
                    }
                }
            }
        }
        /// <summary>
        /// Only sends the request; m_Members is filled only when OnMsgServerNotifyTeamInfo runs.
        /// The byte casts keep only the low 8 bits of each argument.
        /// </summary>
        public void CreateTeam(int chapter, int level, int mode)
        {
            if (InTeam)
            {
                return;
            }
            PtcC2GReq_CreateTeam createteam = new PtcC2GReq_CreateTeam();
            createteam.m_btChapterIndex = (byte)chapter;
            createteam.m_btStageIndex = (byte)level;
            createteam.m_btDiffIndex = (byte)mode;
            Client.Instance.Network.Send(createteam);
        }
        /// <summary>
        /// Rebuilds m_Members from scratch in one of two orders, depending on whether the local
        /// player is the leader named in the message.
        /// </summary>
        public void OnMsgServerNotifyTeamInfo(PtcG2CRes_TeamInfo msg)
        {
            if (msg == null)
            {
                return;
            }
            m_LeaderId = msg.m_dwLeaderID;
            // Leader case: the local player is put at index 0 from PlayerRole data, then each
            // member in the message is appended with a join notice.
            if (PlayerRole.Instance.Id == m_LeaderId)
            {
                m_LeaderName = PlayerRole.Instance.Name;
                m_Members.Clear();
                m_Members.Add(new StrTeamMember());
                m_Members[0].strname = m_LeaderName;
                m_Members[0].Profession = (byte)PlayerRole.Instance.Profession;
                m_Members[0].PlayerID = PlayerRole.Instance.Id;
                m_Members[0].level = (byte)PlayerRole.Instance.Level;
                m_Members[0].DressID = PlayerRole.Instance.DressID;
                m_Members[0].DressCsvID = CharacterManager.Instance.PlayerRoleDressCsvId;
                m_Members[0].FightPower = PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetFightPower);

                foreach (var mem in msg.m_oVecMemberInfo)
                {
                    StrTeamMember teamm = new StrTeamMember();
                    Define.GetStringFromOctets(mem.m_strname, ref teamm.strname);
                    teamm.Profession = mem.m_btProfession;
                    teamm.PlayerID = mem.m_dwPlayerID;
                    teamm.level = mem.m_btlevel;
                    teamm.FightPower = mem.m_dwFightPower;
                    var data = DataDressManager.Instance.GetDataByDressID(mem.m_wDressID);
                    teamm.DressID = (data != null ? data.ModelID : 10001);
                    teamm.DressCsvID = mem.m_wDressID;
                    m_Members.Add(teamm);
                    DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Team_AddTeamSelf"), teamm.strname));
                }
            }
            else
            {
                // Non-leader case: the leader name is taken from the first message entry, the list
                // is rebuilt from the message, and the local player is appended last.
                if (msg.m_oVecMemberInfo.Count > 0)
                {
                    // The leader name is read from index 0 of the message, not looked up by
                    // m_dwLeaderID.
                    Define.GetStringFromOctets(msg.m_oVecMemberInfo[0].m_strname, ref m_LeaderName);
                    m_Members.Clear();
                    foreach (var mem in msg.m_oVecMemberInfo)
                    {
                        StrTeamMember teamm = new StrTeamMember();
                        Define.GetStringFromOctets(mem.m_strname, ref teamm.strname);
                        teamm.Profession = mem.m_btProfession;
                        teamm.PlayerID = mem.m_dwPlayerID;
                        teamm.level = mem.m_btlevel;
                        var data = DataDressManager.Instance.GetDataByDressID(mem.m_wDressID);
                        teamm.DressID = (data != null ? data.ModelID : 10001);
                        teamm.DressCsvID = mem.m_wDressID;
                        teamm.FightPower = mem.m_dwFightPower;
                        m_Members.Add(teamm);
                        DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Team_AddTeamOneBody"), teamm.strname));
                    }
                }
                StrTeamMember teamSelf = new StrTeamMember();
                teamSelf.strname = PlayerRole.Instance.Name;
                teamSelf.Profession = (byte)PlayerRole.Instance.Profession;
                teamSelf.PlayerID = PlayerRole.Instance.Id;
                teamSelf.level = (byte)PlayerRole.Instance.Level;
                teamSelf.DressID = PlayerRole.Instance.DressID;
                teamSelf.DressCsvID = CharacterManager.Instance.PlayerRoleDressCsvId;
                teamSelf.FightPower = PlayerRole.Instance.GetAttr((int)Player.Attribute.OffsetFightPower);
                m_Members.Add(teamSelf);
            }
            // The team's chapter, stage and difficulty are stored on the settings dialog before
            // UpdateTeamUI runs.
            DlgPartySetting.singleton.m_iChapterIndex = msg.m_btChapterIndex;
            DlgPartySetting.singleton.m_iStageIndex = msg.m_btStageIndex;
            DlgPartySetting.singleton.m_iDiffIndex = msg.m_btDiffIndex;
            UpdateTeamInfos();
            UpdateTeamUI();
            DlgBase<DlgActivityConfirmBox, DlgActivityConfirmBoxBehaviour>.singleton.NotifyTeamChanged();
            DlgBase<DlgRelicSeekTreasure, DlgRelicSeekTreasureBehaviour>.singleton.NotifyTeamChanged();
        }
        /// <summary>
        /// Allowed when no leader is known (id 0) or when the local player is the leader; otherwise
        /// nothing is sent.
        /// </summary>
        public void DisbandTeam()
        {            
            if (m_LeaderId != 0 && PlayerRole.Instance.Id != m_LeaderId)
            {
                return;
            }
            PtcC2GReq_TeamDissolve req = new PtcC2GReq_TeamDissolve();
            Client.Instance.Network.Send(req);
        }
        /// <summary>
        /// State is cleared before UpdateTeamUI, so InTeam is false and the search list is shown
        /// instead of the party panel.
        /// </summary>
        public void OnMsgServerDisbandTeam()
        {
            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Team_LeaveTeamSelf"));
            Clear();
            UpdateTeamUI();
        }
        /// <summary>
        /// Uses the shared instance's InTeam, which is this same object.
        /// </summary>
        public void ReqJoinTeam(UInt32 id)
        {
            if (Team.Instnace.InTeam)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_TeamError_AlreadyInTeam"));
                return;
            }

            PtcC2GReq_ApplyAddTeam req = new PtcC2GReq_ApplyAddTeam();
            // The id is narrowed to 16 bits, so values above 65535 wrap.
            req.m_wTeamID = (UInt16)id;
            Client.Instance.Network.Send(req);

        }

        /// <summary>
        /// Stores the invitation at the front of the list and keeps at most the ten newest.
        /// </summary>
        public void OnMsgServerOtherInvateJoinTeam(PtcG2CRes_InviteAddTeam msg)
        {
            if (msg == null)
            {
                return;
            }

            DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Team_ReceiveInvate"));

            StrInvateJoinTeam invateJoinTeam = new StrInvateJoinTeam();
            invateJoinTeam.ChapterIndex = msg.m_btChapterIndex;
            invateJoinTeam.DiffIndex = msg.m_btDiffIndex;
            invateJoinTeam.level = msg.m_btlevel;
            invateJoinTeam.Profession = msg.m_btProfession;
            invateJoinTeam.StageIndex = msg.m_btStageIndex;
            invateJoinTeam.TeamID = msg.m_wTeamID;
            Define.GetStringFromOctets(msg.m_strname, ref invateJoinTeam.strname);
            m_InvateTeamInfo.Insert(0, invateJoinTeam);
            // The notification check runs before trimming, so it can briefly see eleven entries.
            NotifyCenter.Instance.CheckNotifyItems();
            // Example: with ten stored, inserting makes eleven, and RemoveRange(10, 1) drops the
            // oldest at index 10.
            if (m_InvateTeamInfo.Count > 10)
            {
                m_InvateTeamInfo.RemoveRange(10, m_InvateTeamInfo.Count - 10);
            }
        }

        /// <summary>
        /// Only the leader may kick; the target id is not checked against m_Members.
        /// </summary>
        public void ReqKickTeam(UInt32 id)
        {
            if (PlayerRole.Instance.Id != m_LeaderId)
            {
                return;
            }

            PtcC2GReq_KickTeam req = new PtcC2GReq_KickTeam();
            req.m_dwKickPlayerID = id;
            Client.Instance.Network.Send(req);
        }

        /// <summary>
        /// Sends only while in a team.
        /// </summary>
        public void ReqLevelTeam()
        {
            if (!Team.Instnace.InTeam)
            {
                return;
            }
            PtcC2GReq_LeaveTeam req = new PtcC2GReq_LeaveTeam();
            Client.Instance.Network.Send(req);
        }
        /// <summary>
        /// Reports a departure or kick, then updates state and the UI.
        /// </summary>
        public void OnMsgServerMemberLeaveTeam(PtcG2CRes_Leaveteam msg)
        {
            if (msg == null)
            {
                return;
            }

            // The member is looked up before removal so the message can use their name; an unknown
            // id leaves the name empty.
            StrTeamMember team = GetMember(msg.m_dwPlayerID);
            string strname = string.Empty;
            if (team != null)
            {
                strname = team.strname;
            }
            string strInfo = string.Empty;
            if (msg.m_bIsKick)
            {
                if (PlayerRole.Instance.Id == msg.m_dwPlayerID)
                {
                    strInfo = LocalString.Instance.Get("LocalName_Team_ExpelTeamSelf");
                }
                else
                {
                    strInfo = string.Format(LocalString.Instance.Get("LocalName_Team_ExpelTeamOneBody"), strname);
                }
            }
            else
            {
                if (PlayerRole.Instance.Id == msg.m_dwPlayerID)
                {
                    strInfo = LocalString.Instance.Get("LocalName_Team_LeaveTeamSelf");
                }
                else
                {
                    strInfo = string.Format(LocalString.Instance.Get("LocalName_Team_LeaveTeamOneBody"), strname);
                }
            }

            DlgFlyText.singleton.AddSystemInfo(strInfo);
            // If the local player left and was not the leader, all team state is wiped. In every
            // other case, including the leader leaving, only that id is removed and m_LeaderId
            // stays as it was.
            if (m_LeaderId != msg.m_dwPlayerID && PlayerRole.Instance.Id == msg.m_dwPlayerID)
            {
                Clear();
            }
            else
            {
                RemoveMember(msg.m_dwPlayerID);
            }
            UpdateTeamInfos();
            UpdateTeamUI();
        }

        public void ChangeTeamLeader(UInt32 id)
        {
            if (!IsRoleLeader)
            {
                return;
            }
            PtcC2GReq_ChangeLeader req = new PtcC2GReq_ChangeLeader();
            req.m_dwNewLeaderID = id;
            Client.Instance.Network.Send(req);
        }
        /// <summary>
        /// The leader id and name change only if the new leader is already a known member; the
        /// reorder below runs either way.
        /// </summary>
        public void OnMsgServerChangeTeamLeader(PtcG2CRes_TeamLeader msg)
        {
            if (msg == null)
            {
                return;
            }
            StrTeamMember mem = GetMember(msg.m_dwLeaderID);
            if (mem != null)
            {
                m_LeaderId = msg.m_dwLeaderID;
                m_LeaderName = mem.strname;
            }
            // With two members, swapping slots 0 and 1 puts the other member first, so if the old
            // leader was at index 0 the new one now is.
            if (Instnace.Full)
            {
                StrTeamMember first = m_Members[0];
                m_Members[0] = m_Members[1];
                m_Members[1] = first;
            }
            UpdateTeamInfos();
            UpdateTeamUI();
        }

        /// <summary>
        /// Only shows a notice; no team state changes.
        /// </summary>
        public void OnMsgServerRefuseTeamInvite(PtcG2CNtf_RefuseTeamInvite msg)
        {
            string strname = string.Empty;
            Define.GetStringFromOctets(msg.m_strPlayerName, ref strname);
            DlgFlyText.singleton.AddSystemInfo(string.Format(LocalString.Instance.Get("LocalName_Team_RefuseTeam"), strname));
        }

        /// <summary>
        /// Does not update the timestamp. Example: with a 5 second cooldown and the last refresh at
        /// 100, a call at 103 gives 3 &lt; 5, shows the cooldown notice and returns false.
        /// </summary>
        public bool CanReFresh()
        {
            if (Time.time - m_LastReFreshTime < GameConfig.Instance.TeamReFreshCD)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_TeamError_TeamRefreshCD"));
                return false;
            }
            return true;
        }
        /// <summary>
        /// The cooldown is checked only by CanReFresh; this method sends the search and stamps
        /// m_LastReFreshTime regardless.
        /// </summary>
        public void ReFreshWorldTeam(int chapter, int level, int mode)
        {
			DlgParty.singleton.SetSearchTeamCondition(chapter,level,mode);
            PtcC2GReq_SearchTeam req = new PtcC2GReq_SearchTeam();
            req.m_btChapterIndex = (byte)chapter;
            req.m_btStageIndex = (byte)level;
            req.m_btDiffIndex = (byte)mode;
            Client.Instance.Network.Send(req);
            m_LastReFreshTime = Time.time;
        }

        /// <summary>
        /// Orders teams by leader level, highest first. List.Sort is not stable, so teams with
        /// equal levels may come out in any order.
        /// </summary>
        private int TeamCompare(TeamInfo lhs, TeamInfo rhs)
        {
            if (lhs.m_wLeaderLvl == rhs.m_wLeaderLvl)
            {
                return 0;
            }
            if (lhs.m_wLeaderLvl > rhs.m_wLeaderLvl)
            {
                return -1;
            }
            if (lhs.m_wLeaderLvl < rhs.m_wLeaderLvl)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Zeroes every slot id, then copies the sorted results into the leading slots. Trailing
        /// slots keep id 0 but still hold the other fields from earlier searches.
        /// </summary>
        public void OnMsgServerTellSearchedTeam(List<TeamInfo> teams)
        {
            for (int i = 0; i < MaxTeamMsgNum; ++i)
            {
                m_WorldTeamList[i].m_wTeamID = 0;
            }

            // Sorting a copy leaves the caller's list in its received order.
            List<TeamInfo> orderedTeams = new List<TeamInfo>(teams.ToArray());
            orderedTeams.Sort(TeamCompare);
            for (int i = 0; i < orderedTeams.Count; ++i)
            {
                m_WorldTeamList[i].m_wTeamID = orderedTeams[i].m_wTeamID;
                m_WorldTeamList[i].m_btChapterIndex = orderedTeams[i].m_btChapterIndex;
                m_WorldTeamList[i].m_btStageIndex = orderedTeams[i].m_btStageIndex;
                m_WorldTeamList[i].m_btDiffIndex = orderedTeams[i].m_btDiffIndex;
                m_WorldTeamList[i].m_strname = orderedTeams[i].m_strname;
                m_WorldTeamList[i].m_wLeaderLvl = orderedTeams[i].m_wLeaderLvl;
            }
            // In the Ectype UI state the data is still updated, but the party dialog is not shown.
            if (Singleton<UIManager>.singleton.CurrentUIState == UIManager.UIState.Ectype)
            {
                return;
            }
            DlgParty.singleton.OnDisplay(true);

        }

        /// <summary>
        /// Hands the recommended players to the invite dialog, switches it to recommend mode, then
        /// opens it or refreshes it if it is already visible.
        /// </summary>
        public void OnMsgServerTellRecommendPlayer(List<TeamMemberInfo> VecTeams)
        {
            DlgPartyInvite.singleton.AddRecommendList(VecTeams);

            if (!DlgPartyInvite.singleton.IsVisible())
            {
                DlgPartyInvite.singleton.showMode = DlgPartyInvite.ShowMode.Recommand;
                DlgPartyInvite.singleton.SetVisible(true);
            }
            else
            {
                DlgPartyInvite.singleton.showMode = DlgPartyInvite.ShowMode.Recommand;
                DlgPartyInvite.singleton.RefreshTeamList(true);
            }
        }
    };
};
