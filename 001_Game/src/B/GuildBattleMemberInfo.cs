using Game;
// One member of the own guild-battle team: profession (an index into PetConfig.CareerNames) and score.
namespace B
{
    public class GuildBattleMemberInfo : IDynamicData
    {
        public int Profession;
        public int Score;

        public void Serialize(DynamicPacket packet)
        {
            packet.Write(Profession);
            packet.Write(Score);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read(out Profession);
            packet.Read(out Score);
        }
    }
}
