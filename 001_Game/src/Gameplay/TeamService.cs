/*
 * The other lineage's team service, joined to the main Game.Team: members, leader and the
 * create/leave/disband/kick/appoint requests are Game.Team's own (fed by the client.protocol team
 * messages); this class only presents them under the names its callers use. Applications and
 * invitations received are kept here until answered or the window closes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay
{
	internal sealed class TeamService
	{
		private static readonly TeamService instance = new TeamService();

		private readonly List<uint> applyJoinQueue = new List<uint>();
		private readonly List<uint> applyTeamQueue = new List<uint>();
		private float findStartTime;
		private bool autoReject;

		private TeamService()
		{
		}

		public static TeamService Instance() { return instance; }
		public static TeamService GetInstance() { return instance; }
		public static TeamService GetSingleton() { return instance; }
		public static TeamService A() { return instance; }
		public static TeamService singleton { get { return instance; } }

		private static Game.Team Team
		{
			get { return Game.Team.Instnace; }
		}

		private static global::f.FriendEntry ToEntry(Game.Team.StrTeamMember m)
		{
			if (m == null)
			{
				return null;
			}
			global::f.FriendEntry entry = new global::f.FriendEntry();
			entry.PlayerId = m.PlayerID;
			entry.playerId = m.PlayerID;
			entry.roleID = m.PlayerID;
			entry.strMemberName = m.strname;
			entry.profession = m.Profession;
			entry.isOnline = true;
			return entry;
		}

		// Friends, black list and recommendations are Game.Logic.RoleRelation's own.
		private static Game.Logic.RoleRelation Relation
		{
			get { return Game.Logic.RoleRelation.Instance; }
		}

		public bool BFriend(uint id) { return Relation.IsFriend(id); }
		public bool BBlacklist(uint id) { return Relation.IsHate(id); }
		public int GetFriendNumber() { return Relation.GetFriendList().Count; }

		public bool BBlacklistVocation(byte vocation)
		{
			foreach (Game.Logic.RelationWrapper wrapper in Relation.GetBlackList())
			{
				if (wrapper != null && wrapper.info != null && wrapper.info.m_wProfession == vocation)
				{
					return true;
				}
			}
			return false;
		}

		// The server's recommended players (RoleRelation's PostFriend list) that are not friends or blocked.
		public List<global::f.FriendEntry> BestRecommends
		{
			get
			{
				List<global::f.FriendEntry> list = new List<global::f.FriendEntry>();
				foreach (Game.Logic.RelationWrapper wrapper in Relation.GetRecommandPlayerList())
				{
					if (wrapper == null || wrapper.info == null || BFriend(wrapper.info.m_dwPlayerID) || BBlacklist(wrapper.info.m_dwPlayerID))
					{
						continue;
					}
					global::f.FriendEntry entry = new global::f.FriendEntry();
					entry.PlayerId = wrapper.info.m_dwPlayerID;
					entry.strMemberName = Game.Data.Define.GetStringFromOctets(wrapper.info.m_strname);
					entry.profession = (byte)wrapper.info.m_wProfession;
					entry.shLevel = wrapper.info.m_btlevel;
					entry.isOnline = wrapper.info.m_btOnLine != 0;
					entry.bIsFriend = false;
					list.Add(entry);
				}
				return list;
			}
		}

		public void CheckPlayer(uint id) { Relation.SendObserverFriend(id); }
		public void OneVOne(uint id) { Game.SimpleLogics.Instance.ReqPVP(id); }

		public bool IsMember(uint id) { return Team.IsTeamMember(id); }
		public bool IsTeammate(uint id) { return Team.IsTeamMember(id); }
		public bool B(uint id) { return Team.IsTeamMember(id); }
		public int GetMemberCount() { return Team.Count; }
		public int MemberCount() { return Team.Count; }
		public int GetTeamMemberNum() { return Team.Count; }
		public int TeamSize() { return Team.Count; }
		public global::f.FriendEntry GetMember(int index) { return ToEntry(Team.GetMemberByIndex(index)); }
		public global::f.FriendEntry GetTeamPlayerByIndex(int index) { return ToEntry(Team.GetMemberByIndex(index)); }
		public global::f.FriendEntry GetTeamPlayerByPlayerID(uint id) { return ToEntry(Team.GetMember(id)); }
		public global::f.FriendEntry GetMemberByRoleID(uint id) { return ToEntry(Team.GetMember(id)); }
		public global::f.FriendEntry FindMember(uint id) { return ToEntry(Team.GetMember(id)); }

		public List<global::f.FriendEntry> GetTeamAllMember()
		{
			List<global::f.FriendEntry> result = new List<global::f.FriendEntry>();
			for (int i = 0; i < Team.Count; i++)
			{
				result.Add(ToEntry(Team.GetMemberByIndex(i)));
			}
			return result;
		}

		public bool HasTeam() { return Team.InTeam; }
		public bool IsInAnyTeam() { return Team.InTeam; }
		public bool IsTeamValid() { return Team.InTeam; }
		public bool IsTeamLeader() { return Team.InTeam && Team.IsRoleLeader; }
		public bool IsSelfLeader() { return IsTeamLeader(); }
		public bool IsSelfCaptain() { return IsTeamLeader(); }
		public bool IsLeader() { return IsTeamLeader(); }
		public bool HasTeamInviteRight() { return !Team.InTeam || Team.IsRoleLeader; }
		public uint GetLeaderId() { return Team.LeaderId; }
		public uint ehr() { return Team.LeaderId; }

		public void RequestCreateTeam() { Team.CreateTeam(0, 0, 0); }
		public void RequestDisbandTeam() { Team.DisbandTeam(); }
		public void RequestExitTeam() { Team.ReqLevelTeam(); }
		public void RequestKickOutTeam(uint id) { Team.ReqKickTeam(id); }
		public void RequestAppointLeader(uint id) { Team.ChangeTeamLeader(id); }

		public bool a() { return Team.InTeam; }
		public global::f.FriendEntry a(int index) { return GetMember(index); }
		public int b() { return Team.Count; }
		public global::f.FriendEntry b(uint id) { return FindMember(id); }
		public bool B() { return IsTeamLeader(); }
		public bool d() { return autoReject; }
		public void K() { RequestCreateTeam(); }
		public List<Game.Team.StrInvateJoinTeam> GetInviteQueue() { return Team.m_InvateTeamInfo; }
		public List<uint> E() { return applyJoinQueue; }

		// Ask the target to make a team with me (ChatMakeTeam names the target).
		public void SendRequestTeamReq(uint roleId)
		{
			client.protocol.PtcC2GReq_ChatMakeTeam p = new client.protocol.PtcC2GReq_ChatMakeTeam();
			p.m_dwObjectPlayerID = roleId;
			Game.Client.Instance.Network.Send(p);
		}

		// Invite the target into my team; only a leader of a team that is not full may.
		public void SendInviteJoinReq(uint roleId)
		{
			if (Team.InTeam && (!Team.IsRoleLeader || Team.Full))
			{
				Game.UI.DlgFlyText.singleton.AddSystemInfo(Game.LocalString.Instance.Get(Team.Full ? "LocalName_TeamError_Full" : "LocalName_TeamError_NotLeader"));
				return;
			}
			if (!Team.InTeam)
			{
				SendRequestTeamReq(roleId);
				return;
			}
			client.protocol.PtcC2GReq_InviteAddTeam p = new client.protocol.PtcC2GReq_InviteAddTeam();
			p.m_dwInviteID = roleId;
			Game.Client.Instance.Network.Send(p);
			Game.UI.DlgFlyText.singleton.AddSystemInfo(Game.LocalString.Instance.Get("LocalName_Team_SendInvate"));
		}

		// The leader's fire-together invite: the protocol has no such request, so only its time is kept (neutral).
		private float fireTogetherInviteTime;
		public void InviteFireTogether() { fireTogetherInviteTime = Time.realtimeSinceStartup; }

		public void D(uint roleId) { SendRequestTeamReq(roleId); }
		public void d(uint roleId) { SendInviteJoinReq(roleId); }
		public void Invite(uint roleId) { SendInviteJoinReq(roleId); }
		public void ApplyToJoin(uint roleId) { SendRequestTeamReq(roleId); }

		// Applications to my team (from other players) and invitations into other teams.
		public List<uint> GetApplyJoinQueue() { return applyJoinQueue; }
		public List<uint> GetApplyTeamQueue() { return applyTeamQueue; }
		public bool IsAutoReject() { return autoReject; }
		public void SetAutoReject(bool value) { autoReject = value; }

		// Applications to my team, from the role ids queued in applyJoinQueue.
		public List<TeamApplication> GetApplyList()
		{
			List<TeamApplication> result = new List<TeamApplication>();
			foreach (uint roleId in applyJoinQueue)
			{
				TeamApplication ac = new TeamApplication();
				ac.roleId = roleId;
				result.Add(ac);
			}
			return result;
		}

		// Invitations received, from Game.Team's queue; the protocol names the team, not its captain.
		public List<TeamInvitation> GetInviteList()
		{
			List<TeamInvitation> result = new List<TeamInvitation>();
			foreach (Game.Team.StrInvateJoinTeam info in Team.m_InvateTeamInfo)
			{
				TeamInvitation ac = new TeamInvitation();
				ac.captainId = info.TeamID;
				global::f.FriendEntry inviter = new global::f.FriendEntry();
				inviter.strMemberName = info.strname;
				inviter.profession = info.Profession;
				inviter.shLevel = info.level;
				ac.teammate.Add(inviter);
				ac.captainRoleId = inviter.roleId;
				result.Add(ac);
			}
			return result;
		}

		// Answer an application: accepting invites the applicant into my team.
		public void RetTeamWarReqAck(uint roleId, bool accept)
		{
			applyJoinQueue.Remove(roleId);
			if (accept)
			{
				SendInviteJoinReq(roleId);
			}
			Game.UI.DlgTeamApplyList.singleton.Refresh();
		}

		// Answer an invitation by its team id, as DlgPartyConfirm does: apply to that team or refuse.
		public void RetJoinTeamReqAck(uint teamId, bool accept)
		{
			int index = Team.m_InvateTeamInfo.FindIndex(info => info.TeamID == teamId);
			if (index < 0)
			{
				return;
			}
			if (accept)
			{
				Team.ReqJoinTeam(teamId);
			}
			else
			{
				client.protocol.PtcC2GReq_RefuseTeamInvite p = new client.protocol.PtcC2GReq_RefuseTeamInvite();
				p.m_dwteamID = teamId;
				Game.Client.Instance.Network.Send(p);
			}
			Team.m_InvateTeamInfo.RemoveAt(index);
			if (Team.m_InvateTeamInfo.Count == 0)
			{
				Game.Logic.NotifyCenter.Instance.CheckNotifyTypeState(Game.NotifyType.NotifyTeamInvite);
			}
			Game.UI.DlgTeamApplyList.singleton.Refresh();
		}

		public void OnWindowsClosed()
		{
			applyJoinQueue.Clear();
			applyTeamQueue.Clear();
		}

		public float GetStartTime() { return findStartTime; }

		// The party search: its state and the players it has found so far.
		private TeamFindState teamFindState = TeamFindState.None;
		private readonly List<uint> foundMembers = new List<uint>();

		public TeamFindState GetTeamFindStatus() { return teamFindState; }
		public int FindMemberNum() { return foundMembers.Count; }
		public int GetFindCount() { return foundMembers.Count; }

		public void StartTeamFind()
		{
			findStartTime = Time.time;
			foundMembers.Clear();
			teamFindState = TeamFindState.Finding;
		}

		public void CancelTeamFind()
		{
			findStartTime = 0f;
			foundMembers.Clear();
			teamFindState = TeamFindState.None;
		}
	}
}
