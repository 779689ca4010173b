// Stand-in of the game server: the social state of a player (mood, personal tags and declaration, arena, echochrome and plunder counters).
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
        public uint OnlineWins, OnlineLosses;
        public uint PkPoint;
        public byte OnlineMatchLeft = 5;
        public byte OnlineBuyLeft = 3;
        public bool InOnlineMatch;
        public uint EchoChromeId = 1;
        public uint EchoChromeLeft = 3;
        public uint PlunderActionPoint = 10;
    }
}
