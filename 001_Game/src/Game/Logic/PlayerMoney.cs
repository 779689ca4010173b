/*
 * Four holder classes each wrap a single public number: a ulong for money and uints for the rest.
 */
using Game.UI;
using Game.Logic.Misc;

namespace Game.Logic
{
    class PlayerMoneyInfo
    {
        public ulong Money;
    }

    class PlayerGoldInfo
    {
        public uint Gold;
    }

    class PlayerLockedGoldInfo
    {
        public uint LockedGold;
    }

    class PlayerPKValueInfo
    {
        public uint PKValue;
    }
}
