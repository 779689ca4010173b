// Enums the callers in Game name; values follow the wire/table numbers where callers fix them, else caller order.
namespace Game
{
    public enum NotifyType
    {
        NotifyFriendRecommend = 1,
        NotifyFriendApply = 2,
        NotifyTeamInvite = 3,
        NotifyGuildInvite = 4,
        NotifyAchievement = 5,
        NotifyBraveLevel = 6,
        NotifyOfflineArena = 7,
        NotifyEquipIntensify = 8,
        NotifyEquipStarUp = 9,
        NotifyGemOp = 10,
        NotifyPetUpgrade = 11,
        NotifyDevilIntensify = 12,
        NotifySkillLevelUp = 13,
        NotifyPetHunting = 14,
        NotifyCorpseDemonCall = 15,
        NotifyCorpseDemonLevelup = 16,
        NotifyActivity = 17,
        NotifyTask = 18,
        NotifyLottery = 19,
        NotifyPlunder = 20,
        NotifyHolyEquipBoost = 21,
        BRAVE_COMMON_CLICK = 22,
        BRAVE_HERO_CLICK = 23
    }

    public enum WorkType
    {
        Idle = 0,
        Move = 1,
        Dead = 2,
        BeAttack = 3,
        Jump = 4,
        NormalSkill = 5,
        BeAttackEffectReplay = 6
    }

    public enum HolyTrainType
    {
        Boost = 0,
        Recast = 1,
        Enchant = 2,
        StarUp = 3
    }

    [System.Flags]
    public enum ResourceType
    {
        None = 0,
        Load = 1,
        Model = 2,
        Persistent = 4,
        Cached = 8,
        Queue = 64,
        UI = 16,
        Immediate = 32
    }

    public enum InformationType
    {
        Charge = 1,
        CreditShop = 2,
        PKPointShop = 3,
        VIP = 4,
        LoginAward = 5,
        DayOnlineAward = 6,
        LevelcupAward = 7,
        FestivalAward = 8,
        EvalAward = 9,
        ShareAward = 10,
        SetShopping = 11,
        EquipmentShopping = 12,
        PKPointTrade = 13,
        MyPet = 14,
        NewEquipIntensify = 15,
        NewDevilManBasic = 16,
        NewCorpseDemon = 17,
        Guild = 18,
        ActivityCenter = 19,
        WorldBoss = 20,
        LimitTimeShop = 21,
        Lottery = 22,
        Skill = 23,
        TimeArena = 24,
        ArenaPK = 25
    }

    public enum ExchangeType
    {
        Equip = 0,
        PKPoint = 1,
        Pet = 2,
        HolyEquip = 3,
        Reserved = 4
    }

    public enum AuctionPriceType
    {
        Money = 0,
        Gold = 1,
        Brick = 2
    }

    public enum TipSourceEnum
    {
        None = 0,
        Bag = 1,
        Equip = 2,
        Auction = 3,
        ItemSelect = 4,
        SeePlayer = 5
    }

    public enum EctypeType
    {
        TimeLimit = 1,
        OneLifeSurvival = 2,
        Normal = 0
    }

    public enum AchievementState
    {
        AlreadyGet = 0,
        CanGet = 1,
        CantGet = 2,
        Unknown = 3
    }

    public enum EffectInstanceBindType
    {
        EffectSrcPos = 0,
        Head = 1,
        Body = 2,
        Foot = 3,
        LeftHand = 4,
        RightHand = 5
    }

    public enum EnumActivityID
    {
        OPEN_EXPERIENCE_ECTYPE = 0,
        OPEN_TEJIA_ECTYPE = 1,
        OPEN_DIAMOND_ECTYPE = 2
    }

    public enum EffectInstanceType
    {
        Stand = 0,
        Follow = 1,
        Trace = 2,
        TracePos = 3,
        SpaceLink = 4,
        BindToCamera = 5,
        UIStand = 6,
        UITrace = 7
    }

    public enum ECharType
    {
        // Type bits of Character.Type (ObjectType): GetCharacters tests them with &.
        ePlayer = ObjectType.Player,
        ePet = ObjectType.Pet,
        eNpc = ObjectType.Npc,
        eMonster = ObjectType.Monster
    }

    public enum AttriType
    {
        MaxHp = 0,
        Attack = 1,
        Destroy = 2,
        Defense = 3,
        Hit = 4,
        Dodge = 5,
        Critical = 6,
        CritSub = 7,
        FightPower = 8
    }

    public enum AwardType
    {
        GrowPlan = 0,
        Login = 1,
        DayOnline = 2,
        Levelup = 3,
        Festival = 4,
        Comment = 5,
        Share = 6
    }

    public enum RelationChangeStatus
    {
        NONE = 0,
        RequestDelFriend = 1,
        RequestAddFriend = 2
    }

    public enum MoveType
    {
        Normal = 0,
        FastMove = 1,
        CastSkill = 2,
        ReqNpc = 3
    }

    public enum GuildDonateType
    {
        GUILD_DONATETYPE_GOLD = 0,
        GUILD_DONATETYPE_MONEY = 1
    }

    public enum EctypeMode
    {
        ECTYPE_MULTI = 0,
        ECTYPE_CAMP = 1
    }

    public enum BagPriceType
    {
        BlueDiamond = 0,
        RedDiamond = 1,
        Gold = 2
    }

    public enum AC_Type
    {
        AC_ByApopearTime = 0,
        AC_ByCall = 1
    }

    public enum TraceType
    {
        Line = 0,
        Bezier = 1
    }

    public enum ItemTipsDataType
    {
        ITEM_TYPE_ITEM = 0,
        ITEM_TYPE_ROULETTE = 1
    }

    public enum CheckTimeType
    {
        None = 0,
        TurnTable = 1
    }

    public enum ItemTipType
    {
        BAG = 0
    }

    public enum EnumProperty
    {
        fight_capacity = 0
    }

    public enum EnumMonsterType
    {
        Boss = 1,
        Normal = 0
    }

    public enum EnumItemBindStatus
    {
        EITEMBIND_ONLY_BINDROLE = 1
    }

    public enum CharacterType
    {
        Npc = 8
    }

    public enum PropertyDefine
    {
        combat = 0
    }

    public enum GuildSystemDefine
    {
        auction = 0
    }

    public enum EnumMsgType
    {
        ItemExpireTime = 0
    }

    public enum EnumActorAttr
    {
        ACTOR_ATTR_FIGHT_POWER = 8 // the fight-power slot of Player.Attribute (OffsetFightPower)
    }

    public enum AvatarType
    {
        AT_PLAYERMONSTER = 32
    }

    // DataNotifycenter.System: where a notice shows.
    public enum NotifyDemand
    {
        Notify = 0,
        Button = 1
    }

    // The equip parts, the index of RoleEquip.RoleEquipParts.
    public enum EnumEquipParts
    {
    }
}
