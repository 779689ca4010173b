// System ids for SystemOpening checks, as integer names over SystemOpening.SystemName.
namespace Game.Logic
{
    public static class SystemID
    {
        public const int Arena = (int)SystemOpening.SystemName.Arena;
        public const int Barter = (int)SystemOpening.SystemName.BlackMarket;
    }
}
