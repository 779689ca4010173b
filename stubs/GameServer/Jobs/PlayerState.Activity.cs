// Stand-in of the game server: the player's festival points, exchanged boxes and the relic hunt's clears.
using System.Collections.Generic;

namespace GameServer
{
    public partial class PlayerState
    {
        public uint FestivalScore;
        // Clears of each festival gate already turned into points.
        public Dictionary<int, ushort> FestivalCounted = new Dictionary<int, ushort>();
        public Dictionary<uint, uint> FestivalBoxes = new Dictionary<uint, uint>();
    }
}
