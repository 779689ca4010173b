// The ship state the HUD reads: the player's ship line, whether a live ship is in use, and how the
// last move order was given; the ship window and its replies are Game.Logic.Expedition's.
using System;
using Game.Msg;

namespace App.Tiles
{
	internal sealed partial class ShipManager
	{
		private static readonly ShipManager instance = new ShipManager();

		private Models.Rating lineNum = Models.Rating.First;
		private bool usedLiveShip;
		private ActionMode actionMode = ActionMode.Move;

		private ShipManager()
		{
		}

		public static ShipManager Instance() { return instance; }
		public static ShipManager GetInstance() { return instance; }
		public static ShipManager A() { return instance; }

		// Rating.First: no ship line.
		public Models.Rating GetLineNum() { return lineNum; }
		public void SetLineNum(Models.Rating value) { lineNum = value; }
		public bool IsUsedLiveShip() { return usedLiveShip; }
		public void SetUsedLiveShip(bool value) { usedLiveShip = value; }
		public void SetActionMode(ActionMode mode) { actionMode = mode; }
		public ActionMode D() { return actionMode; }

		// The HUD ship button: asks for the expedition state, whose reply opens the ship window.
		public void OpenShipWindow(ActionMode mode)
		{
			actionMode = mode;
			Game.Logic.Expedition.Instance.Init(Game.Logic.ExpeditionShipType.Default);
		}

		// The ship messages are the expedition's Game.Msg replies: each hands its bytes to Expedition.
		public void OnMessage527(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionInfo.Type, data, Exp.OnMsgServerAckExpeditionInfo); }
		public void OnMessage1039(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionTaskRefresh.Type, data, Exp.OnMsgServerAckExpeditionTaskRefresh); }
		public void OnMessage1551(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionMonsterEvolution.Type, data, Exp.OnMsgServerAckExpeditionMonsterEvolution); }
		public void OnMessage2063(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionBoarding.Type, data, Exp.OnMsgServerAckExpeditionBoarding); }
		public void OnMessage2575(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionRewardInfo.Type, data, Exp.OnMsgServerNotifyExpeditionRewardInfo); }
		public void OnMessage3087(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionTaskBegin.Type, data, Exp.OnMsgServerAckExpeditionTaskBegin); }
		public void OnMessage3343(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionRandomEvent.Type, data, Exp.OnMsgServerNotifyExpeditionRandomEvent); }
		public void OnMessage3599(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionLevelUp.Type, data, Exp.OnMsgServerNotifyExpeditionLevelUp); }
		public void OnMessage3855(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionMonsterLevelUp.Type, data, Exp.OnMsgServerNotifyExpeditionMonsterLevelUp); }
		public void OnMessage4367(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionExchangePosition.Type, data, Exp.OnMsgServerAckExpeditionExchangePosition); }
		public void OnMessage4623(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionAddMonster.Type, data, Exp.OnMsgServerNotifyExpeditionAddMonster); }
		public void OnMessage4879(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionDelMonster.Type, data, Exp.OnMsgServerNotifyExpeditionDelMonster); }
		public void OnMessage5135(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionTaskComplete.Type, data, Exp.OnMsgServerNotifyExpeditionTaskComplete); }
		public void OnMessage5391(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionAddExp.Type, data, Exp.OnMsgServerNotifyExpeditionAddExp); }
		public void OnMessage5647(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionMonsterAddExp.Type, data, Exp.OnMsgServerNotifyExpeditionMonsterAddExp); }
		public void OnMessage5903(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionActionPointChange.Type, data, Exp.OnMsgServerNotifyExpeditionActionPointChange); }
		public void OnMessage6159(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionAddOneShip.Type, data, Exp.OnMsgServerNotifyExpeditionAddOneShip); }
		public void OnMessage6415(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionAddOneCabin.Type, data, Exp.OnMsgServerNotifyExpeditionAddOneCabin); }
		public void OnMessage6671(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionShipToArea.Type, data, Exp.OnMsgServerNotifyExpeditionShipToArea); }
		public void OnMessage6927(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionAreaIsExplored.Type, data, Exp.OnMsgServerNotifyExpeditionAreaIsExplored); }
		public void OnMessage7183(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionRefreshShipProperty.Type, data, Exp.OnMsgServerNotifyExpeditionRefreshShipProperty); }
		public void OnMessage7951(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionLockMonster.Type, data, Exp.OnMsgServerAckExpeditionLockMonster); }
		public void OnMessage8207(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionMonsterSkillList.Type, data, Exp.OnMsgServerNotifyExpeditionMonsterSkillList); }
		public void OnMessage9231(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionButtonFlash.Type, data, Exp.OnMsgServerNotifyExpeditionButtonFlash); }
		public void OnMessage8975(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionShipDefiniteTime.Type, data, Exp.OnMsgServerNotifyExpeditionShipDefiniteTime); }
		public void OnMessage9743(Flags.EquipSoulData data) { Forward(MsgServerAckShipProperty.Type, data, Exp.OnMsgServerAckShipProperty); }
		public void OnMessage10511(Flags.EquipSoulData data) { Forward(MsgServerNotifyExpeditionOpen.Type, data, Exp.OnMsgServerNotifyExpeditionOpen); }
		public void OnMessage11279(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionRecruitInfo.Type, data, Exp.OnMsgServerAckExpeditionRecruitInfo); }
		public void OnMessage11791(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionRecruit.Type, data, Exp.OnMsgServerAckExpeditionRecruit); }
		public void OnMessage12303(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionMonsterBatchEvolution.Type, data, Exp.OnMsgServerAckExpeditionMonsterBatchEvolution); }
		public void OnMessage13071(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionShipSkillList.Type, data, Exp.OnMsgServerAckExpeditionShipSkillList); }
		public void OnMessage13583(Flags.EquipSoulData data) { Forward(MsgServerAckExpeditionShipEquipInfo.Type, data, Exp.OnMsgServerAckExpeditionShipEquipInfo); }

		private static Game.Logic.Expedition Exp { get { return Game.Logic.Expedition.Instance; } }

		private static void Forward(ushort type, Flags.EquipSoulData data, Action<RecvMsgPacket> handler)
		{
			byte[] body = data.a();
			RecvMsgPacket.Instance.Init(new MsgDynamic(type, body, body.Length));
			handler(RecvMsgPacket.Instance);
		}
	}
}
