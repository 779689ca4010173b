namespace Game
{
    // Kinds of a corpse demon's bonus effect (CorpseDemonEffect.EffectType); 2 raises the magic gained from kills.
    public enum CorpseDemonCorrect
    {
        CollectCorpse = 2
    }
}
