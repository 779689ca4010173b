/*
 * Registers the client's protocol message classes with Protocol, one class at a time, from a
 * single static method. Each block builds one new instance and asks it for its message type with
 * GetMsgType. It then hands that type and the same instance to Protocol.RegisterProtocol. No table
 * or field is kept here, so whatever the calls build lives behind RegisterProtocol. One local
 * variable of type Protocol carries each new instance from its construction to its registration,
 * and the calls run strictly in source order.
 */
using UnityEngine;
using client.framework;

namespace client.protocol
{
    /// <summary>
    /// Holds no fields and no instance state, and its only member is the static registration
    /// method. Nothing has to be constructed or cleaned up around a registration run, and two runs
    /// of the method share nothing through this class.
    /// </summary>
    public class Msg_Regiester
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its whole effect is the series of
        /// RegisterProtocol calls below. None of the listed classes is passed to RegisterProtocol
        /// by this method until it runs. Nothing here stops the method from running more than once.
        /// A second run builds a fresh set of instances and passes every message type to
        /// RegisterProtocol again, so RegisterProtocol alone decides what happens to a type it has
        /// already seen.
        /// </summary>
        public static void RegiesterAllMsg()
        {
            // Typed as Protocol so that one variable can hold every message class in turn. The
            // compiler also rejects, at the assignment, any listed class that cannot be converted
            // to Protocol. The null start value is overwritten by a new object before each use,
            // and new never yields null, so this method never passes a null instance to
            // RegisterProtocol.
            Protocol ptoto = null;
			// Construction finishes before the type is read, so GetMsgType runs on a fully
			// constructed object. Nothing in this method catches exceptions. If a constructor
			// throws, the exception leaves the method at once and every later block is skipped.
			ptoto = new PtcG2CNtf_ChangeMap();
			// Both arguments come from the same variable in one statement, so the type handed over
			// is the one the passed object itself reported. Key and object stay matched as long as
			// each block keeps this two-line form. C# evaluates arguments left to right, so
			// GetMsgType runs first and the reference is passed after it.
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// Reassigning the variable replaces only the local reference. The object passed in the
			// call above is unaffected, because C# passes the reference's value at the time of the
			// call. Anything RegisterProtocol kept from the earlier call still points at the
			// earlier object, not at this one.
			ptoto = new PtcG2CNtf_EnterSight();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_LeaveSight();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// If GetMsgType or RegisterProtocol throws in any block, this method does nothing to
			// undo the calls already made, and the blocks after it do not run. The result is a
			// partial run: only the classes above the failing block have been passed on.
			ptoto = new PtcG2CNtf_EAttrChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_ShowText();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_ScrollBar();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// Classes with Req in their names go through exactly the same call as those with Ack,
			// Res or Ntf. This method draws no line between them, so any difference in how they
			// are used later comes from the classes themselves or from Protocol, not from here.
			ptoto = new PtcC2GReq_ChargeInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CAck_ChargeInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// This name's prefix differs from its neighbours', but registration never reads the
			// class name. Only the value returned by GetMsgType becomes the key, so the spelling
			// of a prefix has no effect on what this call passes.
			ptoto = new PtcX2XNtf_HeartBeat();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ReselectAccount();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ReselectRole();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Pause();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Resume();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_RefreshView();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_WorldBossPlayerInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CAck_WorldBossPlayerInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_HallReconnectInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_RoomReconnectInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_CloseAutoConnect();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ConfirmCharge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CAck_ConfirmCharge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// A request-and-result pair of names like this one is still two separate
			// registrations. Registering one does not register the other. If either block is
			// removed, only that class stops being passed to RegisterProtocol, and its partner is
			// still registered by its own block.
			ptoto = new PtcC2GReq_GetNextTask();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetNextTask();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Npc();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NpcTask();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Accept();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Accept();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_PowerAccept();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DailyTaskList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DailyTaskList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_UpdateDailyTaskCount();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DailyTaskGetItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DailyTaskGetItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_MyDailyLoginData();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_MyDailyLoginData();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DailyLogin();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DailyLogin();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_NewDay();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ServerTime();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ServerTime();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_RouletteList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_RouletteList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Say();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Say();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_RecSay();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ChatMakeTeam();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// Not every class here has a partner with a matching name. The method does not require
			// pairs, and a lone class like this one goes through the same two lines as any paired
			// one.
			ptoto = new PtcC2GReq_FinishNovice();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_NewNovice();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_RelationList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_RelationList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AroundList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AroundList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Search();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Search();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_MakeRelation();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_MakeRelation();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_RecMakeFriend();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// Ack appears here after the C2G prefix, which elsewhere comes with Req. As in every
			// block, the call is identical and the name plays no part in the key.
			ptoto = new PtcC2GAck_MakeRelation();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_Refusal();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ChangMood();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ChangMood();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ChangeTeag();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ChangeTeag();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ChangeDecl();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ChangeDecl();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_UpdateRelation();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_UpdateOnLine();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_UpdateMood();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_UpdateTeag();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_UpdateDecl();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_UpdateLevel();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DelRelation();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DelRelation();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ObserveFriend();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ObserveFriend();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_PostFriend();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Count();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Count();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_FindPlayer();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_FindPlayer();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_RelationPowerList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_RelationPowerList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// Blocks run top to bottom, so RegisterProtocol receives the types in this order. No
			// block reads anything another block set, so moving a block changes only when its call
			// happens relative to its neighbours and nothing else in this method.
			ptoto = new PtcC2GReq_RankList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_RankList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetPlayerRank();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetPlayerRank();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AchieveList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AchieveList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_AchieveNumChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_NewAchieve();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetAchieveReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetAchieveReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Exchange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Exchange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_GetNewItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_BraveLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_BraveLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_UnbandGem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_UnbandGem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ActivityRewardList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ActivityRewardList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetActivityReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetActivityReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_TitleList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_TitleList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SetCurTitle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SetCurTitle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_RemoveTitle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_AddTitle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_PlayerUpdateFacade();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_SystemOpeningTeag();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_OpenSystem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_HitGold();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_HitGold();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_HitGoldInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_HitGoldInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ServerActivityList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ServerAchieveList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetServerAchieveReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetServerAchieveReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_MyGrowPlanInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_MyGrowPlanInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_BuyMyGrowPlan();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_BuyMyGrowPlan();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetGrowPlanAward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetGrowPlanAward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetJDCardInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetJDCardInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ChickResourcesVersion();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ChickResourcesVersion();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_UpJie();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_UpJie();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ShareDailyTask();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ShareDailyTask();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_UseItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GRes_BoostEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// This suffix reads differently from the names around it, but the class still goes
			// through the same two lines. It is registered under whatever its GetMsgType returns,
			// and nothing here checks that value against the name.
			ptoto = new PtcG2CReq_Result();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CReq_ItemChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CReq_EquipChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GRes_OperateEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AttrChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GRes_GemCompose();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GRes_GemInsert();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GRes_GemPickOff();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GRes_EquipReturn();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PlayerBag();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_StarUpEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// A class further down also has Dead in its name, with a different prefix. The two are
			// distinct classes built as distinct objects, and this method never compares their
			// types. If their GetMsgType values ever matched, both calls would carry the same key,
			// and RegisterProtocol alone would decide the outcome.
			ptoto = new PtcG2CRes_Dead();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PickOffEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ItemSell();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GemPickOffAll();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SortItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EquipUpgradeResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_BuyBag();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_FindItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_FindItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_BagSizeChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PutOnDress();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DressShowChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DressChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PlayerDress();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_NewBoostLevel();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PlayerSkill();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SkillChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_MonsterPos();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_MonsterPos();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_UseSkill();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_UseSkill();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SkillDamage();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SkillDamage();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_MonsterUseSkill();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SkillLevel();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SkillGroup();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DevilActive();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DevilBoost();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DevilChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DevilChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PlayerDevilInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DevilInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DevilResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ImpActive();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ImpActive();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_UseImp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_UseImp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_BuyChallengeNum();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_BuyChallengeNum();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_ImpLevelUpdate();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_ImpExpUpdate();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ChangeChallenge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ChangeChallenge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ChallengeList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ChallengeList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_CreateTeam();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_TeamInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Leaveteam();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SearchTeam();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// Each block allocates its object once per run of the method, up front, rather than on
			// first use. The cost of building the whole list is paid in one go when this method is
			// called.
			ptoto = new PtcG2CRes_SearchTeam();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ChangeLeader();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_TeamLeader();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ApplyAddTeam();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_InviteAddTeam();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_InviteAddTeam();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_KickTeam();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_LeaveTeam();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_TeamCanEnterEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_TeamCanEnterEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_TeamDissolve();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_TeamDissolve();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_TeamRecommend();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_TeamRecommend();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_RefuseTeamInvite();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_RefuseTeamInvite();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_LevelMonsterAttr();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PlayerPos();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ImpLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ImpLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_OtherItemReturn();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_OtherItemReturn();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_OneKeyGemCompose();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PlayerPos();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PlayerSync();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetPlayerTimeSpaceInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetPlayerTimeSpaceInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_TakeTimeSpaceAward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_TakeTimeSpaceAward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_TakeTimeSpaceAchieveReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_TakeTimeSpaceAchieveReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Roulette();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Roulette();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_CreateGuild();
			// Removing a block stops only that class from being passed on by this method. The
			// blocks above and below are unaffected, because no block depends on another beyond
			// sharing the reused variable, which each block reassigns before using it.
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildMemberList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildMemberList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildApplyList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildApplyList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildRecordList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildRecordList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildActivity();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildActivity();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PlayerGuildInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PlayerGuildInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildInvite();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildInvite();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildAgree();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildAttrChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildApply();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildApply();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildApplyOperator();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildDissolve();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildLeave();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildKick();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildChangeChairman();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildAppointPost();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildChangeNotice();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBuildLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBuildLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildDonate();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildSkill();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildSkill();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildLearnSkill();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildSkillChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildShopLimit();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildShopLimit();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildShopBuy();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildShopBuy();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBonfireSignin();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBonfireSignin();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildFightList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildFightList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildDonate();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SearchGuild();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SearchGuild();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_GuildMemberPostChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_GuildPlayerApply();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_GuildNoticeChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_GuildNtf();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildGag();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildGag();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildFree();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildFree();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildWelfareInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildWelfareInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetGuildWelfare();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetGuildWelfare();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildWageInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildWageInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildEctypeInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildEctypeInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_WorldBossEnter();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_WorldBossResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_WorldBossDamage();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_WorldBossStatus();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_WorldBossStatus();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_WorldBossReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_CallWorldBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_WorldBossEnterEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_LeaveWorldBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_WorldBossStart();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ReconnectWorldBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ReconnectWorldBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_WorldBossEnd();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Tip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_VivoChargeInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_VivoChargeInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Version();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Version();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Login();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Login();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_RoleList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SelectRole();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SelectRole();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_CreateRole();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_CreateRole();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EnterWorld();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EnterWorld();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DeleteChar();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DeleteChar();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_CancelDeleteChar();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_CancelDeleteChar();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SyncTime();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SyncTime();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SortBag();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EnterEctypeWorld();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EnterEctypeWorld();
			// To add a message class, insert one more pair of lines in this same form: assign a
			// new instance to the variable, then register it through its own GetMsgType. If the
			// second line is left out, the object is built but never passed on. If the first line
			// is left out, the variable still holds the previous block's object, so that class
			// would be registered a second time with its own type.
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EnterEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EnterEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_EctypeEnd();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_LeaveEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_LeaveEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NextRoom();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NextRoom();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_RoomEnd();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DrawCard();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DrawCard();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GNtf_GiveupCard();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Relive();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Relive();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetChapterAward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetChapterAward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_BeginStory();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_StoryEnd();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_StoryEnd();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetDropObj();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetDropObj();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_MonsterDrop();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_RestoreHP();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_RestoreHP();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_RolePetList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PetFight();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PetFight();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PetFollow();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PetFollow();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PetRest();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PetRest();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PetStarUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PetStarUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PetLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PetLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_PetAdd();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PetShift();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PetShift();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SendMail();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SendMail();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_RecvMail();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_MailList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DelMail();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DelMail();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetMailAccessory();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetMailAccessory();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GNtf_ReadMail();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DelAllMail();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DelAllMail();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetAllMailAccessory();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetAllMailAccessory();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_CommodityList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_CommodityList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ShopBuyItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ShopBuyItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_RaidEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_RaidEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ShopBuyActionPoint();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ShopBuyActionPoint();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AuctionRefMoneyPrice();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AuctionRefMoneyPrice();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AuctionRefItemPrice();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AuctionRefItemPrice();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AuctionItemList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AuctionItemList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AuctionSaleItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AuctionSaleItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// Once the method returns, the local variable no longer exists. Each object built here
			// then stays reachable only if RegisterProtocol, or something it calls, keeps a
			// reference to it; otherwise it becomes eligible for garbage collection.
			ptoto = new PtcC2GReq_AuctionSaleMoney();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AuctionSaleMoney();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AuctionMoneyList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AuctionMoneyList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AuctionMyList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AuctionMyList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AuctionBuyItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AuctionBuyItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AuctionBuyMoney();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AuctionBuyMoney();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AuctionItemDetail();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AuctionItemDetail();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AuctionDelete();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AuctionDelete();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SearchAuctionItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SearchAuctionItem();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ActivityList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ActivityList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_MaxChapterID();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_MaxCharterID();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_EndDrawCard();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_TowerInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_TowerInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EnterTower();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EnterTower();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_TowerEnd();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GNtf_LeaveTower();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_TowerAddTime();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_TowerAddTime();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_RushTower();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_RushTower();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GNtf_StopCombo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_TowerBuyDayCount();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_TowerBuyDayCount();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Charge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Charge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_FirstCharge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_FirstCharge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EnterSingleEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EnterSingleEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// This is the second class with Dead in its name. As with the earlier one, only the
			// two classes' GetMsgType values, not their similar names, decide whether their keys
			// coincide.
			ptoto = new PtcC2GReq_Dead();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EndSingleEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EndSingleEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_LeaveSingleEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SingleNextRoom();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SingleNextRoom();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_LeaveSingleEctype();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EnterSingleTower();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EnterSingleTower();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EndSingleTower();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EndSingleTower();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_LeaveSingleTower();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_LeaveSingleTower();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_CheckCard();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_CheckCard();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GateList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GateList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetAccountList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetAccountList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_PageOpenList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_FirstChargeReset();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_PlatformUserInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_CreatePlunder();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_CreatePlunder();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PlunderInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PlunderInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_QueryPlunder();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_QueryPlunder();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_JoinPlunder();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_JoinPlunder();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// The same base name appears just above with Res. These are two classes, two objects
			// and two calls, and their keys differ only if the values their GetMsgType returns
			// differ.
			ptoto = new PtcG2CNtf_JoinPlunder();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_QueryPlunderAward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_QueryPlunderAward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SearchPlunder();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SearchPlunder();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_FightPlunder();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_FightPlunder();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_FightPlunderResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetPlunderRecordAward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetPlunderRecordAward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_KickDefend();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_KickDefend();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_KickDefend();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GNtf_ReadRecord();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_LevelGuide();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_LevelGuide();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PrayGold();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PrayGold();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PrayGoldInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PrayGoldInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_MonthCharge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_MonthCharge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SelfArenaInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SelfArenaInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ArenaFightResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ArenaFightResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_LeaveArena();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_LeaveArena();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ArenaMatch();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ArenaMatch();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EnterArena();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EnterArena();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_AddArenaCount();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_AddArenaCount();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ArenaFightRecord();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ArenaFightRecord();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ArenaAwardState();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ArenaAwardState();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ArenaRankList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ArenaRankList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_EctypeDoubleInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Lottery();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_Lottery();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_LotteryInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_LotteryInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_OnlineArenaMatch();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// This name carries an XG2C prefix, unlike most names around it. The method treats it
			// like every other class: its key is its own GetMsgType value, and anything beyond
			// that is up to Protocol.
			ptoto = new PtcXG2CRes_OnlineArenaMatch();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_OnlineArenaResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_BuyOnlineArenaCount();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_BuyOnlineArenaCount();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// The C2XG prefix here goes through the same assignment and call as every other block.
			// Nothing in this method routes or filters a class by the prefix of its name.
			ptoto = new PtcC2XGReq_ReconnectOnlineArena();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcXG2CRes_ReconnectOnlineArena();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EndOnlineArena();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EndOnlineArena();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// The UseSkill name appears earlier with a different prefix. These are separate
			// classes in separate blocks, so registering one has no bearing on the other, and both
			// instances are created on every run of the method.
			ptoto = new PtcC2XGReq_UseSkill();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcXG2CRes_UseSkill();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2XGReq_SyncPosDamage();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcXG2CNtf_SyncPosHP();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2XGReq_DevilChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcXG2CRes_DevilChange();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcXG2CNtf_ArenaFighterDead();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_OnlineArenaInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_OnlineArenaInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_OnlineArenaRewardInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_OnlineArenaRewardInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_OnlineArenaNPC();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_OnlineArenaReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2XGReq_CanEnterOnlineArena();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcXG2CRes_CanEnterOnlineArena();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_CallGuildBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_CallGuildBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EnterGuildBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EnterGuildBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_GuildBossDamage();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_GuildBossStart();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBossInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBossInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBossPlayerInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBossPlayerInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_GuildBossReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_LeaveGuildBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_LeaveGuildBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ReconnectGuildBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ReconnectGuildBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// The part after Ntf_ begins with a digit. C# accepts this because the identifier as a
			// whole begins with a letter, and registration works the same as for any other class.
			ptoto = new PtcG2CNtf_360AckAcessToken();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_360UserInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetTeamPosInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetTeamPosInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_NewAllPetList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetFight();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetFight();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetLevelUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetUpgradeQuality();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetUpgradeQuality();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetPutOnEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetPutOnEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// Nty sits here where neighbouring names use Ntf. The key still comes only from
			// GetMsgType, so this spelling has no effect on what the call passes.
			ptoto = new PtcG2CNty_NewPetRelation();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNty_NewPetStar();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNty_NewGetPet();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetRest();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetRest();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetHuntInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetHuntInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetHunt();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetHunt();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetHuntResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetHuntResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetRaidHunt();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_NewPetRaidHuntResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetBuyHuntingTimes();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetBuyHuntingTimes();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetComposeEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetComposeEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetDecomposeEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetDecomposeEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetOtherPetInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetOtherPetInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetFightList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_UseItemOver();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetRecycle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetRecycle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetStarUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetStarUp();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_NewPetUnlockTeamPos();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_NewPetUnlockTeamPos();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNty_PhoneChargeInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DrawPhoneCharge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DrawPhoneCharge();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PhoneNumber();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PhoneChargeResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_Activation();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_HeartBeatForCheck();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_PlayerDeadInWorldBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ReliveInWorldBoss();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EchoChromeInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EchoChromeInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EchoChromeMatch();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EchoChromeMatch();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EchoChromeFightResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EchoChromeFightResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EchoChromeFightMonsterResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EchoChromeFightMonsterResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EchoChromeReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EchoChromeReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GNtf_EchoChromeChangeMap();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_FestivalActivityInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_FestivalActivityInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ExchangeFestivalBox();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ExchangeFestivalBox();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_EnterFestivalGateResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBattleInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBattleInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBattleRecord();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBattleRecord();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBattlePersonalRecord();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBattlePersonalRecord();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBattleProcessInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBattleProcessInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBattleFightInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBattleFightInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBattleList();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBattleList();
			// This method reads no file, network or configuration data of its own; the set of
			// classes it registers is fixed in its source. Changing which message types it passes
			// on means editing these blocks and rebuilding.
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_GuildBattleTeamResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBattleMatch();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBattleMatch();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBattleFightNPCResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_GuildBattleFightResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBattleSyncPos();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_GuildBattleSyncPosHP();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_CanEnterGuildBattle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_CanEnterGuildBattle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GuildBattlePlayerInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GuildBattlePlayerInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_ReconnectGuildBattle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_ReconnectGuildBattle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EndGuildBattle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EndGuildBattle();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EctypeState();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EctypeState();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_EctypeUsedTime();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_UseChestResult();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetOnlineReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetOnlineReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CNtf_OnlineRewardInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_UseInviteCard();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_UseInviteCard();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SelfInviteCardInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SelfInviteCardInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_GetInviteNumReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_GetInviteNumReward();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_HolyEquipInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_HolyEquipInfo();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PutOnHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PutOnHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_PutOffHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_PutOffHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_RecastHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_RecastHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_SureRecastHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_SureRecastHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_BoostHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_BoostHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_EnchantHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_EnchantHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_StarUpHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_StarUpHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcC2GReq_DecomposeHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			ptoto = new PtcG2CRes_DecomposeHolyEquip();
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);

			// This is the only class here written with a namespace-qualified name, Game.Msg,
			// instead of a type already in scope. It must still convert to Protocol for the
			// assignment to compile. It is registered last, after every type above has been passed
			// to RegisterProtocol.
			ptoto = new Game.Msg.MsgFrame();
			// When this final call returns, the method ends with every block above run once, in
			// order, unless one of them threw.
			Protocol.RegisterProtocol(ptoto.GetMsgType(), ptoto);
		}
    }
}
