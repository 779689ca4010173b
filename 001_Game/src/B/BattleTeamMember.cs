using Game;
// One fighter of a watched guild battle's top list: rank and name.
namespace B
{
    public class BattleTeamMember : IDynamicData
    {
        public int Rank;
        public string Name;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Rank);
            packet.Write(Name);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out Rank);
            packet.Read(out Name);
        }
    }
}
