// Stand-in of the game server: friends' search, requests and online notices, nearby and power lists, mood, tags,
// declaration, profiles and the team browser, applications and invitations.
using System.Collections.Generic;
using client.protocol;

namespace GameServer.Jobs
{
    public static class SocialHandlers
    {
        private static ushort s_NextTeamId = 1;

        public static void Register(World w)
        {
            w.Handlers[6104] = JobHandlers.InWorld(OnSearch);
            w.Handlers[6109] = JobHandlers.InWorld(OnAnswerFriend);
            w.Handlers[6102] = JobHandlers.InWorld(OnAroundList);
            w.Handlers[6134] = JobHandlers.InWorld(OnPowerList);
            w.Handlers[6111] = JobHandlers.InWorld(OnChangeMood);
            w.Handlers[6113] = JobHandlers.InWorld(OnChangeTag);
            w.Handlers[6115] = JobHandlers.InWorld(OnChangeDecl);
            w.Handlers[6125] = JobHandlers.InWorld(OnObserve);
            w.Handlers[6131] = JobHandlers.InWorld(OnFindPlayer);
            w.Handlers[2103] = JobHandlers.InWorld(OnSearchTeam);
            w.Handlers[2107] = JobHandlers.InWorld(OnApplyTeam);
            w.Handlers[2108] = JobHandlers.InWorld((c, p, m) => Invite(c, p, ((PtcC2GReq_InviteAddTeam)m).m_dwInviteID));
            w.Handlers[6053] = JobHandlers.InWorld((c, p, m) => Invite(c, p, ((PtcC2GReq_ChatMakeTeam)m).m_dwObjectPlayerID));
            w.Handlers[0x1601a] = JobHandlers.InWorld(OnOtherPets);
            w.Handlers[2118] = JobHandlers.InWorld(OnRefuseInvite);
            w.Handlers[2110] = JobHandlers.InWorld(OnKickTeam);
            w.Handlers[2105] = JobHandlers.InWorld(OnChangeLeader);
            w.Handlers[2116] = JobHandlers.InWorld(OnTeamRecommend);
            w.Handlers[2112] = JobHandlers.InWorld(OnTeamCanEnterEctype);
        }

        private static List<PlayerState> Roles(World w)
        {
            List<PlayerState> all = new List<PlayerState>();
            foreach (Account a in w.Accounts.Values)
            {
                all.AddRange(a.Roles.FindAll(r => !r.Deleted));
            }
            return all;
        }

        private static RelationInfo Info(PlayerState r)
        {
            RelationInfo info = r.ToRelation(0);
            Profile(info, r);
            return info;
        }

        // The profile a player shows to others and in the relation reply: mood, tags and declaration.
        public static void Profile(RelationInfo info, PlayerState r)
        {
            info.m_btMood = r.Mood;
            info.m_btTeag1 = r.Tag1;
            info.m_btTeag2 = r.Tag2;
            info.m_btTeag3 = r.Tag3;
            info.m_strDecl = JobHandlers.Utf8(r.Decl);
        }

        private static void OnSearch(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_Search req = (PtcC2GReq_Search)m;
            string name = LoginHandlers.Text(req.m_strPlayerName);
            PtcG2CRes_Search res = new PtcG2CRes_Search();
            foreach (PlayerState r in Roles(c.World))
            {
                if (r != p && (r.RoleId == req.m_dwPlayerID || (name.Length > 0 && r.Name.Contains(name))))
                {
                    res.m_oVecRList.Add(Info(r));
                }
            }
            c.Send(res);
        }

        // A friend request goes to the other player, online, who answers it (6109); offline, the request is refused.
        public static void AskFriend(Connection c, PlayerState p, PlayerState other)
        {
            if (other.Online == null)
            {
                c.Send(new PtcG2CRes_MakeRelation { m_nResult = ERelationErrorType.ERELATIONERRORTYPE_OFFLINE, m_dwPlayerID = other.RoleId });
                return;
            }
            if (!other.FriendRequests.Contains(p.RoleId))
            {
                other.FriendRequests.Add(p.RoleId);
            }
            other.Online.Send(new PtcG2CNtf_RecMakeFriend { m_dwPlayerID = p.RoleId, m_wProfession = p.Profession, m_strPlayerName = JobHandlers.Utf8(p.Name), m_btlevel = (byte)p.Level });
            c.Send(new PtcG2CRes_MakeRelation { m_nResult = ERelationErrorType.ERELATIONERRORTYPE_SUCCESS, m_dwPlayerID = other.RoleId });
        }

        // The answer to a request the player holds: accepted, both become friends of each other; refused, the asker is told.
        private static void OnAnswerFriend(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GAck_MakeRelation ack = (PtcC2GAck_MakeRelation)m;
            PlayerState asker = c.World.FindRole(ack.m_dwPlayerID);
            if (!p.FriendRequests.Remove(ack.m_dwPlayerID) || asker == null)
            {
                return;
            }
            if (ack.m_btbOK == 0)
            {
                if (asker.Online != null)
                    asker.Online.Send(new PtcG2CNtf_Refusal { m_dwPlayerID = p.RoleId, m_strPlayerName = JobHandlers.Utf8(p.Name) });
                return;
            }
            foreach (PlayerState[] pair in new[] { new[] { p, asker }, new[] { asker, p } })
            {
                pair[0].Relations.RemoveAll(r => r.m_dwPlayerID == pair[1].RoleId);
                RelationInfo info = Info(pair[1]);
                info.m_wRelation = (ushort)ERelationType.ERELATIONTYPE_FRIEND;
                pair[0].Relations.Add(info);
                if (pair[0].Online != null)
                    pair[0].Online.Send(new PtcG2CNtf_UpdateRelation { m_oRInfo = info });
            }
        }

        // A player entering or leaving the world: every online role that lists them is told; one entering is
        // recommended the online players they have no relation with.
        public static void TellOnline(World w, PlayerState p, bool online)
        {
            if (online)
            {
                PtcG2CNtf_PostFriend post = new PtcG2CNtf_PostFriend();
                foreach (PlayerState r in Roles(w))
                {
                    if (r != p && r.Online != null && !p.Relations.Exists(x => x.m_dwPlayerID == r.RoleId))
                    {
                        post.m_oVecRList.Add(Info(r));
                    }
                }
                p.Online.Send(post);
            }
            foreach (PlayerState r in Roles(w))
            {
                if (r != p && r.Online != null && r.Relations.Exists(x => x.m_dwPlayerID == p.RoleId))
                {
                    r.Online.Send(new PtcG2CNtf_UpdateOnLine { m_dwPlayerID = p.RoleId, m_btOnLine = (byte)(online ? 1 : 0) });
                }
            }
        }

        private static void OnAroundList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_AroundList res = new PtcG2CRes_AroundList();
            foreach (PlayerState r in Roles(c.World))
            {
                if (r != p && r.Online != null && r.Online.InWorld)
                {
                    res.m_oVecRList.Add(Info(r));
                }
            }
            c.Send(res);
        }

        private static void OnPowerList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_RelationPowerList res = new PtcG2CRes_RelationPowerList();
            foreach (RelationInfo r in p.Relations)
            {
                PlayerState other = c.World.FindRole(r.m_dwPlayerID);
                res.m_oVecRList.Add(new RelationPower { m_dwPlayerID = r.m_dwPlayerID, m_dwFightPower = other != null ? other.FightPower : r.m_dwFightPower });
            }
            c.Send(res);
        }

        private static void OnChangeMood(Connection c, PlayerState p, Protocol m)
        {
            p.Mood = ((PtcC2GReq_ChangMood)m).m_btMood;
            c.Send(new PtcG2CRes_ChangMood { m_nResult = ERelationErrorType.ERELATIONERRORTYPE_SUCCESS });
            Tell(c, p, new PtcG2CNtf_UpdateMood { m_dwPlayerID = p.RoleId, m_btMood = p.Mood });
        }

        // A change of the player's profile goes to the player and to every online role that lists them.
        private static void Tell(Connection c, PlayerState p, Protocol ntf)
        {
            c.Send(ntf);
            foreach (PlayerState r in Roles(c.World))
            {
                if (r != p && r.Online != null && r.Relations.Exists(x => x.m_dwPlayerID == p.RoleId))
                {
                    r.Online.Send(ntf);
                }
            }
        }

        // The three tag slots (all the client sends) each hold 0 (empty) or a TagID of friend/personaltag.csv.
        private static void OnChangeTag(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_ChangeTeag req = (PtcC2GReq_ChangeTeag)m;
            List<Dictionary<string, string>> tags = DungeonHandlers.Table(System.IO.Path.Combine("friend", "personaltag.csv"));
            if (!System.Array.TrueForAll(new[] { req.m_btTeag1, req.m_btTeag2, req.m_btTeag3 }, t => t == 0 || tags.Exists(r => DungeonHandlers.Int(r, "TagID") == t)))
            {
                c.Send(new PtcG2CRes_ChangeTeag { m_nResult = ERelationErrorType.ERELATIONERRORTYPE_OTHER });
                return;
            }
            p.Tag1 = req.m_btTeag1;
            p.Tag2 = req.m_btTeag2;
            p.Tag3 = req.m_btTeag3;
            c.Send(new PtcG2CRes_ChangeTeag { m_nResult = ERelationErrorType.ERELATIONERRORTYPE_SUCCESS });
            Tell(c, p, new PtcG2CNtf_UpdateTeag { m_dwPlayerID = p.RoleId, m_btTeag1 = p.Tag1, m_btTeag2 = p.Tag2, m_btTeag3 = p.Tag3 });
        }

        // The declaration is at most GameConfig MaxDeclLength characters, the length DlgFriend checks before sending.
        private static void OnChangeDecl(Connection c, PlayerState p, Protocol m)
        {
            string decl = LoginHandlers.Text(((PtcC2GReq_ChangeDecl)m).m_strDecl);
            if (decl.Length > SoloHandlers.Config("MaxDeclLength"))
            {
                c.Send(new PtcG2CRes_ChangeDecl { m_nResult = ERelationErrorType.ERELATIONERRORTYPE_OTHER });
                return;
            }
            p.Decl = decl;
            c.Send(new PtcG2CRes_ChangeDecl { m_nResult = ERelationErrorType.ERELATIONERRORTYPE_SUCCESS });
            Tell(c, p, new PtcG2CNtf_UpdateDecl { m_dwPlayerID = p.RoleId, m_strDecl = JobHandlers.Utf8(p.Decl) });
        }

        // Another player's pets, as that player keeps them.
        private static void OnOtherPets(Connection c, PlayerState p, Protocol m)
        {
            PlayerState other = c.World.FindRole(((PtcC2GReq_NewPetOtherPetInfo)m).m_dwPlayerID);
            PtcG2CRes_NewPetOtherPetInfo res = new PtcG2CRes_NewPetOtherPetInfo { m_nResult = other == null ? EMsgResult.WM_MSG_RESULT_FAIL : EMsgResult.WM_MSG_RESULT_SUCCESS };
            if (other != null)
            {
                res.m_dwPlayerID = other.RoleId;
                res.m_oVecPetList.AddRange(other.Pets);
            }
            c.Send(res);
        }

        private static void OnObserve(Connection c, PlayerState p, Protocol m)
        {
            PlayerState other = c.World.FindRole(((PtcC2GReq_ObserveFriend)m).m_dwPlayerID);
            PtcG2CRes_ObserveFriend res = new PtcG2CRes_ObserveFriend { m_nResult = ERelationErrorType.ERELATIONERRORTYPE_SUCCESS };
            if (other == null || other.Deleted)
            {
                res.m_nResult = ERelationErrorType.ERELATIONERRORTYPE_OTHER;
            }
            else
            {
                res.m_oFriendInfo = Info(other);
                res.m_wArenaRank = other.ArenaRank;
            }
            c.Send(res);
        }

        private static void OnFindPlayer(Connection c, PlayerState p, Protocol m)
        {
            PlayerState other = c.World.FindRole(((PtcC2GReq_FindPlayer)m).m_dwPlayerID);
            PtcG2CRes_FindPlayer res = new PtcG2CRes_FindPlayer();
            if (other != null && !other.Deleted)
            {
                res.m_dwPlayerID = other.RoleId;
                res.m_strPlayerName = JobHandlers.Utf8(other.Name);
                res.m_btOnLine = (byte)(other.Online != null ? 1 : 0);
            }
            c.Send(res);
        }

        // ---- team browser, invitations, kick and leader ----
        public static ushort TeamId(Team t)
        {
            if (t.Id == 0)
            {
                t.Id = s_NextTeamId++;
            }
            return t.Id;
        }

        private static List<Team> Teams(World w)
        {
            List<Team> teams = new List<Team>();
            foreach (PlayerState r in Roles(w))
            {
                if (r.Team != null && !teams.Contains(r.Team))
                {
                    teams.Add(r.Team);
                }
            }
            return teams;
        }

        private static void OnSearchTeam(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_SearchTeam req = (PtcC2GReq_SearchTeam)m;
            PtcG2CRes_SearchTeam res = new PtcG2CRes_SearchTeam();
            foreach (Team t in Teams(c.World))
            {
                // 0 (the browser's unfiltered search) or 0xFF (-1 as a byte, a field left unset) matches any chapter, stage or difficulty.
                if (Any(req.m_btChapterIndex, t.Chapter) && Any(req.m_btStageIndex, t.Stage) && Any(req.m_btDiffIndex, t.Diff))
                {
                    PlayerState leader = t.Members.Find(x => x.RoleId == t.LeaderId);
                    TeamInfo info = new TeamInfo { m_wTeamID = TeamId(t), m_btChapterIndex = t.Chapter, m_btStageIndex = t.Stage, m_btDiffIndex = t.Diff };
                    if (leader != null)
                    {
                        info.m_strname = JobHandlers.Utf8(leader.Name);
                        info.m_wLeaderLvl = leader.Level;
                    }
                    res.m_oVecTeam.Add(info);
                }
            }
            c.Send(res);
        }

        private static bool Any(byte asked, byte value)
        {
            return asked == 0 || asked == 0xFF || asked == value;
        }

        public const int MaxTeamMembers = 3;

        private static void Join(Team t, PlayerState p)
        {
            if (p.Team == null && t.Members.Count < MaxTeamMembers)
            {
                p.Team = t;
                t.Members.Add(p);
            }
            JobHandlers.SendTeamInfo(t);
        }

        private static void OnApplyTeam(Connection c, PlayerState p, Protocol m)
        {
            ushort id = ((PtcC2GReq_ApplyAddTeam)m).m_wTeamID;
            Team t = Teams(c.World).Find(x => TeamId(x) == id);
            if (t != null && p.Team == null)
            {
                Join(t, p);
            }
        }

        // An invitation (from the team window, or a team made from the chat menu) makes the player a one-member team's
        // leader when not in a team, and goes to the other player, online and in no team.
        private static void Invite(Connection c, PlayerState p, uint otherId)
        {
            PlayerState other = c.World.FindRole(otherId);
            if (other == null || other.Online == null || other.Team != null || other == p)
            {
                return;
            }
            if (p.Team == null)
            {
                p.Team = new Team { LeaderId = p.RoleId };
                p.Team.Members.Add(p);
                c.Send(JobHandlers.TeamInfo(p.Team, p));
            }
            Team t = p.Team;
            other.Online.Send(new PtcG2CRes_InviteAddTeam
            {
                m_wTeamID = TeamId(t), m_btChapterIndex = t.Chapter, m_btStageIndex = t.Stage, m_btDiffIndex = t.Diff,
                m_btProfession = p.Profession, m_btlevel = (byte)p.Level, m_strname = JobHandlers.Utf8(p.Name),
            });
        }

        // A refused invitation is told to the team's leader.
        private static void OnRefuseInvite(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_RefuseTeamInvite)m).m_dwteamID;
            Team t = Teams(c.World).Find(x => TeamId(x) == id);
            PlayerState leader = t == null ? null : t.Members.Find(x => x.RoleId == t.LeaderId);
            if (leader != null && leader.Online != null)
            {
                leader.Online.Send(new PtcG2CNtf_RefuseTeamInvite { m_dwPlayerID = p.RoleId, m_strPlayerName = JobHandlers.Utf8(p.Name) });
            }
        }

        private static void OnKickTeam(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_KickTeam)m).m_dwKickPlayerID;
            Team t = p.Team;
            PlayerState kicked = t == null ? null : t.Members.Find(x => x.RoleId == id);
            if (kicked == null || t.LeaderId != p.RoleId || kicked == p)
            {
                return;
            }
            PtcG2CRes_Leaveteam left = new PtcG2CRes_Leaveteam { m_dwPlayerID = id, m_bIsKick = true };
            foreach (PlayerState member in t.Members)
            {
                if (member.Online != null)
                {
                    member.Online.Send(left);
                }
            }
            t.Members.Remove(kicked);
            kicked.Team = null;
        }

        private static void OnChangeLeader(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_ChangeLeader)m).m_dwNewLeaderID;
            Team t = p.Team;
            if (t == null || t.LeaderId != p.RoleId || !t.Members.Exists(x => x.RoleId == id))
            {
                return;
            }
            t.LeaderId = id;
            foreach (PlayerState member in t.Members)
            {
                if (member.Online != null)
                {
                    member.Online.Send(new PtcG2CRes_TeamLeader { m_dwLeaderID = id });
                }
            }
        }

        // The dungeons the leader (the player, when not yet in a team) may enter now.
        private static void OnTeamCanEnterEctype(Connection c, PlayerState p, Protocol m)
        {
            PlayerState leader = p.Team == null ? p : p.Team.Members.Find(x => x.RoleId == p.Team.LeaderId) ?? p;
            PtcG2CRes_TeamCanEnterEctype res = new PtcG2CRes_TeamCanEnterEctype();
            foreach (Dictionary<string, string> r in DungeonHandlers.Table(System.IO.Path.Combine("map", "ectype.csv")))
            {
                if (DungeonHandlers.CanEnter(leader, r) == 0)
                {
                    res.m_oVecEctype.Add((ushort)DungeonHandlers.Int(r, "EctypeID"));
                }
            }
            c.Send(res);
        }

        private static void OnTeamRecommend(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_TeamRecommend res = new PtcG2CRes_TeamRecommend();
            foreach (PlayerState r in Roles(c.World))
            {
                if (r != p && r.Team == null && r.Online != null)
                {
                    res.m_oVecTeam.Add(r.ToTeamMember());
                }
            }
            c.Send(res);
        }
    }
}
