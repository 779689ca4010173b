// A skill a monster or boss has cast, with the time of its last cast (for the skill's cooldown).
namespace Game
{
    public class MonsterSkillInfo
    {
        public int skillId;
        public float lastCastTime;
    }
}
