// Stand-in of the game server: version (and session resume), login (activation gate), role list, create/delete role, enter world, heartbeat, new day and the post-enter info requests.
using System;
using System.Collections.Generic;
using System.Text;
using client.protocol;

namespace GameServer
{
    public static class LoginHandlers
    {
        public const uint ServerVersion = 2015021009u;
        // Map id of the main city; the client's DataWorldmap table must hold this id with IsCity set.
        public const uint CityMapId = 1;
        public const float CitySpawnX = 10f, CitySpawnY = 0f;
        public const uint ZoneId = 1;
        // The novice stage that DlgStoryline enters (its ectype 99); the tutorial is done once it is cleared.
        public const int NoviceEctypeId = 99;
        private static readonly uint StartTime = (uint)World.Now();

        public static void Register(World w)
        {
            Dictionary<uint, Handler> h = w.Handlers;
            h[3011] = (world, c, m) => c.Send(new PtcX2XNtf_HeartBeat());
            h[1001] = OnVersion;
            h[6788] = (world, c, m) => c.Send(new PtcG2CRes_ChickResourcesVersion { m_btOK = 1 });
            h[1003] = OnLogin;
            // The activation gate stays in force: no code is ever valid here ("not found").
            h[90160] = (world, c, m) => c.Send(new PtcG2CRes_Login { m_btResult = 16 });
            h[1008] = OnCreateRole;
            h[1012] = OnDeleteRole;
            h[1014] = OnCancelDelete;
            h[3015] = (world, c, m) => { LeaveWorld(c); c.Account = null; };
            h[3016] = (world, c, m) => { LeaveWorld(c); if (c.Account != null) c.Send(RoleList(c.Account)); };
            h[1230] = OnAccountList;
            h[1010] = OnEnterWorld;
            h[90240] = (world, c, m) => { if (c.Role != null) c.Send(EctypeState(c.Role)); };

            h[1160] = (world, c, m) => { if (c.Role != null) c.Send(new PtcG2CRes_MaxCharterID { m_btMaxChapterID = c.Role.MaxChapter }); };
            h[6045] = (world, c, m) => c.Send(new PtcG2CRes_ServerTime { m_dwSTime = (uint)World.Now() });
            h[6330] = (world, c, m) => c.Send(new PtcG2CRes_AchieveList());
            h[3175] = (world, c, m) => c.Send(new PtcG2CRes_PlayerGuildInfo());
            h[6030] = (world, c, m) => c.Send(new PtcG2CRes_DailyTaskList());
            h[6040] = OnDailyLogin;
            h[6350] = (world, c, m) => c.Send(new PtcG2CRes_TitleList());
            h[1174] = (world, c, m) => c.Send(new PtcG2CRes_TowerInfo());
            h[90043] = (world, c, m) => c.Send(new PtcG2CRes_LotteryInfo());
            h[90200] = (world, c, m) => c.Send(new PtcG2CRes_GuildBattleInfo());
            h[6770] = (world, c, m) => c.Send(new PtcG2CRes_ServerAchieveList
            {
                m_btActivityType = ((PtcC2GReq_ServerActivityList)m).m_btActivityType,
                m_dwStartServerTime = StartTime,
                m_dwServerCurTime = (uint)World.Now(),
            });
            h[6780] = (world, c, m) => c.Send(new PtcG2CRes_MyGrowPlanInfo());
            h[6047] = (world, c, m) => c.Send(new PtcG2CRes_RouletteList());
            h[90257] = (world, c, m) => { if (c.Role != null) c.Send(new PtcG2CRes_SelfInviteCardInfo { m_dwInviteCard = c.Role.RoleId }); };
            new System.Threading.Thread(() => DayLoop(w)) { IsBackground = true, Name = "GameServer day" }.Start();
        }

        // Accounts that must give an activation code before they may log in (no code is ever valid here).
        public static readonly HashSet<string> NeedActivation = new HashSet<string> { "gate" };

        public static PtcG2CNtf_RoleList RoleList(Account a)
        {
            PtcG2CNtf_RoleList list = new PtcG2CNtf_RoleList();
            list.m_dwAccountID = a.Id;
            a.Roles.RemoveAll(r => r.Deleted && World.Now() >= (long)r.DeleteTime + PlayerState.DeleteDelaySeconds);
            foreach (PlayerState p in a.Roles)
            {
                list.m_oVecRoles.Add(p.ToRoleInfo());
            }
            return list;
        }

        public static string Text(Octets o)
        {
            return Encoding.UTF8.GetString(o.getBytes()).TrimEnd('\0');
        }

        private static void LeaveWorld(Connection c)
        {
            if (c.Role != null && c.Role.Online == c)
            {
                if (c.InWorld)
                {
                    Jobs.WorldHandlers.LeaveSight(c);
                }
                c.Role.Online = null;
                c.Role.LogoutTime = (uint)World.Now();
                c.Role.SessionKey = 0;
            }
            c.Role = null;
            c.InWorld = false;
        }

        // A known session key of a role that lost its connection resumes the session in the hall (no new login).
        private static void OnVersion(World w, Connection c, Protocol m)
        {
            PtcC2GReq_Version req = (PtcC2GReq_Version)m;
            PlayerState p = req.m_qwSessionKey == 0 ? null : w.FindRole(req.m_dwRoleID);
            // A new connection only: over the same one the client is logging in afresh (e.g. another account).
            bool resume = p != null && !p.Deleted && p.SessionKey == req.m_qwSessionKey && p.Online != c;
            c.Send(new PtcG2CRes_Version { m_dwVersion = ServerVersion, m_bNeedSign = !resume });
            if (!resume)
            {
                return;
            }
            foreach (Account a in w.Accounts.Values)
            {
                if (a.Roles.Contains(p))
                {
                    c.Account = a;
                }
            }
            if (p.Online != null)
            {
                p.Online.Close();
            }
            p.Online = c;
            c.Role = p;
            c.InWorld = true;
            World.Log("resume " + p.RoleId + " " + p.Name);
            // In a room of a dungeon run the session resumes there, else in the hall.
            if (p.RunEctype != 0 && !p.RunSingle && p.RunRoom >= 0)
            {
                int map = Jobs.DungeonHandlers.RoomMap(p.RunRooms[p.RunRoom]);
                c.Send(new PtcG2CNtf_RoomReconnectInfo
                {
                    m_wEctypeID = (ushort)p.RunEctype, m_wTemplateID = (ushort)map, m_dwID = (uint)map, m_dwHP = p.HP,
                    m_dwFuncFlag = p.OpenSystems, m_btIsOpenDevil = (byte)(p.DevilUnlocked ? 1 : 0),
                    m_qwServerTime64 = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                });
                return;
            }
            bool placed = p.PosX != 0 || p.PosY != 0;
            PtcG2CNtf_HallReconnectInfo info = new PtcG2CNtf_HallReconnectInfo
            {
                m_wTemplateID = (ushort)CityMapId,
                m_dwID = CityMapId,
                m_fPosX = placed ? p.PosX : CitySpawnX,
                m_fPosY = placed ? p.PosY : CitySpawnY,
                m_dwFuncFlag = p.OpenSystems,
                m_dwServerTime = (uint)World.Now(),
                m_qwServerTime64 = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            };
            info.m_oVecNpcInfo.AddRange(MapNpcs(CityMapId));
            c.Send(info);
        }

        // The dungeon run the role is in: gone once it ended (or never began), else its room and the role's HP.
        public static PtcG2CRes_EctypeState EctypeState(PlayerState p)
        {
            bool running = p.RunEctype != 0 && !p.RunSingle && p.RunRoom >= 0;
            PtcG2CRes_EctypeState res = new PtcG2CRes_EctypeState { m_bIsDestroyed = !running, m_bIsFinished = !running };
            if (running)
            {
                int map = Jobs.DungeonHandlers.RoomMap(p.RunRooms[p.RunRoom]);
                res.m_wEctypeID = (ushort)p.RunEctype;
                res.m_wTemplateID = (ushort)map;
                res.m_dwID = (uint)map;
                res.m_dwHP = p.HP;
                res.m_qwServerTime64 = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            }
            return res;
        }

        private static void OnLogin(World w, Connection c, Protocol m)
        {
            string name = Text(((PtcC2GReq_Login)m).m_strPlatAccName);
            if (name.Length == 0)
            {
                c.Send(new PtcG2CRes_Login { m_btResult = 121 });
                return;
            }
            if (NeedActivation.Contains(name))
            {
                c.Send(new PtcG2CRes_Login { m_btResult = 15 });
                return;
            }
            Account a;
            if (!w.Accounts.TryGetValue(name, out a))
            {
                a = new Account { Id = w.NextAccountId++, Name = name };
                w.Accounts[name] = a;
            }
            LeaveWorld(c);
            c.Account = a;
            World.Log("login " + name + " (" + a.Roles.Count + " roles)");
            c.Send(new PtcG2CRes_Login { m_btResult = 0 });
            c.Send(RoleList(a));
        }

        private static void OnCreateRole(World w, Connection c, Protocol m)
        {
            ClientCreateInfo info = ((PtcC2GReq_CreateRole)m).m_oCreateInfo;
            string name = Text(info.m_strName);
            PtcG2CRes_CreateRole res = new PtcG2CRes_CreateRole();
            if (c.Account == null)
            {
                res.m_btCreateResult = 112;
            }
            else if (name.Trim().Length == 0)
            {
                res.m_btCreateResult = 114;
            }
            else if (w.FindRole(name) != null)
            {
                res.m_btCreateResult = 113;
            }
            else
            {
                PlayerState p = new PlayerState
                {
                    RoleId = w.NextRoleId++,
                    Name = name,
                    Profession = info.m_btProfession,
                    Birthday = (uint)World.Now(),
                    LogoutTime = (uint)World.Now(),
                };
                c.Account.Roles.Add(p);
                res.m_oRoleInfo = p.ToRoleInfo();
                World.Log("created role " + p.RoleId + " " + name);
            }
            c.Send(res);
        }

        private static PlayerState OwnRole(Connection c, uint roleId)
        {
            return c.Account == null ? null : c.Account.Roles.Find(r => r.RoleId == roleId);
        }

        // Deletion is delayed: the role is marked and counts down; CancelDeleteChar restores it.
        private static void OnDeleteRole(World w, Connection c, Protocol m)
        {
            uint id = ((PtcC2GReq_DeleteChar)m).m_dwRoleID;
            PlayerState p = OwnRole(c, id);
            PtcG2CRes_DeleteChar res = new PtcG2CRes_DeleteChar { m_dwRoleID = id, m_btDeleteResult = 1 };
            if (p != null && p.Online == null && !p.Deleted)
            {
                p.Deleted = true;
                p.DeleteTime = (uint)World.Now();
                res.m_btDeleteResult = 0;
                res.m_dwLeftTime = PlayerState.DeleteDelaySeconds;
                World.Log("role " + id + " marked for deletion");
            }
            c.Send(res);
        }

        private static void OnCancelDelete(World w, Connection c, Protocol m)
        {
            uint id = ((PtcC2GReq_CancelDeleteChar)m).m_dwRoleID;
            PlayerState p = OwnRole(c, id);
            PtcG2CRes_CancelDeleteChar res = new PtcG2CRes_CancelDeleteChar { m_dwRoleID = id, m_btCancelDeleteResult = 1 };
            if (p != null && p.Deleted)
            {
                p.Deleted = false;
                res.m_btCancelDeleteResult = 0;
            }
            c.Send(res);
        }

        private static void OnAccountList(World w, Connection c, Protocol m)
        {
            PtcG2CRes_GetAccountList res = new PtcG2CRes_GetAccountList();
            if (c.Account != null && c.Account.Roles.Count > 0)
            {
                res.m_oVecServer.Add(ZoneId);
            }
            c.Send(res);
        }

        private static void OnEnterWorld(World w, Connection c, Protocol m)
        {
            PlayerState p = OwnRole(c, ((PtcC2GReq_EnterWorld)m).m_dwRoleID);
            if (p == null || p.Deleted)
            {
                c.Send(new PtcG2CRes_EnterWorld { m_btResult = (byte)ENotifyEnterWorldResult.eEnterWorldResult_Failed });
                return;
            }
            if (p.Online != null && p.Online != c)
            {
                p.Online.Close();
            }
            p.Online = c;
            c.Role = p;
            c.InWorld = true;
            Jobs.SocialHandlers.TellOnline(w, p, true);
            p.Day = DateTime.Now.Date;
            PtcG2CRes_EnterWorld res = new PtcG2CRes_EnterWorld
            {
                m_btResult = (byte)ENotifyEnterWorldResult.ENotifyEnterWorldResult_SUCCESS,
                m_qwSyncTime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                m_cTimeZone = (sbyte)TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalHours,
                m_dwRoleID = p.RoleId,
                m_btProfession = p.Profession,
                m_dwLevel = p.Level,
                m_qwExp = p.Exp,
                m_dwHP = p.MaxHP,
                m_dwMaxHP = p.MaxHP,
                m_qwMoney = p.Money,
                m_dwGold = p.Gold,
                m_dwLockGold = p.LockGold,
                m_dwPrayGoldOption = Jobs.ShopHandlers.PrayTotal() > 0 ? 1u : 0u,
                m_dwPkPoint = p.PkPoint,
                m_dwMapID = CityMapId,
                m_fPosX = CitySpawnX,
                m_fPosY = CitySpawnY,
                m_fMoveSpeed = 5f,
                m_dwAttack = p.Attack,
                m_dwDefense = p.Defense,
                m_dwBreak = p.Break,
                m_dwHit = p.Hit,
                m_dwDodge = p.Dodge,
                m_dwCrit = p.Crit,
                m_dwCritsub = p.CritSub,
                m_dwFightPower = p.FightPower,
                m_btNoviceHelp = (byte)(p.EctypeStars.ContainsKey(NoviceEctypeId) ? 0 : 1),
                m_qwSessionKey = p.SessionKey = ((ulong)p.RoleId << 32) | (uint)Environment.TickCount,
                m_dwServerID = ZoneId,
                m_bIsFirstEnter = p.LogoutTime == p.Birthday,
            };
            res.m_strName.replace(Encoding.UTF8.GetBytes(p.Name));
            World.Log("enter world " + p.RoleId + " " + p.Name + " map " + CityMapId);
            c.Send(res);
            SendSight(c, CityMapId);
            JobHandlers.SendBag(c);
            Jobs.GearHandlers.SendDresses(c, p);
            JobHandlers.SendMailList(c);
            Jobs.GrowthHandlers.SendOnEnter(c, p);
            Jobs.MsgFamilyHandlers.SendOnEnter(c, p);
        }

        // The NPCs of the map stand in the shipped npc table (csv/npc.csv: NpcId, ..., NpcMapX, NpcMapY, NpcMapId, ...);
        // the players of the map are the others in world outside a dungeon (as on entering).
        public static void SendSight(Connection c, uint mapId)
        {
            PtcG2CNtf_EnterSight sight = new PtcG2CNtf_EnterSight();
            sight.m_oVecNpcInfo.AddRange(MapNpcs(mapId));
            foreach (Connection o in Jobs.WorldHandlers.Others(c.World, c).FindAll(o => o.Role.RunEctype == 0))
            {
                sight.m_oVecPlayerInfo.Add(Jobs.WorldHandlers.Snapshot(o.Role));
            }
            c.Send(sight);
        }

        public static List<SnapShotNpcData> MapNpcs(uint mapId)
        {
            List<SnapShotNpcData> npcs = new List<SnapShotNpcData>();
            string file = Program.ConfigFile(System.IO.Path.Combine("csv", "npc.csv"));
            string[] lines = file == null ? new string[0] : System.IO.File.ReadAllLines(file);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] f = lines[i].Split(',');
                if (f.Length > 4 && f[4] == mapId.ToString())
                {
                    npcs.Add(new SnapShotNpcData { m_dwID = uint.Parse(f[0]), m_dwSlkID = uint.Parse(f[0]), m_fPosX = float.Parse(f[2]), m_fPosY = float.Parse(f[3]) });
                }
            }
            return npcs;
        }

        private static void OnDailyLogin(World w, Connection c, Protocol m)
        {
            DateTime now = DateTime.Now;
            c.Send(new PtcG2CRes_MyDailyLoginData
            {
                m_dwSTime = (uint)World.Now(),
                m_btIsOpenDaysSignin = 1,
                m_btIsOpenMonthSignin = 1,
                m_dwNewDayOffTime = (uint)new DateTimeOffset(now.Date.AddDays(1)).ToUnixTimeSeconds(),
                m_btAllLoginDay = (byte)(c.Role != null ? c.Role.LoginDays : 1),
            });
        }

        // Once a second: a role in world whose day is past gets the new-day push (week on Monday, month on the 1st).
        private static void DayLoop(World w)
        {
            while (true)
            {
                System.Threading.Thread.Sleep(1000);
                DateTime today = DateTime.Now.Date;
                lock (w.Lock)
                {
                    foreach (Connection c in w.Connections)
                    {
                        PlayerState p = c.Role;
                        if (c.InWorld && p != null && p.Online == c && p.Day < today)
                        {
                            p.Day = today;
                            p.LoginDays++;
                            byte type = (byte)(today.Day == 1 ? 2 : today.DayOfWeek == DayOfWeek.Monday ? 1 : 0);
                            c.Send(new PtcG2CNtf_NewDay { m_btNewType = type, m_dwSTime = (uint)World.Now() });
                        }
                    }
                }
            }
        }
    }
}
