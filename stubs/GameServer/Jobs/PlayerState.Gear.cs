// Stand-in of the game server: the player's holy equipment, pending recasts, owned costumes and titles.
using System.Collections.Generic;
using client.protocol;

namespace GameServer
{
    public partial class PlayerState
    {
        public CItemData[] HolyEquips = new CItemData[4];
        // Recast results waiting for the player's confirmation, by holy equipment guid.
        public readonly Dictionary<ulong, List<uint>> PendingRecasts = new Dictionary<ulong, List<uint>>();
        public ushort DressId;
        // Time-limited costumes: dress id -> end time (unix seconds); every role starts with costume 5005 for a week.
        public readonly Dictionary<ushort, uint> Dresses = new Dictionary<ushort, uint> { { 5005, (uint)World.Now() + 7 * 24 * 3600 } };
        // Owned titles: title id -> end time (0 = never ends); every role starts with title 1.
        public readonly Dictionary<byte, uint> Titles = new Dictionary<byte, uint> { { 1, 0 } };
        public byte CurTitle;
    }
}
