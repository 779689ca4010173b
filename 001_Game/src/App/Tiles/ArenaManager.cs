// The other lineage's arena service, joined to the main Game.Logic.OfflineArena.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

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
		public static ArenaManager singleton { get { return instance; } }

		private static Game.Logic.OfflineArena Arena
		{
			get { return Game.Logic.OfflineArena.Instance; }
		}

		// Purchases are counted up to 20: the main arena keeps the purchases still allowed.
		private const uint MaxBuyNumber = 20u;

		public uint m_FightNumber { get { return Arena.CountLeft; } }
		public uint m_BuyNumber { get { return Arena.m_wChargeCountLeft >= MaxBuyNumber ? 0u : MaxBuyNumber - Arena.m_wChargeCountLeft; } }
		public uint m_Score { get { return Arena.m_iMyScore; } }
		// Zero-based rank (the main arena counts from 1).
		public uint m_Rank { get { return Arena.m_iMyRank > 0 ? Arena.m_iMyRank - 1u : 0u; } }

		// The score at which the next grade starts; the own score at the top grade.
		public uint m_rankMaxScore
		{
			get
			{
				if (Game.DataArenagradeManager.Instance.DataList.Count == 0)
				{
					return Arena.m_iMyScore;
				}
				int grade = 0, left = 0, delta = 0;
				Game.Logic.OfflineArena.GetRankInfoByGrade((int)Arena.m_iMyScore, ref grade, ref left, ref delta);
				return (uint)((int)Arena.m_iMyScore - left + delta);
			}
		}

		// Set when a rank award waits to be claimed.
		public bool m_isRankAward;

		// Time left until the next challenge, as m:ss.
		public string m_timeStamp
		{
			get
			{
				int left = Mathf.Max(0, Arena.m_leftChallengeTime - (int)(Time.time - Arena.m_lastRecvTime));
				return string.Format("{0}:{1:D2}", left / 60, left % 60);
			}
		}

		public List<ArenaEntry> m_List_WinInfo = new List<ArenaEntry>();

		public List<StArenaPlayer> m_List_Role
		{
			get
			{
				List<StArenaPlayer> list = new List<StArenaPlayer>();
				foreach (client.protocol.ClientMatchInfo info in Arena.m_MatchInfoList)
				{
					StArenaPlayer p = new StArenaPlayer();
					p.uid = info.m_dwRoleID;
					p.forcesId = info.m_wRank > 0 ? info.m_wRank - 1 : 0;
					p.name = Encoding.UTF8.GetString(info.m_strRoleName.getBytes());
					p.ability = info.m_dwFightPower;
					p.faction = info.m_btProfession;
					list.Add(p);
				}
				return list;
			}
		}

		public int GetBuyPrice(int times)
		{
			Game.DataArenabattleconfig config = Arena.ArenaConfig;
			return config != null ? config.PayValue * times : 0;
		}

		public void OpenArenaWindow() { Arena.OpenArena(); }
		// The quick menu's arena entry: the arena screen with the player's state.
		public void ShowClientState() { Arena.OpenArena(); }
		public void ReqArenaInfo() { Arena.SendMsgReqSelfInfo(); }
		// The opponents as DlgArenaInfo lists them: role id and rank from the match list. The match info carries no
		// win, tier or grade, so those keep their defaults (not yet beaten, no tier); pk marks a real player.
		public List<ArenaEntry> GetPlayers()
		{
			List<ArenaEntry> list = new List<ArenaEntry>();
			foreach (client.protocol.ClientMatchInfo info in Arena.m_MatchInfoList)
			{
				ArenaEntry p = new ArenaEntry();
				p.playerUId = info.m_dwRoleID;
				p.rankTop = info.m_wRank;
				p.pk = !info.m_bisNPC;
				list.Add(p);
			}
			return list;
		}
		public void SendChallengeRequest(uint playerId, uint profession) { Arena.SendMsgReqEnterArena(false, playerId); }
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
