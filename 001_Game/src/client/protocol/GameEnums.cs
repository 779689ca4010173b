// Enums the callers in client.protocol name; values follow the wire/table numbers where callers fix them, else caller order.
namespace client.protocol
{
    public enum EGuildBattleGroup
    {
        EGUILDBATTLEGROUP_GOLD = 0,
        EGUILDBATTLEGROUP_BRONZE = 2,
        EGUILDBATTLEGROUP_SILVER = 1,
        EGUILDBATTLEGROUP_MAX = 3
    }

    public enum EChatChannel
    {
        ECHATCHANNEL_WHISPER = 0,
        ECHATCHANNEL_WORLD = 1,
        ECHATCHANNEL_BROADCAST = 2,
        ECHATCHANNEL_GUILD = 3,
        ECHATCHANNEL_SYS = 4,
        ECHATCHANNEL_FIGHTINT = 5
    }

    public enum EGuildBattleProcess
    {
        EGUILDBATTLEPROCESS_SELECT = 0,
        EGUILDBATTLEPROCESS_TOPEIGHT = 1,
        EGUILDBATTLEPROCESS_TOPFOUR = 2,
        EGUILDBATTLEPROCESS_FINAL = 3
    }

    // The item table's type numbers (the position of its name in ClientConstant.ItemTypeName, as RoleBag.GetItemByType
    // reads them); EIT_Holyequip is the holy equipment type under the name RoleHolyEquip.IsHolyEquip uses.
    public enum EItemType
    {
        WM_ITEM_TYPE_INVALID = 0,
        WM_ITEM_TYPE_EQUIP = 1,
        WM_ITEM_TYPE_GEM = 2,
        WM_ITEM_TYPE_OTHER = 3,
        WM_ITEM_TYPE_RESTORE = 4,
        WM_ITEM_TYPE_TASK = 5,
        WM_ITEM_TYPE_PET = 6,
        WM_ITEM_TYPE_MATERIAL = 7,
        WM_ITEM_TYPE_PETEQUIP = 8,
        WM_ITEM_TYPE_PETITEM = 9,
        WM_ITEM_TYPE_HOLYEQUIP = 10,
        EIT_Holyequip = WM_ITEM_TYPE_HOLYEQUIP,
        WM_ITEM_TYPE_HOLYSKILLBOOK = 11
    }

    public enum ERoleAttribute
    {
        ERA_DAY_SIGN_STATE = 0,
        ERA_MONTH_SIGN_STATE = 1,
        ERA_EXP = 2,
        ERA_MONEY = 3,
        ERA_LEVEL = 4,
        ERA_LOCK_GOLD = 5,
        ERA_HP = 6,
        ERA_GOLD = 7,
        ERA_MAGIC = 8,
        ERA_VIP = 9,
        ERA_VIP_EXP = 10,
        ERA_FREE_SCORE = 11,
        ERA_VIP_WEEK_EXP = 12,
        ERA_PK_POINT = 13,
        ERA_SWEEPNUM = 14,
        ERA_ACTION_POINT = 15,
        ERA_RESTORE_ACTION_USED_NUM = 16,
        ERA_CHARGE_SCORE = 17,
        ERA_DEVIL_UNLOCK = 18,
        ERA_BRAVE = 19,
        ERA_DRESS = 20,
        ERA_RIDE_COUNT = 21,
        ERA_PLUNDER_ACTION_POINT = 22
    }

    public enum ELotteryType
    {
        ELOTTERYTYPE_FREE = 0,
        ELOTTERYTYPE_MONEYONE = 1,
        ELOTTERYTYPE_MONEYTEN = 2,
        ELOTTERYTYPE_PAYONE = 3,
        ELOTTERYTYPE_PAYTEN = 4
    }

    public enum EPACKTYPE
    {
        PACKTYPE_CONSUMEABLE = 0,
        PACKTYPE_GAMEITEM = 1,
        PACKTYPE_EQUIP = 2,
        PACKTYPE_MAXTYPE = 3
    }

    public enum EGuildBattleState
    {
        EGUILDBATTLESTATE_EMPTY = 0,
        EGUILDBATTLESTATE_CHOOSE = 2,
        EGUILDBATTLESTATE_FIGHT = 3,
        EGUILDBATTLESTATE_NOT_START = 1
    }

    public enum EGuildRecordType
    {
        EGUILDRECORD_CREATE = 0,
        EGUILDRECORD_JOIN = 1,
        EGUILDRECORD_LEAVE = 2,
        EGUILDRECORD_APPOINT = 3,
        EGUILDRECORD_CHANGECHAIRMAN = 4,
        EGUILDRECORD_DONATE = 5,
        EGUILDRECORD_BONFIRE = 6,
        EGUILDRECORD_NOTICE = 7,
        EGUILDRECORD_BUILDLEVELUP = 8,
        EGUILDRECORD_GUILDLEVELUP = 9,
        EGUILDRECORD_UNAPPOINT = 10,
        EGUILDRECORD_AUTOCHANGECHAIRMAN = 11
    }

    public enum EDailyLoginErrorType
    {
        EDAILYLOGINERRORTYPE_SUCCESS = 0,
        EDAILYLOGINERRORTYPE_ALDERGET = 1,
        EDAILYLOGINERRORTYPE_NOGOLD = 2,
        EDAILYLOGINERRORTYPE_OTHER = 3
    }

    public enum EGuildAttrType
    {
        EGUILDATTR_GUILDLEVEL = 0,
        EGUILDATTR_FIRELEVEL = 1,
        EGUILDATTR_GUILDFUND = 2,
        EGUILDATTR_ID = 3,
        EGUILDATTR_MEDAL = 4,
        EGUILDATTR_COSTGOLDNUM = 5,
        EGUILDATTR_COSTMONEYNUM = 6,
        EGUILDATTR_LEAVETIME = 7,
        EGUILDATTR_POST = 8,
        EGUILDATTR_CONTRIBUTION = 9
    }

    public enum EServerActivityType
    {
        EServerActivityType_NewUser = 0,
        EServerActivityType_LevelUp = 1
    }

    public enum EChatErrorType
    {
        ECHATERRORTYPE_SUC = 0,
        ECHATERRORTYPE_NOTFINDPLAYER = 1,
        ECHATERRORTYPE_HEI = 2,
        ECHATERRORTYPE_NOLEVEL = 3,
        ECHATERRORTYPE_NOCD = 4,
        ECHATERRORTYPE_NOINGUILD = 5,
        ECHATERRORTYPE_GMFORBID = 6
    }

    public enum ECurTaskStatus
    {
        TASKMSGSTATUS_CANACCEPT = 0,
        TASKMSGSTATUS_ACCEPTED = 1,
        TASKMSGSTATUS_CANFINSH = 2
    }

    public enum ECountType
    {
        ECOUNTTYPEE_FREEWORLD = 0,
        ECOUNTTYPEE_PRICEWORLD = 1
    }

    public enum EGetNextTaskStatus
    {
        EGETNEXTTASKSTATUS_SUCCESS = 0,
        EGETNEXTTASKSTATUS_BAG_FULL = 1,
        EGETNEXTTASKSTATUS_ALDER_GET = 2,
        EGETNEXTTASKSTATUS_CAN_NOT_FINISH = 3,
        EGETNEXTTASKSTATUS_NOTASK = 4
    }

    public enum EnumGameConfig
    {
        ERRORCODE_OK = 0,
        ERRORCODE_NO_ARENA_CNT = 1,
        ERRORCODE_ARENA_CD = 2,
        ERRORCODE_ADD_ARENA_NO_GOLD = 3,
        ERRORCODE_NO_ARENA_ADD_CNT = 4,
        ERRORCODE_ARENA_COUNT_FULL = 5
    }

    public enum EAchieveErrorType
    {
        EACHIEVEERRORTYPE_SUCCESS = 0,
        EACHIEVEERRORTYPE_FULL = 1,
        EACHIEVEERRORTYPE_ALDERGET = 2,
        EACHIEVEERRORTYPE_CANNOTGET = 3
    }

    public enum EAcceptTaskStatus
    {
        EACCEPTTASKSTATUS_SUCCESS = 0,
        EACCEPTTASKSTATUS_SUCCESSCANFINISH = 1,
        EACCEPTTASKSTATUS_ALDER_ACCEPT = 2
    }

    public enum RouletteTypeDefine
    {
        RTE_FREE = 0
    }

    public enum RoulettePrizeTypeDefine
    {
        RPT_ZUANSHI = 0,
        RPT_JIANGHUN = 1,
        RPT_DAOJU_SUIPIAN = 2
    }

    public enum EErrorType
    {
        EERRORTYPE_SUCCESS = 0,
        EERRORTYPE_NOT_GUILD_LEADER = 1,
        EERRORTYPE_ALREADY_CALL = 2,
        EERRORTYPE_ALREADY_ATTEND = 3,
        EERRORTYPE_NO_THIS_BOSS = 4
    }

    public enum EWorldBossReward
    {
        EWBR_RESULT_SUCCESS = 0,
        EWBR_CALL = 1,
        EWBR_RESULT_FAIL = 2,
        EWBR_LAST_HIT = 3
    }

    public enum EActivityRewardGetType
    {
        EARGT_CAN_GET = 0,
        EARGT_ALDER_GET = 1
    }

    public enum ESkillChangeType
    {
        ESCT_Learn = 0,
        ESCT_Forget = 1,
        ESCT_Update = 2
    }

    public enum EErrorCode
    {
        ERROR_SUCCESS = 0,
        ERROR_BAGFULL = 1,
        ERROR_ITEMOTHER_RETURN_NOTSUPPORT = 2
    }

    public enum ECurSelBag
    {
        ECurSelBag_Pocket = 0,
        ECurSelBag_Equip = 1
    }

    public enum EAward
    {
        EAward_FirstPay = 0,
        EAward_FundsPackage = 1
    }

    public enum ENotifyEnterWorldResult
    {
        ENotifyEnterWorldResult_SUCCESS = 0,
        eEnterWorldResult_Failed = 1
    }

    public enum EMoveDir
    {
        EMoveDir_RIGHT = 0
    }

    public enum EGuildBattleFightPhase
    {
        EFIGHTPHASE_NOT_START = 0
    }

    public enum EEquipType
    {
        WmEquipHorcrux = 0
    }

    public enum ECurBagType
    {
        ECurBagType_Pocket = 0,
        ECurBagType_Equip = 1
    }

    public enum ETitle
    {
        ETitle_None = 0
    }

    public enum ESys
    {
        ESYS_BOSS = 0
    }

    public enum ENUM_ERROR_CODE
    {
        ERROR_SUCCESS = 0
    }

    public enum EEquipPos
    {
        EEquipPos_WEAPON = 0
    }

    public enum EConstantType
    {
        EFFECT_DEVIL = 0
    }

    public enum EColorDefine
    {
        EColor_Blue = 0
    }

    // Roulette failure codes of PtcG2CRes_Roulette.m_dwresult (0 is success).
    public enum TipsID
    {
        TIPS_INVALID_FREE_TIMES = 1,
        TIPS_INVALID_CHARGE_TIMES = 2,
        TIPS_ROULETTE_MISSING = 3
    }

    // Armour avatar ids; the other callers pass 10001 for the same plain armour.
    public enum ARMOURTYPE
    {
        ARMOUR_YIFU = 10001
    }
}
