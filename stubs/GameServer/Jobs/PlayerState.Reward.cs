// Stand-in of the game server: the player's reward state beside the sign-in and online fields of PlayerState.Shop
// (gift codes taken, invite-count rewards taken, charges credited, the award window's awards taken, phone credit drawn).
using System;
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
        public readonly HashSet<int> ActivityRewardsGot = new HashSet<int>();
        // New-server and level-up awards taken, as type << 16 | table id.
        public readonly HashSet<int> ServerAwardsGot = new HashSet<int>();
        public readonly HashSet<int> GrowPlanTaken = new HashSet<int>();
        public DateTime PhoneDrawDay;
        public int PhoneDays;
        public uint PhoneChargeOwed;
        // The numbers given for phone credit, each as number:credit.
        public readonly List<string> PhoneCredits = new List<string>();
    }
}
