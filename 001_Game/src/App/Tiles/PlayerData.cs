/*
 * The other lineage's board-game ("rich") state, joined to the main one: every value is
 * Game.Logic.RichMan's (filled from the server's rich-man messages), and every request goes out
 * through RichMan's Game.Msg sends; RegisterHandlers registers RichMan's handlers of the replies.
 */
using System;
using System.Collections.Generic;
using Game;
using Game.Logic;
using Game.Msg;
using Models;

namespace App.Tiles
{
	public sealed class PlayerData
	{
		public static readonly PlayerData instance = new PlayerData();

		private PlayerData()
		{
		}

		public static PlayerData Get() { return instance; }
		public static PlayerData Instance() { return instance; }

		private static RichMan Rich { get { return RichMan.Instance; } }

		public int GetPointAt() { return Rich.PointAt; }
		// Rolls left.
		public int GetPointSum() { return Rich.Point; }
		// Face of the last roll.
		public int GetPoint() { return Rich.LastDice; }
		public bool GetAuto() { return Rich.AutoBuy; }
		// The knight/crown square's chosen reward index.
		public int GetStep() { return Rich.BonusIndex; }
		public int GetRandomItemIndex() { return Rich.BonusIndex; }
		// Times the boss square was entered.
		public int GetProgress() { return Rich.EnterTimes; }
		public uint GetAward() { return Rich.CurGive; }
		public bool GetMultiActive() { return Rich.MultipleAward; }
		public bool HasMultiAward() { return Rich.MultipleAward; }
		public bool HasPendingMulti() { return Rich.MultipleAward; }
		public int GetMultiFs() { return Rich.MultipleAward ? 2 : 1; }
		// The last roll did not use up a point.
		public bool GetOnceAward() { return Rich.NotConsumePoint; }
		public int GetFreeTimesDC() { return Rich.Point; }

		// The boss (event 2) has its table's hit points less one per entry.
		public int GetBossHp()
		{
			D.EventData boss = D.TableManager.Get().GetEvent(2);
			int max = null == boss ? 0 : boss.GetMaxHp();
			return Math.Max(0, max - Rich.EnterTimes);
		}

		// The names of the items the rolls won, oldest first.
		public List<string> GetRecords()
		{
			List<string> records = new List<string>();
			foreach (uint id in Rich.Records)
			{
				DataItem row = DataItemManager.Instance.GetDataByID((int)id);
				records.Add(null != row ? row.ItemName : id.ToString());
			}
			return records;
		}

		public void Reload() { Rich.ReqRichManInfo(); }
		// Opens the board (the activity list's entry): asks for the state and shows it.
		public void OpenBoard()
		{
			Rich.ReqRichManInfo();
			Game.UI.DlgRich.singleton.SetVisible(true);
		}
		public void Scramble() { Rich.ReqDice(); }
		public void BuyCountDice(int count) { Rich.ReqRecharge((byte)count); }
		public void SetAuto(bool auto) { Rich.ReqAutoBuy(auto); }

		// First keeps the offered reward, FirstAlias changes it for the next one.
		public void ChooseOption(Option option)
		{
			Rich.ReqDiceSpecial(option == Option.First ? ERichManBonusSelectType.eRichManBonusSelectType_Get : ERichManBonusSelectType.eRichManBonusSelectType_Change);
		}

		// The board messages (the other version routes them here by number: 3856, 4368, ...) are RichMan's
		// Game.Msg replies: each is registered with its RichMan handler.
		public void RegisterHandlers()
		{
			MsgManager.Instance.Register(MsgServerAckRichManInfo.Type, Rich.OnMsgServerAckRichManInfo);
			MsgManager.Instance.Register(MsgServerAckDice.Type, Rich.OnMsgServerAckDice);
			MsgManager.Instance.Register(MsgServerAckDiceSpecial.Type, Rich.OnMsgServerAckDiceSpecial);
			MsgManager.Instance.Register(MsgServerAckRichManRecharge.Type, Rich.OnMsgServerAckRichManRecharge);
			MsgManager.Instance.Register(MsgServerAckRichManAutoBuy.Type, Rich.OnMsgServerAckRichManAutoBuy);
		}
	}
}
