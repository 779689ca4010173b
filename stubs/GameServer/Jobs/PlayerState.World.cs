// Stand-in of the game server: the player's world state (position, HP, opened systems, devil form, story, novice guide).
using System.Collections.Generic;
using client.protocol;

namespace GameServer
{
    public partial class PlayerState
    {
        // Level at which each system (client SystemOpening.SystemName 1..18) opens; index 0 unused.
        public static readonly ushort[] SystemOpenLevel = { 0, 10, 1, 1, 1, 1, 1, 15, 20, 12, 1, 25, 18, 1, 5, 1, 1, 30, 35 };

        public float PosX, PosY;
        public uint HP;
        public bool Dead;
        public bool IsDevil;
        public readonly HashSet<ushort> FinishedNovice = new HashSet<ushort>();
        public uint StoryEnds;
        public readonly Dictionary<byte, DevilData> Devils = new Dictionary<byte, DevilData>();
        // The monsters alive in the room of the dungeon run, by their id in sight.
        public readonly Dictionary<uint, Foe> RunMonsters = new Dictionary<uint, Foe>();

        public class Foe
        {
            public uint HP, Attack, Defense;
        }

        public uint OpenSystems
        {
            get
            {
                uint mask = 0;
                for (int i = 1; i < SystemOpenLevel.Length; i++)
                {
                    if (Level >= SystemOpenLevel[i])
                    {
                        mask |= 1u << (i - 1);
                    }
                }
                return mask;
            }
        }

        public bool DevilUnlocked { get { return Level >= SystemOpenLevel[8]; } }
    }
}
