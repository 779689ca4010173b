// Stand-in of the game server: guild membership, administration, development, dungeon, boss and guild battle requests.
using System;
using System.Collections.Generic;
using client.protocol;

namespace GameServer.Jobs
{
    public static class GuildHandlers
    {
        public const uint CreateCost = 1000;
        public const uint LeaveDelaySeconds = 3600;
        public const byte ChairmanPost = 1, MemberPost = 5;
        // The guild dungeon and boss stages (ectype.csv, GameConfig GuildEctypeId), the boss HP per boss id, the battle's fights a day and scores.
        public const int GuildEctypeId = 688, GuildBossEctypeId = 690;
        public const uint BossHpPerId = 1000;
        public const byte BattleFightMax = 3;
        public const uint NpcWinScore = 30, NpcLoseScore = 10, PlayerWinScore = 60, PlayerLoseScore = 20;
        public const long BattlePrepare = 8;   // seconds of a fight against a player before it starts (the client's match and arena count-downs)
        private static readonly uint[] GagHours = { 0, 1, 3, 24 };   // the mute box's 1-hour, 3-hour and 24-hour buttons send 1, 2, 3
        public static uint BattleSeason = 1;
        public static EGuildBattleState BattleState = EGuildBattleState.EGUILDBATTLESTATE_FIGHT;
        public static EGuildBattleProcess BattleProcess = EGuildBattleProcess.EGUILDBATTLEPROCESS_SELECT;
        private static readonly uint s_BattleStart = (uint)World.Now();
        public static readonly List<ServerGuild> Guilds = new List<ServerGuild>();
        private static uint s_NextGuildId = 1;

        // The rules of the shipped guild tables (guildlevel, guilddonate, guildbuilding, guildshop).
        private static readonly uint[] LevelCost = { 0, 1000, 3000, 6000, 10000 };       // fund to leave level n
        private static readonly byte[] LevelMaxMembers = { 0, 20, 25, 30, 35, 40 };
        private static readonly uint[][] Donates = { new uint[] { 1, 1000, 10, 10, 100, 3, 0 }, new uint[] { 0, 0, 30, 30, 300, 2, 20 } };
        private static readonly uint[] BuildCost = { 0, 500, 1500 };
        private const uint SkillSeconds = 86400;   // how long a learned guild skill lasts (no table holds it): a day
        private static readonly uint[][] ShopItems = { new uint[] { 1, 23015, 5, 5 }, new uint[] { 2, 23018, 2, 15 } }; // commodity index, item, day limit, medal

        public static void Register(World w)
        {
            Dictionary<uint, Handler> h = w.Handlers;
            if (Guilds.Count == 0)
            {
                // Two guilds of made-up roles that are never online, so that the new player has guilds to browse and apply to.
                Seed("Ironwolves", 90001, "Garrick", 2, 2500);
                Seed("SilverOak", 90002, "Maelis", 1, 300);
            }
            h[3175] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_PlayerGuildInfo { m_oInfo = p.ToPlayerGuildInfo() }));
            h[3162] = JobHandlers.InWorld(OnGuildList);
            h[3215] = JobHandlers.InWorld(OnSearch);
            h[3160] = JobHandlers.InWorld(OnCreate);
            h[3181] = JobHandlers.InWorld(OnApply);
            h[3169] = JobHandlers.InWorld(OnApplyList);
            h[3183] = JobHandlers.InWorld(OnApplyOperator);
            h[3177] = JobHandlers.InWorld(OnInvite);
            h[3179] = JobHandlers.InWorld(OnAgree);
            h[3186] = JobHandlers.InWorld((c, p, m) => Leave(c, p, p, EMsgResult.WM_GUILD_YOU_LEAVE_OK));
            h[3165] = JobHandlers.InWorld(OnGuildInfo);
            h[3167] = JobHandlers.InWorld(OnMemberList);
            h[3191] = JobHandlers.InWorld(OnAppoint);
            h[3188] = JobHandlers.InWorld(OnKick);
            h[3190] = JobHandlers.InWorld(OnChangeChairman);
            h[3185] = JobHandlers.InWorld(OnDissolve);
            h[3192] = JobHandlers.InWorld(OnNotice);
            h[6375] = JobHandlers.InWorld(OnGag);
            h[6377] = JobHandlers.InWorld(OnFree);
            h[3171] = JobHandlers.InWorld(OnRecordList);
            h[3208] = JobHandlers.InWorld(OnFightList);
            h[3197] = JobHandlers.InWorld(OnDonate);
            h[3193] = JobHandlers.InWorld(OnLevelUp);
            h[3195] = JobHandlers.InWorld(OnBuildLevelUp);
            h[3198] = JobHandlers.InWorld((c, p, m) => c.Send(SkillList(p)));
            h[3200] = JobHandlers.InWorld(OnLearnSkill);
            h[3202] = JobHandlers.InWorld(OnShopLimit);
            h[3204] = JobHandlers.InWorld(OnShopBuy);
            h[6383] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_GuildWageInfo { m_dwActivePoint = p.GuildContribution, m_btGuildLevel = p.Guild == null ? (byte)0 : p.Guild.Level, m_btPost = p.GuildPost }));
            h[6379] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_GuildWelfareInfo { m_btLastWeekLevel = p.Guild == null ? (byte)0 : p.Guild.Level, m_btTeag = (byte)(p.Guild == null ? 5 : p.WelfareTaken ? 1 : 0) }));   // 0 can take, 1 taken, 5 other error
            h[6381] = JobHandlers.InWorld(OnGetWelfare);
            h[3206] = JobHandlers.InWorld(OnBonfire);
            h[3173] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_GuildActivity { m_oBonfire = Bonfire(p.Guild) }));
            h[6385] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_GuildEctypeInfo { m_btEnterEctypeNum = EctypeEntriesLeft(p) }));
            h[90086] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_GuildBossInfo { m_wState = (ushort)(BossOn(p.Guild) ? 1 : 0) }));
            h[90080] = JobHandlers.InWorld(OnCallBoss);
            h[90082] = JobHandlers.InWorld(OnEnterBoss);
            h[90088] = JobHandlers.InWorld(OnBossPlayers);
            h[90091] = JobHandlers.InWorld(OnLeaveBoss);
            h[90093] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_ReconnectGuildBoss { m_dwRoleHP = p.HP, m_bIsEnd = !p.InGuildBoss || !BossOn(p.Guild) }));
            h[90163] = JobHandlers.InWorld(OnHeartBeat);
            h[90200] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_GuildBattleInfo { m_nState = BattleState, m_nProcess = BattleProcess, m_nPlayerGuildGroup = EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD, m_dwServerSeason = BattleSeason }));
            h[90202] = JobHandlers.InWorld(OnBattleRecord);
            h[90204] = JobHandlers.InWorld(OnBattlePersonal);
            h[90206] = JobHandlers.InWorld(OnBattleProcess);
            h[90208] = JobHandlers.InWorld(OnBattleFightInfo);
            h[90210] = JobHandlers.InWorld(OnBattleList);
            h[90225] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_CanEnterGuildBattle { m_nResult = CanFight(p) }));
            h[90227] = JobHandlers.InWorld((c, p, m) => c.Send(new PtcG2CRes_GuildBattlePlayerInfo { m_dwCountLeft = p.Guild == null ? 0u : (uint)(BattleFightMax - p.BattleFights) }));
            h[90219] = JobHandlers.InWorld(OnBattleMatch);
            h[90221] = JobHandlers.InWorld(OnBattleNpcResult);
            h[90223] = JobHandlers.InWorld(OnBattleSyncPos);
            h[90229] = JobHandlers.InWorld(OnBattleReconnect);
            h[90231] = JobHandlers.InWorld(OnEndBattle);
        }

        private static void Seed(string name, uint chairmanId, string chairman, byte level, uint fund)
        {
            ServerGuild g = new ServerGuild { Id = s_NextGuildId++, Name = name, ChairmanId = chairmanId, Level = level, Fund = fund };
            Guilds.Add(g);
            Join(g, new PlayerState { RoleId = chairmanId, Name = chairman, Level = 30, LogoutTime = (uint)World.Now() }, ChairmanPost);
        }

        public static ServerGuild Find(uint id)
        {
            return Guilds.Find(g => g.Id == id);
        }

        private static void Result(Connection c, EMsgResult r, string name = null, string name2 = null, uint id = 0)
        {
            if (c != null)
            {
                c.Send(new PtcG2CRes_GuildResult { m_dwresult = (uint)r, m_strname = JobHandlers.Utf8(name), m_strname2 = JobHandlers.Utf8(name2), m_dwID = id });
            }
        }

        private static void Attr(Connection c, EGuildAttrType type, long value)
        {
            if (c != null)
            {
                PtcG2CRes_GuildAttrChange ntf = new PtcG2CRes_GuildAttrChange();
                ntf.m_oVecVecAttr.Add(new GuildAttrInfo { m_btAttrType = (byte)type, m_nAttrValue = (int)value });
                c.Send(ntf);
            }
        }

        private static void Record(ServerGuild g, EGuildRecordType type, string name, string name2 = null, byte value = 0)
        {
            g.Records.Insert(0, new GuildRecord { m_btRecordType = (byte)type, m_dwtime = (uint)World.Now(), m_btValue = value, m_strName = JobHandlers.Utf8(name), m_strName2 = JobHandlers.Utf8(name2) });
        }

        private static bool Can(PlayerState p, Func<byte, bool> postRight)
        {
            return p.Guild != null && postRight(p.GuildPost);
        }

        private static ClientGuildInfo Brief(ServerGuild g)
        {
            PlayerState chairman = g.Members.Find(x => x.RoleId == g.ChairmanId);
            return new ClientGuildInfo
            {
                m_strGuildName = JobHandlers.Utf8(g.Name), m_strChairmanName = JobHandlers.Utf8(chairman == null ? "" : chairman.Name),
                m_wMemberNum = (ushort)g.Members.Count, m_strNewNotice = JobHandlers.Utf8(g.NewNotice), m_dwChairmanID = g.ChairmanId, m_dwGuildID = g.Id, m_btGuildLevel = g.Level,
            };
        }

        private static void Join(ServerGuild g, PlayerState p, byte post)
        {
            foreach (uint id in p.GuildApplies)
            {
                ServerGuild other = Find(id);
                if (other != null) other.Applies.Remove(p);
            }
            p.GuildApplies.Clear();
            p.Guild = g;
            p.GuildPost = post;
            g.Members.Add(p);
            Record(g, post == ChairmanPost ? EGuildRecordType.EGUILDRECORD_CREATE : EGuildRecordType.EGUILDRECORD_JOIN, p.Name);
            if (p.Online != null)
            {
                p.Online.Send(new PtcG2CRes_PlayerGuildInfo { m_oInfo = p.ToPlayerGuildInfo() });
                Attr(p.Online, EGuildAttrType.EGUILDATTR_ID, g.Id);
            }
        }

        // ---- membership ----
        private static void OnGuildList(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildList req = (PtcC2GReq_GuildList)m;
            PtcG2CRes_GuildList res = new PtcG2CRes_GuildList { m_wSunNum = (ushort)Guilds.Count };
            for (int i = req.m_wIndex; i < Guilds.Count && i < req.m_wIndex + Math.Max((int)req.m_btNum, 1); i++)
            {
                res.m_oVecGuildInfo.Add(Brief(Guilds[i]));
            }
            c.Send(res);
        }

        private static void OnSearch(Connection c, PlayerState p, Protocol m)
        {
            ServerGuild g = Find(((PtcC2GReq_SearchGuild)m).m_dwGuildID);
            if (g == null)
            {
                Result(c, EMsgResult.WM_GUILD_NO_GUILD);
                return;
            }
            c.Send(new PtcG2CRes_SearchGuild { m_oGuildInfo = Brief(g) });
        }

        private static void OnCreate(Connection c, PlayerState p, Protocol m)
        {
            string name = LoginHandlers.Text(((PtcC2GReq_CreateGuild)m).m_strname);
            if (p.Guild != null)
            {
                Result(c, EMsgResult.WM_GUILD_YOU_IN_GUILD);
            }
            else if (p.LeaveGuildTime > World.Now())
            {
                Result(c, EMsgResult.WM_GUILD_IN_LEAVE_GUILD_TIME);
            }
            else if (string.IsNullOrEmpty(name) || Guilds.Exists(g => g.Name == name))
            {
                Result(c, EMsgResult.WM_REGISTER_NAME_DULPLICATE);
            }
            else if (p.Money < CreateCost)
            {
                Result(c, EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY);
            }
            else
            {
                p.Money -= CreateCost;
                JobHandlers.SendAttr(c, ERoleAttribute.ERA_MONEY, (long)p.Money);
                ServerGuild g = new ServerGuild { Id = s_NextGuildId++, Name = name, ChairmanId = p.RoleId };
                Guilds.Add(g);
                Join(g, p, ChairmanPost);
                Result(c, EMsgResult.WM_MSG_RESULT_SUCCESS, name, null, g.Id);
            }
        }

        private static void OnApply(Connection c, PlayerState p, Protocol m)
        {
            uint id = ((PtcC2GReq_GuildApply)m).m_dwGuildID;
            ServerGuild g = Find(id);
            EMsgResult r = EMsgResult.WM_MSG_RESULT_SUCCESS;
            if (p.Guild != null) r = EMsgResult.WM_GUILD_YOU_IN_GUILD;
            else if (g == null) r = EMsgResult.WM_GUILD_NO_GUILD;
            else if (p.GuildApplies.Contains(id)) r = EMsgResult.WM_GUILD_YOU_APPLY_GUILD_ALREADY;
            else if (g.Members.Count >= LevelMaxMembers[g.Level]) r = EMsgResult.WM_APPLY_GUILD_FULL;
            if (r == EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                p.GuildApplies.Add(id);
                g.Applies.Add(p);
                GuildApplyInfo apply = ToApply(p);
                foreach (PlayerState officer in g.Members.FindAll(x => x.Online != null && x.GuildPost <= 3))
                {
                    officer.Online.Send(new PtcG2CNtf_GuildPlayerApply { m_oApply = apply });
                }
            }
            c.Send(new PtcG2CRes_GuildApply { m_dwGuildID = id, m_dwresult = (uint)r });
        }

        private static GuildApplyInfo ToApply(PlayerState a)
        {
            return new GuildApplyInfo { m_strName = JobHandlers.Utf8(a.Name), m_dwID = a.RoleId, m_wLevel = a.Level, m_btProfession = a.Profession, m_dwtime = (uint)World.Now(), m_dwFightPower = a.FightPower };
        }

        private static void OnApplyList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_GuildApplyList res = new PtcG2CRes_GuildApplyList();
            if (Can(p, post => post <= 3))
            {
                res.m_wSunNum = (ushort)p.Guild.Applies.Count;
                p.Guild.Applies.ForEach(a => res.m_oVecApplyList.Add(ToApply(a)));
            }
            c.Send(res);
        }

        private static void OnApplyOperator(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildApplyOperator req = (PtcC2GReq_GuildApplyOperator)m;
            PlayerState a = p.Guild == null ? null : p.Guild.Applies.Find(x => x.RoleId == req.m_dwPlayerID);
            if (!Can(p, post => post <= 3))
            {
                Result(c, EMsgResult.WM_GUILD_YOU_NO_RIGHT);
                return;
            }
            if (a == null)
            {
                Result(c, EMsgResult.WM_GUILD_NO_APPLY);
                return;
            }
            ServerGuild g = p.Guild;
            g.Applies.Remove(a);
            a.GuildApplies.Remove(g.Id);
            if (!req.m_bIsAgree)
            {
                Result(a.Online, EMsgResult.WM_GUILD_APPLY_GUILD_REFUSE, g.Name, null, g.Id);
            }
            else if (a.Guild != null)
            {
                Result(c, EMsgResult.WM_OBJECT_IN_GUILD);
            }
            else if (g.Members.Count >= LevelMaxMembers[g.Level])
            {
                Result(c, EMsgResult.WM_GUILD_GUILD_IS_FULL);
            }
            else
            {
                Join(g, a, MemberPost);
                Result(a.Online, EMsgResult.WM_GUILD_APPLY_GUILD_AGREE, g.Name, null, g.Id);
                Result(c, EMsgResult.WM_GUILD_JOIN_OK, a.Name, null, a.RoleId);
            }
            OnApplyList(c, p, m);
        }

        private static void OnInvite(Connection c, PlayerState p, Protocol m)
        {
            PlayerState other = c.World.FindRole(((PtcC2GReq_GuildInvite)m).m_dwInviteID);
            if (!Can(p, post => post <= 4)) Result(c, EMsgResult.WM_GUILD_YOU_NO_RIGHT);
            else if (other == null || other.Online == null) Result(c, EMsgResult.WM_GUILD_PLAYER_NO_ONLINE);
            else if (other.Guild != null) Result(c, EMsgResult.WM_GUILD_PLAYER_IN_GUILD);
            else
            {
                if (!p.Guild.Applies.Contains(other)) p.Guild.Applies.Add(other);   // an invite stands as an approved apply until answered
                other.Online.Send(new PtcG2CRes_GuildInvite { m_dwGuildID = p.Guild.Id, m_strGuildName = JobHandlers.Utf8(p.Guild.Name), m_btGuildLevel = p.Guild.Level, m_strPlayerName = JobHandlers.Utf8(p.Name), m_wPlayerLvl = p.Level });
            }
        }

        private static void OnAgree(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildAgree req = (PtcC2GReq_GuildAgree)m;
            ServerGuild g = Find(req.m_dwGuildID);
            if (g == null || !g.Applies.Remove(p))
            {
                Result(c, EMsgResult.WM_GUILD_NO_GUILD);
            }
            else if (req.m_bIsAgree)
            {
                if (p.Guild != null) Result(c, EMsgResult.WM_GUILD_YOU_IN_GUILD);
                else if (g.Members.Count >= LevelMaxMembers[g.Level]) Result(c, EMsgResult.WM_GUILD_GUILD_IS_FULL);
                else { Join(g, p, MemberPost); Result(c, EMsgResult.WM_GUILD_APPLY_GUILD_AGREE, g.Name, null, g.Id); }
            }
        }

        // Takes who out of his guild (leave or kick); the chairman leaves only by dissolving.
        private static void Leave(Connection c, PlayerState by, PlayerState who, EMsgResult okResult)
        {
            ServerGuild g = who.Guild;
            if (g == null)
            {
                Result(c, EMsgResult.WM_GUILD_YOU_NO_GUILD);
                return;
            }
            if (who.RoleId == g.ChairmanId)
            {
                Result(c, EMsgResult.WM_GUILD_CHAIRMAN_NO_LEAVE);
                return;
            }
            g.Members.Remove(who);
            who.Guild = null;
            who.GuildPost = 0;
            who.LeaveGuildTime = (uint)World.Now() + LeaveDelaySeconds;
            Record(g, EGuildRecordType.EGUILDRECORD_LEAVE, who.Name);
            Result(c, okResult, who == by ? g.Name : who.Name);
            if (who != by) Result(who.Online, EMsgResult.WM_GUILD_BE_KICK, g.Name);
            Attr(who.Online, EGuildAttrType.EGUILDATTR_LEAVETIME, who.LeaveGuildTime);
            Attr(who.Online, EGuildAttrType.EGUILDATTR_ID, 0);
        }

        private static void OnGuildInfo(Connection c, PlayerState p, Protocol m)
        {
            ServerGuild g = p.Guild;
            if (g == null)
            {
                Result(c, EMsgResult.WM_GUILD_YOU_NO_GUILD);
                return;
            }
            PlayerState chairman = g.Members.Find(x => x.RoleId == g.ChairmanId);
            PtcG2CRes_GuildInfo res = new PtcG2CRes_GuildInfo();
            res.m_oGuildInfo = new ClientGuildData
            {
                m_strGuildName = JobHandlers.Utf8(g.Name), m_strChairmanName = JobHandlers.Utf8(chairman == null ? "" : chairman.Name),
                m_strGuildNotice = JobHandlers.Utf8(g.Notice), m_strNewNotice = JobHandlers.Utf8(g.NewNotice), m_dwChairmanID = g.ChairmanId,
                m_dwGuildID = g.Id, m_btGuildLevel = g.Level, m_dwGuildFund = g.Fund, m_wMemberNum = (ushort)g.Members.Count,
                m_wOnlineNum = (ushort)g.Members.FindAll(x => x.Online != null).Count, m_wRank = (ushort)(Guilds.IndexOf(g) + 1),
                m_wFireNum = g.FireNum, m_dwFireExp = g.FireExp, m_btFireLevel = g.FireLevel,
            };
            for (int i = 0; i < g.Builds.Length; i++)
            {
                res.m_oVecBuild.Add(new GuildBuild { m_btID = (byte)(i + 1), m_btlvl = g.Builds[i] });
            }
            for (byte post = 1; post <= 6; post++)
            {
                res.m_oVecPostNum.Add((ushort)g.Members.FindAll(x => x.GuildPost == post).Count);
            }
            c.Send(res);
        }

        private static void OnMemberList(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildMemberList req = (PtcC2GReq_GuildMemberList)m;
            PtcG2CRes_GuildMemberList res = new PtcG2CRes_GuildMemberList();
            List<PlayerState> members = p.Guild == null ? new List<PlayerState>() : p.Guild.Members.FindAll(x => req.m_btOnlyOnLine == 0 || x.Online != null);
            res.m_wSunNum = (ushort)members.Count;
            for (int i = req.m_wIndex; i < members.Count && (req.m_btNum == 0 || i < req.m_wIndex + req.m_btNum); i++)
            {
                PlayerState x = members[i];
                res.m_oVecMemberList.Add(new GuildMemberInfo
                {
                    m_strName = JobHandlers.Utf8(x.Name), m_dwID = x.RoleId, m_wLevel = x.Level, m_btProfession = x.Profession, m_btPost = x.GuildPost,
                    m_dwFightPower = x.FightPower, m_dwContribution = x.GuildContribution, m_btStatus = (byte)(x.Online != null ? 1 : 0),
                    m_dwCanSayTime = x.GagUntil > World.Now() ? x.GagUntil : 0, m_dwLastOnlineTime = x.LogoutTime,
                });
            }
            c.Send(res);
        }

        // ---- administration ----
        private static PlayerState Member(PlayerState p, uint id)
        {
            return p.Guild == null ? null : p.Guild.Members.Find(x => x.RoleId == id);
        }

        private static void OnAppoint(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildAppointPost req = (PtcC2GReq_GuildAppointPost)m;
            PlayerState who = Member(p, req.m_dwPlayerID);
            byte post = req.m_bIsAppoint ? req.m_btPost : MemberPost;
            if (who == null) { Result(c, EMsgResult.WM_GUILD_NOT_HAVE_PLAYER); return; }
            if (who == p || post <= p.GuildPost || who.GuildPost <= p.GuildPost || post < 2 || post > 6) { Result(c, EMsgResult.WM_GUILD_YOU_NO_RIGHT); return; }
            byte old = who.GuildPost;
            who.GuildPost = post;
            Record(p.Guild, req.m_bIsAppoint ? EGuildRecordType.EGUILDRECORD_APPOINT : EGuildRecordType.EGUILDRECORD_UNAPPOINT, who.Name, p.Name, post);
            Result(c, req.m_bIsAppoint ? EMsgResult.WM_GUILD_APPOINT : EMsgResult.WM_GUILD_NO_APPOINT, who.Name, p.Name, post);
            Attr(who.Online, EGuildAttrType.EGUILDATTR_POST, post);
            PostChanged(p.Guild, who, old);
        }

        // Tells the guild's members online of a member's new post.
        private static void PostChanged(ServerGuild g, PlayerState who, byte old)
        {
            foreach (PlayerState x in g.Members.FindAll(x => x.Online != null))
            {
                x.Online.Send(new PtcG2CNtf_GuildMemberPostChange { m_strName = JobHandlers.Utf8(who.Name), m_dwPlayerID = who.RoleId, m_btNewPost = who.GuildPost, m_btOldPost = old });
            }
        }

        private static void OnKick(Connection c, PlayerState p, Protocol m)
        {
            PlayerState who = Member(p, ((PtcC2GReq_GuildKick)m).m_dwKickID);
            if (who == null) Result(c, EMsgResult.WM_GUILD_NOT_HAVE_PLAYER);
            else if (who == p || who.GuildPost <= p.GuildPost || p.GuildPost > 3) Result(c, EMsgResult.WM_GUILD_YOU_NO_RIGHT);
            else Leave(c, p, who, EMsgResult.WM_GUILD_KICK_SUCCESS);
        }

        private static void OnChangeChairman(Connection c, PlayerState p, Protocol m)
        {
            PlayerState who = Member(p, ((PtcC2GReq_GuildChangeChairman)m).m_dwnewChairmanID);
            if (who == null || who == p) { Result(c, EMsgResult.WM_GUILD_NOT_HAVE_PLAYER); return; }
            if (p.Guild.ChairmanId != p.RoleId) { Result(c, EMsgResult.WM_GUILD_YOU_NO_RIGHT); return; }
            p.Guild.ChairmanId = who.RoleId;
            byte old = who.GuildPost;
            who.GuildPost = ChairmanPost;
            p.GuildPost = MemberPost;
            PostChanged(p.Guild, who, old);
            PostChanged(p.Guild, p, ChairmanPost);
            Record(p.Guild, EGuildRecordType.EGUILDRECORD_CHANGECHAIRMAN, p.Name, who.Name);
            Attr(c, EGuildAttrType.EGUILDATTR_POST, p.GuildPost);
            Attr(who.Online, EGuildAttrType.EGUILDATTR_POST, who.GuildPost);
            Result(who.Online, EMsgResult.WM_GUILD_BE_CHANGE_CHAIRMAN, p.Name);
            OnGuildInfo(c, p, m);
        }

        private static void OnDissolve(Connection c, PlayerState p, Protocol m)
        {
            ServerGuild g = p.Guild;
            if (g == null) { Result(c, EMsgResult.WM_GUILD_YOU_NO_GUILD); return; }
            if (g.ChairmanId != p.RoleId) { Result(c, EMsgResult.WM_GUILD_YOU_NO_RIGHT); return; }
            if (g.Members.Count > 1) { Result(c, EMsgResult.WM_GUILD_NOT_NORMAL); return; }
            Guilds.Remove(g);
            g.Applies.ForEach(a => a.GuildApplies.Remove(g.Id));
            p.Guild = null;
            p.GuildPost = 0;
            Result(c, EMsgResult.WM_GUILD_DISSOLVE_OK, g.Name);
            Attr(c, EGuildAttrType.EGUILDATTR_ID, 0);
        }

        private static void OnNotice(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildChangeNotice req = (PtcC2GReq_GuildChangeNotice)m;
            if (!Can(p, post => post <= 3)) { Result(c, EMsgResult.WM_GUILD_YOU_NO_RIGHT); return; }
            string text = LoginHandlers.Text(req.m_strcontent);
            if (req.m_bIsNew) p.Guild.NewNotice = text; else p.Guild.Notice = text;
            Record(p.Guild, EGuildRecordType.EGUILDRECORD_NOTICE, p.Name);
            foreach (PlayerState x in p.Guild.Members.FindAll(x => x.Online != null))
            {
                x.Online.Send(new PtcG2CNtf_GuildNoticeChange { m_strcontent = JobHandlers.Utf8(text), m_bIsNew = req.m_bIsNew });
            }
        }

        private static void OnGag(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildGag req = (PtcC2GReq_GuildGag)m;
            PlayerState who = Member(p, req.m_dwPlayerID);
            PtcG2CRes_GuildGag res = new PtcG2CRes_GuildGag { m_nResult = EMsgResult.WM_MSG_RESULT_SUCCESS, m_dwPlayerID = req.m_dwPlayerID };
            if (who == null) res.m_nResult = EMsgResult.WM_GUILD_NOT_HAVE_PLAYER;
            else if (who == p || p.GuildPost > 3 || who.GuildPost <= p.GuildPost) res.m_nResult = EMsgResult.WM_GUILD_YOU_NO_RIGHT;
            else { who.GagUntil = (uint)World.Now() + (req.m_dwtimeS < GagHours.Length ? GagHours[req.m_dwtimeS] : 0) * 3600; res.m_dwtimeS = who.GagUntil; }
            c.Send(res);
        }

        private static void OnFree(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildFree req = (PtcC2GReq_GuildFree)m;
            PlayerState who = Member(p, req.m_dwPlayerID);
            PtcG2CRes_GuildFree res = new PtcG2CRes_GuildFree { m_nResult = EMsgResult.WM_MSG_RESULT_SUCCESS, m_dwPlayerID = req.m_dwPlayerID };
            if (who == null) res.m_nResult = EMsgResult.WM_GUILD_NOT_HAVE_PLAYER;
            else if (p.GuildPost > 3) res.m_nResult = EMsgResult.WM_GUILD_YOU_NO_RIGHT;
            else who.GagUntil = 0;
            c.Send(res);
        }

        private static void OnRecordList(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildRecordList req = (PtcC2GReq_GuildRecordList)m;
            PtcG2CRes_GuildRecordList res = new PtcG2CRes_GuildRecordList();
            List<GuildRecord> all = p.Guild == null ? new List<GuildRecord>() : p.Guild.Records;
            res.m_wSunNum = (ushort)all.Count;
            for (int i = req.m_wIndex; i < all.Count && (req.m_btNum == 0 || i < req.m_wIndex + req.m_btNum); i++) res.m_oVecRecordList.Add(all[i]);
            c.Send(res);
        }

        private static FightGuildInfo Fight(ServerGuild g)
        {
            ClientGuildInfo b = Brief(g);
            uint power = 0;
            g.Members.ForEach(x => power += x.FightPower);
            return new FightGuildInfo { m_strGuildName = b.m_strGuildName, m_strChairmanName = b.m_strChairmanName, m_wMemberNum = b.m_wMemberNum, m_dwFightPower = power, m_dwChairmanID = g.ChairmanId, m_dwGuildID = g.Id, m_btGuildLevel = g.Level };
        }

        private static List<ServerGuild> ByPower()
        {
            List<ServerGuild> list = new List<ServerGuild>(Guilds);
            list.Sort((a, b) => Fight(b).m_dwFightPower.CompareTo(Fight(a).m_dwFightPower));
            return list;
        }

        private static void OnFightList(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildFightList req = (PtcC2GReq_GuildFightList)m;
            List<ServerGuild> list = ByPower();
            PtcG2CRes_GuildFightList res = new PtcG2CRes_GuildFightList { m_wSunNum = (ushort)list.Count };
            for (int i = req.m_wIndex; i < list.Count && (req.m_btNum == 0 || i < req.m_wIndex + req.m_btNum); i++) res.m_oVecGuildInfo.Add(Fight(list[i]));
            c.Send(res);
        }

        // ---- development ----
        private static void OnDonate(Connection c, PlayerState p, Protocol m)
        {
            byte type = ((PtcC2GReq_GuildDonate)m).m_btDonateType;
            uint[] row = Array.Find(Donates, r => r[0] == type);
            if (p.Guild == null) { Result(c, EMsgResult.WM_GUILD_YOU_NO_GUILD); return; }
            if (row == null) { Result(c, EMsgResult.WM_GUILD_NOT_NORMAL); return; }
            bool gold = row[6] > 0;
            if ((gold ? p.CostGoldNum : p.CostMoneyNum) >= row[5]) { Result(c, gold ? EMsgResult.WM_NO_ENOUGH_GOLD_DONATE_NUMBER : EMsgResult.WM_NO_ENOUGH_MONEY_DONATE_NUMBER); return; }
            if (gold ? p.Gold < row[6] : p.Money < row[1]) { Result(c, gold ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD : EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY); return; }
            if (gold) { p.Gold -= row[6]; p.CostGoldNum++; } else { p.Money -= row[1]; p.CostMoneyNum++; }
            p.GuildMedal += row[2];
            p.GuildContribution += row[3];
            p.Guild.Fund += row[4];
            Record(p.Guild, EGuildRecordType.EGUILDRECORD_DONATE, p.Name, row[4].ToString());
            JobHandlers.SendMoney(c, p);
            Attr(c, gold ? EGuildAttrType.EGUILDATTR_COSTGOLDNUM : EGuildAttrType.EGUILDATTR_COSTMONEYNUM, gold ? p.CostGoldNum : p.CostMoneyNum);
            Attr(c, EGuildAttrType.EGUILDATTR_MEDAL, p.GuildMedal);
            Attr(c, EGuildAttrType.EGUILDATTR_CONTRIBUTION, p.GuildContribution);
            c.Send(new PtcG2CRes_GuildDonate { m_dwFund = p.Guild.Fund });
        }

        private static void OnLevelUp(Connection c, PlayerState p, Protocol m)
        {
            ServerGuild g = p.Guild;
            if (!Can(p, post => post <= 2)) Result(c, EMsgResult.WM_GUILD_YOU_NO_RIGHT);
            else if (g.Level >= LevelCost.Length) Result(c, EMsgResult.WM_GUILD_LEVEL_IS_MAX);
            else if (g.Fund < LevelCost[g.Level]) Result(c, EMsgResult.WM_GUILD_FUND_NO_ENOUGH);
            else
            {
                g.Fund -= LevelCost[g.Level];
                g.Level++;
                Record(g, EGuildRecordType.EGUILDRECORD_GUILDLEVELUP, p.Name, null, g.Level);
                c.Send(new PtcG2CRes_GuildLevelUp { m_btLvl = g.Level, m_dwFund = g.Fund });
            }
        }

        private static void OnBuildLevelUp(Connection c, PlayerState p, Protocol m)
        {
            byte id = ((PtcC2GReq_GuildBuildLevelUp)m).m_btBuildID;
            ServerGuild g = p.Guild;
            if (!Can(p, post => post <= 2)) { Result(c, EMsgResult.WM_GUILD_YOU_NO_RIGHT); return; }
            if (id < 1 || id > g.Builds.Length) { Result(c, EMsgResult.WM_GUILD_NOT_NORMAL); return; }
            byte lvl = g.Builds[id - 1];
            if (lvl >= BuildCost.Length - 1 || lvl >= g.Level) Result(c, lvl >= BuildCost.Length - 1 ? EMsgResult.WM_GUILD_LEVEL_IS_MAX : EMsgResult.WM_GUILD_NO_ENOUGH_LEVEL);
            else if (g.Fund < BuildCost[lvl + 1]) Result(c, EMsgResult.WM_GUILD_FUND_NO_ENOUGH);
            else
            {
                g.Fund -= BuildCost[lvl + 1];
                g.Builds[id - 1]++;
                Record(g, EGuildRecordType.EGUILDRECORD_BUILDLEVELUP, p.Name, null, g.Builds[id - 1]);
                c.Send(new PtcG2CRes_GuildBuildLevelUp { m_btBuildID = id, m_btLvl = g.Builds[id - 1], m_dwFund = g.Fund });
            }
        }

        private static PtcG2CRes_GuildSkill SkillList(PlayerState p)
        {
            PtcG2CRes_GuildSkill res = new PtcG2CRes_GuildSkill();
            res.m_oVecSkill.AddRange(p.GuildSkills.Values);
            return res;
        }

        // The index's guildskill.csv row at the position of its building's level, the row the skill window shows and prices (DlgGuildSkill.GetNotLearnedSkillInfo).
        private static void OnLearnSkill(Connection c, PlayerState p, Protocol m)
        {
            int index = ((PtcC2GReq_GuildLearnSkill)m).m_btskillIndex;   // 1-based, as guildskill.csv's GuildSkillIndex
            if (p.Guild == null) { Result(c, EMsgResult.WM_GUILD_YOU_NO_GUILD); return; }
            List<Dictionary<string, string>> rows = DungeonHandlers.Table(System.IO.Path.Combine("guild", "guildskill.csv")).FindAll(r => DungeonHandlers.Int(r, "GuildSkillIndex") == index);
            int build = rows.Count == 0 ? 0 : DungeonHandlers.Int(rows[0], "BuildingID");
            int lvl = build >= 1 && build <= p.Guild.Builds.Length ? p.Guild.Builds[build - 1] : 0;
            if (lvl >= rows.Count) { Result(c, rows.Count == 0 ? EMsgResult.WM_GUILD_NOT_NORMAL : EMsgResult.WM_GUILD_MAX_SKILL); return; }
            uint cost = (uint)DungeonHandlers.Int(rows[lvl], "CostMedal");
            if (p.GuildMedal < cost) Result(c, EMsgResult.WM_GUILD_NO_ENOUGH_MEDAL);
            else
            {
                p.GuildMedal -= cost;
                ushort id = (ushort)DungeonHandlers.Int(rows[lvl], "SkillID");
                p.GuildSkills[id] = new GuildSkill { m_wSkillID = id, m_btLvl = (byte)DungeonHandlers.Int(rows[lvl], "SkillLv"), m_dwTime = (uint)World.Now() + SkillSeconds };
                Attr(c, EGuildAttrType.EGUILDATTR_MEDAL, p.GuildMedal);
                PtcG2CRes_GuildSkillChange res = new PtcG2CRes_GuildSkillChange { m_btType = 0 };   // 0 adds or replaces the skill (RoleGuild.OnMsgServerGuildLearnSkill; 1 removes it)
                res.m_oVecSkillData.Add(p.GuildSkills[id]);
                c.Send(res);
            }
        }

        private static void OnShopLimit(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_GuildShopLimit res = new PtcG2CRes_GuildShopLimit();
            foreach (KeyValuePair<uint, uint> b in p.GuildShopBought) res.m_oVecshop.Add(new DBShopLimitData { m_dwCommodityID = b.Key, m_dwCount = b.Value });
            c.Send(res);
        }

        private static void OnShopBuy(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildShopBuy req = (PtcC2GReq_GuildShopBuy)m;
            uint[] row = Array.Find(ShopItems, r => r[0] == req.m_dwItemID);   // the commodity's index (guildshop.csv Index)
            uint bought;
            p.GuildShopBought.TryGetValue(req.m_dwItemID, out bought);
            uint count = Math.Max(1u, req.m_wCount);
            if (p.Guild == null) Result(c, EMsgResult.WM_GUILD_YOU_NO_GUILD);
            else if (row == null) Result(c, EMsgResult.WM_GUILD_NOT_NORMAL);
            else if (bought + count > row[2]) Result(c, EMsgResult.WM_GUILD_TIME_LIMIT_FINISH);
            else if (p.GuildMedal < row[3] * count) Result(c, EMsgResult.WM_GUILD_NO_ENOUGH_MEDAL);
            else
            {
                p.GuildMedal -= row[3] * count;
                p.GuildShopBought[row[0]] = bought + count;
                JobHandlers.SendItems(c, JobHandlers.AddItems(p, row[1], count));
                Attr(c, EGuildAttrType.EGUILDATTR_MEDAL, p.GuildMedal);
                c.Send(new PtcG2CRes_GuildShopBuy { m_dwItemID = row[0], m_wDayCount = (ushort)(bought + count) });
            }
        }

        private static void OnGetWelfare(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_GetGuildWelfare res = new PtcG2CRes_GetGuildWelfare { m_nResult = EMsgResult.WM_MSG_RESULT_SUCCESS };
            if (p.Guild == null) res.m_nResult = EMsgResult.WM_GUILD_YOU_NO_GUILD;
            else if (p.WelfareTaken) res.m_nResult = EMsgResult.WM_GUILD_TIME_LIMIT_FINISH;
            else
            {
                p.WelfareTaken = true;
                res.m_btLastWeekLevel = p.Guild.Level;
                JobHandlers.SendItems(c, JobHandlers.AddItems(p, 23015, p.Guild.Level));   // the welfare row of the guild level (guildwelfare.csv)
            }
            c.Send(res);
        }

        private static GuildBonfire Bonfire(ServerGuild g)
        {
            return g == null ? new GuildBonfire() : new GuildBonfire { m_btlvl = g.FireLevel, m_dwExp = g.FireExp };
        }

        private static void OnBonfire(Connection c, PlayerState p, Protocol m)
        {
            if (p.Guild == null) { Result(c, EMsgResult.WM_GUILD_YOU_NO_GUILD); return; }
            if (p.BonfireSigned) { Result(c, EMsgResult.WM_GUILD_ALREADY_SIGNIN); return; }
            p.BonfireSigned = true;
            p.Guild.FireNum++;
            Dictionary<string, string> fire = DungeonHandlers.Table(System.IO.Path.Combine("guild", "guildbonfire.csv")).Find(r => DungeonHandlers.Int(r, "Level") == p.Guild.FireLevel);
            p.Guild.FireExp += fire == null ? 0u : (uint)DungeonHandlers.Int(fire, "SigninExp");   // the fire level's sign-in experience
            Record(p.Guild, EGuildRecordType.EGUILDRECORD_BONFIRE, p.Name);
            c.Send(new PtcG2CRes_GuildBonfireSignin { m_oBonfire = Bonfire(p.Guild) });
        }

        // ---- dungeon ----
        private static byte EctypeEntriesLeft(PlayerState p)
        {
            ushort used;
            p.EctypeDayTimes.TryGetValue(GuildEctypeId, out used);
            System.Collections.Generic.Dictionary<string, string> row = DungeonHandlers.EctypeRow(GuildEctypeId);
            return (byte)(p.Guild == null || row == null ? 0 : Math.Max(0, DungeonHandlers.Int(row, "DayTimesLimit") - used));
        }

        // ---- boss ----
        private static bool BossOn(ServerGuild g)
        {
            return g != null && g.BossCalled && g.BossHP > 0;
        }

        private static void OnCallBoss(Connection c, PlayerState p, Protocol m)
        {
            ushort r = (ushort)EErrorType.EERRORTYPE_SUCCESS;
            if (p.Guild == null || p.Guild.ChairmanId != p.RoleId) r = (ushort)EErrorType.EERRORTYPE_NOT_GUILD_LEADER;
            else if (BossOn(p.Guild)) r = (ushort)EErrorType.EERRORTYPE_ALREADY_CALL;
            else
            {
                ServerGuild g = p.Guild;
                g.BossCalled = true;
                g.BossId = Math.Max(1u, ((PtcC2GReq_CallGuildBoss)m).m_dwBossID);
                g.BossHP = BossHpPerId * g.BossId;
                g.BossCallTime = (uint)World.Now();
                g.BossDamage.Clear();
            }
            c.Send(new PtcG2CRes_CallGuildBoss { m_wResult = r });
            if (r == (ushort)EErrorType.EERRORTYPE_SUCCESS)
            {
                foreach (PlayerState x in p.Guild.Members.FindAll(x => x.Online != null)) x.Online.Send(new PtcG2CNtf_GuildBossStart());
            }
        }

        private static void OnEnterBoss(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_EnterGuildBoss res = new PtcG2CRes_EnterGuildBoss { m_dwEctypeID = GuildBossEctypeId };
            if (!BossOn(p.Guild)) res.m_wResult = (ushort)EErrorType.EERRORTYPE_NO_THIS_BOSS;
            else if (p.InGuildBoss) res.m_wResult = (ushort)EErrorType.EERRORTYPE_ALREADY_ATTEND;
            else
            {
                p.InGuildBoss = true;
                res.m_dwStartTime = (uint)World.Now() - p.Guild.BossCallTime;
                System.Collections.Generic.Dictionary<string, string> row = DungeonHandlers.EctypeRow(GuildBossEctypeId);
                DungeonHandlers.ChangeMap(c, DungeonHandlers.RoomMap(row == null ? 0 : int.Parse(row["RoomList"].Split(';')[0])), 0, 0);
            }
            c.Send(res);
        }

        private static void OnLeaveBoss(Connection c, PlayerState p, Protocol m)
        {
            p.InGuildBoss = false;
            DungeonHandlers.ChangeMap(c, (int)LoginHandlers.CityMapId, LoginHandlers.CitySpawnX, LoginHandlers.CitySpawnY);
            c.Send(new PtcG2CRes_LeaveGuildBoss());
        }

        // The stand-in places no boss monster: each heartbeat of a fighter in the lair strikes the boss with the fighter's attack.
        private static void OnHeartBeat(Connection c, PlayerState p, Protocol m)
        {
            ServerGuild g = p.Guild;
            if (!p.InGuildBoss || !BossOn(g))
            {
                return;
            }
            uint hit = Math.Min(g.BossHP, Math.Max(1u, p.Attack));
            uint done;
            g.BossDamage.TryGetValue(p.RoleId, out done);
            g.BossDamage[p.RoleId] = done + hit;
            g.BossHP -= hit;
            List<KeyValuePair<uint, uint>> rank = new List<KeyValuePair<uint, uint>>(g.BossDamage);
            rank.Sort((a, b) => b.Value.CompareTo(a.Value));
            List<PlayerState> fighters = g.Members.FindAll(x => x.InGuildBoss && x.Online != null);
            foreach (PlayerState x in fighters)
            {
                PtcG2CNtf_GuildBossDamage ntf = new PtcG2CNtf_GuildBossDamage { m_dwbossHP = g.BossHP };
                rank.ForEach(d => ntf.m_oVecdamage.Add(new ClientBossDamage { m_strName = JobHandlers.Utf8(Member(x, d.Key)?.Name), m_llDamage = d.Value }));
                ntf.m_wplayerrank = (ushort)(rank.FindIndex(d => d.Key == x.RoleId) + 1);
                g.BossDamage.TryGetValue(x.RoleId, out ntf.m_dwplayerdamage);
                x.Online.Send(ntf);
            }
            if (g.BossHP > 0)
            {
                return;
            }
            // The boss falls: each fighter's medals and money by his place in the damage ranking.
            g.BossCalled = false;
            for (int i = 0; i < rank.Count; i++)
            {
                PlayerState x = Member(p, rank[i].Key);
                if (x == null) continue;
                uint medal = (uint)Math.Max(5, 30 - 5 * i), money = rank[i].Value;
                x.GuildMedal += medal;
                x.Money += money;
                if (x.Online == null) continue;
                JobHandlers.SendMoney(x.Online, x);
                Attr(x.Online, EGuildAttrType.EGUILDATTR_MEDAL, x.GuildMedal);
                x.Online.Send(new PtcG2CNtf_GuildBossReward { m_dwMedal = medal, m_dwMoney = money, m_wMyRank = (ushort)(i + 1), m_bSucc = true, m_dwMyDamage = rank[i].Value, m_strMaxDamageName = JobHandlers.Utf8(Member(p, rank[0].Key)?.Name) });
            }
        }

        private static void OnBossPlayers(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_GuildBossPlayerInfo res = new PtcG2CRes_GuildBossPlayerInfo();
            if (p.Guild != null)
            {
                foreach (PlayerState x in p.Guild.Members.FindAll(x => x.Online != null))
                {
                    res.m_oVecPlayerInfo.Add(new WorldBossPlayerInfo { m_strName = JobHandlers.Utf8(x.Name), m_dwID = x.RoleId, m_btProf = x.Profession });
                }
            }
            c.Send(res);
        }

        private static void OnBattleList(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_GuildBattleList res = new PtcG2CRes_GuildBattleList();
            ByPower().ForEach(g => res.m_oVecGuildList.Add(Fight(g)));
            c.Send(res);
        }

        // ---- battle season: guilds ranked by the scores their members win in the arena fights ----
        private static List<ServerGuild> ByScore()
        {
            List<ServerGuild> list = new List<ServerGuild>(Guilds);
            list.Sort((a, b) => a.BattleScore != b.BattleScore ? b.BattleScore.CompareTo(a.BattleScore) : a.Id.CompareTo(b.Id));
            return list;
        }

        // The rival of a guild: its neighbour in the ranking (first against second, ...); a last odd guild meets the one above it.
        private static ServerGuild Rival(ServerGuild g)
        {
            List<ServerGuild> list = ByScore();
            int i = list.IndexOf(g), j = (i ^ 1) < list.Count ? i ^ 1 : i - 1;
            return i < 0 || j < 0 ? null : list[j];
        }

        private static GuildBattlePersonalRecord Personal(PlayerState x, uint rank)
        {
            return new GuildBattlePersonalRecord
            {
                m_dwRoleID = x.RoleId, m_strRoleName = JobHandlers.Utf8(x.Name), m_dwRank = rank, m_nGroup = EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD, m_nBattleProcess = BattleProcess,
                m_dwGuildID = x.Guild.Id, m_strGuildName = JobHandlers.Utf8(x.Guild.Name), m_dwScore = x.BattleScore, m_btFightCount = x.BattleFights, m_btProfession = x.Profession,
            };
        }

        private static void OnBattleRecord(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildBattleRecord req = (PtcC2GReq_GuildBattleRecord)m;
            PtcG2CRes_GuildBattleRecord res = new PtcG2CRes_GuildBattleRecord { m_nGroup = req.m_nGroup, m_dwServerSeason = req.m_dwServerSeason };
            if (req.m_dwServerSeason > BattleSeason) res.m_nResult = EMsgResult.WM_MSG_RESULT_FAIL;
            else if (req.m_nGroup == EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD)
            {
                List<ServerGuild> list = ByScore();
                for (int i = 0; i < list.Count && i < 8; i++)
                {
                    res.m_oVecGuildBattleRecords.Add(new GuildBattleRecord { m_dwGuildID = list[i].Id, m_strGuildName = JobHandlers.Utf8(list[i].Name), m_dwRank = (uint)(i + 1), m_nGroup = req.m_nGroup });
                }
                res.m_bIsInBattle = p.Guild != null && list.IndexOf(p.Guild) < 8;
            }
            c.Send(res);
        }

        private static void OnBattlePersonal(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_GuildBattlePersonalRecord req = (PtcC2GReq_GuildBattlePersonalRecord)m;
            List<PlayerState> all = new List<PlayerState>();
            Guilds.ForEach(g => all.AddRange(g.Members.FindAll(x => x.BattleFights > 0)));
            all.Sort((a, b) => b.BattleScore.CompareTo(a.BattleScore));
            PtcG2CRes_GuildBattlePersonalRecord res = new PtcG2CRes_GuildBattlePersonalRecord { m_nGroup = req.m_nGroup, m_nBattleProcess = req.m_nBattleProcess };
            for (int i = 0; i < all.Count && (req.m_dwNum == 0 || i < req.m_dwNum); i++) res.m_oVecPersonalRecords.Add(Personal(all[i], (uint)(i + 1)));
            c.Send(res);
        }

        private static void OnBattleProcess(Connection c, PlayerState p, Protocol m)
        {
            World.Log("guild battle bracket of group " + ((PtcC2GReq_GuildBattleProcessInfo)m).m_nGroup + " asked by " + p.Name);
            PtcG2CRes_GuildBattleProcessInfo res = new PtcG2CRes_GuildBattleProcessInfo { m_nGroup = ((PtcC2GReq_GuildBattleProcessInfo)m).m_nGroup, m_nBattleProcess = BattleProcess, m_dwBattleStartTime = s_BattleStart, m_dwBattleEndTime = s_BattleStart + 7200 };
            List<ServerGuild> list = ByScore();
            for (int i = 0; i < list.Count && res.m_nGroup == EGuildBattleGroup.EGUILDBATTLEGROUP_GOLD; i += 2)
            {
                ServerGuild rival = Rival(list[i]);
                if (rival != null) res.m_oVecBattleTeamInfo.Add(new GuildBattleTeam { m_dwGuildID1 = list[i].Id, m_strGuildName1 = JobHandlers.Utf8(list[i].Name), m_dwGuildID2 = rival.Id, m_strGuildName2 = JobHandlers.Utf8(rival.Name) });
            }
            c.Send(res);
        }

        private static void OnBattleFightInfo(Connection c, PlayerState p, Protocol m)
        {
            PtcG2CRes_GuildBattleFightInfo res = new PtcG2CRes_GuildBattleFightInfo { m_dwBattleStartTime = s_BattleStart, m_dwBattleEndTime = s_BattleStart + 7200 };
            ServerGuild rival = p.Guild == null ? null : Rival(p.Guild);
            if (rival == null) res.m_nResult = p.Guild == null ? EMsgResult.WM_GUILD_BATTLE_NO_GUILD : EMsgResult.WM_GUILD_BATTLE_GUILD_NOT_IN_FIGHT;
            else
            {
                res.m_strMyGuildName = JobHandlers.Utf8(p.Guild.Name);
                res.m_strEnermyGuildName = JobHandlers.Utf8(rival.Name);
                res.m_dwMyGuildScore = p.Guild.BattleScore;
                res.m_dwEnermyGuildScore = rival.BattleScore;
                res.m_dwMyScore = p.BattleScore;
                res.m_dwFightChanceLeft = (uint)(BattleFightMax - p.BattleFights);
                List<PlayerState> mine = p.Guild.Members.FindAll(x => x.BattleFights > 0);
                mine.Sort((a, b) => b.BattleScore.CompareTo(a.BattleScore));
                for (int i = 0; i < mine.Count; i++) res.m_oVecPersonalRecords.Add(Personal(mine[i], (uint)(i + 1)));
            }
            c.Send(res);
        }

        private static EMsgResult CanFight(PlayerState p)
        {
            if (p.Guild == null) return EMsgResult.WM_GUILD_BATTLE_NO_GUILD;
            if (BattleState == EGuildBattleState.EGUILDBATTLESTATE_NOT_START) return EMsgResult.WM_GUILD_BATTLE_NOT_START;
            if (BattleState != EGuildBattleState.EGUILDBATTLESTATE_FIGHT) return EMsgResult.WM_GUILD_BATTLE_END;
            if (Rival(p.Guild) == null) return EMsgResult.WM_GUILD_BATTLE_GUILD_NOT_IN_FIGHT;
            if (p.InBattleFight) return EMsgResult.WM_GUILD_BATTLE_STILL_IN_FIGHT;
            if (p.BattleFights >= BattleFightMax) return EMsgResult.WM_GUILD_BATTLE_FIGHT_COUNT_MAX;
            return EMsgResult.WM_MSG_RESULT_SUCCESS;
        }

        private static Dictionary<string, string> BattleConfig()
        {
            return DungeonHandlers.Table(System.IO.Path.Combine("guildwar", "battleconfig.csv"))[0];
        }

        private static float ConfigFloat(string value, int i = 0)
        {
            return float.Parse(value.Split(';')[i], System.Globalization.CultureInfo.InvariantCulture);
        }

        private static OnlineArenaFighter BattleFighter(PlayerState x, byte num)
        {
            return new OnlineArenaFighter
            {
                m_strName = JobHandlers.Utf8(x.Name), m_btProfession = x.Profession, m_btLevel = (byte)x.Level, m_dwFightPower = x.FightPower, m_dwHP = x.MaxHP, m_dwAttack = x.Attack, m_dwDef = x.Defense,
                m_dwBreak = x.Break, m_dwHitOdds = x.Hit, m_dwDodge = x.Dodge, m_dwCrit = x.Crit, m_dwCritSub = x.CritSub, m_dwRoleID = x.RoleId, m_btPlayerNum = num, m_dwServerID = 1,
            };
        }

        // A match pairs the player with a member of the rival guild who asked and still waits (he is player 1); without
        // one the player waits the battle table's MatchTime, and a match still unpaired then answers FAIL: the client
        // fights its NPC.
        private static void OnBattleMatch(Connection c, PlayerState p, Protocol m)
        {
            EMsgResult r = CanFight(p);
            if (r != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                c.Send(new PtcG2CRes_GuildBattleMatch { m_nResult = r });
                return;
            }
            p.InBattleFight = true;
            p.BattleFightCounted = false;
            Dictionary<string, string> cfg = BattleConfig();
            PlayerState rival = Rival(p.Guild).Members.Find(x => x.BattleWaitSince > 0 && x.BattleDuel == null && x.Online != null && x.Online.InWorld);
            if (rival != null)
            {
                OnlineDuel duel = new OnlineDuel { EndTime = World.Now() + (long)ConfigFloat(cfg["BattleTime"]) + BattlePrepare };
                duel.Fighters[0] = rival;
                duel.Fighters[1] = p;
                PtcG2CRes_GuildBattleMatch both = new PtcG2CRes_GuildBattleMatch { m_nResult = EMsgResult.WM_MSG_RESULT_SUCCESS };
                for (int i = 0; i < 2; i++)
                {
                    duel.PosX[i] = ConfigFloat(cfg[i == 0 ? "Pos_1p" : "Pos_2p"]);
                    duel.PosY[i] = ConfigFloat(cfg[i == 0 ? "Pos_1p" : "Pos_2p"], 1);
                    duel.HP[i] = duel.Fighters[i].MaxHP;
                    duel.Fighters[i].BattleDuel = duel;
                    duel.Fighters[i].BattleWaitSince = 0;
                    both.m_oVecFighter.Add(BattleFighter(duel.Fighters[i], (byte)(i + 1)));
                }
                rival.Online.Send(both);
                c.Send(both);
                return;
            }
            long since = p.BattleWaitSince = World.Now();
            World w = c.World;
            System.Threading.Tasks.Task.Delay((int)(ConfigFloat(cfg["MatchTime"]) * 1000)).ContinueWith(_ =>
            {
                lock (w.Lock)
                {
                    if (p.BattleWaitSince == since && p.BattleDuel == null && p.Online == c)
                    {
                        p.BattleWaitSince = 0;
                        PtcG2CRes_GuildBattleMatch npc = new PtcG2CRes_GuildBattleMatch { m_nResult = EMsgResult.WM_MSG_RESULT_FAIL };
                        npc.m_oVecFighter.Add(BattleFighter(p, 1));
                        c.Send(npc);
                    }
                }
            });
        }

        // Counts a fight's score once for the fighter and his guild, and tells him.
        private static void CountFight(PlayerState x, bool win, uint score, uint seconds, uint hp)
        {
            x.BattleFightCounted = true;
            x.BattleScore += score;
            x.BattleFights++;
            if (x.Guild != null) x.Guild.BattleScore += score;
            if (x.Online != null) x.Online.Send(new PtcG2CNtf_GuildBattleFightResult { m_bIsWin = win, m_dwBaseScore = score, m_dwTime = seconds, m_dwHP = hp });
        }

        // The client's NPC fight ends once; a result re-sent (the client sends it again while no answer came) gets the
        // answer again and is not counted again.
        private static void OnBattleNpcResult(Connection c, PlayerState p, Protocol m)
        {
            if (!p.InBattleFight || p.BattleDuel != null || p.Guild == null)
            {
                return;
            }
            bool win = ((PtcC2GReq_GuildBattleFightNPCResult)m).m_bIsWin;
            if (p.BattleFightCounted)
            {
                c.Send(new PtcG2CNtf_GuildBattleFightResult { m_bIsWin = win, m_dwBaseScore = win ? NpcWinScore : NpcLoseScore });
                return;
            }
            CountFight(p, win, win ? NpcWinScore : NpcLoseScore, 0, 0);
        }

        // Each side of a fight against a player reports its position; both get the HPs, the rival's position and the time
        // left. No hit reaches the stand-in, so a fight runs out of time: the side with less HP left loses, a tie is
        // lost by both.
        private static void OnBattleSyncPos(Connection c, PlayerState p, Protocol m)
        {
            OnlineDuel d = p.BattleDuel;
            if (d == null || d.Over)
            {
                return;
            }
            PtcC2GReq_GuildBattleSyncPos req = (PtcC2GReq_GuildBattleSyncPos)m;
            int me = d.Side(p);
            d.PosX[me] = req.m_fPosX;
            d.PosY[me] = req.m_fPosY;
            long left = Math.Max(0L, d.EndTime - World.Now());
            for (int i = 0; i < 2; i++)
            {
                if (d.Fighters[i].Online != null)
                {
                    d.Fighters[i].Online.Send(new PtcG2CNtf_GuildBattleSyncPosHP { m_dwHP = d.HP[i], m_dwTargetHP = d.HP[1 - i], m_fTargetPosX = d.PosX[1 - i], m_fTargetPosY = d.PosY[1 - i], m_dwLeftTime = (uint)left });
                }
            }
            if (d.HP[0] > 0 && d.HP[1] > 0 && left > 0)
            {
                return;
            }
            d.Over = true;
            uint seconds = (uint)ConfigFloat(BattleConfig()["BattleTime"]) - (uint)left;
            for (int i = 0; i < 2; i++)
            {
                bool win = d.HP[i] > d.HP[1 - i];
                d.Fighters[i].BattleDuel = null;
                CountFight(d.Fighters[i], win, win ? PlayerWinScore : PlayerLoseScore, seconds, d.HP[i]);
            }
        }

        // In a fight against a player: 0 with both fighters, positions, HPs and the time left; waiting for a rival: no
        // answer yet (the match answers); else 1 (no fight to return to).
        private static void OnBattleReconnect(Connection c, PlayerState p, Protocol m)
        {
            OnlineDuel d = p.BattleDuel;
            if (d == null || d.Over)
            {
                if (p.BattleWaitSince == 0) c.Send(new PtcG2CRes_ReconnectGuildBattle { m_wResult = 1 });
                return;
            }
            int me = d.Side(p);
            PtcG2CRes_ReconnectGuildBattle res = new PtcG2CRes_ReconnectGuildBattle
            {
                m_fSelfPosX = d.PosX[me], m_fSelfPosY = d.PosY[me], m_dwSelfHP = d.HP[me], m_fOtherPosX = d.PosX[1 - me], m_fOtherPosY = d.PosY[1 - me],
                m_dwOtherHP = d.HP[1 - me], m_dwLeftTime = (uint)Math.Max(0L, d.EndTime - World.Now()),
            };
            for (int i = 0; i < 2; i++) res.m_oVecFighter.Add(BattleFighter(d.Fighters[i], (byte)(i + 1)));
            c.Send(res);
        }

        private static void OnEndBattle(Connection c, PlayerState p, Protocol m)
        {
            p.InBattleFight = false;
            DungeonHandlers.ChangeMap(c, (int)LoginHandlers.CityMapId, LoginHandlers.CitySpawnX, LoginHandlers.CitySpawnY);
            c.Send(new PtcG2CRes_EndGuildBattle());
        }
    }
}
