namespace Game
{
    // Voice triggers (DataVoice.Trigger) that PlayerRole plays; 9 and up are played by EffectManager by number.
    public enum RoleVoice
    {
        NormalVoice = 1,
        EnterEctype = 2,
        DevilVoice = 3,
    }
}
