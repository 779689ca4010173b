namespace Game.Logic
{
    // Profession numbers as PlayerRole.Profession holds them (1 sword, 2 lancer, 3 magic, 4 whipper base-stat tables).
    public enum emProfession
    {
        emProfession_Windwalker = 1,
        emProfession_Guard = 2,
        emProfession_Painter = 3,
        emProfession_Wizard = 4,
    }
}
