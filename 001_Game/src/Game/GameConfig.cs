/*
 * Loads a flat id/value XML file into one shared object that holds the game's tuning values. Init
 * resets a few flags, clears the store for unknown ids and checks that the file exists. It then
 * parses the XML with SecurityParser and hands the id and value of each direct child of the root
 * to ParseConfig. ParseConfig matches the id against a fixed switch, converts the string into the
 * typed field or property the case names, splits list-valued ids on separators, and keeps any id
 * it does not recognise in m_Configs, which Get reads. Values the file does not set keep their
 * initializer, or the type default for members without one, so Init must run before the loaded
 * values are read. A conversion failure throws out of Init, and the elements after it are never
 * read.
 */
using Mono.Xml;
using log4net;
using System;
using log4net.Repository.Hierarchy;
using System.Collections.Generic;
using System.Security;
using UnityEngine;
using System.IO;

namespace Game
{
    /// <summary>
    /// Sealed singleton with a private constructor: all reads go through Instance, and every Init
    /// reloads into that same object rather than making a new one.
    /// </summary>
    sealed class GameConfig
    {
        /// <summary>
        /// Returns the object built by the static initializer below. It exists before Init runs, so
        /// a read taken before Init sees only initializer values and zeroes, not the file's values.
        /// </summary>
        public static GameConfig Instance { get { return m_Instance; } }

        /// <summary>
        /// Public fields with initializers, like these, keep the initializer when the file lacks
        /// their id. When a matching id is parsed, the file value overwrites them directly.
        /// </summary>
        public int MaxShowRoleNum = 5;
        public bool OnlineAwardPreCal = false;
        public string picPath = "config/share.png";

        /// <summary>
        /// Auto-properties without an initializer start at the type default: false for bools, 0 for
        /// numbers, null for strings and lists. They stay there unless the file carries their id.
        /// </summary>
        public bool AutoRestart { get; set; }
        public int PureChatDataSize { get; set; }
        /// <summary>
        /// Backing field starts at 32768. The FrameWriteBytes id replaces it through the public
        /// setter with no range check, so 0 or a negative number is stored as given.
        /// </summary>
        private int m_nFrameWriteBytes = 32768;
        public int FrameWriteBytes { get { return m_nFrameWriteBytes; } set { m_nFrameWriteBytes = value; } }
        public int MaxCachingNum { get; set; }
        public int CachedWriting { get; set; }

        /// <summary>
        /// The same relative path goes to ResourceManager.GetPath for the existence check and to
        /// ResourceManager.Instance.LoadXMLString for the content. Changing it changes both.
        /// </summary>
        private const string m_FilePath = "config/gameconfig.xml";
        /// <summary>
        /// Holds only the ids that ParseConfig's switch does not match, keyed by the exact,
        /// case-sensitive id string. Init clears it, and a later element with the same id
        /// overwrites an earlier one.
        /// </summary>
        private Dictionary<string, string> m_Configs = new Dictionary<string, string>();
        public bool AutoNoviceHelp = true;
        public string PPURL = "http://bbs.portal-one.example/forum-1.html";
        public string URL91 = "http://bbs.portal-two.example/forum-1.html";
        public bool ShowMagicShine = true;
        public bool ShowMagicNum = true;
        public float MagicShineEffectTime = 0.8f;
        public float BulletShowWidth = 200f;
        public float MaxMagicFlyItem = 5f;
        public float MagicFlyTime = 0.8f;
        public float MagicFlyHeight = 60f;
        /// <summary>
        /// Fixed three-element array that no config id writes. Because the array reference is
        /// public, any element changed by a caller is seen by every other reader of the singleton.
        /// </summary>
        public float[] MagicFlyIniOffset = { -30f, 0f, 20f };
        public float SDKPreLoginTime = 1f;
        public bool TestPay;
        public bool TestAccountHome;

        /// <summary>
        /// Both start at 0 and are filled by the VoiceExt1 and VoiceExt2 ids through the public
        /// setters below.
        /// </summary>
        private int m_VoiceExt1 = 0;
        private int m_VoiceExt2 = 0;

        public int VoiceExt1 { get { return m_VoiceExt1; } set { m_VoiceExt1 = value; } }
        public int VoiceExt2 { get { return m_VoiceExt2; } set { m_VoiceExt2 = value; } }
        /// <summary>
        /// Starts at 9 and is replaced by the VoiceMp3Quality id with no clamping, so any integer
        /// the file gives is stored.
        /// </summary>
        private int m_mp3Quality = 9;
        public int VoiceMp3Quality { get { return m_mp3Quality;} set { m_mp3Quality = value; } }

        /// <summary>
        /// The private setter means only ParseConfig assigns this value; other code can only read
        /// it, and it stays 0 until the AutoFightStoryInterval id is parsed.
        /// </summary>
        public float AutoFightStoryInterval { get; private set; }
        public float VoiceChatBgVolum { get; set; }
        public int CanTeamEctypeSync { get; private set; }

        /// <summary>
        /// Start at 2 and 0.2. The MinVoiceChatInterval and MinVoiceChatTime ids overwrite them
        /// through the public setters.
        /// </summary>
        private float m_fMinVoiceChatInterval = 2;
        public float MinVoiceChatInterval { get { return m_fMinVoiceChatInterval; } set { m_fMinVoiceChatInterval = value; } }
        private float m_fMinVoiceChatTime = 0.2f;
        public float MinVoiceChatTime { get { return m_fMinVoiceChatTime; } set { m_fMinVoiceChatTime = value; } }

        private int m_nMaxMediaCardLength = 20;
        public int MaxMediaCardLength { get { return m_nMaxMediaCardLength; } set { m_nMaxMediaCardLength = value; } }

        public int TaskHintEftLv { get; set; }
        
        /// <summary>
        /// Starts at 10. Neither property below has a setter, so only the RelativeJoyOffset id can
        /// change it, and that change reaches both properties.
        /// </summary>
        private float m_fRelativeJoyOffset = 10;
        /// <summary>
        /// Squares the stored offset on every read: the default 10 gives 100, and a configured 12.5
        /// gives 156.25.
        /// </summary>
        public float RelativeJoyOffsetSqr { get { return m_fRelativeJoyOffset * m_fRelativeJoyOffset; } }
        public float RelativeJoyOffset { get { return m_fRelativeJoyOffset; } }

        public float ItemBoxAwardDelay = 1.5f;

        /// <summary>
        /// The ChargeMinSeg id writes this field directly instead of going through the private
        /// setter; the result is the same. The default is 1.
        /// </summary>
        private float m_fChargeMinSeg = 1f;
        public float ChargeMinSeg { get { return m_fChargeMinSeg; } private set { m_fChargeMinSeg = value; } }

        public string PayCallBackUrlForOppo = string.Empty;
        public string PayCallBackUrlFor360 { get; set; }
        public int AcceptableTaskEffectId { get; private set; }
        public int FinishedTaskEffectId { get; private set; }
        public int UnFinishTaskEffectId { get; private set; }
        public int UnAcceptableTaskEffectId { get; private set; }
        /// <summary>
        /// Exposes the live set, not a copy, so a caller that adds or removes entries changes what
        /// every other reader sees. It is empty until the CloseTalkUI id is parsed.
        /// </summary>
        public HashSet<string> CloseTalkUI { get { return m_CloseTalkUI; } }
        private HashSet<string> m_CloseTalkUI = new HashSet<string>();
        /// <summary>
        /// Starts at 4. ComboSeg has no setter, so only the ComboSeg id in ParseConfig can replace
        /// it.
        /// </summary>
        private float m_fComboSeg = 4;
        public float ComboSeg { get { return m_fComboSeg; } }

        /// <summary>
        /// This block of tower, transfer and VIP values has no initializers, so each reads 0 until
        /// its own id appears in the file. Only ParseConfig can assign them.
        /// </summary>
        public int OneKeyRushMaxTower { get; private set; }
        public int PetIntegrateLimitLevel { get; private set; }
        public int AppStoreAppIdForPadVersion { get; private set; }
        public int AppStoreAppIdForPhoneVersion { get; private set; }
        public int MaxDayTowerTime { get; private set; }
        public int EnterTowerCost { get; private set; }
        public int RandomTransferCost { get; private set; }
        public int DirectTransferCost { get; private set; }
        public int RandTransHigherLevel { get; private set; }
        public int RandTransLowerLevel { get; private set; }
        public int LowerVip { get; private set; }
        public int HigherVip { get; private set; }
        public int FreeTowerTime { get; private set; }
        public int PayTowerTime { get; private set; }
        public int DelayTime1 { get; private set; }
        public int DelayTime2 { get; private set; }
        public int DelayCost1 { get; private set; }
        public int DelayCost2 { get; private set; }
        public int DelayShowTime { get; private set; }
        public int DlgReviveShowTime { get; private set; }
        public int LocalTower { get; private set; }
        /// <summary>
        /// Public field that no config id writes; it keeps its initializer of 0 unless code holding
        /// the instance assigns it.
        /// </summary>
        public int LocalTowerTest = 0;
        public float TowerFinShowTime { get; set; }
        public int TowerLevelScore { get; private set; }
        public int TowerVipScore { get; private set; }
        public int TowerTimeScore { get; private set; }
        public int TowerComboScore { get; private set; }
        public int TowerNoBeAttackScore { get; private set; }
        public int TowerNewScoreEffId { get; private set; }
        public float TowerNewScoreAnimTime { get; private set; }
        public float TowerNewScoreShakeDelay { get; private set; }

        /// <summary>
        /// FirstAwardScale and WeekAwardScale start at 1.6. AlingScale has no initializer, so it
        /// stays 0 until its id is parsed.
        /// </summary>
        private float m_fFirstAwardScale = 1.6f;
        public float FirstAwardScale { get { return m_fFirstAwardScale; } private set { m_fFirstAwardScale = value; } }
        private float m_fWeekAwardScale = 1.6f; 
        public float WeekAwardScale { get { return m_fWeekAwardScale; } private set { m_fWeekAwardScale = value; } }
        private float m_fAlingScale;
        public float AlingScale { get { return m_fAlingScale; } private set { m_fAlingScale = value; } }
        public float MinAwardScale { get; set; }
        public float BoxAwardShowTime { get; set; }

        private float m_fScoreAnimTime = 2f;
        public float ScoreAnimTime { get { return m_fScoreAnimTime; } set { m_fScoreAnimTime = value; } }

        /// <summary>
        /// MonthCardDays starts at 30, MonthCardUpdateHour at 6 and MaxComboNum at 3. Their ids
        /// store any integer, with no range check; an hour of 25 is kept as 25.
        /// </summary>
        private int m_nMonthCardDays = 30;
        public int MonthCardDays { get { return m_nMonthCardDays; } private set { m_nMonthCardDays = value; } }
        private int m_nMonthCardUpateHour = 6;
        public int MonthCardUpdateHour { get { return m_nMonthCardUpateHour; } private set { m_nMonthCardUpateHour = value; } }
        private int m_nMaxComboNum = 3;
        public int MaxComboNum { get { return m_nMaxComboNum; } private set { m_nMaxComboNum = value; } }
        public int LotteryMaxFreeNum { get; private set; }
        public int LotteryMaxPayNum { get; private set; }
        public int LotteryTenConsume { get; private set; }
        public int LotteryOneConsume { get; private set; }

        private float m_fLotteryShowSeg = 1f;
        public float LotteryAwardShowSeg { get { return m_fLotteryShowSeg; } private set { m_fLotteryShowSeg = value; } }
        public float LotteryFreeShowDelay { get; private set; }
        public float LotteryOneShowDelay { get; private set; }
        public float LotteryTenShowDelay { get; private set; }
        public int ResignDiamondCost { get; private set; }
        public float StoryTextRollingSpeed { get; private set; }
        public float DamageFlyDelay { get; set; }
        public float BulletInSpeed { get; set; }
        /// <summary>
        /// Starts at 50. Its id is parsed with Convert.ToInt16, so a value outside -32768..32767
        /// throws OverflowException and stops the rest of Init.
        /// </summary>
        private int m_fMaxBulletInfoNum = 50;
        public int MaxBulletInfoNum { get { return m_fMaxBulletInfoNum; } private set { m_fMaxBulletInfoNum = value; } }
        public int MaxGlodFlyNum { get; set; }
        public float RestoreHPAnimPeriod { get; private set; }
        public float RestoreHPTextPeriod { get; private set; }
        public float LowHpValue { get; private set; }
        public int MaxRoleNameLength { get; private set; }
        public int MaxRoleNameCharNum { get; private set; }
        public float MaxEnterReqSeg { get; private set; }
        public int MaxLoginReqSeg { get; private set; }

        /// <summary>
        /// Starts at 1 and is replaced by the RoleListSort id.
        /// </summary>
        private int m_nRoleListSort = 1;
        public int RoleListSort { get { return m_nRoleListSort; } private set { m_nRoleListSort = value; } }
        
        public float SyncPlayerPosPeriod { get; private set; }
        public float SyncTeamPlayerDistance { get; private set; }
        public float SyncArenaPlayerDistance { get; private set; }
        public float SyncMonsterPosPeriod { get; private set; }
        public float ReconnectPeriod { get; private set; }
        public int ReconnectCount { get; private set; }
        public float SingleEctypeReconnectPeriod { get; private set; }
        public float OfflineMainCityPeriodToKick { get; private set; }
        public float OfflineEctypeTeamPeriod { get; private set; }
        public int GuildEctypeId = 688;
        public float BattleFightInfoUpdateSeg = 30f;
        public float RoleDisappearPeriod { get; private set; }
        public int Boost10NeedVipLevel { get; private set; }
        public int StarUp10NeedVipLevel { get; private set; }
        public float RoleRotateSensitivity { get; private set; }
        public int NotifyCenterMoneyDec { get; private set; }
        public int NotifyCenterGoldDec { get; private set; }
        /// <summary>
        /// Both lists are only ever appended to by ParseConfig and are never cleared in this class.
        /// Their order follows the order of the elements in the file, not the digit in the id.
        /// </summary>
        public List<string> Notification { get { return m_Notification; } }
        private List<string> m_Notification = new List<string>();
        public List<string> DelayNotification { get { return m_DelayNotification; } }
        private List<string> m_DelayNotification = new List<string>();
        /// <summary>
        /// Vector2 is a struct, so this is (0,0) until a TipIncrementSize value with exactly two
        /// comma-separated parts is parsed.
        /// </summary>
        public Vector2 TipIncrementSize { get; private set; }
        public bool TipSameWidth { get; private set; }
        public float DelayToShowWin { get; private set; }
        public float DelayToDrawCard { get; private set; }
        public float DelayToShowAward { get; private set; }
        public float DelayToPreShowCard { get; private set; }
        public float TeamReFreshCD { get; private set; }
        public float RecommendReFreshCD { get; private set; }
        public int ConcurrentMaxCount { get; private set; }
        public bool ShowFPS { get; private set; }
        public int BraveLevelItemID { get; private set; }
        public int UnlockGoldShopItemID { get; private set; }
        public float BuyGold2VipExpRatio { get; private set; }
        public float UseGold2VipExpRatio { get; private set; }
        public int SweepOneVipLevel { get; private set; }
        public int SweepTenVipLevel { get; private set; }
        public int SweepCost { get; private set; }
        public int SweepCost2 { get; private set; }
        public int SweepCost3 { get; private set; }
        public int GoldToBuyAP { get; private set; }
        public float PetSpecialIdleInterval { get; private set; }
        public float PetTalkShowInterval { get; private set; }
        public float PetTalkLastInerval { get; private set; }
        public int PetRelationCountPerPage { get; private set; }
        public int MailSendMoneyCost { get; private set; }
        public string MailDefaultTheme { get; private set; }
        public string MailDefaultContent { get; private set; }
        public int MailThemeMaxChar { get; private set; }
        public int MailContentMaxChar { get; private set; }
        public int MaxDeclLength { get; private set; }
        public int MaxFriendNum { get; private set; }
        public int MaxBlackListNum { get; private set; }
        public int MaxContactListNum { get; private set; }
        public int MaxTeamListNum { get; private set; }
        public int MaxAroundListNum { get; private set; }
        public int FriendSearchMaxInputLength { get; private set; }
        public float FriendCD { get; private set; }
        public int MaxChatContentBytes { get; private set; }
        public int MaxWorldChatSize { get; private set; }
        public int MaxSystemChatSize { get; private set; }
        public int MaxFamilyChatSize { get; private set; }
        public int MaxFirendTalkNum { get; private set; }
        public int MaxTalkNumPerFriend { get; private set; }
        public int MaxTalkNumShowInMainChat { get; private set; }
        public float ChatSendTimeLimit { get; private set; }

        /// <summary>
        /// Starts at 2000 and is replaced by the MaxChatMsgLen id.
        /// </summary>
        private int m_fMaxChatMsgLen = 2000;
        public int MaxChatMsgLen { get { return m_fMaxChatMsgLen; } private set { m_fMaxChatMsgLen = value; } }

        public int PlayerNameFilter { get; set; }
        public int WorldChatMinLevel { get; set; }

        /// <summary>
        /// Starts at 5. It has a public setter, so callers as well as the MaxBagPageNum id can
        /// change it.
        /// </summary>
        private int m_nBagPageNum = 5;
        public int MaxBagPageNum { get { return m_nBagPageNum; } set { m_nBagPageNum = value; } }
        public int DailyTaskMaxListItem { get; private set; } 
        public float NpcFindOffsetX { get; private set; }
        public float NpcFindOffsetY { get; private set; }
        public float MinNpcTalkDist { get; private set; }
        public float MaxNpcTalkDist { get; private set; }

        /// <summary>
        /// Starts at 100 and is replaced by the DailyTaskAllScore id.
        /// </summary>
        private int m_nDailyTaskAllScore = 100;
        public int DailyTaskAllScore { get { return m_nDailyTaskAllScore; } private set { m_nDailyTaskAllScore = value; } }

        /// <summary>
        /// Filled by the id MaxGuildNoticeLength, not by its own name. An element with the id
        /// MaxGuildNoviceLength matches no case and lands in m_Configs instead.
        /// </summary>
        public int MaxGuildNoviceLength { get; private set; }
        public float MaxGuildQuerySeg { get; private set; }
        public int MaxGuildNameLength { get; private set; }
        public int MinGuildNameLength { get; private set; }
        public int FilterSpecialChar { get; private set; }
        public int GuildRefreshHour { get; private set; }

        /// <summary>
        /// PreBattleLargeTime and GuildBattleTeamDelay have ids in the switch.
        /// GuildBattlePersonalRankQueryNum has none and stays 50.
        /// </summary>
        public int PreBattleLargeTime = 10;
        public int GuildBattlePersonalRankQueryNum = 50;
        public float GuildBattleTeamDelay = 3600;
        public float MaxSoundVolume { get; private set; }
        public float SoundWeight { get; private set; }
        public float MonsterDeadSoundRandom { get; private set; }
        public float RouletteTotalTime { get; private set; }
        public float RouletteSingleTime { get; private set; }
        public float RouletteEffectLife { get; private set; }
        public int AuctionPoundage { get; private set; }
        public float AuctionTaxRatio { get; private set; }
        public int BlueRedGoldRatio { get; private set; }
        public float CleftModelDelay { get; private set; }
        /// <summary>
        /// Both start true. Their ids compare the parsed integer with 1, so only exactly 1 gives
        /// true; "2" or "0" gives false.
        /// </summary>
        public bool HideNewProfession= true;
        public bool HideUpdateTest = true;
        /// <summary>
        /// Init sets both to false on every call. No config id changes them, so only callers can
        /// turn them on.
        /// </summary>
        public bool HideNpc { get; set; }
        public bool HideNpcEffect { get; set; }
        /// <summary>
        /// These uint values are parsed with Convert.ToUInt32, so a negative number in the file
        /// throws OverflowException.
        /// </summary>
        public uint EctypeHoldingTime { get; private set; }
        public uint WayPointCountDownTime { get; private set; }
        public float BossWarningShowTime { get; private set; }
        public float GuildBossInformInterval { get; private set; }
        public float MaxViewDistance { get; private set; }
        public float SweepDelayToShowAward { get; private set; }
        public uint CountDownTime { get; private set; }
        public int WorldBossCountDownTime { get; private set; }
        public float WorldBossRefreshInterval { get; private set; }
        public float LoadingTipShowTime { get; private set; }
        public uint PlayerMaxActionPoint { get; private set; }
        /// <summary>
        /// Both are null until their ids are parsed. Each parse assigns a freshly built list rather
        /// than refilling the old one.
        /// </summary>
        public List<string> MainUIPersistentList { get; private set; }
        public List<string> EctypeUIPersistentList { get; private set; }
        // 配置需要进行缩放的UI,并且设置缩放值
        public Dictionary<string, float> PadScaleUIDict { get { return dict; } }
        /// <summary>
        /// Backing dictionary for PadScaleUIDict. The same instance is kept for the object's
        /// lifetime; the PadScaleUIDict id clears it and refills it in place.
        /// </summary>
        Dictionary<string, float> dict = new Dictionary<string, float>();
        public string ChatNameColor = "[4fff42]";
        public int ActivateCodeMaxLength = 20;
        /// <summary>
        /// NoviceDepthOffset starts at 100 and NoviceMaxDepth at -20000. Each is replaced by the id
        /// of the same name.
        /// </summary>
        private float m_fNoviceDepthOffset = 100;
        public float NoviceDepthOffset { get { return m_fNoviceDepthOffset; } private set { m_fNoviceDepthOffset = value; } }
        private float m_fNoviceMaxDepth = -20000f;
        public float NoviceMaxDepth { get { return m_fNoviceMaxDepth; } private set { m_fNoviceMaxDepth = value; } }
        public float LogoShowTime = 3.0f;
        public float AnimLogoShowTime = 4.0f;
        public bool CanHelpCfged = true;
        public bool MonthCardProtect = true;
        public bool DevTraceUI = true;
        public float Joy2VoiceChatWidth = 30f;
        public float Joy2VoiceChatHeight = 30f;
        public float ChatVoiceChatWidth = 250f;
        public float ChatVoiceChatHeight = 40f;
        /// <summary>
        /// This is a float, but its id is parsed with Convert.ToInt32, so "180" loads as 180 while
        /// "180.5" throws FormatException.
        /// </summary>
        public float AutoRestartInterval = 180;
        public float PhoneAwardAnimSeg = 0.2f;
        public float PhoneAwardAnimCot = 15;
        // pet other
        public int PetHelpTask;
        /// <summary>
        /// These public pet and gem fields have no initializer, so each is 0 until its id is
        /// parsed.
        /// </summary>
        public float PowerUpEffectIdYOffset;

        public float PetListGetYOffset;
        public float PetListSeperateYOffset;
        public float PetListUnGetYOffset;
        public int PetModelRotate;
        public int GemShortcutPlayerLevel;
        static readonly ILog m_Log = LogManager.GetLogger(typeof(GameConfig));
        /// <summary>
        /// Created once during type initialization through the private constructor. Being readonly,
        /// it is never replaced, so every reference to Instance sees the same values.
        /// </summary>
        private static readonly GameConfig m_Instance = new GameConfig();
        /// <summary>
        /// Init forces this true before parsing, so it ends false only when the file gives
        /// Check512MDevice a value of 0 or less.
        /// </summary>
        public bool Check512MDevice { get; private set; }

        /// <summary>
        /// The empty private constructor leaves every member at its initializer and stops other
        /// code from creating a second object. Loading happens only in Init.
        /// </summary>
        private GameConfig()
        {
        }

        /// <summary>
        /// Loads or reloads the file into this object. Only m_Configs and the three flags set here
        /// are reset; every typed value keeps whatever an earlier load or its initializer left.
        /// Exceptions from parsing or conversion are not caught here and reach the caller.
        /// </summary>
        public void Init()
        {
            // These assignments come before the existence check, so they apply even when the file
            // is missing and Init returns early.
            HideNpc = false;
            HideNpcEffect = false;
            Check512MDevice = true;
            // Clearing before the early return means that, with no file, Get returns empty for
            // every id. The typed values from a previous load stay as they were.
            m_Configs.Clear();
            string path = ResourceManager.GetPath(m_FilePath);
            // The existence check uses the resolved path. When the file is absent, nothing else is
            // read and no error is raised.
            if (!System.IO.File.Exists(path))
            {
                return;
            }
            // SecurityParser builds a SecurityElement tree from the XML string. Malformed XML
            // throws here, and that exception leaves Init.
            SecurityParser sp = new SecurityParser();
            sp.LoadXml(ResourceManager.Instance.LoadXMLString(m_FilePath));
            SecurityElement se = sp.ToXml();
            // Only direct children of the root are visited; nested elements are ignored.
            // SecurityElement.Children is null when the root has no child elements, so an empty
            // root makes this foreach throw NullReferenceException.
            foreach (SecurityElement node in se.Children)
            {
                // The tag comparison is exact and case-sensitive, so a child named "Element" or
                // "item" is skipped.
                if (node.Tag != "element")
                    continue;
                // An element with a missing or empty id or value is skipped entirely. As a result,
                // the file can never set a string value such as ChatNameColor or picPath to empty;
                // it keeps its previous value.
                if (string.IsNullOrEmpty(node.Attribute("id")))
                    continue;
                if (string.IsNullOrEmpty(node.Attribute("value")))
                    continue;
                // Elements are handled in document order. For a repeated scalar id the last
                // element wins, while a repeated Notification id appends once per element.
                ParseConfig(node.Attribute("id"), node.Attribute("value"));
            }
        }

        /// <summary>
        /// Returns the raw string for an id that ParseConfig did not recognise, and string.Empty
        /// otherwise. Ids handled by the switch are never stored, so Get("ComboSeg") returns empty
        /// even when the file sets it. A null id throws ArgumentNullException from the dictionary.
        /// </summary>
        public string Get(string id)
        {
            string value = string.Empty;
            // TryGetValue overwrites value with null on a miss, which is why the miss path returns
            // string.Empty explicitly.
            if (m_Configs.TryGetValue(id, out value))
                return value;
            return string.Empty;
        }

        /// <summary>
        /// Converts one id/value pair into typed state. The exceptions Convert and float.Parse
        /// throw for bad text (FormatException, OverflowException) are not caught, so they stop the
        /// whole Init loop after the earlier elements have already been applied.
        /// </summary>
        private void ParseConfig(string id, string value)
        {
            // The string switch matches exactly and case-sensitively. Any id not listed, including
            // a different spelling or case, falls to the default branch and is stored in
            // m_Configs.
            switch (id)
            {
                case "ActivateCodeMaxLength":
                    // Convert.ToInt32 takes only integer text: "20" gives 20, while "20.0" or
                    // "abc" throws FormatException.
                    ActivateCodeMaxLength = Convert.ToInt32(value);
                    break;
                case "ChatNameColor":
                    ChatNameColor = value;
                    break;
                case "LogoShowTime":
                    LogoShowTime = (float)Convert.ToDouble(value);
                    break;
                case "CanHelpCfged":
                    // Uses equality with 1: "1" gives true, while "2", "0" and "-1" give false.
                    CanHelpCfged = Convert.ToInt32(value) == 1;
                    break;
                case "AnimLogoShowTime":
                    AnimLogoShowTime = (float)Convert.ToDouble(value);
                    break;
                case "Joy2VoiceChatWidth":
                    Joy2VoiceChatWidth = (float)Convert.ToDouble(value);
                    break;
                case "Joy2VoiceChatHeight":
                    Joy2VoiceChatHeight = (float)Convert.ToDouble(value);
                    break;
                case "ChatVoiceChatWidth":
                    ChatVoiceChatWidth = (float)Convert.ToDouble(value);
                    break;
                case "ChatVoiceChatHeight":
                    ChatVoiceChatHeight = (float)Convert.ToDouble(value);
                    break;
                case "AutoRestart":
                    // Uses inequality with 0, unlike the checks for exactly 1 elsewhere: "2" and
                    // "-1" both give true, and only "0" gives false.
                    AutoRestart = Convert.ToInt32(value) != 0;
                    break;
                case "DevTraceUI":
                    DevTraceUI = Convert.ToInt32(value) != 0;
                    break;
                case "HideNewProfession":
                    // Exactly 1 gives true, so the initializer value true is lost if the file
                    // writes "2" or "0".
                    HideNewProfession = Convert.ToInt32(value) == 1;
                    break;
                case "MonthCardProtect":
                    MonthCardProtect = Convert.ToInt32(value) != 0;
                    break;
                case "HideUpdateTest":
                    HideUpdateTest = Convert.ToInt32(value) == 1;
                    break;
                case "TestPay":
                    TestPay = Convert.ToInt32(value) == 1;
                    break;
                case "TestAccountHome":
                    TestAccountHome = Convert.ToInt32(value) == 1;
                    break;
                case "AutoRestartInterval":
                    AutoRestartInterval = Convert.ToInt32(value);
                    break;
                case "MaxMediaCardLength":
                    MaxMediaCardLength = Convert.ToInt32(value);
                    break;
                case "ChargeMinSeg":
                    m_fChargeMinSeg = (float)Convert.ToDouble(value);
                    break;
                case "ComboSeg":
                    m_fComboSeg = (float)Convert.ToDouble(value);
                    break;
                case "TaskHintEftLv":
                    TaskHintEftLv = Convert.ToInt32(value);
                    break;
                case "RelativeJoyOffset":
                    // Writes the backing field directly, since RelativeJoyOffset has no setter.
                    // RelativeJoyOffsetSqr follows on its next read.
                    m_fRelativeJoyOffset = (float)Convert.ToDouble(value);
                    break;
                case "ItemBoxAwardDelay":
                    ItemBoxAwardDelay = (float)Convert.ToDouble(value);
                    break;
                case "AcceptableTaskEffectId":
                    AcceptableTaskEffectId = Convert.ToInt32(value);
                    break;
                case "FinishedTaskEffectId":
                    FinishedTaskEffectId = Convert.ToInt32(value);
                    break;
                case "UnFinishTaskEffectId":
                    UnFinishTaskEffectId = Convert.ToInt32(value);
                    break;
                case "PetIntegrateLimitLevel":
                    PetIntegrateLimitLevel = Convert.ToInt32(value);
                    break;
                case "AppStoreAppIdForPadVersion":
                    AppStoreAppIdForPadVersion = Convert.ToInt32(value);
                    break;
                case "AppStoreAppIdForPhoneVersion":
                    AppStoreAppIdForPhoneVersion = Convert.ToInt32(value);
                    break;
                case "OneKeyRushMaxTower":
                    OneKeyRushMaxTower = Convert.ToInt32(value);
                    break;
                case "MaxDayTowerTime":
                    MaxDayTowerTime = Convert.ToInt32(value);
                    break;
                case "EnterTowerCost":
                    EnterTowerCost = Convert.ToInt32(value);
                    break;
                case "RandomTransferCost":
                    RandomTransferCost = Convert.ToInt32(value);
                    break;
                case "DirectTransferCost":
                    DirectTransferCost = Convert.ToInt32(value);
                    break;
                case "RandTransHigherLevel":
                    RandTransHigherLevel = Convert.ToInt32(value);
                    break;
                case "RandTransLowerLevel":
                    RandTransLowerLevel = Convert.ToInt32(value);
                    break;
                case "LowerVip":
                    LowerVip = Convert.ToInt32(value);
                    break;
                case "HigherVip":
                    HigherVip = Convert.ToInt32(value);
                    break;
                case "FreeTowerTime":
                    FreeTowerTime = Convert.ToInt32(value);
                    break;
                case "PayTowerTime":
                    PayTowerTime = Convert.ToInt32(value);
                    break;
                case "DelayTime1":
                    DelayTime1 = Convert.ToInt32(value);
                    break;
                case "DelayTime2":
                    DelayTime2 = Convert.ToInt32(value);
                    break;
                case "DelayCost1":
                    DelayCost1 = Convert.ToInt32(value);
                    break;
                case "DelayCost2":
                    DelayCost2 = Convert.ToInt32(value);
                    break;
                case "DelayShowTime":
                    DelayShowTime = Convert.ToInt32(value);
                    break;
                case "TowerFinShowTime":
                    this.TowerFinShowTime = (float)Convert.ToDouble(value);
                    break;
                case "DlgReviveShowTime":
                    DlgReviveShowTime = Convert.ToInt32(value);
                    break;
                case "LocalTower":
                    LocalTower = Convert.ToInt32(value);
                    break;
                case "TowerLevelScore":
                    TowerLevelScore = Convert.ToInt32(value);
                    break;
                case "TowerVipScore":
                    TowerVipScore = Convert.ToInt32(value);
                    break;
                case "TowerTimeScore":
                    TowerTimeScore = Convert.ToInt32(value);
                    break;
                case "TowerComboScore":
                    TowerComboScore = Convert.ToInt32(value);
                    break;
                case "FirstAwardScale":
                    FirstAwardScale = (float)Convert.ToDouble(value);
                    break;
                case "WeekAwardScale":
                    WeekAwardScale = (float)Convert.ToDouble(value);
                    break;
                case "AlingScale":
                    AlingScale = (float)Convert.ToDouble(value);
                    break;
                case "MinAwardScale":
                    MinAwardScale = (float)Convert.ToDouble(value);
                    break;
                case "BoxAwardShowTime":
                    BoxAwardShowTime = (float)Convert.ToDouble(value);
                    break;
                case "ScoreAnimTime":
                    ScoreAnimTime = (float)Convert.ToDouble(value);
                    break;
                case "TowerNoBeAttackScore":
                    TowerNoBeAttackScore = Convert.ToInt32(value);
                    break;
                case "TowerNewScoreEffId":
                    TowerNewScoreEffId = Convert.ToInt32(value);
                    break;
                case "TowerNewScoreAnimTime":
                    TowerNewScoreAnimTime = (float)Convert.ToDouble(value);
                    break;
                case "TowerNewScoreShakeDelay":
                    TowerNewScoreShakeDelay = (float)Convert.ToDouble(value);
                    break;
                case "MaxComboNum":
                    MaxComboNum = Convert.ToInt32(value);
                    break;
                case "LotteryMaxFreeNum":
                    LotteryMaxFreeNum = Convert.ToInt32(value);
                    break;
                case "LotteryMaxPayNum":
                    LotteryMaxPayNum = Convert.ToInt32(value);
                    break;
                case "LotteryTenConsume":
                    LotteryTenConsume = Convert.ToInt32(value);
                    break;
                case "LotteryOneConsume":
                    LotteryOneConsume = Convert.ToInt32(value);
                    break;
                case "LotteryAwardShowSeg":
                    LotteryAwardShowSeg = (float)Convert.ToDouble(value);
                    break;
                case "LotteryFreeShowDelay":
                    LotteryFreeShowDelay = (float)Convert.ToDouble(value);
                    break;
                case "LotteryOneShowDelay":
                    LotteryOneShowDelay = (float)Convert.ToDouble(value);
                    break;
                case "LotteryTenShowDelay":
                    LotteryTenShowDelay = (float)Convert.ToDouble(value);
                    break;
                case "UnAcceptableTaskEffectId":
                    UnAcceptableTaskEffectId = Convert.ToInt32(value);
                    break;
                case "ResignDiamondCost":
                    ResignDiamondCost = Convert.ToInt32(value);
                    break;
                case "StoryTextRollingSpeed":
                    StoryTextRollingSpeed = (float)Convert.ToDouble(value);
                    break;
                case "DamageFlyDelay":
                    DamageFlyDelay = (float)Convert.ToDouble(value);
                    break;
                case "BulletInSpeed":
                    BulletInSpeed = (float)Convert.ToDouble(value);
                    break;
                case "MaxEnterReqSeg":
                    MaxEnterReqSeg = (float)Convert.ToDouble(value);
                    break;
                case "RoleListSort":
                    RoleListSort = Convert.ToInt32(value);
                    break;
                case "MaxRoleNameLength":
                    MaxRoleNameLength = Convert.ToInt32(value);
                    break;
                case "MaxRoleNameCharNum":
                    MaxRoleNameCharNum = Convert.ToInt32(value);
                    break;
                case "MaxBulletInfoNum":
                    // Convert.ToInt16 limits the accepted range to -32768..32767 before the value
                    // widens into an int, so "40000" throws OverflowException.
                    MaxBulletInfoNum = Convert.ToInt16(value);
                    break;
                case "MaxGlodFlyNum":
                    // MaxGlodFlyNum has a public int setter, but its id is still parsed as Int16,
                    // with the same -32768..32767 limit.
                    MaxGlodFlyNum = Convert.ToInt16(value);
                    break;
                case "RestoreHPAnimPeriod":
                    RestoreHPAnimPeriod = (float)Convert.ToDouble(value);
                    break;
                case "RestoreHPTextPeriod":
                    RestoreHPTextPeriod = (float)Convert.ToDouble(value);
                    break;
                case "LowHpValue":
                    LowHpValue = (float)Convert.ToDouble(value);
                    break;
                case "SyncPlayerPosPeriod":
                    SyncPlayerPosPeriod = (float)Convert.ToDouble(value);
                    break;
                case "SyncTeamPlayerDistance":
                    SyncTeamPlayerDistance = (float)Convert.ToDouble(value);
                    break;
                case "SyncArenaPlayerDistance":
                    SyncArenaPlayerDistance = (float)Convert.ToDouble(value);
                    break;
                case "SyncMonsterPosPeriod":
                    SyncMonsterPosPeriod = (float)Convert.ToDouble(value);
                    break;
                case "ReconnectPeriod":
                    ReconnectPeriod = (float)Convert.ToDouble(value);
                    break;
                case "ReconnectCount":
                    ReconnectCount = Convert.ToInt32(value);
                    break;
                case "SingleEctypeReconnectPeriod":
                    SingleEctypeReconnectPeriod = (float)Convert.ToDouble(value);
                    break;
                case "OfflineMainCityPeriodToKick":
                    OfflineMainCityPeriodToKick = (float)Convert.ToDouble(value);
                    break;
                case "OfflineEctypeTeamPeriod":
                    OfflineEctypeTeamPeriod = (float)Convert.ToDouble(value);
                    break;
                case "GuildEctypeId":
                    GuildEctypeId = Convert.ToInt32(value);
                    break;
                case "RoleDisappearPeriod":
                    RoleDisappearPeriod = (float)Convert.ToDouble(value);
                    break;
                case "Boost10NeedVipLevel":
                    Boost10NeedVipLevel = Convert.ToInt32(value);
                    break;
                case "StarUp10NeedVipLevel":
                    StarUp10NeedVipLevel = Convert.ToInt32(value);
                    break;
                case "RoleRotateSensitivity":
                    RoleRotateSensitivity = (float)Convert.ToDouble(value);
                    break;
                case "NotifyCenterMoneyDec":
                    NotifyCenterMoneyDec = Convert.ToInt32(value);
                    break;
                case "NotifyCenterGoldDec":
                    NotifyCenterGoldDec = Convert.ToInt32(value);
                    break;
                // Eight distinct ids append to one list, so ids from Notification1 to
                // Notification8 add at most one entry per element. Notification9 matches no case
                // and goes to m_Configs instead.
                case "Notification1":
                case "Notification2":
                case "Notification3":
                case "Notification4":
                case "Notification5":
                case "Notification6":
                case "Notification7":
                case "Notification8":
                    Notification.Add(value);
                    break;
                // Same pattern for the delay list: NotificationDelay1 to NotificationDelay8 each
                // append, and repeated elements append repeatedly.
                case "NotificationDelay1":
                case "NotificationDelay2":
                case "NotificationDelay3":
                case "NotificationDelay4":
                case "NotificationDelay5":
                case "NotificationDelay6":
                case "NotificationDelay7":
                case "NotificationDelay8":
                    DelayNotification.Add(value);
                    break;
                case "TipIncrementSize":
                    // Splits on commas only. "12,8" becomes ["12","8"], while "12" or "1,2,3"
                    // produce the wrong count.
                    string[] sizes = value.Split(new char[] { ',' });
                    // When the count is not exactly two, the property keeps its previous value,
                    // which is (0,0) if nothing was loaded before.
                    if (sizes.Length == 2)
                    {
                        // float.Parse allows surrounding whitespace and follows the current
                        // culture, so "12, 8" gives (12, 8), but "a,8" throws FormatException.
                        TipIncrementSize = new Vector2(float.Parse(sizes[0]), float.Parse(sizes[1]));
                    }
                    break;
                case "TipSameWidth":
                    // Convert.ToBoolean accepts "True" or "false" in any letter case. It rejects
                    // "1" and "0" with FormatException, unlike the numeric flag ids elsewhere in
                    // this switch.
                    TipSameWidth = Convert.ToBoolean(value);
                    break;
                case "DelayToShowWin":
                    DelayToShowWin = (float)Convert.ToDouble(value);
                    break;
                case "DelayToDrawCard":
                    DelayToDrawCard = (float)Convert.ToDouble(value);
                    break;
                case "DelayToShowAward":
                    DelayToShowAward = (float)Convert.ToDouble(value);
                    break;
                case "DelayToPreShowCard":
                    DelayToPreShowCard = (float)Convert.ToDouble(value);
                    break;
                case "TeamReFreshCD":
                    TeamReFreshCD = (float)Convert.ToDouble(value);
                    break;
                case "RecommendReFreshCD":
                    RecommendReFreshCD = (float)Convert.ToDouble(value);
                    break;
                case "ConcurrentMaxCount":
                    ConcurrentMaxCount = Convert.ToInt32(value);
                    break;
                case "ShowFPS":
                    // Uses greater-than 0: "2" gives true, while "0" and "-1" give false.
                    ShowFPS = Convert.ToInt32(value) > 0;
                    break;
                case "BraveLevelItemID":
                    BraveLevelItemID = Convert.ToInt32(value);
                    break;
                case "UnlockGoldShopItemID":
                    UnlockGoldShopItemID = Convert.ToInt32(value);
                    break;
                case "BuyGold2VipExpRatio":
                    BuyGold2VipExpRatio = (float)Convert.ToDouble(value);
                    break;
                case "UseGold2VipExpRatio":
                    UseGold2VipExpRatio = (float)Convert.ToDouble(value);
                    break;
                case "SweepOneVipLevel":
                    SweepOneVipLevel = Convert.ToInt32(value);
                    break;
                case "SweepTenVipLevel":
                    SweepTenVipLevel = Convert.ToInt32(value);
                    break;
                case "SweepCost":
                    SweepCost = Convert.ToInt32(value);
                    break;
                case "SweepCost2":
                    SweepCost2 = Convert.ToInt32(value);
                    break;
                case "SweepCost3":
                    SweepCost3 = Convert.ToInt32(value);
                    break;
                case "GoldToBuyAP":
                    GoldToBuyAP = Convert.ToInt32(value);
                    break;
                case "PetSpecialIdleInterval":
                    PetSpecialIdleInterval = (float)Convert.ToDouble(value);
                    break;
                case "PetTalkShowInterval":
                    PetTalkShowInterval = (float)Convert.ToDouble(value);
                    break;
                case "PetTalkLastInerval":
                    PetTalkLastInerval = (float)Convert.ToDouble(value);
                    break;
                case "PetRelationCountPerPage":
                    PetRelationCountPerPage = Convert.ToInt32(value);
                    break;
                case "PetListGetYOffset":
                    PetListGetYOffset = (float)Convert.ToDouble(value);
                    break;
                case "PetListSeperateYOffset":
                    PetListSeperateYOffset = (float)Convert.ToDouble(value);
                    break;
                case "PetListUnGetYOffset":
                    PetListUnGetYOffset = (float)Convert.ToDouble(value);
                    break;
                case "PetModelRotate":
                    PetModelRotate = Convert.ToInt32(value);
                    break;
                case "GemShortcutPlayerLevel":
                    GemShortcutPlayerLevel = Convert.ToInt32(value);
                    break;
                case "MailSendMoneyCost":
                    MailSendMoneyCost = Convert.ToInt32(value);
                    break;
                case "MailDefaultTheme":
                    MailDefaultTheme = value;
                    break;
                case "MailDefaultContent":
                    MailDefaultContent = value;
                    break;
                case "MailThemeMaxChar":
                    MailThemeMaxChar = Convert.ToInt32(value);
                    break;
                case "MailContentMaxChar":
                    MailContentMaxChar = Convert.ToInt32(value);
                    break;
                case "MaxDeclLength":
                    MaxDeclLength = Convert.ToInt32(value);
                    break;
                case "MaxFriendNum":
                    MaxFriendNum = Convert.ToInt32(value);
                    break;
                case "MaxBlackListNum":
                    MaxBlackListNum = Convert.ToInt32(value);
                    break;
                case "MaxContactListNum":
                    MaxContactListNum = Convert.ToInt32(value);
                    break;
                case "MaxTeamListNum":
                    MaxTeamListNum = Convert.ToInt32(value);
                    break;
                case "MaxAroundListNum":
                    MaxAroundListNum = Convert.ToInt32(value);
                    break;
                case "FriendSearchMaxInputLength":
                    FriendSearchMaxInputLength = Convert.ToInt32(value);
                    break;
                case "FriendCD":
                    FriendCD = (float)Convert.ToDouble(value);
                    break;
                case "MaxChatContentBytes":
                    MaxChatContentBytes = Convert.ToInt32(value);
                    break;
                case "MaxWorldChatSize":
                    MaxWorldChatSize = Convert.ToInt32(value);
                    break;
                case "MaxSystemChatSize":
                    MaxSystemChatSize = Convert.ToInt32(value);
                    break;
                case "MaxFamilyChatSize":
                    MaxFamilyChatSize = Convert.ToInt32(value);
                    break;
                case "MaxFirendTalkNum":
                    MaxFirendTalkNum = Convert.ToInt32(value);
                    break;
                case "MaxTalkNumPerFriend":
                    MaxTalkNumPerFriend = Convert.ToInt32(value);
                    break;
                case "MaxTalkNumShowInMainChat":
                    MaxTalkNumShowInMainChat = Convert.ToInt32(value);
                    break;
                case "ChatSendTimeLimit":
                    ChatSendTimeLimit = (float)Convert.ToDouble(value);
                    break;
                case "MaxChatMsgLen":
                    MaxChatMsgLen = Convert.ToInt32(value);
                    break;
                case "PlayerNameFilter":
                    PlayerNameFilter = Convert.ToInt32(value);
                    break;
                case "WorldChatMinLevel":
                    WorldChatMinLevel = Convert.ToInt32(value);
                    break;
                case "MaxBagPageNum":
                    MaxBagPageNum = Convert.ToInt32(value);
                    break;
                case "DailyTaskMaxListItem":
                    DailyTaskMaxListItem = Convert.ToInt32(value);
                    break;
                case "NpcFindOffsetY":
                    NpcFindOffsetY = (float)Convert.ToDouble(value);
                    break;
                case "MinNpcTalkDist":
                    MinNpcTalkDist = (float)Convert.ToDouble(value);
                    break;
                case "MaxNpcTalkDist":
                    MaxNpcTalkDist = (float)Convert.ToDouble(value);
                    break;
                case "DailyTaskAllScore":
                    DailyTaskAllScore = Convert.ToInt32(value);
                    break;
                case "NpcFindOffsetX":
                    NpcFindOffsetX = (float)Convert.ToDouble(value);
                    break;
                case "MaxGuildNoticeLength":
                    // The file id is MaxGuildNoticeLength, and it fills the property
                    // MaxGuildNoviceLength.
                    MaxGuildNoviceLength = Convert.ToInt32(value);
                    break;
                case "MaxGuildQuerySeg":
                    MaxGuildQuerySeg = (float)Convert.ToDouble(value);
                    break;
                case "MaxGuildNameLength":
                    MaxGuildNameLength = Convert.ToInt32(value);
                    break;
                case "MinGuildNameLength":
                    MinGuildNameLength = Convert.ToInt32(value);
                    break;
                case "GuildRefreshHour":
                    GuildRefreshHour = Convert.ToInt32(value);
                    break;
                case "PreBattleLargeTime":
                    PreBattleLargeTime = Convert.ToInt32(value);
                    break;
                case "GuildBattleTeamDelay":
                    GuildBattleTeamDelay = (float)Convert.ToDouble(value);
                    break;
                case "FilterSpecialChar":
                    FilterSpecialChar = Convert.ToInt32(value);
                    break;
                case "RouletteTotalTime":
                    RouletteTotalTime = (float)Convert.ToDouble(value);
                    break;
                case "MaxSoundVolume":
                    MaxSoundVolume = (float)Convert.ToDouble(value);
                    break;
                case "SoundWeight":
                    SoundWeight = (float)Convert.ToDouble(value);
                    break;
                case "MonsterDeadSoundRandom":
                    MonsterDeadSoundRandom = (float)Convert.ToDouble(value);
                    break;
                case "RouletteSingleTime":
                    RouletteSingleTime = (float)Convert.ToDouble(value);
                    break;
                case "RouletteEffectLife":
                    RouletteEffectLife = (float)Convert.ToDouble(value);
                    break;
                case "PowerUpEffectIdYOffset":
                    PowerUpEffectIdYOffset = (float)Convert.ToDouble(value);
                    break;
                case "AuctionPoundage":
                    AuctionPoundage = Convert.ToInt32(value);
                    break;
                case "BlueRedGoldRatio":
                    BlueRedGoldRatio = Convert.ToInt32(value);
                    break;
                case "AuctionTaxRatio":
                    AuctionTaxRatio = (float)Convert.ToDouble(value);
                    break;
                case "CleftModelDelay":
                    CleftModelDelay = (float)Convert.ToDouble(value);
                    break;
                case "MainUIPersistentList":
                    // String.Split keeps empty pieces: "a;;b" gives ["a","","b"], and a trailing
                    // ";" adds a final "". Every piece, empty ones included, is copied into the
                    // list below.
                    string[] strMainUIPersistentList = value.Split(';');
                    List<string> MainUIPersistentListInValue = new List<string>();
                    for (int idx = 0; idx < strMainUIPersistentList.Length; idx++)
                    {
                        MainUIPersistentListInValue.Add(strMainUIPersistentList[idx]);
                    }
                    // Assigns a new list instead of changing the old one, so a caller still
                    // holding the earlier list does not see the reload.
                    MainUIPersistentList = MainUIPersistentListInValue;
                    break;
                case "PetHelpTask":
                    PetHelpTask = Convert.ToInt32(value);
                    break;
                case "MaxMagicFlyItem":
                    // This is a float field, but its id is parsed as an integer, so "5" works and
                    // "5.5" throws FormatException.
                    MaxMagicFlyItem = Convert.ToInt32(value);
                    break;
                case "ShowMagicNum":
                    ShowMagicNum = Convert.ToInt32(value) == 1;
                    break;
                case "ShowMagicShine":
                    ShowMagicShine = Convert.ToInt32(value) == 1;
                    break;
                case "AutoNoviceHelp":
                    // Convert.ToUInt32 rejects negatives with OverflowException, and only exactly
                    // 1 gives true; "2" gives false.
                    AutoNoviceHelp = Convert.ToUInt32(value) == 1;
                    break;
                case "MaxShowRoleNum":
                    MaxShowRoleNum = Convert.ToInt32(value);
                    break;
                case "OnlineAwardPreCal":
                    OnlineAwardPreCal = Convert.ToUInt32(value) == 1;
                    break;
                case "picPath":
                    picPath = value;
                    break;
                case "MagicShineEffectTime":
                    // Convert.ToSingle parses straight to float using the current culture, with no
                    // double step in between.
                    MagicShineEffectTime = Convert.ToSingle(value);
                    break;
                case "BulletShowWidth":
                    BulletShowWidth = Convert.ToSingle(value);
                    break;
                case "MagicFlyTime":
                    MagicFlyTime = Convert.ToSingle(value);
                    break;
                case "MagicFlyHeight":
                    MagicFlyHeight = Convert.ToSingle(value);
                    break;
                case "SDKPreLoginTime":
                    SDKPreLoginTime = (float)Convert.ToDouble(value);
                    break;
                case "PadScaleUIDict":
                    // Expected form is name:scale pairs joined by ';'. For example, "A:1.2;B:0.9"
                    // yields A→1.2 and B→0.9.
                    var PadScaleUIStings = value.Split(';');
                    // Clearing first makes the id replace the whole map, so names missing from the
                    // new value are dropped.
                    dict.Clear();
                    for (int i = 0; i < PadScaleUIStings.Length; i++)
                    {
                        var splitStr = PadScaleUIStings[i].Split(':');
                        // A piece without exactly one colon, such as the empty piece after a
                        // trailing ';' or "A:1:2", is skipped without an error. A non-numeric
                        // scale after the colon throws FormatException.
                        if (splitStr.Length == 2)
                        {
                            // The indexer overwrites, so a name that appears twice keeps its last
                            // scale: "A:1;A:2" leaves A→2.
                            dict[splitStr[0]] = (float)Convert.ToDouble(splitStr[1]);
                        }
                    }
                    break;
                case "CloseTalkUI":
                    // Split on ';' keeps empty pieces, so "x;;y" puts an empty string into the set
                    // along with x and y.
                    string[] _CloseTalkUi = value.Split(';');
                    // The set is cleared and refilled in place, so callers holding the reference
                    // from CloseTalkUI see the new contents.
                    m_CloseTalkUI.Clear();
                    for (int i = 0, max = _CloseTalkUi.Length; i < max; ++i)
                    {
                        // Repeated names collapse into one entry: "x;x;y" leaves two entries.
                        if (!m_CloseTalkUI.Contains(_CloseTalkUi[i]))
                            m_CloseTalkUI.Add(_CloseTalkUi[i]);
                    }
                    break;
                case "EctypeUIPersistentList":
                    // Built the same way as MainUIPersistentList: empty pieces are kept, and a new
                    // list replaces the property's old reference.
                    string[] strEctypeUIPersistentList = value.Split(';');
                    List<string> EctypeUIPersistentListInValue = new List<string>();
                    for (int idx = 0; idx < strEctypeUIPersistentList.Length; idx++)
                    {
                        EctypeUIPersistentListInValue.Add(strEctypeUIPersistentList[idx]);
                    }
                    EctypeUIPersistentList = EctypeUIPersistentListInValue;
                    break;

                case "NoviceDepthOffset":
                    NoviceDepthOffset = (float)Convert.ToDouble(value);
                    break;

                case "NoviceMaxDepth":
                    NoviceMaxDepth = (float)Convert.ToDouble(value);

                    break;

                case "EctypeHoldingTime":
                    // Unsigned parse: "-5" throws OverflowException, and "30" gives 30.
                    EctypeHoldingTime = Convert.ToUInt32(value);
                    break;

                case "VoiceExt2":
                    VoiceExt2 = Convert.ToInt32(value); ;
                    break;
                case "VoiceExt1":
                    VoiceExt1 = Convert.ToInt32(value);
                    break;
                case "CachedWriting":
                    CachedWriting = Convert.ToInt32(value);
                    break;
                case "PPURL":
                    PPURL = value;
                    break;
                case "URL91":
                    URL91 = value;
                    break;
                case "MaxCachingNum":
                    MaxCachingNum = Convert.ToInt32(value);
                    break;
                case "FrameWriteBytes":
                    FrameWriteBytes = Convert.ToInt32(value);
                    break;
                case "PureChatDataSize":
                    PureChatDataSize = Convert.ToInt32(value);
                    break;
                case "VoiceMp3Quality":
                    VoiceMp3Quality = Convert.ToInt32(value);
                    break;
                case "AutoFightStoryInterval":
                    AutoFightStoryInterval = (float)Convert.ToDouble(value);
                    break;
                case "CanTeamEctypeSync":
                    CanTeamEctypeSync = Convert.ToInt32(value);
                    break;
                case "MinVoiceChatTime":
                    MinVoiceChatTime = (float)Convert.ToDouble(value);
                    break;
                case "MinVoiceChatInterval":
                    MinVoiceChatInterval = (float)Convert.ToDouble(value);
                    break;
                case "VoiceChatBgVolum":
                    VoiceChatBgVolum = (float)Convert.ToDouble(value);
                    break;
                case "WayPointCountDownTime":
                    WayPointCountDownTime = Convert.ToUInt32(value);
                    break;
                case "CountDownTime":
                    CountDownTime = Convert.ToUInt32(value);
                    break;
                case "WorldBossCountDownTime":
                    WorldBossCountDownTime = Convert.ToInt32(value);
                    break;
                case "WorldBossRefreshInterval":
                    WorldBossRefreshInterval = (float)Convert.ToDouble(value);
                    break;
                case "LoadingTipShowTime":
                    LoadingTipShowTime = (float)Convert.ToDouble(value);
                    break;
                case "Check512MDevice":
                    // Greater than zero gives true: "0" or "-2" turns the check off, and "3" keeps
                    // it on.
                    int tmp = Convert.ToInt32(value);
                    Check512MDevice = tmp > 0;
                    break;
                case "PlayerMaxActionPoint":
                    // Parsed as a signed int and then cast. Under C#'s default unchecked
                    // conversion, "-1" is stored as 4294967295 instead of throwing.
                    PlayerMaxActionPoint = (uint)Convert.ToInt32(value);
                    break;
                case "SweepDelayToShowAward":
                    SweepDelayToShowAward = (float)Convert.ToDouble(value);
                    break;
                case "MaxViewDistance":
                    MaxViewDistance = (float)Convert.ToDouble(value);
                    break;
                case "BossWarningShowTime":
                    BossWarningShowTime = (float)Convert.ToDouble(value);
                    break;
                case "GuildBossInformInterval":
                    GuildBossInformInterval = (float)Convert.ToDouble(value);
                    break;
                case "BattleFightInfoUpdateSeg":
                    BattleFightInfoUpdateSeg = (float)Convert.ToDouble(value);
                    break;
                case "MonthCardDays":
                    MonthCardDays = Convert.ToInt32(value);
                    break;
                case "MonthCardUpdateHour":
                    // No range check applies, so any integer, including one outside 0..23, is
                    // stored as given.
                    MonthCardUpdateHour = Convert.ToInt32(value);
                    break;
                default:
                    {
                        // Unrecognised ids are kept as raw strings for Get. A repeated id keeps
                        // only its last value, and the typed members are untouched.
                        m_Configs[id] = value;
                        break;
                    }
            }
        }
    }
}
