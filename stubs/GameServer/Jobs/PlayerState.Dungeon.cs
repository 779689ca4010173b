// Stand-in of the game server: the player's dungeon (ectype) progress and the run in progress.
using System.Collections.Generic;

namespace GameServer
{
    public partial class PlayerState
    {
        public Dictionary<int, byte> EctypeStars = new Dictionary<int, byte>();
        public Dictionary<int, ushort> EctypeDayTimes = new Dictionary<int, ushort>();
        public HashSet<int> ChapterAwardsGot = new HashSet<int>();
        public uint ActionPoint = 100;
        public int RunEctype;
        public bool RunSingle;
        public int RunRoom = -1;
        public long RunStart;
        public List<int> RunRooms = new List<int>();
        public List<client.protocol.AwardCardInfo> RunCards = new List<client.protocol.AwardCardInfo>();
        public int RunCardsLeft;
    }
}
