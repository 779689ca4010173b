// The other lineage's guild-battle service, joined to the main Game.Logic.GuildBattleManager and
// to the player's guild in Game.Logic.RoleGuild.
namespace App.Tiles
{
	internal sealed class GuildBattleManager
	{
		private static readonly GuildBattleManager instance = new GuildBattleManager();

		private GuildBattleManager()
		{
		}

		public static GuildBattleManager Instance() { return instance; }
		public static GuildBattleManager GetInstance() { return instance; }
		public static GuildBattleManager singleton { get { return instance; } }

		// The league bracket by round (32 to 16, 16 to 4, 4 to 2), the league stage and the own sign-up and
		// watching state, as the league replies set them.
		public readonly System.Collections.Generic.List<B.BattleRecord> MatchData32To16 = new System.Collections.Generic.List<B.BattleRecord>();
		public readonly System.Collections.Generic.List<B.BattleRecord> MatchData16To4 = new System.Collections.Generic.List<B.BattleRecord>();
		public readonly System.Collections.Generic.List<B.BattleRecord> MatchData4To2 = new System.Collections.Generic.List<B.BattleRecord>();
		public ApplyState Stage;
		public ApplyState GetApplyState() { return Stage; }
		// The main guild battles (Game.Logic.Guild, GuildBattleArena) never turn the player into a ride.
		public bool IsChangeToRide() { return false; }
		public bool IsApplied;
		public bool WatchState;

		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(GuildBattleManager));

		// The land war: own camp, enemy guild, own score, rank and scouts sent, and the holders of the lands by building.
		// The main lineage sends no land messages, so these keep their defaults.
		public CampType Group;
		public string EnemyName = string.Empty;
		public int Score;
		public int Rank;
		public int Dispatch;
		public int TotalDispatch;
		private readonly System.Collections.Generic.Dictionary<int, B.LandOccupation> builtinGuilds = new System.Collections.Generic.Dictionary<int, B.LandOccupation>();

		public B.LandOccupation GetBuiltinGuild(int buildId)
		{
			B.LandOccupation occupation;
			return builtinGuilds.TryGetValue(buildId, out occupation) ? occupation : null;
		}

		// The main lineage has no land, land rank or honor roll messages: these requests are logged and dropped.
		public void LandScout(int buildId) { Log.DebugFormat("LandScout {0}: no land messages", buildId); }
		public void RequestSelfRank() { Log.Debug("RequestSelfRank: no land messages"); }
		public void ShowHonorRank() { Log.Debug("ShowHonorRank: no land messages"); }

		// The guilds of the battle: the main battle's guild list.
		public void ReqApplyList() { Game.Logic.GuildBattleManager.Instance.SendReqForRankList(); }

		// 0 while the player is in no guild.
		public uint GetOwnGuildId()
		{
			client.protocol.PlayerGuildInfo info = Game.Logic.RoleGuild.Instance.PlayerGuildInfo;
			return info != null ? info.m_dwGuildID : 0u;
		}

		public uint GetGuildId() { return GetOwnGuildId(); }
		// The guild commanding the camp choice: the main lineage keeps none, so neutral: 0 (no guild).
		public uint GetCommanderGuildId() { return 0u; }

		// Answer to an invitation into the guild guildId.
		public void GuildReply(uint guildId, bool agree) { Game.Logic.RoleGuild.Instance.SendReqForGuildInviteAgree(guildId, agree); }

		// Sign-up, camp choice and watching go through the main guild battle (Game.Logic.Guild).
		public void ReqApply() { Game.Logic.Guild.Instance.ReqSign(); }
		public void CancelApply() { Game.Logic.Guild.Instance.ReqCancelSign(); }
		public void ReqObserverGame() { Game.Logic.Guild.Instance.ReqWatching(); }
		public void DisWatchGame() { Game.Logic.Guild.Instance.ReqCancelWatching(); }
		// The main lineage has no league base map: its nearest entry is the in-fight team view (refused outside a fight).
		public void EnterLeagueBaseMap() { Game.Logic.Guild.Instance.ReqCombatTeamInfo(); }
		public void ReqGuildRabInter(CampType side)
		{
			Game.Logic.Guild.Instance.ReqJoinCamp(side == CampType.Side2 ? Game.Msg.EFamilyCamp.eFamilyCampB : Game.Msg.EFamilyCamp.eFamilyCampA);
		}

		// Invites the named player into the own guild.
		public void SendGuildInvite(string name) { Game.Logic.Guild.Instance.SendMsgClientGuildInvite(name); }
		public void InviteJoinGuild(string name) { SendGuildInvite(name); }
		public void ExcuteInvitationReq(string name) { SendGuildInvite(name); }

		public void ReqSetOffer(uint roleId, byte officeId) { Game.Logic.RoleGuild.Instance.SendReqForGuildAppoint(roleId, officeId, true); }

		public void ResetState() { Game.Logic.GuildBattleManager.Instance.Reset(); }

		// The quick menu's auto-play entry: starts or stops the auto fight.
		public void ToggleAutoPlay()
		{
			if (AutoFightManager.Instance().CurState()) { AutoFightManager.Instance().StopAuto(); }
			else { AutoFightManager.Instance().StartAndPersistAuto(); }
		}

		// The HUD guild-battle button; the weekend battle button, shown while the guild's battle icon is on.
		public void ShowGuildBattleMsg() { Game.Logic.GuildBattleManager.Instance.ShowGuildUI(); }
		public bool CanShowGW() { return Game.Logic.Guild.Instance.ShowBattleIcon; }
		public void SendGWRoute() { Game.Logic.Guild.Instance.ReqBattleDetail(); }

		// Guild prayer, over Game.Logic.Guild (today's prayer counts per tier, the anger that fills toward the lucky turn).
		public byte PrayType;

		public GuildMemberRecord FindMember(uint roleId)
		{
			client.protocol.PtcG2CRes_GuildMemberList list = Game.Logic.RoleGuild.Instance.GuildMemberListInfo;
			if (list == null) { return null; }
			client.protocol.GuildMemberInfo info = list.m_oVecMemberList.Find(m => m.m_dwID == roleId);
			return info != null ? new GuildMemberRecord(info) : null;
		}

		public int GetPrayCount() { return Game.Logic.Guild.Instance.Anger; }

		public int[] GetNextFreeTimes() { return System.Array.ConvertAll(Game.Logic.Guild.Instance.PrayCount, n => (int)n); }

		public void SetPrayType(byte type)
		{
			PrayType = type;
			Game.Logic.Guild.Instance.SendMsgClientGuildAskClifford(type);
		}

		// Guild boss: the hero's boss progress (entry 3 is the highest unlocked boss level) and today's refresh count;
		// no message fills them yet.
		private readonly int[] heroBossInfo = new int[4];
		public int BossRefreshCount;

		public int[] GetHeroBossInfo() { return heroBossInfo; }

		public int BossCurRefresh() { return BossRefreshCount; }

		// The fight button: enters the boss's lair once it is called, else calls the boss at that place in the guild boss list.
		public void BossFightEnd(byte index)
		{
			System.Collections.Generic.List<BossInfo> bosses = BossManager.Instance().ConfigInfo();
			if (Game.UI.DlgGuildBoss.singleton.BossState != 0)
			{
				Game.Logic.GuildBossManager.Instance.SendMsgReqEnterGuildBoss();
			}
			else if (index < bosses.Count)
			{
				Game.Logic.GuildBossManager.Instance.SendMsgReqCallGuildBoss(bosses[index].BossID());
			}
		}
	}
}
