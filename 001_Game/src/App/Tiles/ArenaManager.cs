// The other lineage's arena service, joined to the main Game.Logic.OfflineArena.
using System.Collections.Generic;

namespace App.Tiles
{
	internal sealed class ArenaManager
	{
		private static readonly ArenaManager instance = new ArenaManager();

		private ArenaManager()
		{
		}

		public static ArenaManager Instance() { return instance; }
		public static ArenaManager GetInstance() { return instance; }
		public static ArenaManager A() { return instance; }
		public static ArenaManager singleton { get { return instance; } }

		private static Game.Logic.OfflineArena Arena
		{
			get { return Game.Logic.OfflineArena.Instance; }
		}

		public void OpenArenaWindow() { Arena.OpenArena(); }
		public void ReqArenaInfo() { Arena.SendMsgReqSelfInfo(); }
		public List<client.protocol.ClientMatchInfo> GetPlayers() { return Arena.m_MatchInfoList; }
		public void SendChallengeRequest(uint playerId, int profession) { Arena.SendMsgReqEnterArena(false, playerId); }
		public void SendArenaChallengeRequest(uint playerId, uint id) { Arena.SendMsgReqEnterArena(false, playerId); }
		public void SendGetArenaMessageRequest(int page) { Arena.SendMsgReqArenaFightRecord(); }
		public void SendGetRankAwardRequest() { Arena.SendMsgReqArenaAwardState(); }

		// Each purchase is one request for one more challenge.
		public void SendBuyTimesRequest(int times)
		{
			for (int i = 0; i < times; i++)
			{
				Arena.SendMsgReqAddArenaCount();
			}
		}
	}
}
