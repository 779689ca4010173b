// Enums the callers in App.Tiles name; values follow the wire/table numbers where callers fix them, else caller order.
namespace App.Tiles
{
    public enum RankingType
    {
        RANKING_NULL = 0,
        ChengJiu = 1,
        SHENG_WANG = 2,
        PVP = 3,
        SHEN_BING = 4,
        ZHAN_JIA = 5,
        XUNZHANG = 6,
        FANG_ZHENG = 7,
        PVE = 8,
        RANKING_CHARACTER_LEVEL = 9,
        RANKING_CHARACTER_DEADLY = 10,
        RANKING_PROFESSION_ALL = 11,
        RANKING_PROFESSION_WORRIOR = 12,
        RANKING_PROFESSION_MAGE = 13,
        RANKING_PROFESSION_PRIEST = 14,
        RANKING_CIYUAN = 15,
        RANKING_SHIP = 16
    }

    public enum ActivityKind
    {
        A = 0,
        a = 1,
        B = 2
    }

    public enum AwardKind
    {
        EDSPT_FIND = 0,
        EDSPT_EVENT_BONUS = 1,
        EDSPT_EQUIPMENT = 2,
        EDSPT_SHIP = 3,
        EDSPT_EVENT = 4,
        EDSPT_DISCOVERY = 5
    }

    public enum CampType
    {
        Side1 = 0,
        Side2 = 1,
        Offer = 2,
        World = 3
    }

    public enum ApplyState
    {
        Personal = 0,
        Team = 1,
        Prepare = 2,
        InMatch = 3,
        End = 4
    }

    public enum ActionMode
    {
        A = 2,
        Joystick = 3,
        eDT_Normal = 4,
        Schedule = A,
        Move = 0,
        Destination = 1
    }

    public enum TaskGroup
    {
        Main = 0,
        Branch = 1,
        Daily = 2,
        Guild = 3,
        Loop = 4,
        Event = 5,
        LoopExtra = 6
    }
}
