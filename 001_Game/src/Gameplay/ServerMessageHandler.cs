/*
 * Routes numbered server messages to client handlers and applies the ones it owns to game state.
 * RegisterHandlers binds each message code to a method on this class or on a service or dialog
 * singleton. Every handler gets the raw packet, reads it into a fresh typed message object, then
 * updates the actor registry, the local player context, map elements or dialogs. Entering the
 * world resets loaders, channel, clock and managers and fills the local context before marking
 * resources ready. Spawn messages fan out by unit kind into one builder per kind, and attribute
 * messages share two helpers, one for the local context and one for registry entities.
 */
using System.Collections.Generic;
using System.Text;
using Game.UI;
using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// Single shared instance, built in the static constructor. It has no instance fields, so every
    /// piece of state it changes lives in the singletons it calls.
    /// </summary>
    internal sealed class ServerMessageHandler
    {
        /// <summary>
        /// Map id compared with the exit message's target map in OnEctypeExit. Only a match hides
        /// the message box and resets the marriage stage to zero.
        /// </summary>
        private const int WeddingMapId = 7001;

        /// <summary>
        /// Class-wide logger, assigned in the static constructor before the instance. It writes the
        /// two enter-world debug lines and the map-mismatch errors of the two map element handlers.
        /// </summary>
        private static readonly log4net.ILog Log;

        private static readonly ServerMessageHandler instance;

        /// <summary>
        /// Returns the instance built by the static constructor. After type initialization it is
        /// never null and is never replaced.
        /// </summary>
        public static ServerMessageHandler Instance()
        {
            return instance;
        }

        /// <summary>
        /// Runs once, before the first access to any static member. The logger is assigned first,
        /// so it already exists if anything on the new instance logs.
        /// </summary>
        static ServerMessageHandler()
        {
            Log = log4net.LogManager.GetLogger(typeof(ServerMessageHandler));
            instance = new ServerMessageHandler();
        }

        /// <summary>
        /// Private, so the static field holds the only instance.
        /// </summary>
        private ServerMessageHandler()
        {
        }

        /// <summary>
        /// Calls Register on the connection singleton once per code to bind each message code to
        /// its handler. Each method-group argument becomes a delegate when its line runs, bound to
        /// whatever instance the Instance, GetInstance or singleton accessor returns at that
        /// moment. Swapping that instance later does not change the stored delegate. Handlers on
        /// this class all take the raw packet type and read their own typed message from it.
        /// </summary>
        public void RegisterHandlers()
        {
            // The session accessor and the wallet accessor are evaluated separately on each line.
            // Every registration of the same service therefore binds to the instance current when
            // that line executes.
            NetConnect.Instance().Register(3329, global::App.Tiles.GameSession.Instance.OnLoginResponse);
            NetConnect.Instance().Register(2049, global::App.Tiles.GameSession.Instance.HandleReloginNotice);
            NetConnect.Instance().Register(2561, global::App.Tiles.GameSession.Instance.HandleSyncNotice);
            NetConnect.Instance().Register(769, global::App.Tiles.GameSession.Instance.HandleStageUpdate);
            NetConnect.Instance().Register(1281, global::App.Tiles.GameSession.Instance.HandleStageResult);
            NetConnect.Instance().Register(3841, global::App.Tiles.PlayerWallet.Instance.OnReceiptResponse);
            NetConnect.Instance().Register(6913, global::App.Tiles.PlayerWallet.Instance.OnMessage6913);
            NetConnect.Instance().Register(5633, global::App.Tiles.GameSession.Instance.HandleCurrencyUpdate);
            NetConnect.Instance().Register(6401, global::App.Tiles.GameSession.Instance.HandleAttributeUpdate);
            // From here, this class's own enter-world, move, spawn, removal, map and attribute
            // handlers are registered, mixed with a few codes owned by other services.
            NetConnect.Instance().Register(1026, this.OnEnterWorld);
            NetConnect.Instance().Register(2818, this.OnMoveActor);
            NetConnect.Instance().Register(3074, this.OnActorName);
            NetConnect.Instance().Register(3330, this.OnActorMoveByPoint);
            NetConnect.Instance().Register(3586, this.OnActorState);
            // Two codes share OnItemBatch and two share OnObjectList. Both codes of each pair are
            // decoded with the same message layout and spawn through the same SpawnObject path.
            NetConnect.Instance().Register(1282, this.OnItemBatch);
            NetConnect.Instance().Register(1538, this.OnObjectList);
            NetConnect.Instance().Register(1794, this.OnItemBatch);
            NetConnect.Instance().Register(2050, this.OnObjectList);
            NetConnect.Instance().Register(2306, this.OnRemoveObject);
            NetConnect.Instance().Register(4354, this.OnEctypeExit);
            NetConnect.Instance().Register(4610, this.OnWorldMap);
            // Both map element handlers are public instance methods of this class. This call omits
            // the this prefix but binds to the same instance as the lines around it.
            NetConnect.Instance().Register(7682, ApplyItemCountCheck);
            NetConnect.Instance().Register(8194, this.ApplyFlagCheck);
            NetConnect.Instance().Register(263, this.OnEquipChange);
            NetConnect.Instance().Register(519, this.OnEquipPair);
            NetConnect.Instance().Register(2823, this.OnFlyText);
            NetConnect.Instance().Register(2567, this.OnGoldUpdate);
            NetConnect.Instance().Register(7169, this.OnViewName);
            NetConnect.Instance().Register(5895, this.OnLevelUp);
            NetConnect.Instance().Register(7943, this.OnCurrencyUpdate);
            // If an accessor such as this GetInstance returns null here, C# throws
            // NullReferenceException while creating the delegate, and every Register call after it
            // is skipped. OnEnterWorld null-checks this same context, so the order in which this
            // method runs relative to context creation matters.
            NetConnect.Instance().Register(6914, global::Flags.GameContext.GetInstance().OnTargetRemoved);
            NetConnect.Instance().Register(514, global::App.Tiles.GameSession.Instance.HandleChangeLine);
            NetConnect.Instance().Register(4353, global::App.Tiles.GameSession.Instance.HandleStageAdd);
            NetConnect.Instance().Register(2817, global::App.Tiles.GameSession.Instance.HandleSelectLine);
            NetConnect.Instance().Register(6145, global::App.Tiles.GameSession.Instance.HandleStageRemove);
            NetConnect.Instance().Register(4359, Game.UserConfig.Instance.ApplyRestoreItemReply);
            NetConnect.Instance().Register(6919, this.OnExpUpdate);
            NetConnect.Instance().Register(7687, this.OnPowerAchieve);
            NetConnect.Instance().Register(5121, global::Flags.NetworkManager.Instance().GetChannel().OnMessage5121);
            NetConnect.Instance().Register(2065, global::App.Tiles.PlayerManager.Instance.OnRankingReceived);
            NetConnect.Instance().Register(2577, global::App.Tiles.PlayerManager.Instance.OnRankingDetail);
            NetConnect.Instance().Register(3089, global::App.Tiles.PlayerManager.Instance.ShowShipDetail);
            NetConnect.Instance().Register(538, global::a.DropService.Instance().OnMessage538);
            NetConnect.Instance().Register(1050, global::a.DropService.Instance().OnMessage1050);
            NetConnect.Instance().Register(1562, global::a.DropService.Instance().OnMessage1562);
            NetConnect.Instance().Register(2074, global::a.DropService.Instance().OnMessage2074);
            NetConnect.Instance().Register(2586, global::a.DropService.Instance().OnMessage2586);
            NetConnect.Instance().Register(3098, global::a.DropService.Instance().OnMessage3098);
            NetConnect.Instance().Register(281, global::B.NoticeService.Instance().OnMessage281);
            NetConnect.Instance().Register(537, global::B.NoticeService.Instance().OnMessage537);
            NetConnect.Instance().Register(1049, global::B.NoticeService.Instance().OnMessage1049);
            NetConnect.Instance().Register(1561, global::B.NoticeService.Instance().OnMessage1561);
            NetConnect.Instance().Register(534, global::a.ScoreManager.Instance().OnMessage534);
            NetConnect.Instance().Register(1046, global::a.ScoreManager.Instance().OnMessage1046);
            NetConnect.Instance().Register(1558, global::a.ScoreManager.Instance().OnMessage1558);
            NetConnect.Instance().Register(2070, global::a.ScoreManager.Instance().OnMessage2070);
            NetConnect.Instance().Register(2582, global::a.ScoreManager.Instance().OnMessage2582);
            NetConnect.Instance().Register(3094, global::a.ScoreManager.Instance().OnMessage3094);
            NetConnect.Instance().Register(533, global::App.Tiles.ArenaManager.Instance().OnMessage533);
            NetConnect.Instance().Register(1045, global::App.Tiles.ArenaManager.Instance().OnMessage1045);
            NetConnect.Instance().Register(1301, global::App.Tiles.ArenaManager.Instance().OnMessage1301);
            NetConnect.Instance().Register(1557, global::App.Tiles.ArenaManager.Instance().OnMessage1557);
            NetConnect.Instance().Register(2069, global::App.Tiles.ArenaManager.Instance().OnMessage2069);
            NetConnect.Instance().Register(2581, global::App.Tiles.ArenaManager.Instance().OnMessage2581);
            NetConnect.Instance().Register(3093, global::App.Tiles.ArenaManager.Instance().OnMessage3093);
            NetConnect.Instance().Register(3349, global::App.Tiles.ArenaManager.Instance().OnMessage3349);
            NetConnect.Instance().Register(3605, global::App.Tiles.ArenaManager.Instance().OnMessage3605);
            NetConnect.Instance().Register(3861, global::App.Tiles.ArenaManager.Instance().OnMessage3861);
            NetConnect.Instance().Register(4117, global::App.Tiles.ArenaManager.Instance().OnMessage4117);
            // The skill, item, pet, record, marriage, team and auto-fight groups follow. Each
            // group is bound to the single manager instance returned on each line.
            NetConnect.Instance().Register(516, global::App.Tiles.SkillManager.Instance().OnSkillEffect);
            NetConnect.Instance().Register(1028, global::App.Tiles.SkillManager.Instance().OnSkillFlyText);
            NetConnect.Instance().Register(1284, global::App.Tiles.SkillManager.Instance().OnSkillEffectEnd);
            NetConnect.Instance().Register(772, global::App.Tiles.SkillManager.Instance().OnSkillFailure);
            NetConnect.Instance().Register(1796, global::App.Tiles.SkillManager.Instance().OnSkillUpdated);
            NetConnect.Instance().Register(2308, global::App.Tiles.SkillManager.Instance().OnSkillRemoved);
            NetConnect.Instance().Register(3076, global::App.Tiles.SkillManager.Instance().OnSkillListReceived);
            NetConnect.Instance().Register(3332, global::App.Tiles.SkillManager.Instance().OnSlotLayoutReceived);
            NetConnect.Instance().Register(2564, global::App.Tiles.SkillManager.Instance().OnEntityStateChanged);
            NetConnect.Instance().Register(2820, global::App.Tiles.SkillManager.Instance().OnEntityFlagChanged);
            NetConnect.Instance().Register(3588, global::App.Tiles.SkillManager.Instance().ApplyCooldownPacket);
            NetConnect.Instance().Register(3844, global::App.Tiles.SkillManager.Instance().OnSkillIconUpdate);
            NetConnect.Instance().Register(4100, global::App.Tiles.SkillManager.Instance().OnSkillEffectStart);
            NetConnect.Instance().Register(1287, global::App.Tiles.SkillManager.Instance().OnEntityMoveStateChanged);
            NetConnect.Instance().Register(2824, global::App.Tiles.ItemManager.Instance().OnMessage2824);
            NetConnect.Instance().Register(520, global::App.Tiles.ItemManager.Instance().OnMessage520);
            NetConnect.Instance().Register(1032, global::App.Tiles.ItemManager.Instance().OnMessage1032);
            NetConnect.Instance().Register(1544, global::App.Tiles.ItemManager.Instance().OnMessage1544);
            NetConnect.Instance().Register(2056, global::App.Tiles.ItemManager.Instance().OnMessage2056);
            NetConnect.Instance().Register(2568, global::App.Tiles.ItemManager.Instance().OnMessage2568);
            NetConnect.Instance().Register(3336, global::App.Tiles.ItemManager.Instance().OnMessage3336);
            NetConnect.Instance().Register(3848, global::App.Tiles.ItemManager.Instance().OnMessage3848);
            NetConnect.Instance().Register(4360, global::App.Tiles.ItemManager.Instance().OnMessage4360);
            NetConnect.Instance().Register(523, global::App.Tiles.PetManager.Instance().HandleFightPetSet);
            NetConnect.Instance().Register(779, global::App.Tiles.PetManager.Instance().HandlePetAdded);
            NetConnect.Instance().Register(1547, global::App.Tiles.PetManager.Instance().HandlePetUpdated);
            NetConnect.Instance().Register(1803, global::App.Tiles.PetManager.Instance().HandleFightingPetCleared);
            NetConnect.Instance().Register(2059, global::App.Tiles.PetManager.Instance().HandlePetListSync);
            NetConnect.Instance().Register(3083, global::App.Tiles.PetManager.Instance().HandleSkillLearnResult);
            NetConnect.Instance().Register(4619, global::App.Tiles.PetManager.Instance().HandlePetExpUpdate);
            NetConnect.Instance().Register(2571, global::App.Tiles.PetManager.Instance().HandleSkillUpdate);
            NetConnect.Instance().Register(1291, global::App.Tiles.PetManager.Instance().HandlePetQualityUpdate);
            NetConnect.Instance().Register(4107, global::App.Tiles.PetManager.Instance().HandlePetRemoved);
            NetConnect.Instance().Register(5131, global::App.Tiles.PetManager.Instance().HandleStarUpdate);
            NetConnect.Instance().Register(5643, global::App.Tiles.PetManager.Instance().HandleTrainingUpdate);
            NetConnect.Instance().Register(6155, global::App.Tiles.PetManager.Instance().HandleSkillTrainUpdate);
            NetConnect.Instance().Register(6667, global::App.Tiles.PetManager.Instance().HandleRebornStart);
            NetConnect.Instance().Register(7179, global::App.Tiles.PetManager.Instance().HandlePetNameUpdate);
            NetConnect.Instance().Register(7947, global::App.Tiles.PetManager.Instance().HandleErrorMessage);
            NetConnect.Instance().Register(8459, global::App.Tiles.PetManager.Instance().HandleStarUpgradeResult);
            NetConnect.Instance().Register(8971, global::App.Tiles.PetManager.Instance().HandlePetSelectResult);
            NetConnect.Instance().Register(9483, global::App.Tiles.PetManager.Instance().HandleRebornResult);
            NetConnect.Instance().Register(9995, global::App.Tiles.PetManager.Instance().HandleIntegrateResult);
            NetConnect.Instance().Register(10251, global::App.Tiles.PetManager.Instance().HandleIntegrateInfo);
            NetConnect.Instance().Register(10763, global::App.Tiles.PetManager.Instance().HandleIntegrateCancel);
            NetConnect.Instance().Register(11275, global::App.Tiles.PetManager.Instance().HandleSoulUpgradeResult);
            NetConnect.Instance().Register(11787, global::App.Tiles.PetManager.Instance().HandleTransferResult);
            NetConnect.Instance().Register(265, global::App.Tiles.PlayerRecordCache.Instance().OnMessage265);
            NetConnect.Instance().Register(777, global::App.Tiles.PlayerRecordCache.Instance().OnMessage777);
            NetConnect.Instance().Register(1801, global::App.Tiles.PlayerRecordCache.Instance().OnMessage1801);
            NetConnect.Instance().Register(2057, global::App.Tiles.PlayerRecordCache.Instance().OnMessage2057);
            NetConnect.Instance().Register(2569, global::App.Tiles.PlayerRecordCache.Instance().OnMessage2569);
            NetConnect.Instance().Register(3081, global::App.Tiles.PlayerRecordCache.Instance().OnMessage3081);
            NetConnect.Instance().Register(3593, global::a.MarriageManager.Instance().OnMessage3593);
            NetConnect.Instance().Register(4105, global::a.MarriageManager.Instance().OnMessage4105);
            NetConnect.Instance().Register(4617, global::a.MarriageManager.Instance().OnMessage4617);
            NetConnect.Instance().Register(5385, global::a.MarriageManager.Instance().OnMessage5385);
            NetConnect.Instance().Register(6409, global::a.MarriageManager.Instance().OnMessage6409);
            NetConnect.Instance().Register(6921, global::a.MarriageManager.Instance().OnMessage6921);
            NetConnect.Instance().Register(3852, TeamService.Instance().OnMessage3852);
            NetConnect.Instance().Register(524, TeamService.Instance().OnMessage524);
            NetConnect.Instance().Register(1292, TeamService.Instance().OnMessage1292);
            NetConnect.Instance().Register(1804, TeamService.Instance().OnMessage1804);
            NetConnect.Instance().Register(2572, TeamService.Instance().OnMessage2572);
            NetConnect.Instance().Register(3340, TeamService.Instance().OnMessage3340);
            NetConnect.Instance().Register(4620, TeamService.Instance().OnMessage4620);
            NetConnect.Instance().Register(5388, TeamService.Instance().OnMessage5388);
            NetConnect.Instance().Register(5900, TeamService.Instance().OnMessage5900);
            NetConnect.Instance().Register(6412, TeamService.Instance().OnMessage6412);
            NetConnect.Instance().Register(6668, TeamService.Instance().OnMessage6668);
            NetConnect.Instance().Register(3847, global::App.Tiles.AutoFightManager.Instance().OnMessage3847);
            NetConnect.Instance().Register(4614, GrailNetwork.GetNetworkClient().OnMessage4614);
            NetConnect.Instance().Register(8198, GrailNetwork.GetNetworkClient().OnMessage8198);
            NetConnect.Instance().Register(6146, GrailNetwork.GetNetworkClient().OnMessage6146);
            NetConnect.Instance().Register(6402, GrailNetwork.GetNetworkClient().OnMessage6402);
            NetConnect.Instance().Register(6658, GrailNetwork.GetNetworkClient().OnMessage6658);
            NetConnect.Instance().Register(5639, GrailNetwork.GetNetworkClient().OnMessage5639);
            NetConnect.Instance().Register(529, GrailNetwork.GetNetworkClient().OnMessage529);
            NetConnect.Instance().Register(7170, GrailNetwork.GetNetworkClient().OnMessage7170);
            NetConnect.Instance().Register(7426, GrailNetwork.GetNetworkClient().OnMessage7426);
            NetConnect.Instance().Register(7938, GrailNetwork.GetNetworkClient().OnMessage7938);
            NetConnect.Instance().Register(5648, GrailNetwork.GetNetworkClient().OnMessage5648);
            NetConnect.Instance().Register(6160, GrailNetwork.GetNetworkClient().OnMessage6160);
            NetConnect.Instance().Register(1297, GrailNetwork.GetNetworkClient().OnMessage1297);
            NetConnect.Instance().Register(7429, GrailNetwork.GetNetworkClient().OnMessage7429);
            NetConnect.Instance().Register(9744, GrailNetwork.GetNetworkClient().OnMessage9744);
            NetConnect.Instance().Register(3345, GrailNetwork.GetNetworkClient().OnMessage3345);
            NetConnect.Instance().Register(3857, GrailNetwork.GetNetworkClient().OnMessage3857);
            NetConnect.Instance().Register(7941, GrailNetwork.GetNetworkClient().OnMessage7941);
            NetConnect.Instance().Register(8453, GrailNetwork.GetNetworkClient().OnMessage8453);
            NetConnect.Instance().Register(15376, GrailNetwork.GetNetworkClient().OnMessage15376);
            NetConnect.Instance().Register(14864, GrailNetwork.GetNetworkClient().OnMessage14864);
            NetConnect.Instance().Register(539, GrailNetwork.GetNetworkClient().OnMessage539);
            NetConnect.Instance().Register(4098, global::Flags.ActorRegistry.Instance.OnTargetChanged);
            NetConnect.Instance().Register(775, global::Flags.ActorRegistry.Instance.OnEntityRemoved);
            NetConnect.Instance().Register(1031, global::Flags.ActorRegistry.Instance.OnEntityHidden);
            NetConnect.Instance().Register(4615, global::Flags.ActorRegistry.Instance.OnReviveRequest);
            NetConnect.Instance().Register(5127, global::Flags.ActorRegistry.Instance.OnStateChanged);
            NetConnect.Instance().Register(6151, global::Flags.ActorRegistry.Instance.OnFlyTextReceived);
            NetConnect.Instance().Register(6407, global::Flags.ActorRegistry.Instance.OnHeadInfoUpdated);
            NetConnect.Instance().Register(8450, global::Flags.ActorRegistry.Instance.OnSetVisible);
            NetConnect.Instance().Register(8706, global::Flags.ActorRegistry.Instance.OnPkInvite);
            NetConnect.Instance().Register(7435, global::Flags.ActorRegistry.Instance.OnNameChanged);
            NetConnect.Instance().Register(9218, global::Flags.ActorRegistry.Instance.OnValueChanged);
            NetConnect.Instance().Register(525, global::App.Tiles.ActivityManager.Instance().OnMessage525);
            NetConnect.Instance().Register(1293, global::App.Tiles.ActivityManager.Instance().OnMessage1293);
            NetConnect.Instance().Register(1805, global::App.Tiles.ActivityManager.Instance().OnMessage1805);
            NetConnect.Instance().Register(2317, global::App.Tiles.ActivityManager.Instance().OnMessage2317);
            NetConnect.Instance().Register(3341, global::App.Tiles.ActivityManager.Instance().OnMessage3341);
            NetConnect.Instance().Register(9474, global::App.Tiles.ServerClock.Instance().OnMessage9474);
            NetConnect.Instance().Register(1550, global::App.Tiles.MailManager.Instance.OnMailListReceived);
            NetConnect.Instance().Register(526, global::App.Tiles.MailManager.Instance.OnMailNotify);
            NetConnect.Instance().Register(1038, global::App.Tiles.MailManager.Instance.OnAttachmentResult);
            NetConnect.Instance().Register(1806, global::App.Tiles.MailManager.Instance.OnMailReceived);
            NetConnect.Instance().Register(2574, global::App.Tiles.MailManager.Instance.OnMailRemoved);
            NetConnect.Instance().Register(3086, global::App.Tiles.MailManager.Instance.OnMailBatchUpdate);
            NetConnect.Instance().Register(527, global::App.Tiles.ShipManager.Instance().OnMessage527);
            NetConnect.Instance().Register(1039, global::App.Tiles.ShipManager.Instance().OnMessage1039);
            NetConnect.Instance().Register(1551, global::App.Tiles.ShipManager.Instance().OnMessage1551);
            NetConnect.Instance().Register(2063, global::App.Tiles.ShipManager.Instance().OnMessage2063);
            NetConnect.Instance().Register(2575, global::App.Tiles.ShipManager.Instance().OnMessage2575);
            NetConnect.Instance().Register(3087, global::App.Tiles.ShipManager.Instance().OnMessage3087);
            NetConnect.Instance().Register(3343, global::App.Tiles.ShipManager.Instance().OnMessage3343);
            NetConnect.Instance().Register(3599, global::App.Tiles.ShipManager.Instance().OnMessage3599);
            NetConnect.Instance().Register(3855, global::App.Tiles.ShipManager.Instance().OnMessage3855);
            NetConnect.Instance().Register(4367, global::App.Tiles.ShipManager.Instance().OnMessage4367);
            NetConnect.Instance().Register(4623, global::App.Tiles.ShipManager.Instance().OnMessage4623);
            NetConnect.Instance().Register(4879, global::App.Tiles.ShipManager.Instance().OnMessage4879);
            NetConnect.Instance().Register(5135, global::App.Tiles.ShipManager.Instance().OnMessage5135);
            NetConnect.Instance().Register(5391, global::App.Tiles.ShipManager.Instance().OnMessage5391);
            NetConnect.Instance().Register(5647, global::App.Tiles.ShipManager.Instance().OnMessage5647);
            NetConnect.Instance().Register(5903, global::App.Tiles.ShipManager.Instance().OnMessage5903);
            NetConnect.Instance().Register(6159, global::App.Tiles.ShipManager.Instance().OnMessage6159);
            NetConnect.Instance().Register(6415, global::App.Tiles.ShipManager.Instance().OnMessage6415);
            NetConnect.Instance().Register(6671, global::App.Tiles.ShipManager.Instance().OnMessage6671);
            NetConnect.Instance().Register(6927, global::App.Tiles.ShipManager.Instance().OnMessage6927);
            NetConnect.Instance().Register(7183, global::App.Tiles.ShipManager.Instance().OnMessage7183);
            NetConnect.Instance().Register(7951, global::App.Tiles.ShipManager.Instance().OnMessage7951);
            NetConnect.Instance().Register(8207, global::App.Tiles.ShipManager.Instance().OnMessage8207);
            NetConnect.Instance().Register(9231, global::App.Tiles.ShipManager.Instance().OnMessage9231);
            NetConnect.Instance().Register(8975, global::App.Tiles.ShipManager.Instance().OnMessage8975);
            NetConnect.Instance().Register(9743, global::App.Tiles.ShipManager.Instance().OnMessage9743);
            NetConnect.Instance().Register(10511, global::App.Tiles.ShipManager.Instance().OnMessage10511);
            NetConnect.Instance().Register(11279, global::App.Tiles.ShipManager.Instance().OnMessage11279);
            NetConnect.Instance().Register(11791, global::App.Tiles.ShipManager.Instance().OnMessage11791);
            NetConnect.Instance().Register(12303, global::App.Tiles.ShipManager.Instance().OnMessage12303);
            NetConnect.Instance().Register(13071, global::App.Tiles.ShipManager.Instance().OnMessage13071);
            NetConnect.Instance().Register(13583, global::App.Tiles.ShipManager.Instance().OnMessage13583);
            NetConnect.Instance().Register(5893, global::App.Tiles.ShopManager.Instance().OnMessage5893);
            NetConnect.Instance().Register(6405, global::App.Tiles.ShopManager.Instance().OnMessage6405);
            // Dialog handlers are bound through the dialog base class's static singleton field,
            // read when the line runs. The null rule noted for the context registration applies to
            // these fields as well.
            NetConnect.Instance().Register(4102, DlgBase<DlgSeePlayer, DlgSeePlayerBehaviour>.singleton.OnPlayerInfoReply);
            NetConnect.Instance().Register(5126, global::Core.ServiceLocator<global::Platform.LinkFormatter>.Get().OnMessage5126);
            NetConnect.Instance().Register(6662, DlgBase<DlgSeePet, DlgSeePetBehaviour>.singleton.HandlePetInfoResponse);
            NetConnect.Instance().Register(8710, DlgBase<DlgSeeIntegrate, DlgSeeIntegrateBehaviour>.singleton.OnIntegrateReply);
            NetConnect.Instance().Register(528, global::B.VipService.Instance().OnMessage528);
            NetConnect.Instance().Register(1040, global::B.VipService.Instance().OnMessage1040);
            NetConnect.Instance().Register(13072, global::B.VipService.Instance().OnMessage13072);
            NetConnect.Instance().Register(12560, global::B.VipService.Instance().OnMessage12560);
            NetConnect.Instance().Register(13840, global::B.VipService.Instance().OnMessage13840);
            NetConnect.Instance().Register(14352, global::B.VipService.Instance().OnMessage14352);
            NetConnect.Instance().Register(14608, global::B.VipService.Instance().OnMessage14608);
            NetConnect.Instance().Register(9232, global::App.Tiles.AwardManager.Instance().OnMessage9232);
            NetConnect.Instance().Register(10256, global::App.Tiles.AwardManager.Instance().OnMessage10256);
            NetConnect.Instance().Register(1552, global::App.Tiles.AwardManager.Instance().OnMessage1552);
            NetConnect.Instance().Register(2064, global::App.Tiles.AwardManager.Instance().OnMessage2064);
            NetConnect.Instance().Register(2576, global::App.Tiles.AwardManager.Instance().OnMessage2576);
            NetConnect.Instance().Register(3088, global::App.Tiles.AwardManager.Instance().OnMessage3088);
            NetConnect.Instance().Register(7184, global::App.Tiles.AwardManager.Instance().OnMessage7184);
            NetConnect.Instance().Register(7696, global::App.Tiles.AwardManager.Instance().OnMessage7696);
            NetConnect.Instance().Register(8208, global::App.Tiles.AwardManager.Instance().OnMessage8208);
            NetConnect.Instance().Register(8720, global::App.Tiles.AwardManager.Instance().OnMessage8720);
            NetConnect.Instance().Register(8976, global::App.Tiles.AwardManager.Instance().OnMessage8976);
            NetConnect.Instance().Register(12048, global::App.Tiles.AwardManager.Instance().OnMessage12048);
            NetConnect.Instance().Register(10512, global::App.Tiles.AwardManager.Instance().OnMessage10512);
            NetConnect.Instance().Register(17168, global::App.Tiles.AwardManager.Instance().OnMessage17168);
            NetConnect.Instance().Register(11536, global::App.Tiles.AwardManager.Instance().OnMessage11536);
            NetConnect.Instance().Register(4625, global::App.Tiles.AwardManager.Instance().OnMessage4625);
            NetConnect.Instance().Register(5905, global::App.Tiles.AwardManager.Instance().OnMessage5905);
            NetConnect.Instance().Register(5137, global::App.Tiles.AwardManager.Instance().OnMessage5137);
            NetConnect.Instance().Register(16144, global::App.Tiles.AwardManager.Instance().OnMessage16144);
            NetConnect.Instance().Register(15632, global::App.Tiles.AwardManager.Instance().OnMessage15632);
            NetConnect.Instance().Register(16400, global::App.Tiles.AwardManager.Instance().OnMessage16400);
            NetConnect.Instance().Register(16912, global::App.Tiles.AwardManager.Instance().OnMessage16912);
            // The map jump code goes to this class. OnMapJump only forwards the map id to another
            // service and does not change the current map here.
            NetConnect.Instance().Register(4872, this.OnMapJump);
            NetConnect.Instance().Register(530, global::App.Tiles.AuctionManager.Instance.OnMessage530);
            NetConnect.Instance().Register(1042, global::App.Tiles.AuctionManager.Instance.OnMessage1042);
            NetConnect.Instance().Register(2834, global::App.Tiles.AuctionManager.Instance.OnMessage2834);
            NetConnect.Instance().Register(1298, global::App.Tiles.AuctionManager.Instance.OnMessage1298);
            NetConnect.Instance().Register(1810, global::App.Tiles.AuctionManager.Instance.OnMessage1810);
            NetConnect.Instance().Register(2322, global::App.Tiles.AuctionManager.Instance.OnMessage2322);
            NetConnect.Instance().Register(3090, global::App.Tiles.AuctionManager.Instance.OnMessage3090);
            NetConnect.Instance().Register(532, global::App.Tiles.AuctionManager.Instance.OnMessage532);
            NetConnect.Instance().Register(1044, global::App.Tiles.AuctionManager.Instance.OnMessage1044);
            NetConnect.Instance().Register(2324, global::App.Tiles.AuctionManager.Instance.OnMessage2324);
            NetConnect.Instance().Register(3348, global::App.Tiles.AuctionManager.Instance.OnMessage3348);
            NetConnect.Instance().Register(3860, global::App.Tiles.AuctionManager.Instance.OnMessage3860);
            NetConnect.Instance().Register(1812, global::App.Tiles.AuctionManager.Instance.OnMessage1812);
            NetConnect.Instance().Register(3856, global::App.Tiles.PlayerData.Instance().OnMessage3856);
            NetConnect.Instance().Register(4368, global::App.Tiles.PlayerData.Instance().OnMessage4368);
            NetConnect.Instance().Register(4880, global::App.Tiles.PlayerData.Instance().OnMessage4880);
            NetConnect.Instance().Register(5392, global::App.Tiles.PlayerData.Instance().OnMessage5392);
            NetConnect.Instance().Register(6672, global::App.Tiles.PlayerData.Instance().OnMessage6672);
            NetConnect.Instance().Register(531, global::App.Tiles.GuildBattleManager.Instance().OnMessage531);
            NetConnect.Instance().Register(1299, global::App.Tiles.GuildBattleManager.Instance().OnMessage1299);
            NetConnect.Instance().Register(787, global::App.Tiles.GuildBattleManager.Instance().OnMessage787);
            NetConnect.Instance().Register(1811, global::App.Tiles.GuildBattleManager.Instance().OnMessage1811);
            NetConnect.Instance().Register(2323, global::App.Tiles.GuildBattleManager.Instance().OnMessage2323);
            NetConnect.Instance().Register(2579, global::App.Tiles.GuildBattleManager.Instance().OnMessage2579);
            NetConnect.Instance().Register(2835, global::App.Tiles.GuildBattleManager.Instance().OnMessage2835);
            NetConnect.Instance().Register(3347, global::App.Tiles.GuildBattleManager.Instance().OnMessage3347);
            NetConnect.Instance().Register(4115, global::App.Tiles.GuildBattleManager.Instance().OnMessage4115);
            NetConnect.Instance().Register(4627, global::App.Tiles.GuildBattleManager.Instance().OnMessage4627);
            NetConnect.Instance().Register(4883, global::App.Tiles.GuildBattleManager.Instance().OnMessage4883);
            NetConnect.Instance().Register(5139, global::App.Tiles.GuildBattleManager.Instance().OnMessage5139);
            NetConnect.Instance().Register(5651, global::App.Tiles.GuildBattleManager.Instance().OnMessage5651);
            NetConnect.Instance().Register(6675, global::App.Tiles.GuildBattleManager.Instance().OnMessage6675);
            NetConnect.Instance().Register(7699, global::App.Tiles.GuildBattleManager.Instance().OnMessage7699);
            NetConnect.Instance().Register(8467, global::App.Tiles.GuildBattleManager.Instance().OnMessage8467);
            NetConnect.Instance().Register(9235, global::App.Tiles.GuildBattleManager.Instance().OnMessage9235);
            NetConnect.Instance().Register(9747, global::App.Tiles.GuildBattleManager.Instance().OnMessage9747);
            NetConnect.Instance().Register(10259, global::App.Tiles.GuildBattleManager.Instance().OnMessage10259);
            NetConnect.Instance().Register(10771, global::App.Tiles.GuildBattleManager.Instance().OnMessage10771);
            NetConnect.Instance().Register(12307, global::App.Tiles.GuildBattleManager.Instance().OnMessage12307);
            NetConnect.Instance().Register(13587, global::App.Tiles.GuildBattleManager.Instance().OnMessage13587);
            NetConnect.Instance().Register(11795, global::App.Tiles.GuildBattleManager.Instance().OnMessage11795);
            NetConnect.Instance().Register(12819, global::App.Tiles.GuildBattleManager.Instance().OnMessage12819);
            NetConnect.Instance().Register(14099, global::App.Tiles.GuildBattleManager.Instance().OnMessage14099);
            NetConnect.Instance().Register(14355, global::App.Tiles.GuildBattleManager.Instance().OnMessage14355);
            NetConnect.Instance().Register(14611, global::App.Tiles.GuildBattleManager.Instance().OnMessage14611);
            NetConnect.Instance().Register(15123, global::App.Tiles.GuildBattleManager.Instance().OnMessage15123);
            NetConnect.Instance().Register(15635, global::App.Tiles.GuildBattleManager.Instance().OnMessage15635);
            NetConnect.Instance().Register(16147, global::App.Tiles.GuildBattleManager.Instance().OnMessage16147);
            NetConnect.Instance().Register(16659, global::App.Tiles.GuildBattleManager.Instance().OnMessage16659);
            NetConnect.Instance().Register(17171, global::App.Tiles.GuildBattleManager.Instance().OnMessage17171);
            NetConnect.Instance().Register(13075, global::App.Tiles.GuildBattleManager.Instance().OnMessage13075);
            NetConnect.Instance().Register(18963, global::App.Tiles.GuildBattleManager.Instance().OnMessage18963);
            NetConnect.Instance().Register(17427, global::App.Tiles.GuildBattleManager.Instance().OnMessage17427);
            NetConnect.Instance().Register(17939, global::App.Tiles.GuildBattleManager.Instance().OnMessage17939);
            NetConnect.Instance().Register(18451, global::App.Tiles.GuildBattleManager.Instance().OnMessage18451);
            NetConnect.Instance().Register(19219, global::App.Tiles.GuildBattleManager.Instance().OnMessage19219);
            NetConnect.Instance().Register(19475, global::App.Tiles.GuildBattleManager.Instance().OnMessage19475);
            NetConnect.Instance().Register(19731, global::App.Tiles.GuildBattleManager.Instance().OnMessage19731);
            NetConnect.Instance().Register(535, global::B.TitleManager.Instance().OnMessage535);
            NetConnect.Instance().Register(1047, global::B.TitleManager.Instance().OnMessage1047);
            NetConnect.Instance().Register(1559, global::B.TitleManager.Instance().OnMessage1559);
            NetConnect.Instance().Register(2327, global::B.TitleManager.Instance().OnMessage2327);
            NetConnect.Instance().Register(1815, global::B.TitleManager.Instance().OnMessage1815);
            NetConnect.Instance().Register(2583, global::B.TitleManager.Instance().OnMessage2583);
            NetConnect.Instance().Register(536, global::a.RideManager.Instance().OnMessage536);
            NetConnect.Instance().Register(2072, global::a.RideManager.Instance().OnMessage2072);
            NetConnect.Instance().Register(1304, global::a.RideManager.Instance().OnMessage1304);
            NetConnect.Instance().Register(792, global::a.RideManager.Instance().OnMessage792);
            NetConnect.Instance().Register(1048, global::a.RideManager.Instance().OnMessage1048);
            NetConnect.Instance().Register(1560, global::a.RideManager.Instance().OnMessage1560);
            NetConnect.Instance().Register(2840, global::a.RideManager.Instance().OnMessage2840);
            NetConnect.Instance().Register(3096, global::a.RideManager.Instance().OnMessage3096);
            NetConnect.Instance().Register(3608, global::a.RideManager.Instance().OnMessage3608);
            NetConnect.Instance().Register(4376, global::a.RideManager.Instance().OnMessage4376);
            NetConnect.Instance().Register(4888, global::a.RideManager.Instance().OnMessage4888);
            NetConnect.Instance().Register(5144, global::a.RideManager.Instance().OnMessage5144);
            NetConnect.Instance().Register(5656, global::a.RideManager.Instance().OnMessage5656);
            NetConnect.Instance().Register(6168, global::a.RideManager.Instance().OnMessage6168);
            NetConnect.Instance().Register(6424, global::a.RideManager.Instance().OnMessage6424);
            NetConnect.Instance().Register(6936, global::a.RideManager.Instance().OnMessage6936);
            NetConnect.Instance().Register(7192, global::a.RideManager.Instance().OnMessage7192);
            NetConnect.Instance().Register(7448, global::a.RideManager.Instance().OnMessage7448);
            NetConnect.Instance().Register(7704, global::a.RideManager.Instance().OnMessage7704);
            NetConnect.Instance().Register(8216, global::a.RideManager.Instance().OnMessage8216);
            NetConnect.Instance().Register(8472, global::a.RideManager.Instance().OnMessage8472);
            NetConnect.Instance().Register(8728, global::a.RideManager.Instance().OnMessage8728);
            NetConnect.Instance().Register(8984, global::a.RideManager.Instance().OnMessage8984);
            NetConnect.Instance().Register(2328, global::a.RideManager.Instance().OnMessage2328);
            NetConnect.Instance().Register(8199, DlgBase<DlgEquipSoulSuccess, DlgEquipSoulSuccessBehaviour>.singleton.ApplySoulData);
            NetConnect.Instance().Register(17680, GrailNetwork.GetNetworkClient().OnMessage17680);
            NetConnect.Instance().Register(9221, DlgBase<DlgSystemGold, DlgSystemGoldBehaviour>.singleton.OnMessage9221);
        }

        /// <summary>
        /// Startup, Shutdown and Tick have empty bodies. The class keeps no instance state, so
        /// there is nothing to create, release or update each frame.
        /// </summary>
        public void Startup()
        {
        }

        public void Shutdown()
        {
        }

        public void Tick()
        {
        }

        /// <summary>
        /// Moves the client from the login screens into the game world, and the order of steps
        /// matters. The loader is released and the channel and clock reset before any dialog or
        /// context change. The user id and local player entity are set before the map id. The local
        /// context is filled before SetReady(true) and the manager resets. The final SetPlayerInfo
        /// call reads the context back, so it must stay after the setters.
        /// </summary>
        private void OnEnterWorld(global::Flags.EquipSoulData packet)
        {
            // The message object is created fresh for each packet, so no field carries over from
            // an earlier message. The same read pattern opens every handler below.
            global::K.EnterWorldMessage message = new global::K.EnterWorldMessage();
            message.Read((global::Catalog.ItemInfo)packet);

            // First of two debug lines that bracket this handler; the second is written only after
            // the in-game flag is set.
            Log.Debug(global::Localization.StringTable.GetString1054());

            // Paired with SetReady(true) further down. Nothing between these two calls sets the
            // loader ready again.
            global::Flags.ResourceLoader.Instance().Release();

            global::Flags.NetworkManager.Instance().GetChannel().Clear();

            global::App.Tiles.ServerClock.Instance().Reset();

            // The map loading dialog is shown first. The login, creation, selection, team finding,
            // guild battle and marriage dialogs are then hidden so none of them stays over the
            // game screen.
            DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.SetVisible(true);
            DlgBase<DlgLoginNew, DlgLoginNewBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgPlayerCreate, DlgPlayerCreateBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgPlayerSelect, DlgPlayerSelectBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgTeamFind, DlgTeamFindBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgTeamFindCancel, DlgTeamFindCancelBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgGuildBattleInfo, DlgGuildBattleInfoBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgJoystickGuildBattle, DlgJoystickGuildBattleBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgGuildBattleWatching, DlgGuildBattleWatchingBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgGuildBattleTime, DlgGuildBattleTimeBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgMarryMain, DlgMarryMainBehaviour>.singleton.SetVisible(false);

            // The screen mode switches to Game only after all the visibility changes above.
            global::Core.ServiceLocator<global::Platform.UIFactory>.Get().SwitchScreen(global::Platform.UIFactory.ScreenMode.Game);

            // The user id comes from PlayerId. CreateLocalPlayer below uses UnitId, a separate
            // field of the same message.
            global::App.Tiles.GameSession.Instance.UserId = message.PlayerId;

            // The wallet is notified after the user id is stored and before the local player
            // entity exists.
            global::App.Tiles.PlayerWallet.Instance.NotifyMissingItems();

            global::Flags.ActorRegistry.Instance.CreateLocalPlayer(message.UnitId);

            // The map id stored here is the value the two map element handlers compare their
            // message's map id against.
            global::Session.GameContext.Instance().SetMapId(message.MapId);

            // The context may be null. In that case the name, stats, facing and refresh are all
            // skipped, but the loader, managers and game state below still run.
            global::Flags.GameContext context = global::Flags.GameContext.GetInstance();
            if (context != null)
            {
                context.Reset2();
                // The name arrives as a byte field decoded as UTF-8, and everything from the first
                // NUL onward is cut off. Example: the bytes for "Abc" followed by three zero bytes
                // decode to "Abc\0\0\0", IndexOf returns 3, and the name becomes "Abc". Only an
                // index above zero truncates, so a name whose first character is NUL keeps the
                // whole decoded string.
                context.SetName(Encoding.UTF8.GetString(message.NameBytes));
                int idx = context.GetName().IndexOf('\0');
                if (idx > 0)
                {
                    context.SetName(context.GetName().Substring(0, idx));
                }
                context.SetOccupation(message.Occupation);
                // Level is narrowed to ushort, so a value above 65535 keeps only its low 16 bits;
                // for example, 70000 becomes 4464.
                context.SetGrade((ushort)message.Level);
                context.SetGender(message.Gender);
                context.SetAppearance(message.GearA, message.GearB);
                context.SetHp(message.Hp);
                context.SetMaxHp(message.MaxHp);
                context.SetPortrait(message.Portrait);
                // Rank goes to SetLevel, while the message's Level went to SetGrade above, and
                // ZoneId goes to SetSortOrder. Keep these pairings, because the other handlers
                // read the same setters.
                context.SetLevel(message.Rank);
                context.SetSortOrder(message.ZoneId);
                // The four combat values go to a separate player data singleton. Physical attack
                // goes to TierA, physical defense to TierC, magic attack to TierD and magic
                // defense to TierB, so the letters do not follow the field order.
                global::App.Tiles.PlayerData2.Instance().TierA(message.PhysicalAttack);
                global::App.Tiles.PlayerData2.Instance().TierC(message.PhysicalDefense);
                global::App.Tiles.PlayerData2.Instance().TierD(message.MagicAttack);
                global::App.Tiles.PlayerData2.Instance().TierB(message.MagicDefense);
                // The look target is the current position plus the forward vector turned about the
                // vertical axis by the difficulty value in degrees. Example: a value of 90 turns
                // (0,0,1) to about (1,0,0), so the player faces one unit along +X from where it
                // stands. A value of 0 keeps it facing +Z.
                context.LookAt(context.GetPosition() + Quaternion.Euler(0f, (float)global::Platform.ClientState.GetInstance().GetDifficulty(), 0f) * Vector3.forward);
                // Called once, after every setter in this block.
                context.Refresh();
            }

            // Counterpart of Release at the start. The loader is marked ready only after the
            // context has been filled.
            global::Flags.ResourceLoader.Instance().SetReady(true);

            // The guild battle, player context, shop, activity and award managers are reset after
            // the ready flag and before game state is updated.
            global::App.Tiles.GuildBattleManager.Instance().ResetState();

            global::App.Tiles.PlayerContext.Instance().Clear();

            global::App.Tiles.ShopManager.Instance().Reset();

            global::App.Tiles.ActivityManager.Instance().Reset();

            global::App.Tiles.AwardManager.Instance().Reset();
            // Reads the id, name and level back from the context, so it depends on the block above
            // having run. The fourth argument is a localized string from the string table, and the
            // last is the account name held by the session.
            global::Core.GameState.Instance().SetPlayerInfo(global::Flags.GameContext.GetInstance().GetId().ToString(), global::Flags.GameContext.GetInstance().GetName(), global::Flags.GameContext.GetInstance().GetLevel().ToString(), global::Localization.StringTable.GetString1055(), global::App.Tiles.GameSession.Instance.AccountName);
            // The in-game flag is set last, after the player info it goes with.
            global::Core.GameState.Instance().SetInGame(true);
            Log.Debug(global::Localization.StringTable.GetString1056());
        }

        /// <summary>
        /// Moves a remote unit toward a point. The message's X and Y become world X and Z at height
        /// 0. Unknown unit ids and the local player are ignored, so this message never moves the
        /// local player. Example: X 12 and Y 30 give a move target of (12, 0, 30).
        /// </summary>
        private void OnMoveActor(global::Flags.EquipSoulData packet)
        {
            global::K.MoveActorMessage message = new global::K.MoveActorMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            EntityBase entity = global::Flags.ActorRegistry.Instance.GetEntity(message.UnitId);
            if (entity != null && !entity.IsLocal)
            {
                entity.MoveTo(new Vector3(message.X, 0f, message.Y));
            }
        }

        /// <summary>
        /// Applies the message's HP and SP to the local player context only. No registry entity is
        /// looked up, and a null context drops the update.
        /// </summary>
        private void OnActorName(global::Flags.EquipSoulData packet)
        {
            global::K.ActorNameMessage message = new global::K.ActorNameMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            global::Flags.GameContext context = global::Flags.GameContext.GetInstance();
            if (context != null)
            {
                context.SetHpAndSp(message.Hp, message.Sp);
            }
        }

        /// <summary>
        /// Same path as OnMoveActor but with its own message layout. Only remote units are
        /// affected, with X and Y mapped onto the ground plane at height 0.
        /// </summary>
        private void OnActorMoveByPoint(global::Flags.EquipSoulData packet)
        {
            global::K.ActorMoveByPointMessage message = new global::K.ActorMoveByPointMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            EntityBase entity = global::Flags.ActorRegistry.Instance.GetEntity(message.UnitId);
            if (entity != null && !entity.IsLocal)
            {
                entity.MoveTo(new Vector3(message.X, 0f, message.Y));
            }
        }

        /// <summary>
        /// Places a remote unit at grid coordinates with SetGridPosition instead of moving it
        /// toward a point. The local player and unknown ids are skipped, whereas OnWorldMap uses
        /// the same setter without skipping the local player.
        /// </summary>
        private void OnActorState(global::Flags.EquipSoulData packet)
        {
            global::K.ActorStateMessage message = new global::K.ActorStateMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            EntityBase entity = global::Flags.ActorRegistry.Instance.GetEntity(message.UnitId);
            if (entity != null && !entity.IsLocal)
            {
                entity.SetGridPosition(message.X, message.Y);
            }
        }

        /// <summary>
        /// The message carries a single unit entry, which is passed to the shared SpawnObject path.
        /// This handler is registered for two message codes.
        /// </summary>
        private void OnItemBatch(global::Flags.EquipSoulData packet)
        {
            global::K.ItemBatchMessage message = new global::K.ItemBatchMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            this.SpawnObject(message.Entry);
        }

        /// <summary>
        /// Spawns every entry of the list in order, and an empty list does nothing. Entries are
        /// handled independently, so an entry of an unknown kind is skipped without stopping the
        /// rest.
        /// </summary>
        private void OnObjectList(global::Flags.EquipSoulData packet)
        {
            global::K.ObjectListMessage message = new global::K.ObjectListMessage();
            message.Read((global::Catalog.ItemInfo)packet);

            foreach (SceneUnitEntry entry in message.Entries)
            {
                this.SpawnObject(entry);
            }
        }

        /// <summary>
        /// Chooses the builder by entry kind: 0 player, 1 monster, 2 NPC, 3 pet, 4 activity actor.
        /// Any other kind is ignored. The casts are direct, so Data of a type that does not match
        /// its kind throws InvalidCastException, while null Data passes the cast and is skipped by
        /// the null checks. Example: an entry with Kind 3 and pet data reaches ApplyPetInfo
        /// together with the entry's base info.
        /// </summary>
        private void SpawnObject(SceneUnitEntry entry)
        {
            switch (entry.Kind)
            {
                case 0:
                    PlayerUnitInfo playerInfo = (PlayerUnitInfo)entry.Data;
                    if (playerInfo != null)
                        this.ApplyPlayerInfo(entry.BaseInfo, playerInfo);
                    break;
                case 1:
                    MonsterUnitInfo monsterInfo = (MonsterUnitInfo)entry.Data;
                    if (monsterInfo != null)
                        this.ApplyMonsterInfo(entry.BaseInfo, monsterInfo);
                    break;
                case 2:
                    NpcUnitInfo npcInfo = (NpcUnitInfo)entry.Data;
                    if (npcInfo != null)
                        this.ApplyNpcInfo(entry.BaseInfo, npcInfo);
                    break;
                case 3:
                    PetUnitInfo petInfo = (PetUnitInfo)entry.Data;
                    if (petInfo != null)
                        this.ApplyPetInfo(entry.BaseInfo, petInfo);
                    break;
                case 4:
                    ActivityUnitInfo activityInfo = (ActivityUnitInfo)entry.Data;
                    if (activityInfo != null)
                        this.ApplyActivityInfo(entry.BaseInfo, activityInfo);
                    break;
            }
        }

        /// <summary>
        /// Fills a player-kind entity from the shared base info, then from the player-specific
        /// attribute, detail and team blocks. Work happens only when the registry returns an entity
        /// that reports IsPlayer; otherwise the entry is dropped without any message. The order is
        /// base fields, attributes, title, head refresh, player details, team, effect, and finally
        /// online state and power.
        /// </summary>
        private void ApplyPlayerInfo(UnitBaseInfo baseInfo, PlayerUnitInfo info)
        {
            uint unitId = baseInfo.UnitId;
            // The second argument is this builder's kind code, and the IsPlayer check below
            // confirms the registry returned a matching entity. The other builders use their own
            // codes and checks in the same way.
            EntityBase entity = global::Flags.ActorRegistry.Instance.CreateEntity(unitId, 2);

            if (entity != null && entity.IsPlayer())
            {
                entity.SetLevel(baseInfo.Level);
                entity.SetMaxHp(baseInfo.MaxHp);
                entity.SetPosition(new Vector3(baseInfo.X, 0f, baseInfo.Y));
                // MoveTo is given the position just set, so the move target and the position start
                // out equal.
                entity.MoveTo(entity.GetPosition());
                // Max HP is written twice: first from the base info, then overwritten by the
                // attribute cap on the following line. The attribute value is the one that stays.
                entity.SetHp(info.Attributes.Hp);
                entity.SetMaxHp(info.Attributes.HpCap);
                entity.SetAptitude((ushort)info.Attributes.Aptitude);
                entity.SetNature((int)info.Attributes.Nature);
                // Status is optional. When it is absent, the revision from the attributes is not
                // applied.
                if (entity.GetStatus() != null)
                {
                    entity.GetStatus().SetRevision(info.Attributes.Revision);
                }
                string title = string.Empty;
                // A non-empty area name shows a title built from one of two localized templates,
                // chosen by area type: 0 picks the first and any other value the second. The area
                // name fills {0}. An empty area name only hides the title and leaves the previous
                // title text in place.
                if (info.Detail.AreaName != string.Empty)
                {
                    if (info.Detail.AreaType == 0)
                    {
                        title = string.Format(global::App.Configuration.TextLocalizer.Instance().Translate(global::Localization.StringTable.ResourceString55()), info.Detail.AreaName);
                        entity.SetTitle(title);
                    }
                    else
                    {
                        title = string.Format(global::App.Configuration.TextLocalizer.Instance().Translate(global::Localization.StringTable.ResourceString56()), info.Detail.AreaName);
                        entity.SetTitle(title);
                    }
                    entity.SetTitleVisible(true);
                }
                else
                {
                    entity.SetTitleVisible(false);
                }
                // The head info is refreshed after the title text and visibility are set and
                // before the player subtype fields are applied.
                DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.RefreshHead(entity);

                // The player-specific setters need the concrete player class. An entity that
                // passes IsPlayer but is not that class skips them and goes straight to online
                // state and power.
                global::Flags.Player player = entity as global::Flags.Player;
                if (player != null)
                {
                    // Detail fields feed setters whose names differ from the field names; for
                    // example, Gender goes to SetSeverity and GearA to SetSortOrder, so keep these
                    // pairings. HeadState and HeadIcon are cast straight to enum types, and C#
                    // accepts any value for such a cast.
                    player.SetCategory(info.Detail.Category);
                    player.SetAreaType(info.Detail.AreaType);
                    player.SetSeverity((global::Gameplay2.Severity)info.Detail.Gender);
                    player.SetSortOrder(info.Detail.GearA);
                    player.SetPriority(info.Detail.GearB);
                    player.SetFace(info.Detail.Face);
                    player.SetOccupation(info.Detail.Occupation);
                    player.SetHeadState((global::Codes.HeadState)info.Detail.HeadState);
                    player.SetIcon((global::Codes.HeadIcon)info.Detail.HeadIcon);
                    // Refresh runs after the appearance and head setters and before the team
                    // fields and the activation effect.
                    player.Refresh();

                    player.SetTeamFlag(info.Team.Flag);
                    player.SetTeamLeaderId(info.Team.LeaderId);

                    // An Extra of 1 adds an active activation effect and marks the player. Any
                    // other value adds nothing and does not clear an earlier mark.
                    if (info.Attributes.Extra == 1)
                    {
                        global::Catalog.ActivationCommand command = new global::Catalog.ActivationCommand();
                        command.SetIsActive(true);
                        player.AddEffect(command);
                        player.SetMarked(true);
                    }
                }
                // Online state and power apply to every player-kind entity, including ones that
                // are not the concrete player class.
                entity.SetStatusFlag((int)info.Detail.OnlineState);
                entity.SetPower(info.Detail.Power);
            }
        }

        /// <summary>
        /// Fills an NPC-kind entity with base data and attributes in the same way as the player
        /// builder. It then decides whether the unit can be attacked and applies family data to the
        /// concrete NPC class.
        /// </summary>
        private void ApplyNpcInfo(UnitBaseInfo baseInfo, NpcUnitInfo info)
        {
            uint unitId = baseInfo.UnitId;
            EntityBase entity = global::Flags.ActorRegistry.Instance.CreateEntity(unitId, 4);
            if (entity != null && entity.IsNpc())
            {
                entity.SetLevel(baseInfo.Level);
                entity.SetMaxHp(baseInfo.MaxHp);
                entity.SetPosition(new Vector3(baseInfo.X, 0f, baseInfo.Y));
                entity.MoveTo(entity.GetPosition());
                entity.SetHp(info.Attributes.Hp);
                entity.SetMaxHp(info.Attributes.HpCap);
                entity.SetAptitude((ushort)info.Attributes.Aptitude);
                entity.SetNature((int)info.Attributes.Nature);
                if (entity.GetStatus() != null)
                {
                    entity.GetStatus().SetRevision(info.Attributes.Revision);
                }

                global::Catalog.ActivationCommand command;
                // Owner id 0, or Extra equal to 1, makes the entity unattackable and gives it an
                // active activation effect plus the mark; otherwise it becomes attackable.
                // Examples: owner 0 with Extra 0 is unattackable, owner 55 with Extra 0 is
                // attackable, and owner 55 with Extra 1 is unattackable. The owner id is read
                // before the family data below passes its own owner to OwnerId.
                if (entity.GetOwnerId() == 0u || 1 == info.Attributes.Extra)
                {
                    entity.SetAttackable(false);
                    command = new global::Catalog.ActivationCommand();
                    command.SetIsActive(true);
                    entity.AddEffect(command);
                    entity.SetMarked(true);
                }
                else
                {
                    entity.SetAttackable(true);
                }

                // Kind, team and owner reach only the concrete NPC class, and ApplyDefinition runs
                // after all three are set.
                NpcEntity npc = entity as NpcEntity;
                if (npc != null)
                {
                    npc.SetCategory((int)info.Family.Kind);
                    npc.TeamId(info.Family.TeamId);
                    npc.OwnerId(info.Family.OwnerId);
                    npc.ApplyDefinition();
                }
            }
        }

        /// <summary>
        /// A monster takes only the base info from its entry. No attribute HP, status revision or
        /// activation effect is applied. Class and camp go to the concrete monster type, followed
        /// by Refresh.
        /// </summary>
        private void ApplyMonsterInfo(UnitBaseInfo baseInfo, MonsterUnitInfo info)
        {
            uint unitId = baseInfo.UnitId;
            EntityBase entity = global::Flags.ActorRegistry.Instance.CreateEntity(unitId, 8);
            if (entity != null && entity.IsMonster())
            {
                entity.SetLevel(baseInfo.Level);
                entity.SetMaxHp(baseInfo.MaxHp);
                entity.SetPosition(new Vector3(baseInfo.X, 0f, baseInfo.Y));
                entity.MoveTo(entity.GetPosition());
                global::Flags.Monster monster = entity as global::Flags.Monster;
                if (monster != null)
                {
                    monster.SetNpcClass((int)info.Npc.NpcClass);
                    monster.SetCamp(info.Npc.Camp);
                    monster.Refresh();
                }
            }
        }

        /// <summary>
        /// Fills a pet-kind entity from base info and attributes, then applies the listing block to
        /// the concrete pet class before refreshing it.
        /// </summary>
        private void ApplyPetInfo(UnitBaseInfo baseInfo, PetUnitInfo info)
        {
            uint unitId = baseInfo.UnitId;
            EntityBase entity = global::Flags.ActorRegistry.Instance.CreateEntity(unitId, 16);
            if (entity != null && entity.IsPet())
            {
                entity.SetLevel(baseInfo.Level);
                entity.SetMaxHp(baseInfo.MaxHp);
                entity.SetPosition(new Vector3(baseInfo.X, 0f, baseInfo.Y));
                entity.MoveTo(entity.GetPosition());
                entity.SetHp(info.Attributes.Hp);
                entity.SetMaxHp(info.Attributes.HpCap);
                entity.SetAptitude((ushort)info.Attributes.Aptitude);
                entity.SetNature((int)info.Attributes.Nature);
                if (entity.GetStatus() != null)
                {
                    entity.GetStatus().SetRevision(info.Attributes.Revision);
                }
                global::Flags.Pet pet = entity as global::Flags.Pet;
                if (pet != null)
                {
                    // The listing's gear type, market id (as category), entrusted name, lock state
                    // and gear name are all set before the buyable check and Refresh, so both see
                    // the new values.
                    pet.SetGearType((int)info.Listing.GearType);
                    pet.SetCategory((int)info.Listing.MarketId);
                    pet.SetEntrustedName(info.Listing.EntrustedName);
                    pet.SetLockState((int)info.Listing.LockState);
                    pet.SetGearName(info.Listing.GearName);
                    // Buyable is set only when the pet's seller id differs from the local player's
                    // id; a pet the local player sells keeps its previous buyable state. The value
                    // is the negation of the context's GetSortOrder result, so true there makes
                    // the pet not buyable.
                    if (pet.GetSellerId() != global::Flags.GameContext.GetInstance().GetId())
                    {
                        pet.SetBuyable(!global::Flags.GameContext.GetInstance().GetSortOrder());
                    }
                    pet.Refresh();

                    // Same Extra rule as for players: an Extra of 1 adds an active activation
                    // effect and marks the pet, and this happens only on the concrete pet class.
                    if (info.Attributes.Extra == 1)
                    {
                        global::Catalog.ActivationCommand command = new global::Catalog.ActivationCommand();
                        command.SetIsActive(true);
                        pet.AddEffect(command);
                        pet.SetMarked(true);
                    }
                }
            }
        }

        /// <summary>
        /// Fills an activity-kind entity from base info and attributes, then sets the target data
        /// and team leader on the concrete activity actor class.
        /// </summary>
        private void ApplyActivityInfo(UnitBaseInfo baseInfo, ActivityUnitInfo info)
        {
            uint unitId = baseInfo.UnitId;
            EntityBase entity = global::Flags.ActorRegistry.Instance.CreateEntity(unitId, 32);
            if (entity != null && entity.IsActivityActor())
            {
                entity.SetLevel(baseInfo.Level);
                entity.SetMaxHp(baseInfo.MaxHp);
                entity.SetPosition(new Vector3(baseInfo.X, 0f, baseInfo.Y));
                entity.MoveTo(entity.GetPosition());
                entity.SetHp(info.Attributes.Hp);
                entity.SetMaxHp(info.Attributes.HpCap);
                entity.SetAptitude((ushort)info.Attributes.Aptitude);
                entity.SetNature((int)info.Attributes.Nature);
                if (entity.GetStatus() != null)
                {
                    entity.GetStatus().SetRevision(info.Attributes.Revision);
                }
                global::Flags.ActivityActor actor = entity as global::Flags.ActivityActor;
                if (actor != null)
                {
                    // The target's Y becomes the grade, cast to ushort, and its X becomes the
                    // target x. Refresh runs before the team leader id and the optional activation
                    // effect are applied.
                    actor.SetGrade((ushort)info.Target.Y);
                    actor.SetTargetX(info.Target.X);
                    actor.Refresh();
                    actor.SetTeamLeaderId(info.Team.LeaderId);
                    if (info.Attributes.Extra == 1)
                    {
                        global::Catalog.ActivationCommand command = new global::Catalog.ActivationCommand();
                        command.SetIsActive(true);
                        actor.AddEffect(command);
                        actor.SetMarked(true);
                    }
                }
            }
        }

        /// <summary>
        /// Removes each listed unit id from the registry in order. An empty list removes nothing.
        /// </summary>
        private void OnRemoveObject(global::Flags.EquipSoulData packet)
        {
            global::K.RemoveObjectMessage message = new global::K.RemoveObjectMessage();
            message.Read((global::Catalog.ItemInfo)packet);

            foreach (uint unitId in message.UnitIds)
            {
                global::Flags.ActorRegistry.Instance.RemoveEntity(unitId);
            }
        }

        /// <summary>
        /// Hides the instance info, helper, monster info, guild battle and marriage dialogs, then
        /// stores the new map id and the local player's grid position. The message box and the
        /// marriage stage are touched only when the target is the wedding map.
        /// </summary>
        private void OnEctypeExit(global::Flags.EquipSoulData packet)
        {
            global::K.EctypeExitMessage message = new global::K.EctypeExitMessage();
            message.Read((global::Catalog.ItemInfo)packet);

            DlgBase<DlgEctypeInfo, DlgEctypeInfoBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgFriendHelpMin, DlgFriendHelpMinBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgActMonsterInfo, DlgActMonsterInfoBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgGuildBattleInfo, DlgGuildBattleInfoBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgGuildBattleMain, DlgGuildBattleMainBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgGuildBattleApply, DlgGuildBattleApplyBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgGuildBattleMatch, DlgGuildBattleMatchBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgGuildBattleTime, DlgGuildBattleTimeBehaviour>.singleton.SetVisible(false);
            DlgBase<DlgMarryMain, DlgMarryMainBehaviour>.singleton.SetVisible(false);

            // Example: a MapId of 7001 hides the message box and sets the marriage stage to 0
            // before the map id is stored. Any other id leaves both unchanged.
            if (message.MapId == WeddingMapId)
            {
                DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.SetVisible(false);
                global::a.MarriageManager.Instance().SetStage(0u);
            }

            // The two map element handlers compare their messages against this stored map id. Once
            // it is written, element updates for the previous map are rejected.
            global::Session.GameContext.Instance().SetMapId(message.MapId);

            // Grid coordinates go straight to the local context, not through the registry.
            global::Flags.GameContext.GetInstance().SetGridPosition(message.X, message.Y);
        }

        /// <summary>
        /// Places any known unit on the grid, including the local player. For the local player, the
        /// world map dialog is closed before the position is set. Unknown ids are ignored.
        /// </summary>
        private void OnWorldMap(global::Flags.EquipSoulData packet)
        {
            global::K.WorldMapMessage message = new global::K.WorldMapMessage();
            message.Read((global::Catalog.ItemInfo)packet);

            EntityBase entity = global::Flags.ActorRegistry.Instance.GetEntity(message.UnitId);
            if (entity != null)
            {
                if (entity.IsLocal)
                {
                    DlgBase<DlgWorldMap, DlgWorldMapBehaviour>.singleton.SetVisible(false);
                }

                entity.SetGridPosition(message.X, message.Y);
            }
        }

        /// <summary>
        /// Opens or closes the map elements whose index equals the message's anchor id, but only
        /// when the message targets the current map. A mismatch logs both map ids through a
        /// localized format and changes nothing. Every matching element gets the message's Enabled
        /// value, so this handler can close an element as well as open it. When the table has no
        /// list for the map, nothing happens.
        /// </summary>
        public void ApplyItemCountCheck(global::Flags.EquipSoulData packet)
        {
            global::K.ItemCountMessage message = new global::K.ItemCountMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            // Read from the session context, which OnEnterWorld and OnEctypeExit keep up to date.
            int mapId = global::Session.GameContext.Instance().GetMapId();
            if (mapId != message.MapId)
            {
                Log.ErrorFormat(global::Localization.StringTable.GetString1057(), message.MapId, mapId);
                return;
            }

            List<global::D.MapElement> elements = global::D.MapElementTable.Instance().GetElements(mapId);
            if (elements != null)
            {
                foreach (global::D.MapElement element in elements)
                {
                    if (element != null && element.GetIndex() == message.AnchorId)
                    {
                        global::Dispatch.MapScaleService.Instance().SetElementOpen(element, message.Enabled);
                    }
                }
            }
        }

        /// <summary>
        /// Treats the message mask as a bit set indexed by element index and opens each element
        /// whose bit is clear. Elements whose bit is set are left as they are, so this handler only
        /// ever opens elements. The map check and the handling of a missing list match
        /// ApplyItemCountCheck.
        /// </summary>
        public void ApplyFlagCheck(global::Flags.EquipSoulData packet)
        {
            global::K.FlagCheckMessage message = new global::K.FlagCheckMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            int mapId = global::Session.GameContext.Instance().GetMapId();
            if (mapId != message.MapId)
            {
                Log.ErrorFormat(global::Localization.StringTable.GetString1057(), message.MapId, mapId);
                return;
            }

            List<global::D.MapElement> elements = global::D.MapElementTable.Instance().GetElements(mapId);
            if (elements != null)
            {
                foreach (global::D.MapElement element in elements)
                {
                    if (element != null)
                    {
                        // Example: with mask 5 (binary 101), index 1 gives 2 & 5 = 0, so that
                        // element opens, while index 2 gives 4 & 5 = 4, so it is skipped. A shift
                        // of a long uses only the low six bits of its count, so indices 0 through
                        // 63 map to distinct bits.
                        bool isNotLocked = ((1L << element.GetIndex()) & (long)message.Mask) == 0L;
                        if (isNotLocked)
                        {
                            global::Dispatch.MapScaleService.Instance().SetElementOpen(element, isNotLocked);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies one attribute list to both views of the local player: first the context slots
        /// and the attribute dialog, then the local player's registry entity.
        /// </summary>
        private void OnEquipChange(global::Flags.EquipSoulData packet)
        {
            global::Payloads.EquipChangeMessage message = new global::Payloads.EquipChangeMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            this.ApplyLocalAttributes(message.Values);
            this.ApplyEntityAttributes(global::Flags.GameContext.GetInstance().GetId(), message.Values);
        }

        /// <summary>
        /// Applies an attribute list to the given unit's registry entity. When that unit is the
        /// local player, the list also goes to the context and the attribute dialog, in the reverse
        /// order of OnEquipChange.
        /// </summary>
        private void OnEquipPair(global::Flags.EquipSoulData packet)
        {
            global::Payloads.EquipPairMessage message = new global::Payloads.EquipPairMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            this.ApplyEntityAttributes(message.UnitId, message.Values);

            if (global::Flags.GameContext.GetInstance().GetId() == message.UnitId)
            {
                this.ApplyLocalAttributes(message.Values);
            }
        }

        /// <summary>
        /// Writes every value into the context slot numbered by its type, whatever that type is,
        /// and refreshes the attribute dialog once after the loop. An empty array still refreshes
        /// the dialog. A null context skips both steps, and the array must not be null because
        /// foreach over null throws.
        /// </summary>
        private void ApplyLocalAttributes(AttributeValue[] values)
        {
            global::Flags.GameContext context = global::Flags.GameContext.GetInstance();
            if (context != null)
            {
                foreach (AttributeValue value in values)
                {
                    context.SetSlot((int)value.Type, value.Value);
                }

                DlgBase<DlgAttribute, DlgAttributeBehaviour>.singleton.Refresh();
            }
        }

        /// <summary>
        /// Applies only HP, max HP and move speed to a registry entity; level and every other type
        /// are skipped through continue. Move speed is the only case that breaks out of the switch
        /// and reaches the speed scale line. Unknown unit ids change nothing.
        /// </summary>
        private void ApplyEntityAttributes(uint unitId, AttributeValue[] values)
        {
            EntityBase entity = global::Flags.ActorRegistry.Instance.GetEntity(unitId);
            if (entity != null)
            {
                foreach (AttributeValue value in values)
                {
                    switch ((global::Gameplay2.AttributeType)value.Type)
                    {
                        case global::Gameplay2.AttributeType.Level:
                            continue;
                        case global::Gameplay2.AttributeType.Hp:
                            entity.SetHp(value.Value);
                            continue;
                        case global::Gameplay2.AttributeType.MaxHp:
                            entity.SetMaxHp(value.Value);
                            continue;
                        case global::Gameplay2.AttributeType.MoveSpeed:
                            break;
                        default:
                            continue;
                    }
                    // The value is a percentage scaled by 0.01. Example: a move speed of 120 gives
                    // a speed scale of 1.2, and 80 gives 0.8.
                    entity.SetSpeedScale((float)value.Value * 0.01f);
                }
            }
        }

        /// <summary>
        /// Stores the message value in the local context through SetLevel. No dialog is refreshed.
        /// </summary>
        private void OnGoldUpdate(global::Flags.EquipSoulData packet)
        {
            global::Payloads.GoldUpdateMessage message = new global::Payloads.GoldUpdateMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            global::Flags.GameContext.GetInstance().SetLevel(message.Value);
        }

        /// <summary>
        /// Stores Value through SetLevel, as OnGoldUpdate does, then shows Delta as experience-type
        /// fly text over the local context. The two are separate fields: the first is stored and
        /// the second is only displayed.
        /// </summary>
        private void OnFlyText(global::Flags.EquipSoulData packet)
        {
            global::Payloads.FlyTextMessage message = new global::Payloads.FlyTextMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            global::Flags.GameContext.GetInstance().SetLevel(message.Value);
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowFlyTextOfType(message.Delta.ToString(), global::Flags.GameContext.GetInstance(), DlgFlyText.enumFlyTextType.Exp);
        }

        /// <summary>
        /// Stores the value through SetSortOrder and refreshes the attribute dialog only while it
        /// is visible. The team find list is always refreshed, and the HP bar of the self dialog is
        /// always hidden.
        /// </summary>
        private void OnLevelUp(global::Flags.EquipSoulData packet)
        {
            global::Payloads.LevelUpMessage message = new global::Payloads.LevelUpMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            global::Flags.GameContext.GetInstance().SetSortOrder(message.Value);

            if (DlgBase<DlgAttribute, DlgAttributeBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgAttribute, DlgAttributeBehaviour>.singleton.Refresh();
            }
            DlgBase<DlgActivityTeamFind, DlgActivityTeamFindBehaviour>.singleton.RefreshList();
            DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.Instance.HideHpBar();
        }

        /// <summary>
        /// Does not change the map here. It casts the message's map id to int and passes it to Send
        /// on the service registered under SkillStudyRequestMessage.
        /// </summary>
        private void OnMapJump(global::Flags.EquipSoulData packet)
        {
            global::App.Gameplay.JumpMapMessage message = new global::App.Gameplay.JumpMapMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            global::Core.ServiceLocator<global::Platform.SkillStudyRequestMessage>.Get().Send((int)message.MapId);
        }

        /// <summary>
        /// Updates max HP, HP and vigour of the local context, with HP capped at max HP. Max HP is
        /// set first, so the cap is checked against the new maximum.
        /// </summary>
        private void OnExpUpdate(global::Flags.EquipSoulData packet)
        {
            global::Payloads.ExpUpdateMessage message = new global::Payloads.ExpUpdateMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            global::Flags.GameContext.GetInstance().SetMaxHp((uint)message.MaxHp);
            // Both values are compared as uint. Example: Hp 500 with MaxHp 400 stores 400, and Hp
            // 350 with MaxHp 400 stores 350.
            global::Flags.GameContext.GetInstance().SetHp((uint)((uint)message.Hp < (uint)message.MaxHp ? message.Hp : message.MaxHp));
            global::Flags.GameContext.GetInstance().SetSortOrder(message.Vigour);

            // The attribute dialog gets the whole message only while it is visible. The HP bar is
            // hidden either way.
            if (DlgBase<DlgAttribute, DlgAttributeBehaviour>.singleton.IsVisible())
            {
                DlgBase<DlgAttribute, DlgAttributeBehaviour>.singleton.ShowExpUpdate(message);
            }
            DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.Instance.HideHpBar();
        }

        /// <summary>
        /// A null packet returns before anything is read. The value goes to SetSortOrder. An
        /// achieve power id above zero is added to the power achieve dialog, while zero or a
        /// negative id adds nothing. Example: id 12 adds entry 12, and id 0 only stores the value
        /// and hides the HP bar.
        /// </summary>
        private void OnPowerAchieve(global::Flags.EquipSoulData packet)
        {
            if (packet == null)
            {
                return;
            }
            global::Payloads.PowerAchieveMessage message = new global::Payloads.PowerAchieveMessage();
            message.Read((global::Catalog.ItemInfo)packet);

            global::Flags.GameContext.GetInstance().SetSortOrder(message.Value);
            if (message.AchievePowerId > 0)
            {
                DlgBase<DlgPowerAchieve, DlgPowerAchieveBehaviour>.singleton.AddPowerValue((uint)message.AchievePowerId);
            }
            DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.Instance.HideHpBar();
        }

        /// <summary>
        /// Copies the caption from the message into the client state and changes nothing else.
        /// </summary>
        private void OnViewName(global::Flags.EquipSoulData packet)
        {
            global::L.ViewNameMessage message = new global::L.ViewNameMessage();
            message.Read((global::Catalog.ItemInfo)packet);

            global::Platform.ClientState.GetInstance().SetCaption(message.Caption);
        }

        /// <summary>
        /// Stores the message value as the local context's current state. No dialog is refreshed.
        /// </summary>
        private void OnCurrencyUpdate(global::Flags.EquipSoulData packet)
        {
            global::Payloads.CurrencyUpdateMessage message = new global::Payloads.CurrencyUpdateMessage();
            message.Read((global::Catalog.ItemInfo)packet);
            global::Flags.GameContext.GetInstance().SetCurrentState(message.Value);
        }
    }
}
