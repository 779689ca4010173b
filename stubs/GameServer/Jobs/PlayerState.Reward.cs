// Stand-in of the game server: the player's reward state beside the sign-in and online fields of PlayerState.Shop
// (gift codes taken, invite-count rewards taken, charges credited).
using System.Collections.Generic;

namespace GameServer
{
    public partial class PlayerState
    {
        public readonly HashSet<string> UsedCards = new HashSet<string>();
        public readonly HashSet<uint> InviteRewardsGot = new HashSet<uint>();
        // Diamond rows (by index) whose charge was credited; the stand-in credits none, so it stays empty.
        public readonly HashSet<int> ChargedIndexes = new HashSet<int>();
        public bool DailyShared;
    }
}
