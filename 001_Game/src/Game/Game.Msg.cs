/*
 * Declares integer-backed enumerations in the nested Game.Msg namespace and nothing else: there
 * are no methods, no fields and no shared state. Many are result codes whose zero member carries a
 * Success, Correct or NoErr name. Others list kinds, grades, positions or states, and two hold
 * powers of two whose values can be OR-ed together. Several end in a Max member equal to the
 * number of members below it. Any int can be cast to these types, including one that no member
 * names, so a switch over them needs a default branch.
 */
namespace Game
{
    namespace Msg
    {
        /// <summary>
        /// Zero is the success member, and 1 and 2 each name a separate failure, so callers test
        /// for success by comparing with the zero member.
        /// </summary>
        public enum EBuyMonsterAttackCityTimesResult
        {
        	eBuyMonsterAttackCityTimesResult_Success = 0,
        	eBuyMonsterAttackCityTimesResult_MoneyNotEnouth = 1,
        	eBuyMonsterAttackCityTimesResult_ReachMaxTimes = 2,
        };
        /// <summary>
        /// Player is 0, so a zero-initialised field of this type reads as Player rather than as an
        /// unset value.
        /// </summary>
        public enum ECallFriendType
        {
        	eCallFriendType_Player = 0,
        	eCallFriendType_Npc = 1,
        };
        /// <summary>
        /// Attribute identifiers run from 0 (Invalid) to 34 (GainExpPer) with no gaps, so a member
        /// can index an array directly. new int[(int)ECharAttr.CharAttr_Max] has 35 slots, which
        /// covers indices 0 through 34.
        /// </summary>
        public enum ECharAttr
        {
        	/// <summary>
        	/// Index 0 is a named placeholder. A loop from 1 up to, but not including, CharAttr_Max
        	/// visits the 34 named attributes after it.
        	/// </summary>
        	CharAttr_Invalid = 0,
        	CharAttr_HP = 1,
        	CharAttr_MP = 2,
        	CharAttr_MaxHP = 3,
        	CharAttr_MaxMP = 4,
        	CharAttr_HPRecover = 5,
        	CharAttr_HitOdds = 6,
        	CharAttr_AttackSpeed = 7,
        	CharAttr_AttackRange = 8,
        	CharAttr_MoveSpeed = 9,
        	CharAttr_Dodge = 10,
        	CharAttr_Strength = 11,
        	CharAttr_Constitution = 12,
        	CharAttr_Agility = 13,
        	CharAttr_Intelligence = 14,
        	CharAttr_Energy = 15,
        	CharAttr_CriticalOdds = 16,
        	CharAttr_CriticalOddsSub = 17,
        	CharAttr_PhysicsAttack = 18,
        	CharAttr_MagicAttack = 19,
        	CharAttr_FireAttack = 20,
        	CharAttr_FrostAttack = 21,
        	CharAttr_DarkAttack = 22,
        	CharAttr_PhysicsDef = 23,
        	CharAttr_MagicDef = 24,
        	CharAttr_ElemDef = 25,
        	CharAttr_ResistancePhysics = 26,
        	CharAttr_ResistanceMagic = 27,
        	CharAttr_RaceHurt = 28,
        	CharAttr_RaceDef = 29,
        	CharAttr_Shield = 30,
        	CharAttr_AttackGemPer = 31,
        	CharAttr_DefGemPer = 32,
        	CharAttr_HpGemPer = 33,
        	CharAttr_GainExpPer = 34,
        	/// <summary>
        	/// Max stays one past the last real attribute. A new attribute would take 35, and Max
        	/// would become 36, so arrays sized by Max keep a slot for every attribute.
        	/// </summary>
        	CharAttr_Max = 35,
        };
        /// <summary>
        /// None is 0, so default(ECharTeamState) means no team state. Member and header are
        /// separate sequential values, not bits, so one value cannot be both.
        /// </summary>
        public enum ECharTeamState
        {
        	eCharTeamState_None = 0,
        	eCharTeamState_TeamMember = 1,
        	eCharTeamState_TeamHeader = 2,
        };
        /// <summary>
        /// Numbering starts at 1, so the 0 held by default(EChatType) or an unassigned field has no
        /// name here, and ToString returns "0" for it.
        /// </summary>
        public enum EChatType
        {
        	eChatType_Stage = 1,
        	eChatType_Family = 2,
        	eChatType_Team = 3,
        	eChatType_World = 4,
        	eChatType_Private = 5,
        	eChatType_System = 6,
        	eChatType_Broadcast = 7,
        };
        /// <summary>
        /// eBagClientTypeMax equals 3, the number of bag kinds 0 to 2, so it can act as the
        /// exclusive bound for a loop or as an array length.
        /// </summary>
        public enum EClientBagType
        {
        	eBagClientTypePack = 0,
        	eBagClientTypeTaskPack = 1,
        	eBagClientTypeStorage = 2,
        	eBagClientTypeMax = 3,
        };
        /// <summary>
        /// Zero is the success member, and 1 to 4 each name one failure. The generic Fail at 1 is
        /// one of those codes, not a group that contains the others.
        /// </summary>
        public enum EComposeSoulJadeResult
        {
        	eComposeSoulJade_Success = 0,
        	eComposeSoulJade_Fail = 1,
        	eComposeSoulJade_Not_Enough_Money = 2,
        	eComposeSoulJade_Not_Enough_Main = 3,
        	eComposeSoulJade_Bag_Is_Full = 4,
        };
        /// <summary>
        /// Success is 0, and the five failure codes 1 to 5 run without gaps.
        /// </summary>
        public enum ECreateFamilyResult
        {
        	eCFRSuccess = 0,
        	eCFRNameExist = 1,
        	eCFRNameInvalid = 2,
        	eCFRSystemErr = 3,
        	eCFRTimeout = 4,
        	eCFRNameShort = 5,
        };
        /// <summary>
        /// Success is 0 here, but EDivorceResultType below starts at 1, so the two result types
        /// cannot share a zero-means-success test.
        /// </summary>
        public enum EDeleteMailResult
        {
        	eDeleteMailResult_Success = 0,
        	eDeleteMailResult_MailIdError = 1,
        	eDeleteMailResult_HaveAccessory = 2,
        };
        /// <summary>
        /// Success is 1 and no member is 0, so testing a value against zero does not detect
        /// success, and a zero-initialised field holds an unnamed value.
        /// </summary>
        public enum EDivorceResultType
        {
        	eDivorceResultType_Success = 1,
        	eDivorceResultType_Failed = 2,
        	eDivorceResultType_NotOnLine = 3,
        };
        /// <summary>
        /// Grades are numbered 1 to 3 in the declared order A, S, SS, so a comparison such as grade
        /// &gt;= eEctypeGrade_S selects S and SS. The value 0 has no name.
        /// </summary>
        public enum EEctypeGrade
        {
        	eEctypeGrade_A = 1,
        	eEctypeGrade_S = 2,
        	eEctypeGrade_SS = 3,
        };
        /// <summary>
        /// The four layouts are numbered 0 to 3. Each layout is a single value, not a combination
        /// of bits.
        /// </summary>
        public enum EExchangePositionType
        {
        	eExchangePositionType_2Board = 0,
        	eExchangePositionType_1Board1Depositary = 1,
        	eExchangePositionType_1Depositary1Board = 2,
        	eExchangePositionType_1Board = 3,
        };
        /// <summary>
        /// Success is 0 and Failed is 1, so this type carries no failure detail beyond one code.
        /// </summary>
        public enum EExitAutoTeamRet
        {
        	eExitAutoTeamRet_Success = 0,
        	eExitAutoTeamRet_Failed = 1,
        };
        public enum EExpeditionButtonFlashType
        {
        	eExpeditionButtonFlashType_Recruit = 0,
        	eExpeditionButtonFlashType_Explore = 1,
        	eExpeditionButtonFlashType_Task = 2,
        };
        /// <summary>
        /// The numbering differs from EExchangePositionType: 1Board1Depositary is 0 here but 1
        /// there, so a value cannot be converted between the two enums by number.
        /// </summary>
        public enum EExpeditionEvolutionPositionType
        {
        	eExpeditionEvolutionPositionType_1Board1Depositary = 0,
        	eExpeditionEvolutionPositionType_2Depositary = 1,
        };
        /// <summary>
        /// Four kinds are numbered 0 to 3 without gaps, and each value is one kind.
        /// </summary>
        public enum EExpeditionEvolutionType
        {
        	eExpeditionEvolutionType_LevelUp = 0,
        	eExpeditionEvolutionType_Evolution = 1,
        	eExpeditionEvolutionType_Skill = 2,
        	eExpeditionEvolutionType_Value = 3,
        };
        /// <summary>
        /// All is 0, and the three specific kinds follow as 1 to 3. All is an ordinary value, not
        /// the OR of the others: 1 | 2 | 3 would give 3, which is Wisdom.
        /// </summary>
        public enum EExpeditionExploreType
        {
        	eExpeditionExploreType_All = 0,
        	eExpeditionExploreType_Combat = 1,
        	eExpeditionExploreType_Explore = 2,
        	eExpeditionExploreType_Wisdom = 3,
        };
        /// <summary>
        /// Lock is 0 and UnLock is 1, so a zero-initialised field reads as locked.
        /// </summary>
        public enum EExpeditionLockType
        {
        	eExpeditionLockType_Lock = 0,
        	eExpeditionLockType_UnLock = 1,
        };
        /// <summary>
        /// Close is 0 and the steps rise as 1 and 2, so any value greater than Close is one of the
        /// two steps.
        /// </summary>
        public enum EExpeditionOpenType
        {
        	eExpeditionOpenType_Close = 0,
        	eExpeditionOpenType_StepOne = 1,
        	eExpeditionOpenType_StepTwo = 2,
        };
        /// <summary>
        /// The last two members are aliases declared from the first two, so each pair shares one
        /// value: Ship == OnBoard == 0 and Depositary == InDepositary == 1.
        /// </summary>
        public enum EExpeditionPositionType
        {
        	eExpeditionPositionType_OnBoard = 0,
        	eExpeditionPositionType_InDepositary = 1,
        	/// <summary>
        	/// Because two names share 0, a switch can list only one of them as a case label; the
        	/// compiler rejects the duplicate constant. ToString on 0 may return either name, since
        	/// .NET does not specify which one it picks.
        	/// </summary>
        	eExpeditionPositionType_Ship = eExpeditionPositionType_OnBoard,
        	eExpeditionPositionType_Depositary = eExpeditionPositionType_InDepositary,
        };
        public enum EExpeditionRecruitType
        {
        	eExpeditionRecruitType_Explore = 0,
        	eExpeditionRecruitType_Combat = 1,
        };
        /// <summary>
        /// Zero is named Correct rather than Success, and 1 to 5 each name a single failure.
        /// </summary>
        public enum EExpeditionReturnValueType
        {
        	eExpeditionReturnValueType_Correct = 0,
        	eExpeditionReturnValueType_ExpeditionInfoError = 1,
        	eExpeditionReturnValueType_MoneyNotEnough = 2,
        	eExpeditionReturnValueType_DepositaryIsFull = 3,
        	eExpeditionReturnValueType_ConditionsNotMeet = 4,
        	eExpeditionReturnValueType_ItemNotEnough = 5,
        };
        /// <summary>
        /// Six reward kinds are numbered 0 to 5 with no gaps.
        /// </summary>
        public enum EExpeditionRewardType
        {
        	eExpeditionRewardType_Task = 0,
        	eExpeditionRewardType_Event = 1,
        	eExpeditionRewardType_Explore = 2,
        	eExpeditionRewardType_ExploreBoss = 3,
        	eExpeditionRewardType_ExploreByEvent = 4,
        	eExpeditionRewardType_ExploreByDefiniteTime = 5,
        };
        public enum EExpeditionSpendMoneyEvolutionType
        {
        	eExpeditionSpendMoneyEvolutionType_One = 0,
        	eExpeditionSpendMoneyEvolutionType_All = 1,
        };
        /// <summary>
        /// Numbering starts at 1, while EExpeditionRewardType numbers similarly named kinds from 0.
        /// The two do not line up: Task is 2 here and 0 there, so no cast by number converts
        /// between them.
        /// </summary>
        public enum EExpeditionTaskType
        {
        	eExpeditionTaskType_Explore = 1,
        	eExpeditionTaskType_Task = 2,
        	eExpeditionTaskType_Event = 3,
        };
        /// <summary>
        /// Correct is 0, and 1 to 14 each name one refusal in an unbroken run, which gives 14
        /// failure codes.
        /// </summary>
        public enum EFamilyBattleReturnValue
        {
        	eFamilyBattleReturnValue_Correct = 0,
        	eFamilyBattleReturnValue_HaveNoFamily = 1,
        	eFamilyBattleReturnValue_NotLeader = 2,
        	eFamilyBattleReturnValue_MoneyNotEnough = 3,
        	eFamilyBattleReturnValue_HaveNoCamp = 4,
        	eFamilyBattleReturnValue_CampNotRight = 5,
        	eFamilyBattleReturnValue_TerritoryIDError = 6,
        	eFamilyBattleReturnValue_LevelNotRight = 7,
        	eFamilyBattleReturnValue_LineNotRight = 8,
        	eFamilyBattleReturnValue_FamilyCanNotJoinBattle = 9,
        	eFamilyBattleReturnValue_HaveSigned = 10,
        	eFamilyBattleReturnValue_SignNumLimit = 11,
        	eFamilyBattleReturnValue_SignNotInTime = 12,
        	eFamilyBattleReturnValue_SignMapError = 13,
        	eFamilyBattleReturnValue_CanNotWatching = 14,
        };
        /// <summary>
        /// None, Sign, Combat and End take 0 to 3 in declaration order, so numeric comparison
        /// follows that order.
        /// </summary>
        public enum EFamilyBattleStatus
        {
        	eFamilyBattleStatus_None = 0,
        	eFamilyBattleStatus_Sign = 1,
        	eFamilyBattleStatus_Combat = 2,
        	eFamilyBattleStatus_End = 3,
        };
        /// <summary>
        /// None is 0 and the two camps are 1 and 2, so the default value of a field is the no-camp
        /// state.
        /// </summary>
        public enum EFamilyCamp
        {
        	eFamilyCampNone = 0,
        	eFamilyCampA = 1,
        	eFamilyCampB = 2,
        };
        /// <summary>
        /// The names do not share one prefix. Values 4 to 6 drop the eCBR prefix used by the rest,
        /// so a search by prefix misses them.
        /// </summary>
        public enum EFamilyChallengeBossResult
        {
        	eCBRSuccess = 0,
        	eCBRNoFamily = 1,
        	eCBRNoBoss = 2,
        	eCBRLuck = 3,
        	eNotMain = 4,
        	eNotAllInFamily = 5,
        	eFarAway = 6,
        	eCBRShomeOnceNoLevel = 7,
        };
        public enum EFamilyCliffordResult
        {
        	eCRSuccess = 0,
        	eCRNoFamily = 1,
        	eCRNoMoney = 2,
        	eCRFull = 3,
        	eCRBagFull = 4,
        	eCROther = 5,
        };
        /// <summary>
        /// Win is 1 and Lose is 2. Zero has no name, so an unset field is neither.
        /// </summary>
        public enum EFamilyCombatResult
        {
        	eFamilyCombatResult_Win = 1,
        	eFamilyCombatResult_Lose = 2,
        };
        /// <summary>
        /// None is 0, and the three team states follow as 1 to 3.
        /// </summary>
        public enum EFamilyCombatTeamStatus
        {
        	eFamilyCombatTeamStatus_None = 0,
        	eFamilyCombatTeamStatus_Killed = 1,
        	eFamilyCombatTeamStatus_Fighting = 2,
        	eFamilyCombatTeamStatus_Waiting = 3,
        };
        /// <summary>
        /// Success is 0, and the three failures run 1 to 3.
        /// </summary>
        public enum EFamilyDonateResult
        {
        	eFDSuccess = 0,
        	eFDRNoFamily = 1,
        	eFDNoMoney = 2,
        	eFDAlreadyTop = 3,
        };
        public enum EFamilyUpgradeResult
        {
        	eUFRSuccess = 0,
        	eUFRNoJurisdiction = 1,
        	eUFRNoMoney = 2,
        	eUFRAlreadyTop = 3,
        };
        /// <summary>
        /// This type repeats the four codes of EFamilyUpgradeResult at the same values 0 to 3 and
        /// adds a fifth at 4. The two are distinct types, so moving a value between them needs an
        /// explicit cast through int.
        /// </summary>
        public enum EFamilyUpgradeUpgradeElderResult
        {
        	eUFRESuccess = 0,
        	eUFRENoJurisdiction = 1,
        	eUFRENoMoney = 2,
        	eUFREAlreadyTop = 3,
        	eUFRENoUnionLevel = 4,
        };
        /// <summary>
        /// Success is 0, and two failure codes follow.
        /// </summary>
        public enum EFetchPerDayReturnGiveResult
        {
        	eFetchPerDayReturnGiveResult_Success = 0,
        	eFetchPerDayReturnGiveResult_NoGiveLeft = 1,
        	eFetchPerDayReturnGiveResult_IsNotVIP = 2,
        };
        public enum EFetchTotalReturnGiveResult
        {
        	eFetchTotalReturnGiveResult_Success = 0,
        	eFetchTotalReturnGiveResult_NoGiveLeft = 1,
        };
        public enum EFirstRechargeAwardResult
        {
        	eFirstRechargeAwardResult_Success = 0,
        	eFirstRechargeAwardResult_NoSpace = 1,
        };
        public enum EFriendAwardResult
        {
        	EFriendAward_Success = 0,
        	EFriendAward_Failed = 1,
        	EFriendAward_AlreadyFetched = 2,
        	EFriendAward_ConditionNotEnough = 3,
        	EFriendAward_BagIsFull = 4,
        };
        /// <summary>
        /// Nine members: 0 is success and 1 to 8 are separate failures.
        /// </summary>
        public enum EGetAccessoryResult
        {
        	eGetAccessoryResult_Success = 0,
        	eGetAccessoryResult_MailIdError = 1,
        	eGetAccessoryResult_TargetError = 2,
        	eGetAccessoryResult_MailIsNew = 3,
        	eGetAccessoryResult_NoAccessory = 4,
        	eGetAccessoryResult_BagFull = 5,
        	eGetAccessoryResult_DuplicateGet = 6,
        	eGetAccessoryResult_ItemIdError = 7,
        	eGetAccessoryResult_NoMoney = 8,
        };
        public enum EGetAllServerAwardResult
        {
        	eGetAllServerAwardResult_Success = 0,
        	eGetAllServerAwardResult_NoSpace = 1,
        	eGetAllServerAwardResult_AwardInvalid = 2,
        	eGetAllServerAwardResult_HaveGot = 3,
        };
        public enum EGetFighterPowerAwardResult
        {
        	eGetFighterPowerAwardResult_Success = 0,
        	eGetFighterPowerAwardResult_NoSpace = 1,
        	eGetFighterPowerAwardResult_AwardInvalid = 2,
        	eGetFighterPowerAwardResult_HaveGot = 3,
        };
        /// <summary>
        /// Only 0 is the success member. Any of 1 to 5, including the generic Failed, is a failure
        /// code.
        /// </summary>
        public enum EGoldConsignResult
        {
        	eGoldConsignSucceed = 0,
        	eGoldConsignFailed = 1,
        	eGoldConsignSystem = 2,
        	eGoldConsignLackMoney = 3,
        	eGoldConsignLackGold = 4,
        	eGoldConsignInvalidPara = 5,
        };
        /// <summary>
        /// None is 0 and the two trade sides are 1 and 2, so a zero-initialised field names neither
        /// side.
        /// </summary>
        public enum EGoldConsignType
        {
        	eGoldConsignType_None = 0,
        	eGoldConsignBuy = 1,
        	eGoldConsignSell = 2,
        };
        public enum EHeroBattleResult
        {
        	EHeroBattleResult_Sucess = 0,
        	EHeroBattleResult_Fail = 1,
        	EHeroBattleResult_OverTime = 2,
        };
        /// <summary>
        /// Success is 0, and 1 and 2 each name a refusal.
        /// </summary>
        public enum EHeroRankBuyChanllengeTimeResult
        {
        	EHeroRankBuyChanllengeTimeResult_Sucess = 0,
        	EHeroRankBuyChanllengeTimeResult_NotEnoughMoney = 1,
        	EHeroRankBuyChanllengeTimeResult_OverFlow = 2,
        };
        public enum EHeroRankGetAwardResult
        {
        	EHeroRankGetAwardResult_Sucess = 0,
        	EHeroRankGetAwardResult_Fail = 1,
        };
        /// <summary>
        /// Stable is 0, so an unset trend reads as unchanged. Up and Down are separate values, not
        /// signs.
        /// </summary>
        public enum EHeroRankTrend
        {
        	eHeroRankTrend_Stable = 0,
        	eHeroRankTrend_Up = 1,
        	eHeroRankTrend_Down = 2,
        };
        /// <summary>
        /// Success is 0, and 1 to 4 each name a failure.
        /// </summary>
        public enum EInvitationCodeResult
        {
        	eInvitationCodeResult_Success = 0,
        	eInvitationCodeResult_CodeInvalid = 1,
        	eInvitationCodeResult_HaveInvited = 2,
        	eInvitationCodeResult_CodeError = 3,
        	eInvitationCodeResult_NeedWait = 4,
        };
        /// <summary>
        /// None is 0, and the two data kinds are 1 and 2.
        /// </summary>
        public enum EItemDataType
        {
        	ItemData_None = 0,
        	ItemData_EquipData = 1,
        	ItemData_Restore = 2,
        };
        /// <summary>
        /// Each member is a distinct power of two from 1 to 64, so states combine with | into one
        /// int and are tested with &amp;. An item that is both locked and soul bound holds 1 | 4 =
        /// 5: (5 &amp; 4) != 0 is true, while the Blessed bit 8 is clear. The type has no Flags
        /// attribute, so ToString on 5 returns "5" rather than the names.
        /// </summary>
        public enum EItemStatus
        {
        	/// <summary>
        	/// No member is 0. Zero is the value with no state bit set.
        	/// </summary>
        	eStateIsLocked = 1,
        	eCanNotdeal = 2,
        	eStateIsSoulBounded = 4,
        	eStateIsBlessed = 8,
        	eStateIsActivated = 16,
        	eStateIsSetTime = 32,
        	eStateIsUnLocking = 64,
        };
        /// <summary>
        /// Reasons are numbered 0 to 11 without gaps. Logout is 0, so a zero-initialised reason
        /// reads as Logout, and Default is the last value, 11, not 0.
        /// </summary>
        public enum EKickReason
        {
        	Kick_Logout = 0,
        	Kick_AccountAlreadyLogin = 1,
        	Kick_GateServerDisconnect = 2,
        	Kick_DBReqKick = 3,
        	Kick_DefWallow = 4,
        	Kick_OverTime = 5,
        	Kick_ForbidLogin = 6,
        	Kick_ManagerServerDisconnect = 7,
        	Kick_GameServerDisconnect = 8,
        	Kick_ClientDisconnect = 9,
        	Kick_InvalidSpeed = 10,
        	Kick_Default = 11,
        };
        /// <summary>
        /// Success is 0, and 1 to 11 each name one unmet requirement.
        /// </summary>
        public enum ELearnSkillRet
        {
        	eLearnSkill_Success = 0,
        	eLearnSkill_NotEnoughLevel = 1,
        	eLearnSkill_NotEnoughMoney = 2,
        	eLearnSkill_NotEnoughExp = 3,
        	eLearnSkill_NotEnoughGodValue = 4,
        	eLearnSkill_NotEnoughGodLevel = 5,
        	eLearnSkill_NotEnoughGuildOffer = 6,
        	eLearnSkill_NotEnoughFamilyOffer = 7,
        	eLearnSkill_NotEnoughPerSkillLevel = 8,
        	eLearnSkill_NotEnoughGroupSkillLevel = 9,
        	eLearnSkill_NotEnoughFamilyLibLevel = 10,
        	eLearnSkill_PlayerNotRelive = 11,
        };
        /// <summary>
        /// Success is 1 and 0 is AlreadyOnline. A check written as value == 0, or a
        /// zero-initialised result, therefore means AlreadyOnline rather than success, so code
        /// compares with eLoginCheckRet_Success.
        /// </summary>
        public enum ELoginCheckRet
        {
        	eLoginCheckRet_AlreadyOnline = 0,
        	eLoginCheckRet_Success = 1,
        	eLoginCheckRet_OnlineMax = 2,
        	eLoginCheckRet_Forbid = 3,
        	eLoginCheckRet_CheckFail = 4,
        	eLoginCheckRet_TimeOut = 5,
        	eLoginCheckRet_NoUserInfo = 6,
        };
        /// <summary>
        /// States are numbered 0 to 4, with None at 0 for a zero-initialised mail.
        /// </summary>
        public enum EMailState
        {
        	eMailState_None = 0,
        	eMailState_Receive = 1,
        	eMailState_Read = 2,
        	eMailState_GetAccessory = 3,
        	eMailState_Delete = 4,
        };
        /// <summary>
        /// Mail kinds are numbered 0 to 4, and each is a single value.
        /// </summary>
        public enum EMailType
        {
        	eMailType_System = 0,
        	eMailType_User = 1,
        	eMailType_Pay = 2,
        	eMailType_Return = 3,
        	eMailType_PayMoney = 4,
        };
        /// <summary>
        /// Success is 0, and 1 to 4 name failures.
        /// </summary>
        public enum EMapCarryRet
        {
        	eMapCarryRet_Sucess = 0,
        	eMapCarryRet_CanotCarryOut = 1,
        	eMapCarryRet_CanotCarryIn = 2,
        	eMapCarryRet_CarryEctypeError = 3,
        	eMapCarryRet_CarryError = 4,
        };
        /// <summary>
        /// Success is 0, and 1 to 5 name failures.
        /// </summary>
        public enum EMediaCardResult
        {
        	eMediaCardResult_Success = 0,
        	eMediaCardResult_NotExist = 1,
        	eMediaCardResult_Used = 2,
        	eMediaCardResult_NeedWait = 3,
        	eMediaCardResult_CardError = 4,
        	eMediaCardResult_UsedSameType = 5,
        };
        /// <summary>
        /// Success is 0, and 1 to 4 name failures.
        /// </summary>
        public enum EMoneyDoneResult
        {
        	eMoneyDoneResult_Success = 0,
        	eMoneyDoneResult_NoMoney = 1,
        	eMoneyDoneResult_IDError = 2,
        	eMoneyDoneResult_CanNotDo = 3,
        	eMoneyDoneResult_MaxTimes = 4,
        };
        public enum EMonsterAttackCityAwardResult
        {
        	eMonsterAttackCityAwardResult_Success = 0,
        	eMonsterAttackCityAwardResult_HaveNoAward = 1,
        };
        /// <summary>
        /// Success is 0, and 1 and 2 name failures.
        /// </summary>
        public enum EMonsterAttackCityBufResult
        {
        	eMonsterAttackCityBufResult_Success = 0,
        	eMonsterAttackCityBufResult_MoneyNotEnough = 1,
        	eMonsterAttackCityBufResult_AlreadyHave = 2,
        };
        /// <summary>
        /// Kinds are numbered 1 to 6. Zero has no name, so an unset field matches no attribute
        /// kind.
        /// </summary>
        public enum EMountAttributeType
        {
        	eMountAttributeType_Attack = 1,
        	eMountAttributeType_Defence = 2,
        	eMountAttributeType_HP = 3,
        	eMountAttributeType_Hit = 4,
        	eMountAttributeType_Dodge = 5,
        	eMountAttributeType_CriticalOdds = 6,
        };
        /// <summary>
        /// Correct is 0, and 1 to 12 each name one refusal without gaps.
        /// </summary>
        public enum EMountReturnValue
        {
        	eMountReturnValue_Correct = 0,
        	eMountReturnValue_NotCD = 1,
        	eMountReturnValue_NoMoney = 2,
        	eMountReturnValue_LuckyPointNotEnough = 3,
        	eMountReturnValue_LevelLimit = 4,
        	eMountReturnValue_EnhanceCD = 5,
        	eMountReturnValue_EnhanceMaxLevel = 6,
        	eMountReturnValue_EnhanceSoulNotEnough = 7,
        	eMountReturnValue_AlreadyOnMount = 8,
        	eMountReturnValue_NotOnMount = 9,
        	eMountReturnValue_CanNotMount = 10,
        	eMountReturnValue_ReachMaxAcceptTaskTimes = 11,
        	eMountReturnValue_ReachMaxTaskSlotNum = 12,
        };
        /// <summary>
        /// None is 0, and the four effects are 1 to 4.
        /// </summary>
        public enum EMoveSkillEffectType
        {
        	eMoveSkill_None = 0,
        	eMoveSkill_Assault = 1,
        	eMoveSkill_Dodge = 2,
        	eMoveSkill_PushOther = 3,
        	eMoveSkill_PullOther = 4,
        };
        /// <summary>
        /// Function codes run 0 to 17, one per value. Unlike ENpcTaskState below, these are not
        /// bits, so one value names one function and several cannot be packed into one int.
        /// </summary>
        public enum ENpcFunction
        {
        	eNpcFunDialog = 0,
        	eNpcFunHelp = 1,
        	eNpcFunShop = 2,
        	eNpcFunTransmit = 3,
        	eNpcFunLearnSkill = 4,
        	eNpcFunStorage = 5,
        	eNpcFunExplorer = 6,
        	eNpcFunAuction = 7,
        	eNpcFunGoldConsign = 8,
        	eNpcFunCreateFamily = 9,
        	eNpcFunJoinFamily = 10,
        	eNpcFunDisbandFamily = 11,
        	eNpcFunHundredTower = 12,
        	eNpcFunMonsterAttack = 13,
        	eNpcFunMediaCard = 14,
        	eNpcFunUnionBoss = 15,
        	eNpcFunUnionPray = 16,
        	eNpcFunGiveupGuildWar = 17,
        };
        /// <summary>
        /// Members are powers of two from 1 to 16, so several states can be OR-ed into one value.
        /// For example, CanAccept | CannotDone is 4 | 8 = 12, and each state is tested with (value
        /// &amp; bit) != 0. No member is 0, the value with no bit set.
        /// </summary>
        public enum ENpcTaskState
        {
        	eCanDoneSuccessTask = 1,
        	eCanDoneFailedTask = 2,
        	eCanAcceptTask = 4,
        	eCannotDoneTask = 8,
        	eCannotAcceptTask = 16,
        };
        /// <summary>
        /// ePetNature_Max is 6, the number of natures 0 to 5, so it can size a per-nature array.
        /// </summary>
        public enum EPetNature
        {
        	ePetNature_Calm = 0,
        	ePetNature_Blood = 1,
        	ePetNature_Tough = 2,
        	ePetNature_Earnest = 3,
        	ePetNature_Bold = 4,
        	ePetNature_Fortitude = 5,
        	ePetNature_Max = 6,
        };
        /// <summary>
        /// Positions are numbered 0 to 4, and ePetPos_Max is 5, their count. Default is the
        /// ordinary value 3, not 0.
        /// </summary>
        public enum EPetPosition
        {
        	ePetPos_Bag = 0,
        	ePetPos_Storage = 1,
        	ePetPos_Battle = 2,
        	ePetPos_Default = 3,
        	ePetPos_Unite = 4,
        	ePetPos_Max = 5,
        };
        /// <summary>
        /// Qualities rise from Normal 0 to Perfect 4 in declared order, so q &gt;= ePetQuality_Good
        /// selects Good, Excellent and Perfect. Max is 5, the count.
        /// </summary>
        public enum EPetQuality
        {
        	ePetQuality_Normal = 0,
        	ePetQuality_Better = 1,
        	ePetQuality_Good = 2,
        	ePetQuality_Excellent = 3,
        	ePetQuality_Perfect = 4,
        	ePetQuality_Max = 5,
        };
        /// <summary>
        /// Kinds are numbered 1 to 4, and 0 has no name.
        /// </summary>
        public enum EPetUniteAttrType
        {
        	ePetUniteAttr_MaxHp = 1,
        	ePetUniteAttr_Defence = 2,
        	ePetUniteAttr_Attack = 3,
        	ePetUniteAttr_HitAndDodge = 4,
        };
        /// <summary>
        /// Success is 0, and 1 to 3 name failures.
        /// </summary>
        public enum EPetUniteResult
        {
        	ePetUnite_Success = 0,
        	ePetUnite_PetIsBattle = 1,
        	ePetUnite_Not_Enough_Level = 2,
        	ePetUnite_Failed = 3,
        };
        /// <summary>
        /// None is 0, and the other codes lie in two blocks: 100 to 112, and 501 to 507 with 505
        /// unnamed. The numbers are not contiguous, so this type cannot index an array directly,
        /// and casting 505 yields an unnamed value.
        /// </summary>
        public enum EPlatformType
        {
        	EPlatformType_None = 0,
        	EPlatformType_Tiger = 100,
        	EPlatformType_91 = 101,
        	EPlatformType_PP = 102,
        	EPlatformType_360 = 103,
        	EPlatformType_Downjoy = 104,
        	EPlatformType_Mi = 105,
        	EPlatformType_UC = 106,
        	EPlatformType_PP2 = 107,
        	EPlatformType_WDJ = 108,
        	EPlatformType_Tongbu = 109,
        	EPlatformType_Baidu = 110,
        	EPlatformType_Anzhi = 111,
        	EPlatformType_KY = 112,
        	EPlatformType_ArcUS = 501,
        	EPlatformType_Efun = 502,
        	EPlatformType_TW = 503,
        	EPlatformType_TH = 504,
        	EPlatformType_MY = 506,
        	EPlatformType_MY_English = 507,
        };
        /// <summary>
        /// Success is 0, and 1 to 5 each name one outcome other than success.
        /// </summary>
        public enum EPrivilegeBuyResult
        {
        	EPrivilegeBuy_Success = 0,
        	EPrivilegeBuy_NotVip = 1,
        	EPrivilegeBuy_Limited = 2,
        	EPrivilegeBuy_NotEnoughGold = 3,
        	EPrivilegeBuy_BagNoPlace = 4,
        	EPrivilegeBuy_NoNeedBuy = 5,
        };
        /// <summary>
        /// Levels are numbered 0 to 3 with None at 0, so level &gt; ePtVIP_LevelNone means some
        /// level is held.
        /// </summary>
        public enum EPtVIPLevel
        {
        	ePtVIP_LevelNone = 0,
        	ePtVIP_LevelOne = 1,
        	ePtVIP_LevelTwo = 2,
        	ePtVIP_LevelThree = 3,
        };
        /// <summary>
        /// None is 0 and Max is 9, so the real list types are 1 to 8. An array of length Max
        /// indexed by the member leaves slot 0 unused.
        /// </summary>
        public enum ERankListType
        {
        	eRankListType_None = 0,
        	eRankListType_Level = 1,
        	eRankListType_FighterPower = 2,
        	eRankListType_Kill = 3,
        	eRankListType_HundredTower = 4,
        	eRankListType_Expedition = 5,
        	eRankListType_ProfessionWarrior = 6,
        	eRankListType_ProfessionMage = 7,
        	eRankListType_ProfessionPriest = 8,
        	eRankListType_Max = 9,
        };
        /// <summary>
        /// Success is 0, and one failure code follows.
        /// </summary>
        public enum ERefreshRandFriendResult
        {
        	eRefreshRandFriend_Succeed = 0,
        	eRefreshRandFriend_InColdDown = 1,
        };
        /// <summary>
        /// NoErr is 0, and 1 to 8 name errors without gaps.
        /// </summary>
        public enum ERetGetTrainItemErrType
        {
        	EGTIE_NoErr = 0,
        	EGTIE_NoActive = 1,
        	EGTIE_Must_Xiu = 2,
        	EGTIE_Alder_Get = 3,
        	EGTIE_Table = 4,
        	EGTIE_NO_Gold = 5,
        	EGTIE_NO_Item = 6,
        	EGTIE_NO_Space = 7,
        	EGTIE_NO_Level = 8,
        };
        /// <summary>
        /// Get is 0 and Change is 1, so a zero-initialised selection reads as Get.
        /// </summary>
        public enum ERichManBonusSelectType
        {
        	eRichManBonusSelectType_Get = 0,
        	eRichManBonusSelectType_Change = 1,
        };
        /// <summary>
        /// Success is 0, and 1 and 2 name failures.
        /// </summary>
        public enum ERouletteAwardResult
        {
        	eRouletteAwardResult_Success = 0,
        	eRouletteAwardResult_NoSpace = 1,
        	eRouletteAwardResult_ConditionInvalid = 2,
        };
        public enum EServerFamilyAskCaneclResult
        {
        	eSFACSuccess = 0,
        	eSFACNoReq = 1,
        };
        /// <summary>
        /// None is 0, and three indices follow as 1 to 3.
        /// </summary>
        public enum EServerUIIndex
        {
        	eServerUIIndex_None = 0,
        	eServerUIIndex_FriendHelp = 1,
        	eServerUIIndex_EctypeDF = 2,
        	eServerUIIndex_RideStrength = 3,
        };
        /// <summary>
        /// Success and failure alternate rather than splitting at zero. The Success members are 0,
        /// 2 and 4 and the others are 1, 3 and 5, so success is checked against the specific member
        /// for each operation.
        /// </summary>
        public enum ESetTitleResult
        {
        	EEquipTitleSuccess = 0,
        	EEquipTitleFailed = 1,
        	EUnEquipTitleSuccess = 2,
        	EUnEquipTitleNone = 3,
        	EFetchTitleSuccess = 4,
        	EFetchTitleNone = 5,
        };
        /// <summary>
        /// Codes sit in three blocks, 0 to 16, 100 to 124 and 200 to 224, and every value between
        /// the blocks is unnamed. Only 0 is eEr_Success.
        /// </summary>
        public enum ESkillErrorInf
        {
        	eEr_Success = 0,
        	eEr_ActionCut = 1,
        	eEr_Collection = 2,
        	eEr_BagFull = 3,
        	eEr_NoCollectionItem = 4,
        	eEr_CollectionItemLackHP = 5,
        	eEr_CollectMonsterDead = 6,
        	eEr_SkillCantRelease = 7,
        	eEr_Not_enough_Level = 8,
        	eEr_Not_exist = 9,
        	eEr_Map_cant_ride = 10,
        	eEr_GhostListFull = 11,
        	eEr_GhostNumUpperLimit = 12,
        	eEr_MonsterOwnerWrong = 13,
        	eEr_LackItem = 14,
        	eEr_MonsterSealWrong = 15,
        	eEr_MonsterLevelTooHigh = 16,
        	/// <summary>
        	/// The second block starts at 100, so values 17 to 99 have no member, and ToString
        	/// returns them as plain numbers.
        	/// </summary>
        	eEr_Not_enough_MP = 100,
        	eEr_Not_enough_XP = 101,
        	eEr_HP_is_full = 102,
        	eEr_Cool_down_pub = 103,
        	eEr_Cool_down_skill = 104,
        	eEr_Cool_Ban_skill = 105,
        	eEr_Single_sword = 106,
        	eEr_Double_sword = 107,
        	eEr_Shield = 108,
        	eEr_Single_stick = 109,
        	eEr_Double_stick = 110,
        	eEr_IsRideOn = 111,
        	eEr_IsTransform = 112,
        	eEr_IsFaint = 113,
        	eEr_IsInvincibility = 114,
        	eEr_IsOnSales = 115,
        	eEr_HavenotTool = 116,
        	eEr_FullBag = 117,
        	eEr_TwoHandBlade = 118,
        	eEr_IsDagger = 119,
        	eEr_IsHeadship = 120,
        	eEr_IsInSpecialMap = 121,
        	eEr_Not_enough_GuildRes = 122,
        	eEr_IsAllMiss = 123,
        	eEr_IsVehicle = 124,
        	/// <summary>
        	/// The third block starts at 200, leaving 125 to 199 unnamed.
        	/// </summary>
        	eEr_Is_myself = 200,
        	eEr_Range_error = 201,
        	eEr_Digreed_error = 202,
        	eEr_IsFaceToFace = 203,
        	eEr_Is_baby = 204,
        	eEr_Is_friend = 205,
        	eEr_Is_family = 206,
        	eEr_Is_guild = 207,
        	eEr_Is_lover = 208,
        	eEr_Is_brother = 209,
        	eEr_Is_Deadman = 210,
        	eEr_Is_Player = 211,
        	eEr_Is_NPC = 212,
        	eEr_Is_coppermine = 213,
        	eEr_Is_drag = 214,
        	eEr_Is_wood = 215,
        	eEr_Is_fried = 216,
        	eEr_Is_myhost = 217,
        	eEr_Is_monster = 218,
        	eEr_Enemy = 219,
        	eEr_TargetInvincibility = 220,
        	eEr_Boss = 221,
        	eEr_NotRideState = 222,
        	eEr_IsExtVehicle = 223,
        	eEr_IsDefense = 224,
        };
        /// <summary>
        /// Invalid is 0, so a zero-initialised hole state is not usable.
        /// </summary>
        public enum ESkillHoleState
        {
        	eHoleInvalid = 0,
        	eHoleCanBeUsed = 1,
        };
        public enum ESoulForgeResult
        {
        	ESoulForge_Success = 0,
        	ESoulForge_Failed = 1,
        };
        /// <summary>
        /// Some names match ERetGetTrainItemErrType, but the values differ. NO_Gold is 5 in both,
        /// while NO_Level is 6 here and 8 there, so the two cannot be converted by number.
        /// </summary>
        public enum EStartGetExpErrType
        {
        	ESGE_NoErr = 0,
        	ESGE_NoActive = 1,
        	ESGE_Alder_Xiu = 2,
        	ESGE_Up_Level = 3,
        	ESGE_Table = 4,
        	ESGE_NO_Gold = 5,
        	ESGE_NO_Level = 6,
        };
        /// <summary>
        /// Success is 0, and 1 to 4 name reasons for not starting.
        /// </summary>
        public enum EStartHeroBattle_Ret
        {
        	eStartHeroBattle_Sucess = 0,
        	eStartHeroBattle_TargetError = 1,
        	eStartHeroBattle_TargetInBattle = 2,
        	eStartHeroBattle_InBattle = 3,
        	eStartHeroBattle_RankError = 4,
        };
        /// <summary>
        /// Success is 0, and 1 to 16 each name one unmet condition without gaps.
        /// </summary>
        public enum ETaskAcceptResult
        {
        	eTaskAcceptResultSuccess = 0,
        	eTaskAcceptResultFull = 1,
        	eTaskAcceptResultFailed = 2,
        	eTaskAcceptResultNeedPreTask = 3,
        	eTaskAcceptResultNeedLevel = 4,
        	eTaskAcceptResultNeedItem = 5,
        	eTaskAcceptResultNeedMoney = 6,
        	eTaskAcceptResultNeedPrestige = 7,
        	eTaskAcceptResultNeedPK = 8,
        	eTaskAcceptResultNeedSkill = 9,
        	eTaskAcceptResultNeedProfession = 10,
        	eTaskAcceptResultNeedSex = 11,
        	eTaskAcceptResultBagFull = 12,
        	eTaskAcceptResultClose = 13,
        	eTaskAcceptResultNeedTitle = 14,
        	eTaskAcceptResultMaxLimit = 15,
        	eTaskAcceptResultNeedTime = 16,
        };
        /// <summary>
        /// Success is 0, and 1 to 3 name failures.
        /// </summary>
        public enum ETaskAckDoneResult
        {
        	TaskAckDoneResult_Success = 0,
        	TaskAckDoneResult_CannotAddItem = 1,
        	TaskAckDoneResult_CannotFlyMap = 2,
        	TaskAckDoneResult_Failed = 3,
        };
        public enum ETaskMsgResult
        {
        	TaskMsgResult_Success = 0,
        	TaskMsgResult_Failed = 1,
        };
        /// <summary>
        /// eTaskCanAccept is 0, so a zero-initialised field reads as CanAccept. These values are
        /// sequential, not bits, and differ from ENpcTaskState: CanAccept is 0 here and 4 there.
        /// </summary>
        public enum ETaskState
        {
        	eTaskCanAccept = 0,
        	eTaskCanDone = 1,
        	eTaskCanNotDone = 2,
        	eTaskFailed = 3,
        };
        public enum ETelephoneFareType
        {
        	ETelephoneFareType_Fare = 0,
        	ETelephoneFareType_Flow = 1,
        };
        /// <summary>
        /// Success is 0, and 1 and 2 name failures.
        /// </summary>
        public enum ETransferUniteAttrResult
        {
        	eTransferUniteAttr_Success = 0,
        	eTransferUniteAttr_Pet_Is_Battle = 1,
        	eTransferUniteAttr_Not_Enough_Money = 2,
        };
        /// <summary>
        /// Values run 0 to 3. eVIPAwardClear_Eorro takes 0, so it is what a zero-initialised field
        /// holds.
        /// </summary>
        public enum EVIPAwardClearType
        {
        	eVIPAwardClear_Eorro = 0,
        	eVIPAwardClear_PerDay = 1,
        	eVIPAwardClear_PerWeek = 2,
        	eVIPAwardClear_Never = 3,
        };
        /// <summary>
        /// Success is 0, and 1 to 4 name failures.
        /// </summary>
        public enum EVIPBuyDailyGiveReasult
        {
        	eVIPBuyDailyGive_Success = 0,
        	eVIPBuyDailyGive_NotVip = 1,
        	eVIPBuyDailyGive_LevelInvalid = 2,
        	eVIPBuyDailyGive_AlreadyBought = 3,
        	eVIPBuyDailyGive_NotEnoughGold = 4,
        };
        /// <summary>
        /// Buttons are numbered 1 to 3. Zero has no name.
        /// </summary>
        public enum EWeddingButtonType
        {
        	eWeddingButtonType_A = 1,
        	eWeddingButtonType_B = 2,
        	eWeddingButtonType_C = 3,
        };
        /// <summary>
        /// Waiting is 1 and OnGoing is 2, so an unset field holds an unnamed 0.
        /// </summary>
        public enum EWeddingStep
        {
        	eWeddingStep_Waiting = 1,
        	eWeddingStep_OnGoing = 2,
        };
        /// <summary>
        /// NotMarried is 0 and the wedding kinds rise from 1 to 3, so any value above 0 names one
        /// of the three kinds.
        /// </summary>
        public enum EWeddingType
        {
        	eWeddingType_NotMarried = 0,
        	eWeddingType_Common = 1,
        	eWeddingType_Luxury = 2,
        	eWeddingType_Noble = 3,
        };
        /// <summary>
        /// Numbering starts at 1 with Succeed, so 0 is unnamed. Accepted (2) and Refused (3) are
        /// separate codes from Succeed.
        /// </summary>
        public enum eAddFriendAckRet
        {
        	eAddFriendAckRet_Succeed = 1,
        	eAddFriendAckRet_Accepted = 2,
        	eAddFriendAckRet_Refused = 3,
        	eAddFriendAckRet_NotOnLine = 4,
        };
        /// <summary>
        /// Success is 0, and 1 to 8 each name one refusal without gaps.
        /// </summary>
        public enum eAddStarExpResult
        {
        	eAddStarExpSuccess = 0,
        	eAddStarExpItemTypeError = 1,
        	eAddStarExpFatigueNotEnough = 2,
        	eAddStarExpNotEnoughMoney = 3,
        	eAddStarExpSubNotEnough = 4,
        	eAddStarExpMainPetIsBattle = 5,
        	eAddStarExpSubPetIsBattle = 6,
        	eAddStarExpSubPetIsLocked = 7,
        	eAddStarExpPetIsMaxStar = 8,
        };
    }
}
