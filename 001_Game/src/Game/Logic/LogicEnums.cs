// Enums the callers in Game.Logic name; values follow the wire/table numbers where callers fix them, else caller order.
namespace Game.Logic
{
    public enum EConditionType
    {
        NEXTROUND_AFTER_IMMEDATELY = 0,
        NEXTROUND_AFTER_TIME = 1,
        NEXTROUND_AFTER_MONSTER = 2,
        NEXTROUND_AFTER_KILLMONSTER = 3,
        NEXTROUND_AFTER_TREASURE = 4
    }

    public enum ActivityType
    {
        Default = 0
    }

    public enum ExpeditionShipType
    {
        Default = 0
    }

    // Index of a pack in RoleBag.m_Packs, as EPACKTYPE numbers them.
    public enum ItemType
    {
        Item = 1,
        Equip = 2
    }

    // The profession the offline test roles of Login carry (Local.xml local mode).
    public enum Profession
    {
        ePF_Morgan = 1
    }
}
