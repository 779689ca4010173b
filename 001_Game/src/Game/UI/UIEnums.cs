// Enums the callers in Game.UI name; values follow the wire/table numbers where callers fix them, else caller order.
namespace Game.UI
{
    public enum MailType
    {
        System = 0,
        Notice = 1,
        Normal = 2,
        Activity = 3
    }

    public enum PeriodActivityType
    {
        vipDiamond = 0,
        vipDaily = 1,
        vipWeek = 2
    }

    public enum ListDataType
    {
        ORIGINAL = 0,
        COMMON = 1
    }

    public enum ArenaRankKind
    {
        NoProfession = 0,
        Knights = 1,
        Assassin = 2
    }

    public enum PetListType
    {
        Owned = 0
    }

    public enum ListItemDataType
    {
        ListItemDataBaseInfo = 0
    }
}
