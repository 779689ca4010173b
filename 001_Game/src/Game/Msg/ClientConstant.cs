/*
 * Shared client constants: name length and member limits, the GUID value used for an invalid item,
 * and string tables of equipment attribute, item type, equipment type and monster type names in a
 * fixed order.
 */
namespace Game.Msg
{
    public class ClientConstant
    {
        public const int NameLength = 24;
        public const int MAX_ROLE_NUM = 2;
        public const int TEAM_MAX_MEMBER_NUM = 2;
        public const ulong InvaildItemGUID = 0;
        public static string[] Test = { "Invalid", "unknown" };
        /// <summary>
        /// If entries are read by position, order matters: index 0 is Invalid and the last entry is
        /// unknown, so inserting a name shifts every later index.
        /// </summary>
        public static string[] EquipAttrName =
        {
		    "Invalid",
            "AttackSpeed",
		    "MoveSpeed",
		    "Hit",
		    "Dodge",
            "AddStr",
            "AddCon",
            "AddAgi",
            "AddInt",
            "AddEne",
            "CriticalOdds",
            "CriticalOddsSub",
            "PhysicsAttack",
            "MagicAttack",
            "FireAttack",
            "FrostAttack",
            "DarkAttack",
            "RaceHurt",
            "PhysicsDefence",
            "MagicDefence",
            "ElemDefence",
            "MaxHP",
            "HpRecover",
            "PhysicsAttackPercent",
            "MagicAttackPercent",
            "FireAttackPercent",
            "FrostAttackPercent",
            "DarkAttackPercent",
            "RaceDef",
            "PhysicsDefencePercent",
            "MagicDefencePercent",
            "ResistancePhysics",
            "ResistanceMagic",
            "MaxHPPercent",
            "HpRecoverPercent",
            "HitPercent",
            "DodgePercent",
            "AddStrPercent",
            "AddConPercent",
            "AddAgiPercent",
            "AddIntPercent",
            "AddEnePercent",
            "AddPer_White",
            "AddPer_Yellow",
            "AddPer_Gem",
            "AddSkill",
            "Attack",
            "Defence",
            "AttackPercent",
            "ResistancePercent",
            "PhysicsAttackPertenthousand",
            "MagicAttackPertenthousand",
            "PhysicsDefencePertenthousand",
            "MagicDefencePertenthousand",
            "MaxHpPertenthousand",
            "AttackPertenthousand",
            "DefencePertenthousand",
        "unknown"};
        /// <summary>
        /// Like EquipAttrName, this table starts with invalid and ends with unknown, for 13 entries
        /// in all.
        /// </summary>
        public static string[] ItemTypeName = { "invalid", "equip", "gem", "other", "restore", "task", "pet", "material", "petequip", "petitem", "holyequip", "holyskillbook", "unknown" };
        /// <summary>
        /// Unlike the tables above, these two start with a real name at index 0 and only end with
        /// unknown.
        /// </summary>
        public static string[] EquipTypeName = { "weapon", "armour", "shoe", "neck", "ring", "belt", "dress", "amulet", "sangreal", "unknown" };
        public static string[] MonsterType = { "normal", "boss", "onedamage", "unknown" };
    }
}
