// Stand-in of the game server: the player's pet hunting attempts and bosses beaten, his imps and their challenges.
using System.Collections.Generic;

namespace GameServer
{
    public partial class PlayerState
    {
        public const byte PetHuntFull = 5;
        public byte PetHuntLeft = PetHuntFull, PetHuntBuys;
        public HashSet<int> PetHuntBeaten = new HashSet<int>();
        public class Imp { public byte Level = 1; public uint Exp, OnlyId; }
        public Dictionary<byte, Imp> Imps = new Dictionary<byte, Imp>();
        public HashSet<uint> ImpPassed = new HashSet<uint>();
        public const ushort ImpChallengeFull = 5;
        public ushort ImpChallengeUsed, ImpChallengeBuys, ImpChallengeChanges;
        public byte ImpFighting, ImpLevelling;
        public uint ImpRun;
    }
}
