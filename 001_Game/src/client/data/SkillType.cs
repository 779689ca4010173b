namespace client.data
{
    // Skill kinds as the skill table stores them; the values agree with Game.Skill.SkillType.
    public enum SkillType
    {
        AnAttack = 0,
        Remote = 1,
        CallEnemy = 2
    }
}
