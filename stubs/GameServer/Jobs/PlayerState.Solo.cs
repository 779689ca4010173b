// Stand-in of the game server: the player's endless tower and time-space cleft progress.
using System.Collections.Generic;

namespace GameServer
{
    public partial class PlayerState
    {
        public uint TowerDayTimes, TowerDayMax, TowerWeekMax, TowerDayPoints, TowerWeekPoints, TowerCurrent, TowerRunMax, TowerDayBuy, TowerHistoryBuy, TowerRunScore;
        public int TowerRun;
        public uint CleftFinished;
        public List<List<client.protocol.ClientItemBrief>> CleftAwards = new List<List<client.protocol.ClientItemBrief>>();
        public HashSet<int> CleftAchievesGot = new HashSet<int>();
    }
}
