/*
 * Holds a pet's attack, defense, max HP and destroy values and turns them into one fight-power
 * score through the shared FightPowerCalculator.
 */
namespace Game.Logic
{
    class NewPetAttribute
    {
        public int Attack;
        public int Defense;
        public int MaxHP;
        public int Destroy;

        public NewPetAttribute()
        {
            ;
        }

        public NewPetAttribute(int attack, int defense, int maxhp, int destroy)
        {
            Attack = attack;
            Defense = defense;
            MaxHP = maxhp;
            Destroy = destroy;
        }

        public int GetFightPower()
        {
            // The calculator is a single shared instance, so it is reset first and all four values
            // are added before GetFightPower reads the result.
            FightPowerCalculator.Instance.Reset();
            FightPowerCalculator.Instance.AddAttack(Attack);
            FightPowerCalculator.Instance.AddDefence(Defense);
            FightPowerCalculator.Instance.AddMaxHp(MaxHP);
            FightPowerCalculator.Instance.AddBreak(Destroy);
            return FightPowerCalculator.Instance.GetFightPower();
        }
    }
}
