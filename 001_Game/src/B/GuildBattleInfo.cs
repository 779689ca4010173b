using System.Collections.Generic;

// A watched guild battle: both guilds by id and name, their jade left and their ten best fighters.
namespace B
{
    public class GuildBattleInfo
    {
        public uint LeftGuildId;
        public uint RightGuildId;
        public string LeftGuildName;
        public string RightGuildName;
        public int LeftJade;
        public int RightJade;
        public List<BattleTeamMember> LeftFightTop10s = new List<BattleTeamMember>();
        public List<BattleTeamMember> RightFightTop10s = new List<BattleTeamMember>();
    }
}
