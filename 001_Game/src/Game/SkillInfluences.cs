namespace Game
{
    // Kinds of a corpse demon's bonus effect read as skill influences (CorpseDemonEffect.EffectType); 2, 3, 5 and 6 are other kinds.
    public enum SkillInfluences
    {
        AddMagicBySecond = 4,
    }
}
