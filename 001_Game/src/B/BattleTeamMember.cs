// One fighter of a watched guild battle's top list: rank and name.
namespace B
{
    public class BattleTeamMember
    {
        public int Rank;
        public string Name;
    }
}
