// Stand-in of the game server: world requests (systems opened by level, moving and sight, skills, damage, death and
// revive, devil form, story end, novice guide) of the player in world.
using System;
using System.Collections.Generic;
using System.Text;
using client.protocol;

namespace GameServer.Jobs
{
    public static class WorldHandlers
    {
        public static void Register(World w)
        {
            // After the login area's enter-world reply: the systems opened for the level; the others see the player come.
            Handler enter = w.Handlers[1010];
            w.Handlers[1010] = (w2, c, m) =>
            {
                enter(w2, c, m);
                if (c.InWorld && c.Role != null)
                {
                    OnEntered(w2, c, c.Role);
                }
            };
            w.Handlers[2131] = JobHandlers.InWorld(OnPlayerPos);
            w.Handlers[2054] = JobHandlers.InWorld(OnUseSkill);
            w.Handlers[2056] = JobHandlers.InWorld(OnSkillDamage);
            w.Handlers[1035] = JobHandlers.InWorld(OnRelive);
            w.Handlers[1045] = JobHandlers.InWorld((c, p, m) => { if (!p.Dead) { p.HP = p.MaxHP; JobHandlers.SendAttr(c, ERoleAttribute.ERA_HP, p.HP); c.Send(new PtcG2CRes_RestoreHP()); } });
            w.Handlers[2082] = JobHandlers.InWorld(OnDevilChange);
            w.Handlers[2080] = JobHandlers.InWorld(OnDevilActive);
            w.Handlers[2081] = JobHandlers.InWorld(OnDevilBoost);
            w.Handlers[1040] = JobHandlers.InWorld((c, p, m) => { p.StoryEnds++; c.Send(new PtcG2CRes_StoryEnd()); });
            w.Handlers[6071] = JobHandlers.InWorld((c, p, m) => p.FinishedNovice.Add(((PtcC2GReq_FinishNovice)m).m_wNoviceID));
        }

        private static void OnEntered(World w, Connection c, PlayerState p)
        {
            p.HP = p.MaxHP;
            p.Dead = false;
            p.PosX = LoginHandlers.CitySpawnX;
            p.PosY = LoginHandlers.CitySpawnY;
            c.Send(new PtcG2CNtf_SystemOpeningTeag { m_dwTeag = p.OpenSystems });
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_VIP, p.VipLevel);
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_DEVIL_UNLOCK, p.DevilUnlocked ? 1 : 0);
            PtcG2CRes_PlayerDevilInfo devils = new PtcG2CRes_PlayerDevilInfo { m_wChallengeNum = p.ImpChallengeUsed, m_wBuyNum = p.ImpChallengeBuys,
                m_btFightingImpID = p.ImpFighting, m_btChangeNum = (byte)p.ImpChallengeChanges, m_wMaxChallengeNum = PlayerState.ImpChallengeFull };
            devils.m_oVecDevilInfo.AddRange(p.Devils.Values);
            foreach (KeyValuePair<byte, PlayerState.Imp> imp in p.Imps)
            {
                devils.m_oVecImpList.Add(new ImpInfo { m_btID = imp.Key, m_btLevel = imp.Value.Level, m_dwOnlyID = imp.Value.OnlyId, m_dwExp = imp.Value.Exp });
            }
            c.Send(devils);
            // The others in sight came with the city's sight (LoginHandlers.SendSight); they see the player come.
            PtcG2CNtf_EnterSight me = new PtcG2CNtf_EnterSight();
            me.m_oVecPlayerInfo.Add(Snapshot(p));
            foreach (Connection o in Others(w, c))
            {
                o.Send(me);
            }
        }

        // A player leaving the world goes out of the sight of the others.
        public static void LeaveSight(Connection c)
        {
            PtcG2CNtf_LeaveSight leave = new PtcG2CNtf_LeaveSight();
            leave.m_oVecID.Add(c.Role.RoleId);
            Broadcast(c, leave);
        }

        public static SnapShotPlayerData Snapshot(PlayerState p)
        {
            SnapShotPlayerData s = new SnapShotPlayerData { m_dwID = p.RoleId, m_fPosX = p.PosX, m_fPosY = p.PosY, m_btProf = p.Profession, m_bIsDevil = p.IsDevil, m_dwHP = p.HP, m_dwHPMax = p.MaxHP };
            s.m_strName.replace(Encoding.UTF8.GetBytes(p.Name));
            return s;
        }

        // The other players in the world (the stand-in has one city).
        public static List<Connection> Others(World w, Connection c)
        {
            return w.Connections.FindAll(o => o != c && o.InWorld && o.Role != null && o.Role.Online == o);
        }

        private static void Broadcast(Connection c, Protocol msg)
        {
            foreach (Connection o in Others(c.World, c))
            {
                o.Send(msg);
            }
        }

        private static void OnPlayerPos(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_PlayerPos req = (PtcC2GReq_PlayerPos)m;
            p.PosX = req.m_fposX;
            p.PosY = req.m_fposY;
            Broadcast(c, new PtcG2CRes_PlayerPos { m_fposX = p.PosX, m_fposY = p.PosY, m_dwPlayerID = p.RoleId });
        }

        private static void OnUseSkill(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_UseSkill req = (PtcC2GReq_UseSkill)m;
            if (p.Dead)
            {
                return;
            }
            PtcG2CRes_UseSkill res = new PtcG2CRes_UseSkill { m_dwID = p.RoleId, m_wSkillID = req.m_wskillID, m_btlevel = (byte)SkillLevel(p, req.m_wskillID), m_btskillIDir = req.m_btskillIDir };
            c.Send(res);
            Broadcast(c, res);
        }

        // Damage on other players in the world: attack against defence, at least 1; a target at 0 HP dies.
        private static void OnSkillDamage(Connection c, PlayerState p, Protocol m)
        {
            PtcC2GReq_SkillDamage req = (PtcC2GReq_SkillDamage)m;
            if (p.Dead)
            {
                return;
            }
            PtcG2CRes_SkillDamage res = new PtcG2CRes_SkillDamage();
            List<PlayerState> killed = new List<PlayerState>();
            List<uint> monstersKilled = new List<uint>();
            uint attack = p.Attack * (uint)Math.Max(1, SkillPower(req.m_wskillID, SkillLevel(p, req.m_wskillID))) / 100;
            foreach (uint id in req.m_oVectargetID)
            {
                if (p.RunMonsters.ContainsKey(id))
                {
                    if (DungeonHandlers.HitMonster(p, id, attack, res))
                    {
                        monstersKilled.Add(id);
                    }
                    continue;
                }
                PlayerState t = c.World.FindRole(id);
                if (t == null || t.Online == null || t.Dead || t == p)
                {
                    continue;
                }
                uint hurt = Math.Min(t.HP, Math.Max(1u, p.Attack > t.Defense ? p.Attack - t.Defense : 1u));
                t.HP -= hurt;
                res.m_oVecDamage.Add(new ClientDamage { m_dwAttackID = p.RoleId, m_dwtargetID = t.RoleId, m_nTargetHurt = (int)hurt });
                if (t.HP == 0)
                {
                    t.Dead = true;
                    killed.Add(t);
                }
            }
            c.Send(res);
            Broadcast(c, res);
            foreach (PlayerState t in killed)
            {
                PtcG2CRes_Dead dead = new PtcG2CRes_Dead { m_dwID = t.RoleId };
                c.Send(dead);
                Broadcast(c, dead);
            }
            foreach (uint id in monstersKilled)
            {
                c.Send(new PtcG2CRes_Dead { m_dwID = id });
            }
            if (monstersKilled.Count > 0 && p.RunMonsters.Count == 0)
            {
                c.Send(new PtcG2CNtf_RoomEnd { m_btResult = 0 });
            }
        }

        // The level of the skill group whose skills (csv/skill/learnskill.csv, Skill "id_level") hold the skill, 1 when none.
        private static int SkillLevel(PlayerState p, int skillId)
        {
            Dictionary<string, string> row = DungeonHandlers.Table(System.IO.Path.Combine("skill", "learnskill.csv")).Find(r => DungeonHandlers.Int(r, "Profession") == p.Profession
                && r["Skill"].StartsWith(skillId + "_"));
            byte level;
            return row != null && p.SkillGroups.TryGetValue((byte)DungeonHandlers.Int(row, "SkillGroupID"), out level) && level > 0 ? level : 1;
        }

        // The power (percent of the attack) of the skill at that level, or at level 1 when the table has no row for it.
        private static int SkillPower(int skillId, int level)
        {
            List<Dictionary<string, string>> skills = DungeonHandlers.Table(System.IO.Path.Combine("skill", "skill.csv")).FindAll(r => DungeonHandlers.Int(r, "SkillID") == skillId);
            Dictionary<string, string> row = skills.Find(r => DungeonHandlers.Int(r, "Level") == level) ?? skills.Find(r => DungeonHandlers.Int(r, "Level") == 1);
            return row == null ? 100 : DungeonHandlers.Int(row, "Power");
        }

        // Revive at full HP, only when dead.
        private static void OnRelive(Connection c, PlayerState p, Protocol m)
        {
            if (!p.Dead)
            {
                return;
            }
            p.Dead = false;
            p.HP = p.MaxHP;
            PtcG2CRes_Relive res = new PtcG2CRes_Relive { m_dwID = p.RoleId, m_dwHP = p.HP, m_bIsMagicFull = ((PtcC2GReq_Relive)m).m_bIsMagicFull };
            c.Send(res);
            Broadcast(c, res);
        }

        // The devil form needs the devil system opened by level.
        private static void OnDevilChange(Connection c, PlayerState p, Protocol m)
        {
            bool devil = ((PtcC2GReq_DevilChange)m).m_bIsDevil;
            if (p.Dead || (devil && !p.DevilUnlocked))
            {
                return;
            }
            p.IsDevil = devil;
            PtcG2CRes_DevilChange res = new PtcG2CRes_DevilChange { m_dwplayerID = p.RoleId, m_bIsDevil = devil };
            c.Send(res);
            Broadcast(c, res);
        }

        // Activating a devil force needs the devil system opened by level; each force is activated once.
        private static void OnDevilActive(Connection c, PlayerState p, Protocol m)
        {
            byte force = ((PtcC2GReq_DevilActive)m).m_btForce;
            EMsgResult r = !p.DevilUnlocked ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL
                : force == 0 || p.Devils.ContainsKey(force) ? EMsgResult.WM_DEVIL_ACTIVE_FAIL : EMsgResult.WM_DEVIL_ACTIVE_SUCCESS;
            if (r == EMsgResult.WM_DEVIL_ACTIVE_SUCCESS)
            {
                p.Devils[force] = new DevilData { m_btForceID = force, m_btRank = 1 };
                c.Send(new PtcG2CRes_DevilInfo { m_oDevil = p.Devils[force] });
            }
            c.Send(new PtcG2CRes_DevilResult { m_wresult = (ushort)r });
        }

        // A boost pays the devilgrowth.csv row of the force's rank and star (its level, money and items) and moves to
        // the next row: the rank's next star, else the next rank's first; past the last row the force is at its top.
        private static void OnDevilBoost(Connection c, PlayerState p, Protocol m)
        {
            DevilData d;
            p.Devils.TryGetValue(((PtcC2GReq_DevilBoost)m).m_btForce, out d);
            List<Dictionary<string, string>> rows = DungeonHandlers.Table(System.IO.Path.Combine("devil", "devilgrowth.csv"))
                .FindAll(x => d != null && DungeonHandlers.Int(x, "ForceID") == d.m_btForceID);
            Func<int, int, Dictionary<string, string>> at = (rank, star) => rows.Find(x => DungeonHandlers.Int(x, "Rank") == rank && DungeonHandlers.Int(x, "Star") == star);
            Dictionary<string, string> row = d == null ? null : at(d.m_btRank, d.m_btStar);
            Dictionary<string, string> next = d == null ? null : at(d.m_btRank, d.m_btStar + 1) ?? at(d.m_btRank + 1, 0);
            int itemId = DungeonHandlers.Int(row, "CostItemID"), itemNum = DungeonHandlers.Int(row, "CostItemNum");
            EMsgResult r = d == null ? EMsgResult.WM_DEVIL_ACTIVE_FAIL
                : row == null || next == null ? EMsgResult.WM_DEVIL_BOOST_MAX
                : p.Level < DungeonHandlers.Int(row, "NeedLv") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL
                : p.Money < (ulong)DungeonHandlers.Int(row, "CostMoney") ? EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY
                : p.CountItem((uint)itemId) < itemNum ? EMsgResult.WM_MSG_RESULT_NO_ITEM : EMsgResult.WM_DEVIL_BOOST_SUCCESS;
            if (r == EMsgResult.WM_DEVIL_BOOST_SUCCESS)
            {
                p.Money -= (ulong)DungeonHandlers.Int(row, "CostMoney");
                JobHandlers.SendItems(c, p.TakeItem((uint)itemId, (uint)itemNum));
                JobHandlers.SendMoney(c, p);
                d.m_btRank = (byte)DungeonHandlers.Int(next, "Rank");
                d.m_btStar = (byte)DungeonHandlers.Int(next, "Star");
                c.Send(new PtcG2CRes_DevilInfo { m_oDevil = d });
            }
            c.Send(new PtcG2CRes_DevilResult { m_wresult = (ushort)r });
        }
    }
}
