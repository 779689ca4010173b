namespace Game
{
    // One level of a skill, as the skill table (DataSkill) defines it.
    public class Skill
    {
        public enum SkillType
        {
            ST_Melee = 0,
            ST_FlyingWeapon = 1,
            ST_Bomb = 2,
            ST_BeAttacked = 3
        }

        public DataSkill Data { get; private set; }

        public Skill(DataSkill data)
        {
            Data = data;
        }
    }

    // A passive skill: its skill-table row (read through Skill) and its attribute bonuses (DataPassiveskill).
    public class PassiveSkill : Skill
    {
        public new DataPassiveskill Data { get; private set; }

        public PassiveSkill(DataSkill skillData, DataPassiveskill data) : base(skillData)
        {
            Data = data;
        }
    }
}
