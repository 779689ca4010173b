// The ship state the HUD reads: the player's ship line, whether a live ship is in use, and how the
// last move order was given; the ship window and its replies are Game.Logic.Expedition's.
using System;
using Game;
using Game.Msg;

namespace App.Tiles
{
	internal sealed partial class ShipManager
	{
		private static readonly ShipManager instance = new ShipManager();

		private bool usedLiveShip;
		private ActionMode actionMode = ActionMode.Move;

		private ShipManager()
		{
		}

		public static ShipManager Instance() { return instance; }
		public static ShipManager GetInstance() { return instance; }

		// Rating.First: no ship line, while the server has not opened the expedition (Expedition.OpenState).
		public Models.Rating GetLineNum() { return Exp.OpenState == EExpeditionOpenType.eExpeditionOpenType_Close ? Models.Rating.First : Models.Rating.FirstAlias; }
		public bool IsUsedLiveShip() { return usedLiveShip; }
		public void SetUsedLiveShip(bool value) { usedLiveShip = value; }
		public void SetActionMode(ActionMode mode) { actionMode = mode; }
		public ActionMode GetActionMode() { return actionMode; }

		// The HUD ship button: asks for the expedition state, whose reply opens the ship window.
		public void OpenShipWindow(ActionMode mode)
		{
			actionMode = mode;
			Game.Logic.Expedition.Instance.Init(Game.Logic.ExpeditionShipType.Default);
		}

		// The ship messages (the other version routes them to this manager by number: 527, 1039, ...) are the
		// expedition's Game.Msg replies: each is registered with its Expedition handler.
		public void RegisterHandlers()
		{
			MsgManager.Instance.Register(MsgServerAckExpeditionInfo.Type, Exp.OnMsgServerAckExpeditionInfo);
			MsgManager.Instance.Register(MsgServerAckExpeditionTaskRefresh.Type, Exp.OnMsgServerAckExpeditionTaskRefresh);
			MsgManager.Instance.Register(MsgServerAckExpeditionMonsterEvolution.Type, Exp.OnMsgServerAckExpeditionMonsterEvolution);
			MsgManager.Instance.Register(MsgServerAckExpeditionBoarding.Type, Exp.OnMsgServerAckExpeditionBoarding);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionRewardInfo.Type, Exp.OnMsgServerNotifyExpeditionRewardInfo);
			MsgManager.Instance.Register(MsgServerAckExpeditionTaskBegin.Type, Exp.OnMsgServerAckExpeditionTaskBegin);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionRandomEvent.Type, Exp.OnMsgServerNotifyExpeditionRandomEvent);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionLevelUp.Type, Exp.OnMsgServerNotifyExpeditionLevelUp);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionMonsterLevelUp.Type, Exp.OnMsgServerNotifyExpeditionMonsterLevelUp);
			MsgManager.Instance.Register(MsgServerAckExpeditionExchangePosition.Type, Exp.OnMsgServerAckExpeditionExchangePosition);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionAddMonster.Type, Exp.OnMsgServerNotifyExpeditionAddMonster);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionDelMonster.Type, Exp.OnMsgServerNotifyExpeditionDelMonster);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionTaskComplete.Type, Exp.OnMsgServerNotifyExpeditionTaskComplete);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionAddExp.Type, Exp.OnMsgServerNotifyExpeditionAddExp);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionMonsterAddExp.Type, Exp.OnMsgServerNotifyExpeditionMonsterAddExp);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionActionPointChange.Type, Exp.OnMsgServerNotifyExpeditionActionPointChange);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionAddOneShip.Type, Exp.OnMsgServerNotifyExpeditionAddOneShip);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionAddOneCabin.Type, Exp.OnMsgServerNotifyExpeditionAddOneCabin);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionShipToArea.Type, Exp.OnMsgServerNotifyExpeditionShipToArea);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionAreaIsExplored.Type, Exp.OnMsgServerNotifyExpeditionAreaIsExplored);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionRefreshShipProperty.Type, Exp.OnMsgServerNotifyExpeditionRefreshShipProperty);
			MsgManager.Instance.Register(MsgServerAckExpeditionLockMonster.Type, Exp.OnMsgServerAckExpeditionLockMonster);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionMonsterSkillList.Type, Exp.OnMsgServerNotifyExpeditionMonsterSkillList);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionButtonFlash.Type, Exp.OnMsgServerNotifyExpeditionButtonFlash);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionShipDefiniteTime.Type, Exp.OnMsgServerNotifyExpeditionShipDefiniteTime);
			MsgManager.Instance.Register(MsgServerAckShipProperty.Type, Exp.OnMsgServerAckShipProperty);
			MsgManager.Instance.Register(MsgServerNotifyExpeditionOpen.Type, Exp.OnMsgServerNotifyExpeditionOpen);
			MsgManager.Instance.Register(MsgServerAckExpeditionRecruitInfo.Type, Exp.OnMsgServerAckExpeditionRecruitInfo);
			MsgManager.Instance.Register(MsgServerAckExpeditionRecruit.Type, Exp.OnMsgServerAckExpeditionRecruit);
			MsgManager.Instance.Register(MsgServerAckExpeditionMonsterBatchEvolution.Type, Exp.OnMsgServerAckExpeditionMonsterBatchEvolution);
			MsgManager.Instance.Register(MsgServerAckExpeditionShipSkillList.Type, Exp.OnMsgServerAckExpeditionShipSkillList);
			MsgManager.Instance.Register(MsgServerAckExpeditionShipEquipInfo.Type, Exp.OnMsgServerAckExpeditionShipEquipInfo);
		}

		private static Game.Logic.Expedition Exp { get { return Game.Logic.Expedition.Instance; } }
	}
}
