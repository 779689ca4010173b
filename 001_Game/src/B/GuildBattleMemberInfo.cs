// One member of the own guild-battle team: profession (an index into PetConfig.CareerNames) and score.
namespace B
{
    public class GuildBattleMemberInfo
    {
        public int Profession;
        public int Score;
    }
}
