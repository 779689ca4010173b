using System.Collections.Generic;
using App.Tiles;
using Flags;

// A ship (member) of the ship exploration: its template, level, experience, skills and bonuses.
namespace Game.UI
{
    public class ExplorationMemberData
    {
        public uint id;
        public uint templateID;
        public uint level;
        public int expValue;
        public uint pos_id;
        public uint shipex_id;
        public List<ExplorationEntry> skillList = new List<ExplorationEntry>();
        public List<ExplorationEntry> total_bonus = new List<ExplorationEntry>();
        public int Intelligence;
        public int Constitution;
        public int Strength;

        public int exp { get { return expValue; } set { expValue = value; } }
    }
}
