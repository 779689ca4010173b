// Stand-in of the game server: the social state of a player (mood, personal tags and declaration, friend requests,
// team applications, arena, echochrome and plunder counters).
using System.Collections.Generic;
using client.protocol;

namespace GameServer
{
    public partial class PlayerState
    {
        public byte Mood;
        public byte Tag1, Tag2, Tag3;
        public string Decl = string.Empty;
        public ushort ArenaRank;
        public uint ArenaScore;
        public ushort ArenaCountLeft = 5;
        public ushort ArenaBuyLeft = 3;
        public long ArenaLastFight;
        // The fight entered and not yet ended: the rival's role id (0: an NPC), and its outcome decided at entry.
        public uint ArenaRival;
        public bool ArenaInFight, ArenaWin;
        public readonly List<FightRecord> ArenaRecords = new List<FightRecord>();
        // The role ids that asked to befriend this player and wait for an answer.
        public readonly List<uint> FriendRequests = new List<uint>();
        // The team applications this player (as a leader) has not answered yet.
        public readonly List<uint> TeamApplies = new List<uint>();
        // The online arena: waiting for a rival since this time (0: not waiting), and the duel being fought.
        public long OnlineWaitSince;
        public OnlineDuel Duel;
        public uint OnlineWins, OnlineLosses;
        public uint PkPoint;
        public byte OnlineMatchLeft = 5;
        public byte OnlineBuyLeft = 3;
        public bool InOnlineMatch;
        public uint EchoChromeId = 1;
        public uint EchoChromeLeft = 3;
        public uint PlunderActionPoint = 10;
    }

    // A live online arena duel of two roles: player 1 and 2, their positions and HP, and when the fight ends.
    public class OnlineDuel
    {
        public PlayerState[] Fighters = new PlayerState[2];
        public float[] PosX = new float[2], PosY = new float[2];
        public uint[] HP = new uint[2];
        public long EndTime;
        public bool Over;

        public int Side(PlayerState p)
        {
            return Fighters[0] == p ? 0 : 1;
        }
    }
}
