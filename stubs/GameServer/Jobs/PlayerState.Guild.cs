// Stand-in of the game server: the player's guild membership, medals, donations and guild skills.
using System.Collections.Generic;
using client.protocol;

namespace GameServer
{
    public partial class PlayerState
    {
        public ServerGuild Guild;
        public byte GuildPost;
        public uint GuildContribution;
        public uint GuildMedal;
        public uint LeaveGuildTime;
        public uint GagUntil;
        public byte CostMoneyNum, CostGoldNum;
        public bool WelfareTaken;
        public bool BonfireSigned;
        public List<uint> GuildApplies = new List<uint>();
        public Dictionary<ushort, GuildSkill> GuildSkills = new Dictionary<ushort, GuildSkill>();   // by skill id, with its level and end time
        public Dictionary<uint, uint> GuildShopBought = new Dictionary<uint, uint>();
        public bool InGuildBoss, GuildBossAttended;
        public uint BattleScore;
        public byte BattleFights;
        public bool InBattleFight;
        public bool BattleFightCounted;   // the current fight's result is counted (a re-sent result is not)
        public long BattleWaitSince;      // asked for a fight and waits for a rival guild's member (0: not waiting)
        public OnlineDuel BattleDuel;     // the fight against a rival guild's member

        public PlayerGuildInfo ToPlayerGuildInfo()
        {
            PlayerGuildInfo info = new PlayerGuildInfo
            {
                m_dwGuildID = Guild == null ? 0 : Guild.Id, m_dwLeaveGuildTime = LeaveGuildTime, m_dwMedal = GuildMedal,
                m_btCostMoneyNum = CostMoneyNum, m_btCostGoldNum = CostGoldNum, m_btPost = GuildPost, m_dwContribution = GuildContribution,
            };
            info.m_oVecGuildApply.AddRange(GuildApplies);
            return info;
        }
    }

    // A guild of the stand-in's world: members (first the chairman), pending applies, buildings, records.
    public class ServerGuild
    {
        public uint Id;
        public string Name;
        public uint ChairmanId;
        public byte Level = 1;
        public uint Fund;
        public string Notice = "", NewNotice = "";
        public byte FireLevel = 1;
        public uint FireExp;
        public ushort FireNum;
        public bool BossCalled;
        public uint BossId, BossHP, BossCallTime;
        public Dictionary<uint, uint> BossDamage = new Dictionary<uint, uint>();
        public uint BattleScore;
        public List<PlayerState> Members = new List<PlayerState>();
        public List<PlayerState> Applies = new List<PlayerState>();
        public List<GuildRecord> Records = new List<GuildRecord>();
        public byte[] Builds = { 1, 1 };
    }
}
