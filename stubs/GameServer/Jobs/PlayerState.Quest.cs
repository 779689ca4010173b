// Stand-in of the game server: the player's main story quest (its id and state).
using client.protocol;

namespace GameServer
{
    public partial class PlayerState
    {
        public ushort MainTaskId = 1;
        public ECurTaskStatus MainTaskStatus = ECurTaskStatus.TASKMSGSTATUS_CANACCEPT;
        public readonly System.Collections.Generic.List<ushort> FinishedTasks = new System.Collections.Generic.List<ushort>();
    }
}
