// Stand-in of the game server: the role's session key (for resuming a lost connection) and its login days.
using System;

namespace GameServer
{
    public partial class PlayerState
    {
        public ulong SessionKey;
        public DateTime Day;
        public uint LoginDays = 1;
    }
}
