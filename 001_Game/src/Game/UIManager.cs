/*
 * Keeps a singleton registry of the game's dialogs, loads the shared UI resources, ticks dialogs
 * and input every frame, and decides which dialogs show in each game state. Dialogs register
 * through AddDlg into a name map and per-layer lists. Update rebuilds a snapshot list from that
 * map when flagged, and the state, close and unload routines walk the same snapshot. RunOnce
 * chains the atlas loads one after another, then loads the font, then runs the caller's action.
 * Init must succeed first, because many members dereference the UI tool and root it stores. Moving
 * between the main city and an instance is spread over SetUIGroup, RemoveAllPersistentDlg,
 * AllPersistentDlgPrepared and LoadAllPersistentDlg, which share the group-change flag and the
 * list of dialogs to wait for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Game.Common;
using Game.Logic;
using Game.Module;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
using XEngine.Input;
using System.Security;
using Mono.Xml;

namespace Game
{
	/// <summary>
	/// Singleton that also receives generic UI events, since Init registers it as the tool's event
	/// handler; OnPress, OnPressed, OnClick and OnUIObjectAdd are reached that way.
	/// </summary>
	public class UIManager : Common.Singleton<UIManager>, IXUIEventHandler
	{
        /// <summary>
        /// UI状态改变
        /// </summary>
        public enum UIGroupStateChange
        {
            /// <summary>
            /// No main/instance switch is pending. IsInMainCity and IsInEctype return true only
            /// with this value, and LoadAllPersistentDlg sets it back when it finishes.
            /// </summary>
            None = 0,
            /// <summary>
            /// Set by SetUIGroup(Ectype). RemoveAllPersistentDlg then unloads the main-city
            /// persistent list, and LoadAllPersistentDlg loads the instance list.
            /// </summary>
            MainToEctype = 1,
            /// <summary>
            /// Set by SetUIGroup(Main), with the reverse pairing: instance persistent dialogs are
            /// unloaded and main-city ones are loaded.
            /// </summary>
            EctypeToMain = 2,
        }

        /// <summary>
        /// 游戏UI类
        /// </summary>
        public enum UIState
        {
            /// <summary>
            /// Value 0, so this is also the state a fresh UIManager reports before any SetUIState
            /// call.
            /// </summary>
            Login = 0,
            Create = 1,
            Select = 2,
            Main = 3,
            Ectype = 4,
            /// <summary>
            /// SetUIState never stores Story in m_uiState. CurrentUIState keeps reporting the state
            /// entered before the story, and a later SetUIState(m_uiState) returns to it.
            /// </summary>
            Story = 5,
            Launch = 6,
            WatchingGame = 7,
        }

        #region Ext
        /// <summary>
        /// Loaded through AddTaskImmediate only after every common atlas has finished; its
        /// completion fires the action given to RunOnce.
        /// </summary>
        public const string FontFile = "ui/dlgfont.ui";
        #endregion

        #region 字段


        /// <summary>
        /// Logger shared by all instances; each caught exception is written both here and through
        /// MyDebuger.LogError.
        /// </summary>
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(UIManager));
		/// <summary>
		/// UI toolkit bridge set in Init. UICamera, Update, Play and others dereference it without
		/// a null check, so they need Init to have succeeded.
		/// </summary>
		private IXUITool m_uiTool;
        /// <summary>
        /// Root of the UI hierarchy. FindUIObject searches paths under it, and the protection
        /// object is parented to it.
        /// </summary>
        private Transform m_uiRoot;
        /// <summary>
        /// Registered dialogs, keyed by file name cut at the first dot: "dlgbag.ui" is stored as
        /// "dlgbag". GetDlgByName looks names up here, and Update builds m_listDlg from the values.
        /// </summary>
        private Dictionary<string, IXUIDlg> m_dicDlgs = new Dictionary<string, IXUIDlg>();
        /// <summary>
        /// Dialogs grouped by layer number. The list order is the stacking order Compositor uses,
        /// with the most recently shown dialog at index 0.
        /// </summary>
        private Dictionary<int, List<IXUIDlg>> m_dicUILayer = new Dictionary<int, List<IXUIDlg>>();
        /// <summary>
        /// Widget components added to the protection object by LoadWidgetNames, keyed by the
        /// component type name read from the widget file.
        /// </summary>
        private Dictionary<string, XUIObjectBase> m_dicWidgetComp = new Dictionary<string, XUIObjectBase>();

        /// <summary>
        /// Created as soon as the singleton is constructed. Init turns it into a directional light
        /// that only lights layer 21 and keeps it across scene loads.
        /// </summary>
        private GameObject m_uiLight = new GameObject("Light For UI", typeof(Light));
        /// <summary>
        /// Hidden holder for placeholder widget components. InitUIProtection creates it once, and
        /// it is the parent of every object CreateComponent makes.
        /// </summary>
        private GameObject m_uiProtectionObj=null;

        /// <summary>
        /// Filled by SetUIGroup and emptied by AllPersistentDlgPrepared once every dialog in it
        /// reports both Prepared and StartFinished.
        /// </summary>
        private List<IXUIDlg> m_ListVisibleUIDlg = new List<IXUIDlg>(); //需要显示的UI界面，关系到主城和副本切换
        /// <summary>
        /// Dialogs currently shown, keyed by lower-cased file name. OnDlgShow adds entries,
        /// OnDlgClose removes them, and GetRealShowedDlg reads them.
        /// </summary>
        private Dictionary<string, IXUIDlg> m_DictRealShowDlgs = new Dictionary<string, IXUIDlg>();

        /// <summary>
        /// Pending main/instance transition, read by the persistent-dialog methods and by
        /// IsInMainCity and IsInEctype.
        /// </summary>
        private UIGroupStateChange m_UIGroupStateChange = UIGroupStateChange.None;
        #endregion

        //公共资源
        private int m_AtalsLoadedCount = 0;
        /// <summary>
        /// Shared atlases, loaded in list order one at a time by RunOnce and
        /// LoadCommonAtlasFinishedEventHandler. The list count decides when the font load starts.
        /// </summary>
        public static List<string> CommonAtlasFiles = new List<string>() 
        { 
            "ui/dlgatlas01.ui",
            "ui/dlgatlas_frame_all.ui",
            "ui/dlgatlas_icon.ui",
            "ui/dlgatlas_icon_frame.ui",
            "ui/dlgatlas_login.ui",
            "ui/dlgatlas_newface.ui",
			"ui/dlgatlasnovicehelp.ui",
			"ui/dlgectyperatingatlas.ui",
            "ui/dlgatlas_star.ui",
            "ui/dlgatlas_icon_b.ui"
        };
        /// <summary>
        /// Callback stored by RunOnce and invoked after the font has loaded; a second RunOnce
        /// replaces it.
        /// </summary>
        private Action m_aciton = null;

		/// <summary>
		/// Starts the chain with the first atlas only; each completion handler requests the next,
		/// so the files are never requested in parallel. It always begins at index 0 but does not
		/// reset m_AtalsLoadedCount, which only Release sets back to zero.
		/// </summary>
		public void RunOnce(Action action  )
		{
			m_aciton = action;
			// The handler also marks each loaded object DontDestroyOnLoad, so the shared atlases
			// survive scene changes.
			ResourceManager.Instance.AddTaskPersistent(CommonAtlasFiles[ 0 ], LoadCommonAtlasFinishedEventHandler);
		}

		#region 注册对话框
		/// <summary>
		/// Static map from lower-case dialog file name to that dialog's singleton.
		/// LoadAllPersistentDlg loads dialogs only through this map, so names missing here are
		/// skipped without notice. Release clears it, so InitAllUIDlgs has to run again afterwards.
		/// </summary>
		private static Dictionary<string, IXUIDlg> m_AllUIDlgs = new Dictionary<string, IXUIDlg>();
		/// <summary>
		/// Fills the map with literal lower-case keys, then calls the other two registration
		/// methods. Indexer assignment overwrites, so registering the same key twice keeps the last
		/// instance instead of throwing.
		/// </summary>
		public void InitAllUIDlgs()
		{
			// The key is the resource file name in lower case; LoadAllPersistentDlg finds a dialog
			// only by this exact string.
			m_AllUIDlgs["dlgattribute.ui"] = Game.UI.DlgBase<DlgAttribute, DlgAttributeBehaviour>.singleton;
			m_AllUIDlgs["dlgawardcard.ui"] = Game.UI.DlgBase<DlgAwardCard, DlgAwardCardBehaviour>.singleton;
			m_AllUIDlgs["dlgbag.ui"] = Game.UI.DlgBase<DlgBag, DlgBagBehaviour>.singleton;
			m_AllUIDlgs["dlgbaseproperty.ui"] = Game.UI.DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>.singleton;
			m_AllUIDlgs["dlgchapteraward.ui"] = Game.UI.DlgBase<DlgChapterAward, DlgChapterAwardBehaviour>.singleton;
			m_AllUIDlgs["dlgchat.ui"] = Game.UI.DlgBase<DlgChat, DlgChatBehaviour>.singleton;
			m_AllUIDlgs["dlgchatprivately.ui"] = Game.UI.DlgBase<DlgChatPrivately, DlgChatPrivatelyBehaviour>.singleton;
			m_AllUIDlgs["dlgchatselect.ui"] = Game.UI.DlgBase<DlgChatSelect, DlgChatSelectBehaviour>.singleton;
			m_AllUIDlgs["dlgdevilmanfunction.ui"] = Game.UI.DlgBase<DlgDevilManFunction, DlgDevilManFunctionBehaviour>.singleton;
			
			m_AllUIDlgs["dlgdevilpetpassivity.ui"] = Game.UI.DlgBase<DlgDevilPetPassivity, DlgDevilPetPassivityBehaviour>.singleton;
			m_AllUIDlgs["dlgdevilpetlevel.ui"] = Game.UI.DlgBase<DlgDevilPetLevel, DlgDevilPetLevelBehaviour>.singleton ;
			m_AllUIDlgs["dlgdevilpetconfirmbox.ui"] = Game.UI.DlgBase<DlgDevilPetConfirmBox, DlgDevilPetConfirmBoxBehaviour>.singleton ;
			m_AllUIDlgs["dlgdevilpetinfo.ui"] = Game.UI.DlgBase<DlgDevilPetInfo, DlgDevilPetInfoBehaviour>.singleton;
			m_AllUIDlgs["dlgdevilpetresult.ui"] = Game.UI.DlgBase<DlgDevilPetResult, DlgDevilPetResultBehaviour>.singleton;
			m_AllUIDlgs["dlgdevilpetlevelex.ui"] = Game.UI.DlgBase<DlgDevilPetLevelEx, DlgDevilPetLevelExBehaviour>.singleton;
			
			m_AllUIDlgs["dlgdress.ui"] = Game.UI.DlgBase<DlgDress, DlgDressBehaviour>.singleton ;
			m_AllUIDlgs["dlgectypeentry.ui"] = Game.UI.DlgBase<DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton;
			m_AllUIDlgs["dlgectypewin.ui"] = Game.UI.DlgBase<DlgEctypeWin, DlgEctypeWinBehaviour>.singleton;
			m_AllUIDlgs["dlgectypeworld.ui"] = Game.UI.DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton ;
			m_AllUIDlgs["dlgfirsttopup.ui"] = Game.UI.DlgBase<DlgFirstTopup, DlgFirstTopupBehaviour>.singleton ;
			m_AllUIDlgs["dlgfriend.ui"] = Game.UI.DlgBase<DlgFriend, DlgFriendBehaviour>.singleton;
			
			m_AllUIDlgs["dlgfriendadd.ui"] = Game.UI.DlgBase<DlgFriendAdd, DlgFriendAddBehaviour>.singleton ;
			m_AllUIDlgs["dlgfriendpersonality.ui"] = Game.UI.DlgBase<DlgFriendPersonality, DlgFriendPersonalityBehaviour>.singleton;
			m_AllUIDlgs["dlgfriendrecommend.ui"] = Game.UI.DlgBase<DlgFriendRecommend, DlgFriendRecommendBehaviour>.singleton ;
			m_AllUIDlgs["dlgfriendsearch.ui"] = Game.UI.DlgBase<DlgFriendSearch, DlgFriendSearchBehaviour>.singleton ;
			m_AllUIDlgs["dlginputnumber.ui"] = Game.UI.DlgBase<DlgInputNumber, DlgInputNumberBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgitemselect.ui"] = Game.UI.DlgBase<DlgItemSelect, DlgItemSelectBehaviour>.singleton;
			m_AllUIDlgs["dlgjoystick1.ui"] = Game.UI.DlgBase<DlgJoyStick1, DlgJoyStick1Behaviour>.singleton;
			m_AllUIDlgs["dlgjoystick2.ui"] = Game.UI.DlgBase<DlgJoyStick2, DlgJoyStick2Behaviour>.singleton;
			m_AllUIDlgs["dlgjoystick3.ui"] = Game.UI.DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton ;
			m_AllUIDlgs["dlgloginnew.ui"] = Game.UI.DlgBase<DlgLoginNew, DlgLoginNewBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgme.ui"] = Game.UI.DlgBase<DlgMe, DlgMeBehaviour>.singleton ;
			m_AllUIDlgs["dlgme_1.ui"] = Game.UI.DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton;
			m_AllUIDlgs["dlgplanmessagebox.ui"] = Game.UI.DlgBase<DlgPlanMessageBox, DlgPlanMessageBoxBehaviour>.singleton;
			m_AllUIDlgs["dlgnovicehelp.ui"] = Game.UI.DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton;
			m_AllUIDlgs["dlgnpctalk.ui"] = Game.UI.DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton;
			
			m_AllUIDlgs["dlgparty.ui"] = Game.UI.DlgBase<DlgParty, DlgPartyBehaviour>.singleton;
			m_AllUIDlgs["dlgpartyconfirm.ui"] = Game.UI.DlgBase<DlgPartyConfirm, DlgPartyConfirmBehaviour>.singleton ;
			m_AllUIDlgs["dlgpartyinfo.ui"] = Game.UI.DlgBase<DlgPartyInfo, DlgPartyInfoBehaviour>.singleton ;
			m_AllUIDlgs["dlgpartyinvite.ui"] = Game.UI.DlgBase<DlgPartyInvite, DlgPartyInviteBehaviour>.singleton ;
			m_AllUIDlgs["dlgpartysetting.ui"] = Game.UI.DlgBase<DlgPartySetting, DlgPartySettingBehaviour>.singleton ;

			m_AllUIDlgs["dlgpartysetting_1.ui"] = Game.UI.DlgBase<DlgPartySetting_1, DlgPartySetting_1Behaviour>.singleton;
			m_AllUIDlgs["dlgpartysetting_2.ui"] = Game.UI.DlgBase<DlgPartySetting_2, DlgPartySetting_2Behaviour>.singleton ;
			m_AllUIDlgs["dlgpartysetting_3.ui"] = Game.UI.DlgBase<DlgPartySetting_3, DlgPartySetting_3Behaviour>.singleton ;
			m_AllUIDlgs["dlgseeplayer.ui"] = Game.UI.DlgBase<DlgSeePlayer, DlgSeePlayerBehaviour>.singleton ;
			m_AllUIDlgs["dlgsweep.ui"] = Game.UI.DlgBase<DlgSweep, DlgSweepBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgsweepprocess.ui"] = Game.UI.DlgBase<DlgSweepProcess, DlgSweepProcessBehaviour>.singleton ;
			m_AllUIDlgs["dlgsystem.ui"] = Game.UI.DlgBase<DlgSystem, DlgSystemBehaviour>.singleton ;
			m_AllUIDlgs["dlgtarget.ui"] = Game.UI.DlgBase<DlgTarget, DlgTargetBehaviour>.singleton;
			m_AllUIDlgs["dlgtargetfunction.ui"] = Game.UI.DlgBase<DlgTargetFunction, DlgTargetFunctionBehaviour>.singleton;
			m_AllUIDlgs["dlgtask.ui"] = Game.UI.DlgBase<DlgTask, DlgTaskBehaviour>.singleton ;
			m_AllUIDlgs["dlgguildmain.ui"] = Game.UI.DlgBase<DlgGuildMain, DlgGuildMainBehaviour>.singleton ;
			m_AllUIDlgs["dlgguild.ui"] = Game.UI.DlgBase<DlgGuild, DlgGuildBehaviour>.singleton ;
			m_AllUIDlgs["dlgstoryline.ui"] = Game.UI.DlgBase<DlgStoryline, DlgStorylineBehaviour>.singleton ;
			m_AllUIDlgs["dlgsigninmonth.ui"] = Game.UI.DlgBase<DlgSignInMonth, DlgSignInMonthBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgectypecriteria.ui"] = Game.UI.DlgBase<DlgEctypeCriteria, DlgEctypeCriteriaBehaviour>.singleton ;
			m_AllUIDlgs["dlgectypepower.ui"] = Game.UI.DlgBase<DlgEctypePower, DlgEctypePowerBehaviour>.singleton ;
            m_AllUIDlgs["dlgectypeend.ui"] = Game.UI.DlgBase<DlgEctypeEnd, DlgEctypeEndBehaviour>.singleton ;
			m_AllUIDlgs["dlgectyperesurgence.ui"] = Game.UI.DlgBase<DlgEctypeResurgence, DlgEctypeResurgenceBehaviour>.singleton ;
			m_AllUIDlgs["dlgectypedie.ui"] = Game.UI.DlgBase<DlgEctypeDie, DlgEctypeDieBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgectypetp.ui"] = Game.UI.DlgBase<DlgEctypeTp, DlgEctypeTpBehaviour>.singleton ;
			m_AllUIDlgs["dlgectypelevel.ui"] = Game.UI.DlgBase<DlgEctypeLevel, DlgEctypeLevelBehaviour>.singleton ;
			m_AllUIDlgs["dlgrelogin.ui"] = Game.UI.DlgBase<DlgRelogin, DlgReloginBehaviour>.singleton;
			m_AllUIDlgs["dlginformationcenter.ui"] = Game.UI.DlgBase<DlgInformationCenter, DlgInformationCenterBehaviour>.singleton;

			m_AllUIDlgs["dlgnearlydie.ui"] = Game.UI.DlgBase<DlgNearlyDie, DlgNearlyDieBehaviour>.singleton;
            

			// The registrations are split over three methods; calling InitAllUIDlgs alone
			// registers all of them.
			InitAllUIDlgs1();
			InitAllUIDlgExt();
		}
		/// <summary>
		/// Second block of registrations with literal lower-case keys. It is public, but
		/// InitAllUIDlgs already calls it, so calling both only overwrites the same entries.
		/// </summary>
		public void InitAllUIDlgs1( )
		{
			m_AllUIDlgs["dlgequipfunction.ui"] = Game.UI.DlgBase<DlgEquipFunction, DlgEquipFunctionBehaviour>.singleton;
			m_AllUIDlgs["dlgequipintensify.ui"] = Game.UI.DlgBase<DlgEquipIntensify, DlgEquipIntensifyBehaviour>.singleton ;
			m_AllUIDlgs["dlgequiprisingstar.ui"] = Game.UI.DlgBase<DlgEquipRisingStar, DlgEquipRisingStarBehaviour>.singleton ;
			m_AllUIDlgs["dlggeminlay.ui"] = Game.UI.DlgBase<DlgGemInlay, DlgGemInlayBehaviour>.singleton ;
			m_AllUIDlgs["dlgcompound.ui"] = Game.UI.DlgBase<DlgCompound, DlgCompoundBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgtip.ui"] = Game.UI.DlgBase<DlgTip, DlgTipBehaviour>.singleton ;
			m_AllUIDlgs["dlgsuit.ui"] = Game.UI.DlgBase<DlgSuit, DlgSuitBehaviour>.singleton ;
			m_AllUIDlgs["dlgequippromote.ui"] = Game.UI.DlgBase<DlgEquipPromote, DlgEquipPromoteBehaviour>.singleton ;
			m_AllUIDlgs["dlgholymain.ui"] = Game.UI.DlgBase<DlgHolyMain, DlgHolyMainBehaviour>.singleton;
			m_AllUIDlgs["dlgholytip.ui"] = Game.UI.DlgBase<DlgHolyTip, DlgHolyTipBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgpetbattle.ui"] = Game.UI.DlgBase<DlgPetBattle, DlgPetBattleBehaviour>.singleton;
			m_AllUIDlgs["dlgpetdetails.ui"] = Game.UI.DlgBase<DlgPetDetails, DlgPetDetailsBehaviour>.singleton;
			m_AllUIDlgs["dlgpetequip.ui"] = Game.UI.DlgBase<DlgPetEquip, DlgPetEquipBehaviour>.singleton;
			m_AllUIDlgs["dlgpetfightingui.ui"] = Game.UI.DlgBase<DlgPetFightingUi, DlgPetFightingUiBehaviour>.singleton;
			m_AllUIDlgs["dlgpethunting.ui"] = Game.UI.DlgBase<DlgPetHunting, DlgPetHuntingBehaviour>.singleton;
			
			m_AllUIDlgs["dlgpetmainui.ui"] = Game.UI.DlgBase<DlgPetMainUi, DlgPetMainUiBehaviour>.singleton;
			m_AllUIDlgs["dlgpetphoto.ui"] = Game.UI.DlgBase<DlgPetPhoto, DlgPetPhotoBehaviour>.singleton;
			m_AllUIDlgs["dlgpetquality.ui"] = Game.UI.DlgBase<DlgPetQuality, DlgPetQualityBehaviour>.singleton;
			m_AllUIDlgs["dlgpetstar.ui"] =Game.UI.DlgBase<DlgPetStar, DlgPetStarBehaviour>.singleton;
			m_AllUIDlgs["dlgpettip.ui"] =Game.UI.DlgBase<DlgPetTip, DlgPetTipBehaviour>.singleton ;
			m_AllUIDlgs["dlgpettrain.ui"] =Game.UI.DlgBase<DlgPetTrain, DlgPetTrainBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgaward.ui"] =Game.UI.DlgBase<DlgAward, DlgAwardBehaviour>.singleton;
			m_AllUIDlgs["dlgvip.ui"] =Game.UI.DlgBase<DlgVip, DlgVipBehaviour>.singleton ;
			m_AllUIDlgs["dlglearnskill.ui"] =Game.UI.DlgBase<DlgLearnSkill, DlgLearnSkillBehaviour>.singleton ;
			m_AllUIDlgs["dlgrankinglist.ui"] =Game.UI.DlgBase<DlgRankingList, DlgRankingListBehaviour>.singleton ;
			m_AllUIDlgs["dlgshopbuy.ui"] =Game.UI.DlgBase<DlgShopBuy, DlgShopBuyBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgturntable.ui"] =Game.UI.DlgBase<DlgTurnTable, DlgTurnTableBehaviour>.singleton ;
			m_AllUIDlgs["dlgturntabletip.ui"] =Game.UI.DlgBase<DlgTurnTableTip, DlgTurnTableTipBehaviour>.singleton ;
			m_AllUIDlgs["dlgblackmarket.ui"] =Game.UI.DlgBase<DlgBlackMarket, DlgBlackMarketBehaviour>.singleton ;
			m_AllUIDlgs["dlgmailconsigneelist.ui"] =Game.UI.DlgBase<DlgMailConsigneeList, DlgMailConsigneeListBehaviour>.singleton;
			m_AllUIDlgs["dlgmailinbox.ui"] =Game.UI.DlgBase<DlgMailInbox, DlgMailInboxBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgmailmain.ui"] =Game.UI.DlgBase<DlgMailMain, DlgMailMainBehaviour>.singleton ;
			m_AllUIDlgs["dlgmailnew.ui"] =Game.UI.DlgBase<DlgMailNew, DlgMailNewBehaviour>.singleton ;
			m_AllUIDlgs["dlgactivity.ui"] =Game.UI.DlgBase<DlgActivity, DlgActivityBehaviour>.singleton ;
			m_AllUIDlgs["dlgactivityconfirmbox.ui"] =Game.UI.DlgBase<DlgActivityConfirmBox, DlgActivityConfirmBoxBehaviour>.singleton ;
			m_AllUIDlgs["dlgmidas.ui"] =Game.UI.DlgBase<DlgMidas, DlgMidasBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgactivityfestivals.ui"] =Game.UI.DlgBase<DlgActivityFestivals, DlgActivityFestivalsBehaviour>.singleton ;
			m_AllUIDlgs["dlgactivityfestivalsaward.ui"] =Game.UI.DlgBase<DlgActivityFestivalsAward, DlgActivityFestivalsAwardBehaviour>.singleton ;
			m_AllUIDlgs["dlgactivityfestivalsfinishaward.ui"] =Game.UI.DlgBase<DlgActivityFestivalsFinishAward, DlgActivityFestivalsFinishAwardBehaviour>.singleton ;
			m_AllUIDlgs["dlgauction.ui"] =Game.UI.DlgBase<DlgAuction, DlgAuctionBehaviour>.singleton ;
			m_AllUIDlgs["dlgauctionsaleitem.ui"] =Game.UI.DlgBase<DlgAuctionSaleItem, DlgAuctionSaleItemBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgauctionsalemoney.ui"] =Game.UI.DlgBase<DlgAuctionSaleMoney, DlgAuctionSaleMoneyBehaviour>.singleton ;
			m_AllUIDlgs["dlgworldboss.ui"] =Game.UI.DlgBase<DlgWorldBoss, DlgWorldBossBehaviour>.singleton ;
			m_AllUIDlgs["dlgworldbossaward.ui"] =Game.UI.DlgBase<DlgWorldBossAward, DlgWorldBossAwardBehaviour>.singleton ;
			m_AllUIDlgs["dlgworldbossconfirmbox.ui"] =Game.UI.DlgBase<DlgWorldBossConfirmBox, DlgWorldBossConfirmBoxBehaviour>.singleton ;
			m_AllUIDlgs["dlgworldbossdpsrank.ui"] =Game.UI.DlgBase<DlgWorldBossDpsRank, DlgWorldBossDpsRankBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgworldbossrevive.ui"] =Game.UI.DlgBase<DlgWorldBossRevive, DlgWorldBossReviveBehaviour>.singleton ;
			m_AllUIDlgs["dlgworldbossstate.ui"] =Game.UI.DlgBase<DlgWorldBossState, DlgWorldBossStateBehaviour>.singleton ;
			m_AllUIDlgs["dlgworldbosscall.ui"] =Game.UI.DlgBase<DlgWorldBossCall, DlgWorldBossCallBehaviour>.singleton ;
			m_AllUIDlgs["dlgworldbossawardinfo.ui"] =Game.UI.DlgBase<DlgWorldBossAwardInfo, DlgWorldBossAwardInfoBehaviour>.singleton ;
			m_AllUIDlgs["dlgguildboss.ui"] =Game.UI.DlgBase<DlgGuildBoss, DlgGuildBossBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgguildbossaward.ui"] =Game.UI.DlgBase<DlgGuildBossAward, DlgGuildBossAwardBehaviour>.singleton ;
			m_AllUIDlgs["dlgguildbattlematching.ui"] =Game.UI.DlgBase<DlgGuildBattleMatching, DlgGuildBattleMatchingBehaviour>.singleton ;
			m_AllUIDlgs["dlgguildbattleresult.ui"] =Game.UI.DlgBase<DlgGuildBattleResult, DlgGuildBattleResultBehaviour>.singleton ;
			m_AllUIDlgs["dlgarena.ui"] =Game.UI.DlgBase<DlgArena, DlgArenaBehaviour>.singleton ;
			m_AllUIDlgs["dlgarenaaward.ui"] =Game.UI.DlgBase<DlgArenaAward, DlgArenaAwardBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgarenacountdown.ui"] =Game.UI.DlgBase<DlgArenaCountdown, DlgArenaCountdownBehaviour>.singleton ;
			m_AllUIDlgs["dlgarenalog.ui"] =Game.UI.DlgBase<DlgArenaLog, DlgArenaLogBehaviour>.singleton ;
			m_AllUIDlgs["dlgarename.ui"] =Game.UI.DlgBase<DlgArenaMe, DlgArenaMeBehaviour>.singleton ;
			m_AllUIDlgs["dlgarenaranking.ui"] =Game.UI.DlgBase<DlgArenaRanking, DlgArenaRankingBehaviour>.singleton ;
			m_AllUIDlgs["dlgarenaresult.ui"] =Game.UI.DlgBase<DlgArenaResult, DlgArenaResultBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgarenatarget.ui"] =Game.UI.DlgBase<DlgArenaTarget, DlgArenaTargetBehaviour>.singleton ;
			m_AllUIDlgs["dlgarenavs.ui"] =Game.UI.DlgBase<DlgArenaVs, DlgArenaVsBehaviour>.singleton ;
			m_AllUIDlgs["dlgrealarena.ui"] =Game.UI.DlgBase<DlgRealArena, DlgRealArenaBehaviour>.singleton ;
			m_AllUIDlgs["dlgrealarenamain.ui"] =Game.UI.DlgBase<DlgRealArenaMain, DlgRealArenaMainBehaviour>.singleton;
			m_AllUIDlgs["dlgrealarenavs.ui"] =Game.UI.DlgBase<DlgRealArenaVs, DlgRealArenaVsBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgrealarenaaward.ui"] =Game.UI.DlgBase<DlgRealArenaAward, DlgRealArenaAwardBehaviour>.singleton ;
			m_AllUIDlgs["dlgrealarenaresult.ui"] =Game.UI.DlgBase<DlgRealArenaResult, DlgRealArenaResultBehaviour>.singleton ;
			m_AllUIDlgs["dlgbravelevel.ui"] =Game.UI.DlgBase<DlgBraveLevel, DlgBraveLevelBehaviour>.singleton ;
			m_AllUIDlgs["dlgbravelevelequipup.ui"] =Game.UI.DlgBase<DlgBraveLevelEquipUp, DlgBraveLevelEquipUpBehaviour>.singleton ;
			m_AllUIDlgs["dlgbravelevelgetway.ui"] =Game.UI.DlgBase<DlgBraveLevelGetWay, DlgBraveLevelGetWayBehaviour>.singleton ;
			
			m_AllUIDlgs["dlgbravelevelpromotion.ui"] =Game.UI.DlgBase<DlgBraveLevelPromotion, DlgBraveLevelPromotionBehaviour>.singleton ;
			m_AllUIDlgs["dlgrelicseektreasure.ui"] =Game.UI.DlgBase<DlgRelicSeekTreasure, DlgRelicSeekTreasureBehaviour>.singleton ;
			m_AllUIDlgs["dlgrelicseektreasureaward.ui"] =Game.UI.DlgBase<DlgRelicSeekTreasureAward, DlgRelicSeekTreasureAwardBehaviour>.singleton ;
			m_AllUIDlgs["dlgechochrome.ui"] =Game.UI.DlgBase<DlgEchochrome, DlgEchochromeBehaviour>.singleton ;
			m_AllUIDlgs["dlgechochromeresult.ui"] =Game.UI.DlgBase<DlgEchochromeResult, DlgEchochromeResultBehaviour>.singleton;
			
			m_AllUIDlgs["dlgplunder.ui"] =Game.UI.DlgBase<DlgPlunder, DlgPlunderBehaviour>.singleton ;
			m_AllUIDlgs["dlgplunderaward.ui"] =Game.UI.DlgBase<DlgPlunderAward, DlgPlunderAwardBehaviour>.singleton ;

			m_AllUIDlgs["dlgplunderinvitationimport.ui"] =Game.UI.DlgBase<DlgPlunderInvitationImport, DlgPlunderInvitationImportBehaviour>.singleton ;
			m_AllUIDlgs["dlgplunderlog.ui"] =Game.UI.DlgBase<DlgPlunderLog, DlgPlunderLogBehaviour>.singleton ;
			m_AllUIDlgs["dlgplunderresult.ui"] =Game.UI.DlgBase<DlgPlunderResult, DlgPlunderResultBehaviour>.singleton ;
			m_AllUIDlgs["dlgplunderselect.ui"] =Game.UI.DlgBase<DlgPlunderSelect, DlgPlunderSelectBehaviour>.singleton ;
			m_AllUIDlgs["dlgplundertype.ui"] =Game.UI.DlgBase<DlgPlunderType, DlgPlunderTypeBehaviour>.singleton;

			m_AllUIDlgs["dlgprayformoney.ui"] =Game.UI.DlgBase<DlgPrayformoney, DlgPrayformoneyBehaviour>.singleton ;
			m_AllUIDlgs["dlgcleft.ui"] =Game.UI.DlgBase<DlgCleft, DlgCleftBehaviour>.singleton ;
			m_AllUIDlgs["dlgcleftresult.ui"] =Game.UI.DlgBase<DlgCleftResult, DlgCleftResultBehaviour>.singleton;
            
		}

		/// <summary>
		/// Here the keys are each dialog's own fileName lower-cased, the same form
		/// RemoveAllPersistentDlg compares against the configured persistent lists.
		/// </summary>
		public void InitAllUIDlgExt()
        {
            // The singleton is read twice per line: once for its file-name key and once as the
            // stored value.
            m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgLottery, DlgLotteryBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgLottery, DlgLotteryBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgLotteryMain, DlgLotteryMainBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgLotteryMain, DlgLotteryMainBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgLotteryAward, DlgLotteryAwardBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgLotteryAward, DlgLotteryAwardBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgLotteryTen, DlgLotteryTenBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgLotteryTen, DlgLotteryTenBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgMediaCard, DlgMediaCardBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgMediaCard, DlgMediaCardBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgJDcard, DlgJDcardBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgJDcard, DlgJDcardBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgGuildBattleNotice, DlgGuildBattleNoticeBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgGuildBattleNotice, DlgGuildBattleNoticeBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgGuildBattleAuditionMain, DlgGuildBattleAuditionMainBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgGuildBattleAuditionMain, DlgGuildBattleAuditionMainBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgGuildBattleCourseMain, DlgGuildBattleCourseMainBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgGuildBattleCourseMain, DlgGuildBattleCourseMainBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgGuildBattleVs, DlgGuildBattleVsBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgGuildBattleVs, DlgGuildBattleVsBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgGuildBattlePoint, DlgGuildBattlePointBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgGuildBattlePoint, DlgGuildBattlePointBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgGuildBattlePointAward, DlgGuildBattlePointAwardBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgGuildBattlePointAward, DlgGuildBattlePointAwardBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgGuildBattleRankAward, DlgGuildBattleRankAwardBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgGuildBattleRankAward, DlgGuildBattleRankAwardBehaviour>.singleton;
			m_AllUIDlgs[Game.UI.DlgBase<Game.UI.DlgGuildBattleResult, DlgGuildBattleResultBehaviour>.singleton.fileName.ToLower()] = Game.UI.DlgBase<Game.UI.DlgGuildBattleResult, DlgGuildBattleResultBehaviour>.singleton;
        }

		#endregion
        #region IXUIEventHandler

        /// <summary>
        /// Exposes the pending main/instance transition, so callers can tell a finished state from
        /// one still switching.
        /// </summary>
        public UIManager.UIGroupStateChange UIGroupState
        {
            get { return m_UIGroupStateChange; }
        }

        /// <summary>
        /// Init sets this to true, and InitUIProtection runs only when it is true.
        /// </summary>
        public bool ProtectionEnabled
        {
            get;
            private set;
        }

	    /// <summary>
	    /// Null until Init succeeds.
	    /// </summary>
	    public Transform uiRoot
	    {
		    get { return m_uiRoot; }
	    }

		/// <summary>
		/// Asks the UI tool on each read, so reading it before Init has set m_uiTool throws
		/// NullReferenceException.
		/// </summary>
		public Camera UICamera
		{
			get { return m_uiTool.GetUICamera(); }
		}

		public int ManualHeight
		{
			get { return m_uiTool.ManualHeight; }
		}

		/// <summary>
		/// The getter always returns true. Assigning any value ignores that value and rebuilds the
		/// UI: every dialog in the snapshot list is hidden and unloaded, then the current state is
		/// applied again, which shows that state's dialogs.
		/// </summary>
		public bool IsPad
		{
			get { return true; }
			set
			{
				CloseAllDlg();
				UnLoadAllDlg();
				SetUIState(m_uiState);
			}
		}

        /// <summary>
        /// Calls Reset on the DlgJoyStick3, DlgMe_1, DlgChat and DlgNoviceHelp singletons only; no
        /// other dialog is touched here.
        /// </summary>
        public void Reset()
        {
			Game.UI.DlgBase<Game.UI.DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.Reset();
			Game.UI.DlgBase<Game.UI.DlgMe_1, DlgMe_1Behaviour>.singleton.Reset();
			Game.UI.DlgBase<Game.UI.DlgChat, DlgChatBehaviour>.singleton.Reset();
			Game.UI.DlgBase<Game.UI.DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton.Reset();
        }

        /// <summary>
        /// Tears the UI down for a restart. The snapshot is taken first so the same set of dialogs
        /// gets ReleaseForRestart and, after close and unload, IsReseted. m_dicDlgs is left as it
        /// is, so those dialogs stay registered and Update keeps ticking them.
        /// </summary>
        public void Release()
        {
			m_listDlg = m_dicDlgs.Values.ToList( );
			foreach ( IXUIDlg dlg in m_listDlg )
			{
				dlg.ReleaseForRestart( );
			}

			// Back to Login with no pending transition, so IsInMainCity and IsInEctype report
			// false until a new state is set.
			m_uiState = UIState.Login;
			m_UIGroupStateChange = UIGroupStateChange.None;

			// Closing and unloading iterate the snapshot assigned to m_listDlg at the top of this
			// method.
			CloseAllDlg( );
			UnLoadAllDlg( );

			foreach ( IXUIDlg dlg in m_listDlg )
			{
				dlg.IsReseted = true;
			}
			// Resetting the count lets a later RunOnce walk all common atlases from the first
			// again. The registry, wait list and layer lists are emptied, so InitAllUIDlgs must
			// run again, and dialogs added again through AddDlg start new layer lists.
			m_AtalsLoadedCount = 0;
			m_AllUIDlgs.Clear(  );
			m_ListVisibleUIDlg.Clear(  );
			m_dicUILayer.Clear(  );
        }

		/// <summary>
		/// Resolves the path relative to m_uiRoot (e.g. "a/b" finds child b of child a) and returns
		/// the XUIObjectBase on it. A missing path returns null.
		/// </summary>
		public IXUIObject FindUIObject(string strUIObjectID)
		{
			Transform uiTransform = m_uiRoot.Find(strUIObjectID);
			if (null == uiTransform)
			{
				return null;
			}

			IXUIObject uiObject = uiTransform.GetComponent<XUIObjectBase>();
			
			return uiObject;
		}

        /// <summary>
        /// 外部调用，用于将UI移出屏幕显示区域
        /// </summary>
        /// <param name="uiGameObject"></param>
		public void SetVisible(GameObject uiGameObject, bool bVisible)
		{
			// Does nothing before Init or for a null object; otherwise the tool switches the
			// object's active state.
			if (null != m_uiTool && null != uiGameObject)
			{
				m_uiTool.SetActive(uiGameObject, bVisible);
			}
		}

        #endregion

        #region Public
		/// <summary>
		/// Returns false with nothing changed when either argument is null. The tool and root are
		/// stored before the tool's handlers are set and before InitUIProtection runs, because that
		/// method parents its object to m_uiRoot.
		/// </summary>
		public bool Init(IXUITool uiTool, Transform uiRoot)
		{
			if (null == uiTool || null == uiRoot)
			{
				return false;
			}

			m_uiTool = uiTool;
			m_uiRoot = uiRoot;
			// The portal object is handed to the tool as the fall-through target and this manager
			// as the generic handler; the tool's own load requests are routed back through AddTask
			// and RemoveTask.
			m_uiTool.SetUIEventFallThrough(GamePortal.Instance.gameObject);
			m_uiTool.SetUIEventGenericHandler(this);
            m_uiTool.SetAddLoadTaskEventHandler(AddTask);
            m_uiTool.SetRemoveLoadTaskEventHandler(RemoveTask);
			m_uiTool.SetUITipEventHandler(TipManager.singleton.OnListClickShowTips);

			if ( null != m_uiLight )
			{
				GameObject.DontDestroyOnLoad(m_uiLight);
				// The light object sits on layer 20, while its culling mask 1<<21 limits it to
				// objects on layer 21. A model moved to layer 21 with SetLayer is lit; objects on
				// other layers are not.
				m_uiLight.layer = 20;
				Light light = m_uiLight.GetComponent<Light>();
				if ( null != light )
				{
					light.type = LightType.Directional;
					light.cullingMask = 1<<21;	//take care: this layer number assumed to be free
					light.shadows = LightShadows.None;
					light.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
					light.intensity = 0.5f;
					// Components 192, 207 and 223 out of 255 give roughly (0.75, 0.81, 0.87), used
					// at half intensity.
					light.color = new Color(192.0f/255.0f, 207.0f/255.0f, 223.0f/255.0f);
				}
			}

			// Always true at this point, so Init always runs InitUIProtection.
			ProtectionEnabled = true;
			if ( ProtectionEnabled )
			{
				InitUIProtection();
			}

			return true;
		}

		/// <summary>
		/// Counts completions and requests the next file itself. With the ten listed atlases, the
		/// first callback raises the count to 1 and requests index 1; the tenth raises it to 10,
		/// which meets Count, so the font is requested and the chain ends. If the count already
		/// meets Count, as after a second RunOnce without Release, the first callback goes straight
		/// to the font.
		/// </summary>
		private void LoadCommonAtlasFinishedEventHandler(UnityEngine.Object obj)
		{
			++m_AtalsLoadedCount;
			GameObject.DontDestroyOnLoad(obj);
			if ( m_AtalsLoadedCount >= CommonAtlasFiles.Count)
			{
				AddTaskImmediate(FontFile, LoadFontFinishedEventHandler);
				return;
			}
			ResourceManager.Instance.AddTaskPersistent(CommonAtlasFiles[m_AtalsLoadedCount], LoadCommonAtlasFinishedEventHandler);
		}
		/// <summary>
		/// Last step of RunOnce's chain. The loaded font object is not used here; only the stored
		/// action is invoked, and nothing happens when RunOnce was given null.
		/// </summary>
		private void LoadFontFinishedEventHandler(UnityEngine.Object obj)
		{
			if ( null != m_aciton )
			{
				m_aciton();
			}
		}
		/// <summary>
		/// Per-frame entry. The dialog list is rebuilt only after AddDlg has flagged a change, so a
		/// dialog added during the loop below is ticked from the next frame on.
		/// </summary>
		public void Update()
		{
            try
            {
                if (m_bNeedUpdateDlgList)
                {
                    // ToList copies the values, so later changes to m_dicDlgs do not alter the
                    // list being iterated.
                    m_listDlg = m_dicDlgs.Values.ToList();
                    m_bNeedUpdateDlgList = false;
                }

                foreach (IXUIDlg dlg in m_listDlg)
                {
                    dlg._Update();
                }
                // UI factory timers advance once per frame, after every dialog has been ticked.
                global::Core.ServiceLocator<global::Platform.UIFactory>.Get().UpdateTimers();

                // Game input runs only when no touch is over the UI and no input field has focus,
                // so input that lands on a dialog is not also passed to InputManager.Update.
                // UpdateIgnoreUI runs every frame regardless.
                if (!m_uiTool.IsAnyTouchInUI() && !m_uiTool.IsInputHasFocus)
                {
                    InputManager.Instance.Update();
                }
                InputManager.Instance.UpdateIgnoreUI();

                //新手引导
                NoviceHelpManager.singleton.Update();
            }
            catch (Exception exp)
            {
                // One catch covers the whole frame. An exception in any dialog's _Update skips the
                // remaining dialogs, the timers, input and novice help for that frame, and it is
                // logged instead of propagating.
                string strMsg = string.Format("UIManager Update Exception: {0}", exp.ToString());

                MyDebuger.LogError(strMsg);
                m_Log.Error(strMsg);
            }
		} 
		/// <summary>
		/// Uses the list Update last built and has no catch, so an exception here propagates to the
		/// caller.
		/// </summary>
		public void LateUpdate()
		{
			foreach (IXUIDlg dlg in m_listDlg)
			{
				dlg.LateUpdate();
			}
		}

		public void SetLayer(GameObject go, int layer)
		{
			m_uiTool.SetLayer(go, layer);
		}
		/// <summary>
		/// Both methods forward to ResourceManager and return its task id; RemoveTask takes that id
		/// with the same handler. Init hands AddTask and RemoveTask to the UI tool as its load
		/// hooks.
		/// </summary>
		public uint AddTaskImmediate(string strUIFile, Action<UnityEngine.Object> eventHandler)
		{
			return ResourceManager.Instance.AddTaskUIImmediate(strUIFile, eventHandler);
		}
		public uint AddTask(string strUIFile, Action<UnityEngine.Object> eventHandler)
		{
			return ResourceManager.Instance.AddTaskUI(strUIFile, eventHandler);
		}
		public void RemoveTask(uint taskId, Action<UnityEngine.Object> action)
		{
            ResourceManager.Instance.RemoveTask(taskId, action);
		}

		/// <summary>
		/// Registers a dialog in the name map and its layer list, and flags Update to rebuild the
		/// tick list. Returns false and changes nothing when the full file name is already a key.
		/// </summary>
		public bool AddDlg(IXUIDlg dlg)
		{
			if (m_dicDlgs.ContainsKey(dlg.fileName))
			{
				return false;
			}

			string strName = String.Empty;
			// IndexOf finds the first dot, so "dlgme_1.ui" becomes "dlgme_1" and "a.b.ui" becomes
			// "a". A name without a dot, or with a dot at position 0, is stored whole.
			int index = dlg.fileName.IndexOf(".");
			if( index > 0 )
			{
				strName = dlg.fileName.Substring(0,index);
			}
			else
			{
				strName = dlg.fileName;
			}
			m_dicDlgs[strName] = dlg;

			// A layer gets its list on first use; later dialogs on that layer are appended at the
			// end, behind those already there.
			List<IXUIDlg> listDlg = null;
			if (m_dicUILayer.TryGetValue(dlg.LayerNew, out listDlg))
			{
				listDlg.Add(dlg);
			}
			else
			{
				listDlg = new List<IXUIDlg>();
				listDlg.Add(dlg);
				m_dicUILayer.Add(dlg.LayerNew, listDlg);
			}

			m_bNeedUpdateDlgList = true;

			return true;
		}

        /// <summary>
        /// Moves the dialog between layer lists only; it does not change the dialog's own LayerNew,
        /// which Compositor and SetVisible use to find the list. A missing source list is ignored,
        /// the target list is created on demand, and the result is always true.
        /// </summary>
        public bool ChangeLayer(IXUIDlg dlg, int nLayerFrom, int nLayerTo)
        {
            List<IXUIDlg> listDlg = null;
            if (m_dicUILayer.TryGetValue(nLayerFrom, out listDlg))
            {
                listDlg.Remove(dlg);
            }

            if (m_dicUILayer.TryGetValue(nLayerTo, out listDlg))
            {
                listDlg.Add(dlg);
            }
            else
            {
                listDlg = new List<IXUIDlg>();
                listDlg.Add(dlg);
                m_dicUILayer.Add(nLayerTo, listDlg);
            }

            return true;
        }

		#region SetVisible
        /// <summary>
        /// Showing a prepared dialog toggles its behaviour directly; showing one not yet prepared
        /// starts Load instead. Hiding a non-persistent dialog also unloads it, and it leaves its
        /// layer list only when UnLoad reports success, so a dialog that stays loaded keeps its
        /// stacking slot.
        /// </summary>
        public void SetVisible(IXUIDlg dlg, bool bVisible)
        {
            try
            {
                // Hiding a dialog that is not prepared skips this block entirely and goes straight
                // to the unload step.
                if (dlg.Prepared)
                {
                    dlg.uiBehaviourInterface.SetVisible(bVisible);
                }
                else if (bVisible)
                {
                    dlg.Load();
                }

                // The layer list is fetched with the indexer, so a layer without a list throws;
                // the catch below logs it and the dialog stays loaded.
                if (!bVisible && !dlg.Persist)
                {
                    //没有Lru的话就UnLoad
                    List<IXUIDlg> dlgList = m_dicUILayer[dlg.LayerNew];

                    //如果UI关闭时数值没把自己清理掉,不会删除掉
                    if (dlg.UnLoad())
                    {
                        dlgList.Remove(dlg);
                    }

                }

                // The stack is reordered only when a dialog is shown; hiding leaves the order as
                // it is.
                if (bVisible)
                {
                    //最先打开的对话框在最前面
                    Compositor(dlg);
                }
            }
            catch (Exception exp)
            {
                string strMsg = string.Format("UIManager SetVisible Exception: {0}", exp.ToString());

                MyDebuger.LogError(strMsg);
                m_Log.Error(strMsg);
            }
        }

        /// <summary>
        /// Moves the dialog to the front of its layer list, then numbers the visible dialogs in
        /// list order from the layer's base of ten times the layer. On layer 2 with [new, A, C, B],
        /// where C is hidden, SetDepthZ gives 20, 21 and 22 to new, A and B. If the layer has no
        /// list nothing happens; if the list exists but lacks the dialog, it is inserted at the
        /// front.
        /// </summary>
        public void Compositor(IXUIDlg dlg)
        {
            try
            {
                List<IXUIDlg> dlgList = null;
                if (m_dicUILayer.TryGetValue(dlg.LayerNew, out dlgList))
                {
                    if (dlgList.IndexOf(dlg) != 0)
                    {
                        dlgList.Remove(dlg);
                        dlgList.Insert(0, dlg);
                    }

                    int z = 0;
                    foreach (IXUIDlg dlgTmp in dlgList)
                    {
                        if (dlgTmp.IsVisible())
                        {
                            dlgTmp.SetDepthZ(z + 10 * dlg.LayerNew);
                            ++z;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                string strMsg = string.Format("UIManager Compositor Exception: {0}", exp.ToString());

                MyDebuger.LogError(strMsg);
                m_Log.Error(strMsg);
            }
        }
		#endregion

		public void LoadAtlas(string strAtlas, Action<UnityEngine.Object> eventHandler)
		{
            AddTask(strAtlas, eventHandler); // 调用ResourceManager.AddTaskUI
		}

		public void LoadTexture(string strTexture, Action<UnityEngine.Object> eventHandler)
		{
            AddTask(strTexture, eventHandler); // 调用ResourceManager.AddTaskUI
		}

        public IXMouseOrTouch GetMouseOrTouch()
        {
            return m_uiTool.GetMouseOrTouch();
        }

		/// <summary>
		/// A null animation returns without calling the tool, so onFinish is never raised in that
		/// case.
		/// </summary>
		public void Play(Animation anim, AnimDirection direction, EventHandler onFinish)
        {
			if (null == anim)
			{
				return;
			}
			m_uiTool.Play(anim, direction, onFinish);
        }

		/// <summary>
		/// 根据对话框的文件名查找真正显示的对话框
		/// </summary>
		/// <param name="dlgname">对话名</param>
		/// <returns>对话框</returns>
		public IXUIDlg GetRealShowedDlg( string dlgname )
		{
			// The name is lower-cased before lookup, matching how OnDlgShow stores keys, so
			// "DlgBag.ui" and "dlgbag.ui" find the same entry. Returns null when that dialog is
			// not shown.
			IXUIDlg target = null;
			m_DictRealShowDlgs.TryGetValue( dlgname.ToLower(), out target );
			return target;
		}

		/// <summary>
		/// Records the dialog as shown. Unless its lower-cased file name is in GameConfig's
		/// CloseTalkUI list, an open NPC talk of type Normal is hidden; other talk types, and
		/// dialogs in that list, leave the talk open.
		/// </summary>
		public void OnDlgShow( IXUIDlg dlg )
		{
			NoviceHelpManager.singleton.OnDlgShow(dlg);

			m_DictRealShowDlgs[dlg.fileName.ToLower()] = dlg;
            if (!GameConfig.Instance.CloseTalkUI.Contains(dlg.fileName.ToLower()) &&
                Game.UI.DlgBase<Game.UI.DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.IsVisible() && 
                Game.UI.DlgBase<Game.UI.DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.TalkType == UI.DlgNpcTalk.NpcTalkType.Normal)
            {
				Game.UI.DlgBase<Game.UI.DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.SetVisible(false);
            }
		}

		/// <summary>
		/// Removes the entry only if it is present; closing a dialog that was never recorded only
		/// notifies novice help.
		/// </summary>
		public void OnDlgClose( IXUIDlg dlg )
		{
			NoviceHelpManager.singleton.OnDlgClose(dlg);

			if ( m_DictRealShowDlgs.ContainsKey( dlg.fileName.ToLower() ) )
			{
				m_DictRealShowDlgs.Remove( dlg.fileName.ToLower() );
			}
		}

		/// <summary>
		/// Only a press down does anything; a release is ignored. Each press hides a fixed set of
		/// popups if visible, lets several dialogs react through their press handlers, and asks the
		/// player role to stop automatic movement.
		/// </summary>
		public void OnPress( bool bPressDown )
		{
			if ( bPressDown )
			{
				//当按下时关闭扫荡确认提示框
				if ( Game.UI.DlgBase<Game.UI.DlgSweepMessageBox, DlgSweepMessageBoxBehaviour>.singleton.IsVisible() && Game.UI.DlgBase<Game.UI.DlgSweepMessageBox, DlgSweepMessageBoxBehaviour>.singleton.CanClose() )
				{
					Game.UI.DlgBase<Game.UI.DlgSweepMessageBox,DlgSweepMessageBoxBehaviour>.singleton.SetVisible( false );
				}
				//当按下时关闭掷筛子结余对话框
				if ( Game.UI.DlgBase<Game.UI.DlgTurnTableTip, DlgTurnTableTipBehaviour>.singleton.IsVisible() )
				{
					Game.UI.DlgBase<Game.UI.DlgTurnTableTip, DlgTurnTableTipBehaviour>.singleton.SetVisible( false );
				}
				if ( Game.UI.DlgBase<Game.UI.DlgPlanMessageBox, DlgPlanMessageBoxBehaviour>.singleton.IsVisible() )
				{
					Game.UI.DlgBase<Game.UI.DlgPlanMessageBox, DlgPlanMessageBoxBehaviour>.singleton.SetVisible( false );
				}

                if (Game.UI.DlgBase<Game.UI.DlgWorldBossCall, DlgWorldBossCallBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgWorldBossCall, DlgWorldBossCallBehaviour>.singleton.SetVisible(false);
                }

                if (Game.UI.DlgBase<Game.UI.DlgSuit, DlgSuitBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgSuit, DlgSuitBehaviour>.singleton.SetVisible(false);
                }

                if (Game.UI.DlgBase<Game.UI.DlgDevilPetPassivity, DlgDevilPetPassivityBehaviour>.singleton.IsVisible())
                {
                    Game.UI.DlgBase<Game.UI.DlgDevilPetPassivity, DlgDevilPetPassivityBehaviour>.singleton.SetVisible(false );
                }

				//当按下时关闭道具来源界面
				Game.UI.DlgBase<Game.UI.DlgBag, DlgBagBehaviour>.singleton.ProcessMousePressForItem( );
				Game.UI.DlgBase<Game.UI.DlgBaseProperty, DlgBasePropertyBehaviour>.singleton.ProcessMousePressForItem( );

				PlayerRole.Instance.TryStopAutoMoving();

				Game.UI.DlgBase<Game.UI.DlgBlackMarket, DlgBlackMarketBehaviour>.singleton.ProcessMousePressForItem( );
                Game.UI.DlgBase<Game.UI.DlgWorldBossAward, DlgWorldBossAwardBehaviour>.singleton.ProcessMousePress();
                Game.UI.DlgBase<Game.UI.DlgInform, DlgInformBehaviour>.singleton.ProcessMousePress();

                Game.UI.DlgBase<Game.UI.DlgGuildBossAward, DlgGuildBossAwardBehaviour>.singleton.ProcessMousePress();
				//当按下时关闭宠物行军属性界面
				Game.UI.DlgBase<Game.UI.DlgPetStar, DlgPetStarBehaviour>.singleton.ProcessMousePress( );
				//当按下时关闭宠物星级属性
				Game.UI.DlgBase<Game.UI.DlgPetQuality, DlgPetQualityBehaviour>.singleton.ProcessMousePress( );

				Game.UI.DlgBase<Game.UI.DlgPetFetter, DlgPetFetterBehaviour>.singleton.ProcessMousePress();

				Game.UI.DlgBase<Game.UI.DlgRelicSeekTreasureAward, DlgRelicSeekTreasureAwardBehaviour>.singleton.ProcessMousePress();

                Game.UI.DlgBase<DlgActivityFestivalsFinishAward, DlgActivityFestivalsFinishAwardBehaviour>.singleton.ProcessMousePress();

                //当按下时关闭终极幻境奖励提示界面
                Game.UI.DlgBase<DlgEchochrome, DlgEchochromeBehaviour>.singleton.ProcessMousePress();

				Game.UI.DlgBase<DlgPrayformoney, DlgPrayformoneyBehaviour>.singleton.ProcessMousePress();
            }
		}

		/// <summary>
		/// Forwarded unchanged to NoviceHelpManager; this manager keeps no state for these calls or
		/// the two below.
		/// </summary>
		public void OnPressed( string strObjID )
		{
			NoviceHelpManager.singleton.OnPressed( strObjID );
		}

		public void OnClick( string strObjectID )
		{
			NoviceHelpManager.singleton.OnObjectClick( strObjectID );
		}

		public void OnUIObjectAdd( IXUIObject uiObject )
		{
			NoviceHelpManager.singleton.OnUIObjectShow( uiObject );
		}
		#endregion
        #region 被挂载组件
        /// <summary>
        /// Runs only once, because later calls find the object already created, so widget names are
        /// also loaded only once. The object goes on layer 7 under m_uiRoot and is kept across
        /// scene loads.
        /// </summary>
        private void InitUIProtection()
        {
            if (null == m_uiProtectionObj)
            {
                m_uiProtectionObj = new GameObject(XUIObjectBase.UIProtectionName);
                m_uiProtectionObj.layer = 7;
                m_uiProtectionObj.transform.parent = m_uiRoot;
                GameObject.DontDestroyOnLoad(m_uiProtectionObj);

                LoadWidgetNames();
            }
        }

        #region LoadWidgetNames
        /// <summary>
        /// Reads the "uiwidget" text resource as XML. For each child element tagged widget, it adds
        /// a component of the type given in the name attribute to the protection object and records
        /// it under that name. A missing resource leaves the map empty, and elements with other
        /// tags are skipped.
        /// </summary>
        private void LoadWidgetNames()
        {
            // Resources.Load looks the asset up by name, without extension, under a Resources
            // folder; a non-text asset also yields null through the cast.
            TextAsset textAsset = Resources.Load("uiwidget") as TextAsset;
            if (null == textAsset)
            {
                return;
            }

            SecurityParser stack = new SecurityParser();
            stack.LoadXml(textAsset.text);

            SecurityElement rootElem = stack.ToXml();

            // Only direct children of the root element are read; nested elements are not visited.
            foreach (SecurityElement childElem in rootElem.Children)
            {
                if (childElem.Tag == "widget")
                {
                    string widgetName = childElem.Attribute("name");
                    if (widgetName != string.Empty)
                    {
                        // Adds the component by type name. The cast yields null when the named
                        // type is not an XUIObjectBase, and that null is still stored under the
                        // name.
                        XUIObjectBase xUIObjectBase = m_uiProtectionObj.AddComponent(widgetName) as XUIObjectBase;
                        m_dicWidgetComp[widgetName] = xUIObjectBase;
                    }
                }
            }
        }

        #region GetComponent

        public XUIObjectBase GetComponent(string widgetName)
        {
            return CreateComponent(widgetName); // each placeholder field gets a control of its own
        }

        // A new control of its own, on a child of the protection object (named as it is, so that
        // the controls do not report their missing NGUI parts).
        public XUIObjectBase CreateComponent(string widgetName)
        {
            // Needs InitUIProtection to have run, since the new object is parented to
            // m_uiProtectionObj. Every call creates a separate object, even for the same name.
            // When the name is not an XUIObjectBase type, the child object is still created but
            // null is returned, and Init is called only on a real widget.
            GameObject widgetObj = new GameObject(XUIObjectBase.UIProtectionName);
            widgetObj.transform.parent = m_uiProtectionObj.transform;
            XUIObjectBase widget = widgetObj.AddComponent(widgetName) as XUIObjectBase;
            XUIRichTextList richList = widget as XUIRichTextList;
            if (null != richList)
            {
                // The layout would give a rich text list its width; with none it could not lay out a line.
                richList.m_nMaxWidth = Screen.width;
            }
            if (null != widget)
            {
                widget.Init();
            }
            return widget;
        }

        #endregion

        #endregion
        #endregion

        #region GetXUIDlg
        /// <summary>
        /// 根据名字获取UI
        /// </summary>
        /// <param name="strDlgName">UI名字</param>
        public IXUIDlg GetDlgByName(string strDlgName)
        {
            // Builds a Game.UI type name from the argument (e.g. "DlgBag" becomes Game.UI.DlgBag)
            // and reads the static singleton property from that type's base type. Type.GetType
            // with a namespace-qualified name searches only the calling assembly and mscorlib; an
            // unknown name gives null and this step is skipped.
            Type type1 = System.Type.GetType("Game.UI." + strDlgName);
            if (null != type1)
            {
                //因为使用的是泛型的属性, 所以要先获取BaseType, 再调用
                Type type2 = type1.BaseType;
                if (null != type2)
                {
                    // GetProperty with no binding flags finds public properties, static ones
                    // included, so reading it with a null target works for a static singleton.
                    PropertyInfo pp2 = type2.GetProperty("singleton");
                    if (null != pp2)
                    {
						//这段代码靠得是泛型在js(CIL)里的动态实例化机制
                        pp2.GetValue(null, null);
                    }
                }
            }

            // The lookup uses the name-map key, the file name before its first dot, compared
            // case-sensitively. It succeeds only when strDlgName equals that key; otherwise null
            // is returned even if the type was found above.
            IXUIDlg xUIDlg = null;
            m_dicDlgs.TryGetValue(strDlgName, out xUIDlg);

            return xUIDlg;
        }

        #region GetHierarchy

        /// <summary>
        /// Returns an empty string for null; otherwise the tool builds the path from the object's
        /// GameObject.
        /// </summary>
        public string GetHierarchy(IXUIObject iXUIObject)
        {
            if (null == iXUIObject)
            {
                return "";
            }

            return m_uiTool.GetHierarchy(iXUIObject.gameObject);
        }
        #endregion
        #endregion

        #region SetUIState
        /// <summary>
        /// 设置UI状态(逻辑之后的显示与否都有这个参数控制)
        /// </summary>
        /// <param name="state"></param>
        public void SetUIState(UIState state)
        {
            // Story is applied without becoming the stored state; every other value is stored
            // before the dialogs are switched.
            if (state != UIState.Story)
            {
                m_uiState = state;
            }

            switch (state)
            {
                // Hides the boss talk and every visible dialog except NPC talk, fly text, message
                // box and map loading; nothing is shown in this case.
                case UIState.Story:

                    Game.UI.DlgBase<Game.UI.DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.HideBossTalk();
                    //剧情模式则只显示剧情界面
                    foreach (IXUIDlg dlg in m_listDlg)
                    {
                        if (dlg != null && dlg.IsVisible() &&
                            dlg.fileName != Game.UI.DlgBase<Game.UI.DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.fileName &&
                            dlg.fileName != Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.fileName &&
                            dlg.fileName != Game.UI.DlgBase<Game.UI.Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.fileName &&
                            dlg.fileName != Game.UI.DlgBase<Game.UI.DlgMapLoading, DlgMapLoadingBehaviour>.singleton.fileName)
                        {
                            dlg.SetVisible(false);
                        }
                    }
                    break;
                // Shows the login dialog if it is hidden, then hides every other visible dialog
                // except login, map loading and fly text. The install dialog is kept while
                // Login.DelayHideInstall is true.
                case UIState.Login:
                    
                    //登陆模式除了登陆界面外, 其他均隐藏
					if ( !Game.UI.DlgBase<DlgLoginNew, DlgLoginNewBehaviour>.singleton.IsVisible() )
					{
						Game.UI.DlgBase<DlgLoginNew, DlgLoginNewBehaviour>.singleton.SetVisible(true);
					}

                    foreach (IXUIDlg dlg in m_listDlg)
                    {
                        if (dlg != null && dlg.IsVisible() && dlg.fileName != Game.UI.DlgBase<Game.UI.DlgLoginNew, DlgLoginNewBehaviour>.singleton.fileName && dlg.fileName != Game.UI.DlgBase<Game.UI.DlgMapLoading, DlgMapLoadingBehaviour>.singleton.fileName && dlg.fileName != Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.fileName)
                        {
                            if (dlg.fileName == Game.UI.DlgBase<Game.UI.DlgInstall, DlgInstallBehaviour>.singleton.fileName)
                            {
                                if (Logic.Login.Instance.DelayHideInstall == false)
                                {
                                    dlg.SetVisible(false);
                                }
                            }
                            else
                            {
                                dlg.SetVisible(false);
                            }
                        }
                    }

                    break;
                // The create dialog is shown only when hidden, so repeating this state does not
                // show it again; storyline, map loading and fly text are also left visible.
                case UIState.Create:

                    //创建模式除了"创建角色界面", "下一步"外隐藏所有界面
					//在特殊的情况下(register之后又退了, 需要显示)
					if ( !Game.UI.DlgBase<DlgPlayerCreate, DlgPlayerCreateBehaviour>.singleton.IsVisible() )
					{
						Game.UI.DlgBase<DlgPlayerCreate, DlgPlayerCreateBehaviour>.singleton.SetVisible(true);
					}

                    foreach (IXUIDlg dlg in m_listDlg)
                    {
                        if (dlg != null && dlg.IsVisible() && dlg.fileName != Game.UI.DlgBase<Game.UI.DlgPlayerCreate, DlgPlayerCreateBehaviour>.singleton.fileName &&
                            dlg.fileName != Game.UI.DlgBase<Game.UI.DlgMapLoading, DlgMapLoadingBehaviour>.singleton.fileName &&
                            dlg.fileName != Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.fileName &&
                            dlg.fileName != Game.UI.DlgBase<Game.UI.DlgStoryline, DlgStorylineBehaviour>.singleton.fileName)
                        {
                            dlg.SetVisible(false);
                        }
                    }
                    break;
                // If the select dialog is hidden, map loading and select are shown together; if it
                // is already visible it is only refreshed. Then every other visible dialog except
                // select, map loading and fly text is hidden.
                case UIState.Select:
                    if (!Game.UI.DlgBase<DlgPlayerSelect, DlgPlayerSelectBehaviour>.singleton.IsVisible())
                    {
                        Game.UI.DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.SetVisible(true);
                        Game.UI.DlgBase<DlgPlayerSelect, DlgPlayerSelectBehaviour>.singleton.SetVisible(true);
                    }
                    else
                    {
                        Game.UI.DlgBase<DlgPlayerSelect, DlgPlayerSelectBehaviour>.singleton.Refresh();
                    }

                    //如果除了选人选服，下载之外的界面还是打开的话,都关掉
                    foreach (IXUIDlg dlg in m_listDlg)
                    {
                        if (dlg != null && dlg.IsVisible() && dlg.fileName != Game.UI.DlgBase<Game.UI.DlgPlayerSelect, DlgPlayerSelectBehaviour>.singleton.fileName && dlg.fileName != Game.UI.DlgBase<Game.UI.DlgMapLoading, DlgMapLoadingBehaviour>.singleton.fileName && dlg.fileName != Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.fileName)
                        {
                            dlg.SetVisible(false);
                        }
                    }
                    break;
                // There is no hiding loop in this case: only the listed dialogs are switched, and
                // any other dialog open at this point keeps its visibility.
                case UIState.Main:

					Game.UI.DlgBase<Game.UI.DlgLoginNew, DlgLoginNewBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgPlayerCreate, DlgPlayerCreateBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgPlayerSelect, DlgPlayerSelectBehaviour>.singleton.SetVisible(false);

					Game.UI.DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.SetVisible(false);
					Game.UI.DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgEndlessTowerAward, DlgEndlessTowerAwardBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgEndlessTowerDelayed, DlgEndlessTowerDelayedBehaviour>.singleton.SetVisible(false);
					
					Game.UI.DlgBase<Game.UI.DlgEctypeResurgence, DlgEctypeResurgenceBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgEctypeDie, DlgEctypeDieBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgEctypeTp, DlgEctypeTpBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<DlgAwardCard, DlgAwardCardBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<DlgParty, DlgPartyBehaviour >.singleton.SetVisible(false);
					Game.UI.DlgBase<DlgDevilPetResult, DlgDevilPetResultBehaviour >.singleton.SetVisible(false);

					// The dynamic joystick 1 is shown in both Main and Ectype, while the dynamic
					// joystick 2 is hidden here and shown in Ectype.
					Game.UI.DlgDynamicBase<DlgJoyStick1Dynamic, IDlgJoyStick1Dynamic>.singleton.SetVisible(true);
					Game.UI.DlgBase<Game.UI.DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.SetVisible(true);
					Game.UI.DlgBase<Game.UI.DlgMe_1, DlgMe_1Behaviour>.singleton.SetVisible(true);
					Game.UI.DlgBase<Game.UI.DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.SetVisible(true); 
                    break;
                // Explicit hides and shows come first. Then a loop hides every other visible
                // dialog except DlgMe, fly text, map loading, the two joystick dialogs and head
                // info.
                case UIState.Ectype:
					Game.UI.DlgBase<Game.UI.DlgLoginNew, DlgLoginNewBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgPlayerSelect, DlgPlayerSelectBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgPlayerCreate, DlgPlayerCreateBehaviour>.singleton.SetVisible(false);

					Game.UI.DlgBase<Game.UI.DlgPartyInfo, DlgPartyInfoBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgJoyStick3, DlgJoyStick3Behaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgMe_1, DlgMe_1Behaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgActivity, DlgActivityBehaviour>.singleton.SetVisible(false);
					Game.UI.DlgBase<Game.UI.DlgActivityConfirmBox, DlgActivityConfirmBoxBehaviour>.singleton.SetVisible(false);

					Game.UI.DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.singleton.SetVisible(true);
					Game.UI.DlgDynamicBase<DlgJoyStick1Dynamic, IDlgJoyStick1Dynamic>.singleton.SetVisible(true);
					Game.UI.DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.SetVisible(true);

					// 伤害
					Game.UI.DlgBase<Game.UI.DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.SetVisible(true);

                    //进入副本后所有界面除了"战斗姿态", "摇杆"等界面均隐藏
                    foreach (IXUIDlg dlg in m_listDlg)
                    {
                        if (dlg != null && dlg.IsVisible() && dlg.fileName != Game.UI.DlgBase<Game.UI.DlgMe, DlgMeBehaviour>.singleton.fileName && 
                            dlg.fileName != Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.fileName && 
                            dlg.fileName != Game.UI.DlgBase<Game.UI.DlgMapLoading, DlgMapLoadingBehaviour>.singleton.fileName && 
                            dlg.fileName != Game.UI.DlgBase<Game.UI.DlgJoyStick1, DlgJoyStick1Behaviour>.singleton.fileName && 
                            dlg.fileName != Game.UI.DlgBase<Game.UI.DlgJoyStick2, DlgJoyStick2Behaviour>.singleton.fileName &&
                            dlg.fileName != Game.UI.DlgBase<Game.UI.DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.fileName)
                        {
                            dlg.SetVisible(false);
                        }
                    }
                    break;
            }

			// Whatever the state, map loading is shown whenever the scene still needs a map
			// loaded, even if a case above hid it.
			if ( SceneManager.Instance.NeedLoadMap )
			{
				Game.UI.DlgBase<Game.UI.DlgMapLoading, DlgMapLoadingBehaviour>.singleton.SetVisible( true );
			}
        }

        /// <summary>
        /// Marks the pending transition and appends the dialogs that must be ready before the
        /// transition counts as done. The list is only appended to here; AllPersistentDlgPrepared
        /// empties it. Any state other than Main or Ectype changes nothing.
        /// </summary>
        public void SetUIGroup(UIState state)
        {
            if ( UIState.Main == state )
            {
                m_UIGroupStateChange = UIGroupStateChange.EctypeToMain;

                //比如, 一定要某个Dlg存在, 其他Dlg加载, 但是Dlg因为某种原因(没有任务信息, 退出地图了)没有显示, 情况下面1.可能这里的Dlg就被Unload了
                //你再从地图退出去, 其他Dlg重新加载的时候, 由于此Dlg "Prepared" = false, 就不会显示.
                //下面就是增加了需要显示的Dlg列表用来控制你真正需要关闭的界面.
                m_ListVisibleUIDlg.Add(Game.UI.DlgBase<Game.UI.DlgJoyStick1, DlgJoyStick1Behaviour>.singleton);
                m_ListVisibleUIDlg.Add(Game.UI.DlgBase<DlgJoyStick3, DlgJoyStick3Behaviour>.singleton);
                m_ListVisibleUIDlg.Add(Game.UI.DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton);
                m_ListVisibleUIDlg.Add(Game.UI.DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton);
            }
            else if (UIState.Ectype == state)
            {
                m_UIGroupStateChange = UIGroupStateChange.MainToEctype;

                m_ListVisibleUIDlg.Add(Game.UI.DlgBase<DlgMe, DlgMeBehaviour>.singleton);
                m_ListVisibleUIDlg.Add(Game.UI.DlgBase<DlgJoyStick1, DlgJoyStick1Behaviour>.singleton);
                m_ListVisibleUIDlg.Add(Game.UI.DlgBase<DlgJoyStick2, DlgJoyStick2Behaviour>.singleton);
                m_ListVisibleUIDlg.Add(Game.UI.DlgBase<DlgHeadInfo, DlgHeadInfoBehaviour>.singleton);
            }
        }

        /// <summary>
        /// Hides the instance-entry and target panels if they are visible, then lets each listed
        /// manager singleton apply its own UI state after the map change, in the order written.
        /// </summary>
        public void UpdateUIAfterChangeMap()
        {
            if (Game.UI.DlgBase<Game.UI.DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton.IsVisible() )
            {
				Game.UI.DlgBase<Game.UI.DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton.SetVisible( false );
            }
            if (Game.UI.DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.singleton.IsVisible() )
            {
				Game.UI.DlgDynamicBase<DlgTargetDynamic, IDlgTargetDynamic>.singleton.SetVisible( false );
            }
            OfflineArena.Instance.SetUIState();
            OnlineArena.Instance.SetUIState();
            GuildBattleArena.Instance.SetUIState();
            WorldBossManager.Instance.SetUIState();
            GuildBossManager.Instance.SetUIState();
            Echochrome.Instance.SetUIState();
            Plunder.Instance.SetUIState();
        }

        /// <summary>
        /// While a transition is pending, returns false as soon as any awaited dialog is not both
        /// Prepared and StartFinished, leaving the list intact for the next poll. When it returns
        /// true, or when no transition is pending, the list is emptied.
        /// </summary>
        public bool AllPersistentDlgPrepared()
        {
            if (UIGroupStateChange.None != m_UIGroupStateChange)
            {
                foreach (IXUIDlg dlg in m_ListVisibleUIDlg)
                {
                    if (false == dlg.Prepared || false == dlg.StartFinished)
                    {
                        return false;
                    }
                }
            }

            //清空需要显示的UI列表
            m_ListVisibleUIDlg.Clear();

            return true;
        }

        /// <summary>
        /// Unloads the outgoing group's persistent dialogs: leaving an instance drops those named
        /// in EctypeUIPersistentList, and entering one drops those in MainUIPersistentList. Each is
        /// hidden first and leaves its layer list only if UnLoad succeeds. With no pending
        /// transition nothing happens.
        /// </summary>
        public void RemoveAllPersistentDlg()
        {
            if (UIGroupStateChange.EctypeToMain == m_UIGroupStateChange)
            {
                try
                {
                    //特征文件在此出现会引起两个问题:
                    //1. UI界面A 依赖于 常驻文件 A;
                    // 地图 A->B, 由于文件A 还在内存里, 所以不会卸载. UI A 却卸载了. 地图 B->A 的时候, 文件A 会被重新加载. (原来是UI A 还在, 并且依赖文件 A);
                    //2. UI界面B 不依赖 常驻文件 A;
                    // 地图 A->B, 由于文件A 还在内存里, 所以不会卸载. UI B 却没有重新加载. 地图 B->A 的时候, 文件A 还是不会加载, 显示到时候(假设文件 A 正好是闪现的特征文件 B), 就会找不到文件. (删除之前, UI B依赖this ,非this依赖UI), 
                    //所以必须将依赖 this 的 UI们 先卸载, 然后when不是 this 的 UI 卸载的时候显示.
                    foreach (IXUIDlg dlg in m_listDlg)
                    {
                        // Names are compared lower-cased, so the configured list must hold
                        // lower-case file names for a dialog to match.
                        if (GameConfig.Instance.EctypeUIPersistentList.Contains(dlg.fileName.ToLower()))
                        {
                            // Indexer lookup: a dialog whose layer has no list throws, and the
                            // catch then ends the whole loop, leaving later dialogs in the list
                            // loaded.
                            List<IXUIDlg> dlgList = m_dicUILayer[dlg.LayerNew];

                            dlg.SetVisible(false);
                            if (dlg.UnLoad())
                            {
                                dlgList.Remove(dlg);
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    string strMsg = string.Format("UIManager RemoveAllPersistentDlg EctypeToMain Exception: {0}", exp.ToString());

                    MyDebuger.LogError(strMsg);
                    m_Log.Error(strMsg);
                }
            }
            else if (UIGroupStateChange.MainToEctype == m_UIGroupStateChange)
            {
                try
                {
                    //先删除特征UI, 然后不是常驻UI的UI, 自动删除的时候会加载常驻UI, 这就随着特殊的文件加载了, 而且是常驻的.
                    foreach (IXUIDlg dlg in m_listDlg)
                    {
                        // Same hide-then-unload steps as the branch above, applied to the
                        // main-city list.
                        if (GameConfig.Instance.MainUIPersistentList.Contains(dlg.fileName.ToLower()))
                        {
                            List<IXUIDlg> dlgList = m_dicUILayer[dlg.LayerNew];

                            dlg.SetVisible(false);
                            if (dlg.UnLoad())
                            {
                                dlgList.Remove(dlg);
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    string strMsg = string.Format("UIManager RemoveAllPersistentDlg MainToEctype Exception: {0}", exp.ToString());
                    MyDebuger.LogError(strMsg);
                    m_Log.Error(strMsg);
                }
            }
        }

        /// <summary>
        /// Loads the incoming group's persistent dialogs from m_AllUIDlgs, using the configured
        /// names exactly as written and skipping unregistered ones, then clears the transition
        /// flag. After this, AllPersistentDlgPrepared no longer waits on the dialog list, and
        /// IsInMainCity or IsInEctype can return true.
        /// </summary>
        public void LoadAllPersistentDlg()
        {
            if (UIGroupStateChange.EctypeToMain == m_UIGroupStateChange)
            {
                foreach (string strDlgFileName in GameConfig.Instance.MainUIPersistentList)
                {
                    if (m_AllUIDlgs.ContainsKey(strDlgFileName))
                    {
                        // Only starts loading; nothing here waits for the dialog to become
                        // prepared.
                        m_AllUIDlgs[strDlgFileName].Load();
                    }
                }
            }
            else if (UIGroupStateChange.MainToEctype == m_UIGroupStateChange)
            {
                foreach (string strDlgFileName in GameConfig.Instance.EctypeUIPersistentList)
                {
                    if (m_AllUIDlgs.ContainsKey(strDlgFileName))
                    {
                        m_AllUIDlgs[strDlgFileName].Load();
                    }
                }
            }

            // Cleared even when no transition was pending, so this call always ends a switch.
            m_UIGroupStateChange = UIGroupStateChange.None;
        }

		/// <summary>
		/// Hides every dialog in the snapshot list, whatever its layer or persistence.
		/// </summary>
		public void CloseAllDlg()
		{
			foreach (IXUIDlg dlg in m_listDlg)
			{
				dlg.SetVisible(false);
			}
		}

		/// <summary>
		/// Calls UnLoad on every dialog without checking the result and without touching the layer
		/// lists, unlike SetVisible and RemoveAllPersistentDlg.
		/// </summary>
		public void UnLoadAllDlg()
		{
			foreach (IXUIDlg dlg in m_listDlg)
			{
				dlg.UnLoad();
			}
		}

		/// <summary>
		/// Does nothing before Init or for a null object; otherwise the tool applies the strings to
		/// the object.
		/// </summary>
		public void Localize(GameObject gameObj, Dictionary<string, string> localStrings)
        {
            if (null != m_uiTool && null != gameObj)
            {
                m_uiTool.Localize(gameObj, localStrings);
            }
        }
        #endregion

        #region 预载入

        /// <summary>
        /// Set by AddDlg and cleared by Update once m_listDlg has been rebuilt from m_dicDlgs.
        /// </summary>
        private bool m_bNeedUpdateDlgList = false;
        /// <summary>
        /// Snapshot of the registered dialogs that Update, LateUpdate, SetUIState and the close and
        /// unload helpers iterate. It lags behind m_dicDlgs until the next Update after an AddDlg.
        /// </summary>
        private List<IXUIDlg> m_listDlg = new List<IXUIDlg>();
        #endregion

		#region 状态
		/// <summary>
		/// Defaults to Login (value 0) and is never set to Story.
		/// </summary>
		private UIState m_uiState;

		public UIState CurrentUIState
		{
			get { return m_uiState; }
		}

		/// <summary>
		/// True only once the switch into the main city has finished: state Main with no pending
		/// transition.
		/// </summary>
		public bool IsInMainCity()
		{
			return m_uiState == UIState.Main && m_UIGroupStateChange == UIGroupStateChange.None;
		}

		/// <summary>
		/// Same rule for an instance: state Ectype with no pending transition.
		/// </summary>
		public bool IsInEctype()
		{
			return m_uiState == UIState.Ectype && m_UIGroupStateChange == UIGroupStateChange.None;
		}

		public bool IsInNoviceEctype()
		{
			// Also requires a visible NPC talk and a current instance id of exactly 99.
			return IsInEctype() && Game.UI.DlgBase<Game.UI.DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.IsVisible() && Ectype.Instance.EctypeID == 99;
		}
#endregion
	}
}
