// Stand-in of the game server: the role's level grows from its experience by the client's level table
// (growthup/level.csv, the experience that fills each level), its base attributes by its profession's table
// (growthup/sword.csv, lancer.csv, magic.csv, whipper.csv), and the client is told as its handlers read it.
using System.Collections.Generic;
using System.IO;
using client.protocol;

namespace GameServer.Jobs
{
    public static class Levels
    {
        // The base attribute table of each profession (1..4), as the client names them.
        private static readonly string[] ProfessionTables = { null, "sword", "lancer", "magic", "whipper" };

        // Adds experience: each level whose figure it fills is taken and the rest carried over (the last row of the
        // table is the top level). The client gets the new attributes, level and opened systems, then the experience.
        public static void AddExp(Connection c, PlayerState p, ulong exp)
        {
            List<Dictionary<string, string>> levels = DungeonHandlers.Table(Path.Combine("growthup", "level.csv"));
            ushort old = p.Level;
            uint opened = p.OpenSystems;
            p.Exp += exp;
            Dictionary<string, string> row;
            while ((row = levels.Find(r => DungeonHandlers.Int(r, "Level") == p.Level)) != null && DungeonHandlers.Int(row, "Exp") > 0
                && p.Exp >= (ulong)DungeonHandlers.Int(row, "Exp") && levels.Exists(r => DungeonHandlers.Int(r, "Level") == p.Level + 1))
            {
                p.Exp -= (ulong)DungeonHandlers.Int(row, "Exp");
                p.Level++;
            }
            if (p.Level != old)
            {
                LevelUp(c, p, opened);
            }
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_EXP, (long)p.Exp);
        }

        private static void LevelUp(Connection c, PlayerState p, uint opened)
        {
            string table = p.Profession < ProfessionTables.Length ? ProfessionTables[p.Profession] : null;
            Dictionary<string, string> attr = table == null ? null
                : DungeonHandlers.Table(Path.Combine("growthup", table + ".csv")).Find(r => DungeonHandlers.Int(r, "Level") == p.Level);
            if (attr != null)
            {
                p.MaxHP = (uint)DungeonHandlers.Int(attr, "MaxHP");
                p.Attack = (uint)DungeonHandlers.Int(attr, "Attack");
                p.Defense = (uint)DungeonHandlers.Int(attr, "Defense");
                p.Break = (uint)DungeonHandlers.Int(attr, "Destroy");
                p.Hit = (uint)DungeonHandlers.Int(attr, "Hit");
                p.Dodge = (uint)DungeonHandlers.Int(attr, "Dodge");
            }
            p.HP = p.MaxHP;
            c.Send(new PtcG2CRes_AttrChange
            {
                m_dwMaxHP = p.MaxHP, m_dwBreak = p.Break, m_dwHitOdds = p.Hit, m_dwAttack = p.Attack, m_dwDef = p.Defense,
                m_dwDodge = p.Dodge, m_dwCrit = p.Crit, m_dwCritSub = p.CritSub, m_dwFightPower = p.FightPower,
            });
            JobHandlers.SendAttr(c, ERoleAttribute.ERA_LEVEL, p.Level);
            GrowthHandlers.SendPowerAward(c, p);
            // The devil form first: the HUD's refresh on the systems' opening shows the devil button by it.
            if (p.DevilUnlocked && (opened & (1u << (8 - 1))) == 0)
            {
                JobHandlers.SendAttr(c, ERoleAttribute.ERA_DEVIL_UNLOCK, 1);
            }
            for (int i = 1; i < PlayerState.SystemOpenLevel.Length; i++)
            {
                if ((p.OpenSystems & ~opened & (1u << (i - 1))) != 0)
                {
                    c.Send(new PtcG2CNtf_OpenSystem { m_btSysID = (byte)i });
                }
            }
            c.Send(HuntHandlers.Pages(p));
            World.Log(p.Name + " reaches level " + p.Level);
        }
    }
}
