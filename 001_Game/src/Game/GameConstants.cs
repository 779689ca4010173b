// Constant sets the callers in Game use as plain integers (character type bits, AddCharacter codes).
namespace Game
{
    // Character type bits: (Type & ObjectType.X) > 0. The literals callers pass to AddCharacter
    // (32 player monster, 64 player mirror, 128 npc player) fix the upper bits.
    public static class ObjectType
    {
        public const int Role = 1;
        public const int Player = 2;
        public const int Monster = 4;
        public const int Npc = 8;
        public const int Pet = 16;
        public const int PlayerAlien = 32;
        public const int PlayerMirror = 64;
        public const int NpcPlayer = 128;
        public const int CorpseDemon = 256;
    }

    public static class EntityType
    {
        public const int EntityType_PlayerMirror = ObjectType.PlayerMirror;
    }

    public static class BaseDefine
    {
        public const uint InvalidID = 0;
    }

    public static class MyClientRuleDefines
    {
        public static class BlackMarket
        {
            public enum eMainType
            {
                Equip = 0,
                PKPoint = 1,
                Pet = 2,
                Holy = 3,
                Reserved = 4
            }

            // Pet tab subtype and leaf of the time-limited goods (leaves start at 1; 0 is a header).
            public enum ePetSubType { Limit = 2 }
            public enum ePetSubSubType { Default = 1 }
        }
    }
}
