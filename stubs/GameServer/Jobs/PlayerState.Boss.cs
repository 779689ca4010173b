// Stand-in of the game server: the player's world boss calls, clears and the fight he is in.
using System.Collections.Generic;

namespace GameServer
{
    public partial class PlayerState
    {
        public Dictionary<uint, byte> WorldBossCalls = new Dictionary<uint, byte>();
        public Dictionary<uint, byte> WorldBossClears = new Dictionary<uint, byte>();
        public uint InWorldBoss;
        public long WorldBossStrike;
    }
}
