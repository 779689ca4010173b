// Stand-in of the game server: the role's state of the Game.Msg family's jobs (ship expedition, magic box, board game, platform VIP).
using System.Collections.Generic;
using Game.Msg;

namespace GameServer
{
    public partial class PlayerState
    {
        // Made on the first ask for it; ships, depositary and recruits.
        public ExpeditionData Expedition;
        // Free recruits left today by quality.
        public Dictionary<byte, byte> RecruitFree = new Dictionary<byte, byte> { { 3, 2 }, { 4, 1 }, { 5, 0 } };
        public ulong NextMonsterGuid = 1;
        // Board game: rolls left, squares walked, boss square entries, buy a roll when none is left.
        public byte RichPoint = 3;
        public byte RichStep;
        public byte RichEnterTimes;
        public bool RichAutoBuy;
        // Platform VIP card: its expiry (0: never paid, so no membership) and the period gifts taken (a bit per period).
        public uint PtVipExpire;
        public uint PtVipAwards;
    }
}
