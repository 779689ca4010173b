// One fight of the guild league bracket: attacking and defending guild, and the outcome (an App.Tiles.MatchSide number).
namespace B
{
    public class BattleRecord
    {
        public string atkGuildName;
        public string defGuildName;
        public uint winSysGuildId;
    }
}
