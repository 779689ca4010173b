/*
 * Keeps a process-wide cache of leaderboard pages, with one RankingCategory per ranking type and
 * entry lists keyed by mode. RequestRanking sends a query when the cached list is missing or
 * empty, or when a reset has been flagged. Otherwise it shows the cached list and subscribes to
 * its player ids. OnRankingReceived stores the server reply, refreshes the ranking dialog and
 * subscribes in the same way. CheckHourlyReset only sets a flag, and the next NeedsRequest call
 * clears the whole cache. Detail and ship replies are read from the received data and handed
 * straight to their dialogs.
 */
namespace App.Tiles {
using System;
using System.Collections.Generic;
using Codes;
using Flags;
using Gameplay;
using Game.UI;
using M;


internal sealed class PlayerManager
{
	/// <summary>
	/// Cache for one ranking type. Each received reply overwrites Version and PageCount.
	/// </summary>
	public class RankingCategory
	{
		public ushort Version;
		public int PageCount;
		// The player's own place in this ranking (RankingDetailMessage; 0: not ranked).
		public int rankNum;
		/// <summary>
		/// An absent mode key and an empty list are both treated as not cached by NeedsRequest.
		/// </summary>
		public Dictionary<int, List<PlayerEntity>> EntriesByMode;
		public RankingCategory()
		{
			this.EntriesByMode = new Dictionary<int, List<PlayerEntity>>();
		}
	}
	private static readonly PlayerManager instance = new PlayerManager();
	private Dictionary<RankingType, PlayerManager.RankingCategory> categories;
	/// <summary>
	/// Set by CheckHourlyReset and cleared by the next NeedsRequest or Reset.
	/// </summary>
	private bool resetPending;
	private RankingType currentType;
	private int currentMode;
	/// <summary>
	/// Registers the same eight types as Reset. RequestRanking ignores any other type but the dialog's
	/// level, kill and fight-power tabs (asked by RankingList, kept by StorePage), and
	/// OnRankingReceived throws KeyNotFoundException for one.
	/// </summary>
	private PlayerManager()
	{
		Dictionary<RankingType, PlayerManager.RankingCategory> newCategories = new Dictionary<RankingType, PlayerManager.RankingCategory>();
		newCategories.Add(RankingType.ChengJiu, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.SHENG_WANG, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.PVP, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.SHEN_BING, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.ZHAN_JIA, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.XUNZHANG, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.FANG_ZHENG, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.PVE, new PlayerManager.RankingCategory());
		this.categories = newCategories;
	}
	public static PlayerManager Instance
	{
		get
		{
			return PlayerManager.instance;
		}
	}
	public RankingType CurrentType
	{
		get
		{
			return this.currentType;
		}
		private set
		{
			this.currentType = value;
		}
	}
	public int CurrentMode
	{
		get
		{
			return this.currentMode;
		}
		private set
		{
			this.currentMode = value;
		}
	}
	public Dictionary<RankingType, PlayerManager.RankingCategory> Categories
	{
		get
		{
			return this.categories;
		}
	}
	/// <summary>
	/// Swaps in a new dictionary, so a reference taken earlier from Categories keeps the old pages.
	/// </summary>
	public void Reset()
	{
		this.resetPending = false;
		Dictionary<RankingType, PlayerManager.RankingCategory> newCategories = new Dictionary<RankingType, PlayerManager.RankingCategory>();
		newCategories.Add(RankingType.ChengJiu, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.SHENG_WANG, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.PVP, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.SHEN_BING, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.ZHAN_JIA, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.XUNZHANG, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.FANG_ZHENG, new PlayerManager.RankingCategory());
		newCategories.Add(RankingType.PVE, new PlayerManager.RankingCategory());
		this.categories = newCategories;
	}
	public void CheckHourlyReset()
	{
		DateTime dateTime = ServerClock.Instance().Now;
		// The flag is set only when a call falls inside second 00:00 of a server hour. A call at
		// 12:00:01 does nothing, so this must be polled at least once per second.
		if (dateTime.Minute == 0)
		{
			if (ServerClock.Instance().Now.Second == 0)
			{
				this.resetPending = true;
			}
		}
	}
	private bool NeedsRequest(RankingType type, int mode)
	{
		if (!this.categories.ContainsKey(type))
		{
			return false;
		}
		// A pending reset discards every category, not just this one, and forces a query even if
		// this mode was cached.
		if (this.resetPending)
		{
			this.resetPending = false;
			this.Reset();
			return true;
		}
		return !this.categories[type].EntriesByMode.ContainsKey(mode) || this.categories[type].EntriesByMode[mode].Count == 0;
	}
	public void RequestRanking(RankingType type, int mode)
	{
		// The dialog's level, kill and fight-power tabs ask by the rank-list messages (RankingList), whose replies StorePage keeps.
		if ((type == RankingType.RANKING_CHARACTER_LEVEL || type == RankingType.RANKING_CHARACTER_DEADLY || type == RankingType.RANKING_PROFESSION_ALL) && (!this.categories.ContainsKey(type) || this.NeedsRequest(type, mode)))
		{
			client.protocol.ERankListType listType = type == RankingType.RANKING_CHARACTER_LEVEL ? client.protocol.ERankListType.ERANKLISTTYPE_LEVEL : (type == RankingType.RANKING_PROFESSION_ALL ? client.protocol.ERankListType.ERANKLISTTYPE_FIGHTPOWER : client.protocol.ERankListType.ERANKLISTTYPE_COMPETITIVE);
			Game.Logic.RankingList.Instance.SendMsgReqRankList(listType, mode, 8);
			Game.Logic.RankingList.Instance.SendMsgReqPlayerRank(Game.Logic.Login.Instance.m_RoleId, listType);
			return;
		}
		if (!this.categories.ContainsKey(type))
		{
			return;
		}
		// CurrentType and CurrentMode are left unchanged on this path and are set later from the
		// reply in OnRankingReceived.
		if (this.NeedsRequest(type, mode))
		{
			RankingQueryMessage query = new RankingQueryMessage();
			query.RankType = (ushort)type;
			query.Mode = (byte)mode;
			NetworkManager.Instance().Connection().Send(query);
			return;
		}
		this.CurrentType = type;
		this.CurrentMode = mode;
		DlgBase<DlgRankingList, DlgRankingListBehaviour>.singleton.Refresh();
		List<PlayerEntity> list = new List<PlayerEntity>();
		if (this.categories[type].EntriesByMode.ContainsKey(mode))
		{
			list = this.categories[type].EntriesByMode[mode];
		}
		// NeedsRequest returned false, so the cached list exists and is non-empty here.
		if (list.Count > 0)
		{
			List<uint> list2 = new List<uint>();
			using (List<PlayerEntity>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PlayerEntity current = enumerator.Current;
					list2.Add(current.PlayerId);
				}
			}
			this.SendRankingRequest(this.CurrentType, this.CurrentMode, list2);
		}
	}
	public void OnRankingReceived(EquipSoulData data)
	{
		RankingResultMessage result = new RankingResultMessage();
		result.Read(data);
		this.CurrentType = (RankingType)result.RankType;
		this.CurrentMode = result.Mode;
		// The reply replaces the whole page for its type and mode. An unregistered type from the
		// server throws here.
		this.categories[this.CurrentType].EntriesByMode[this.CurrentMode] = result.Entries;
		this.categories[this.CurrentType].Version = result.Version;
		this.categories[this.CurrentType].PageCount = result.PageCount;
		DlgBase<DlgRankingList, DlgRankingListBehaviour>.singleton.Refresh();
		List<uint> list = new List<uint>();
		foreach (PlayerEntity current in result.Entries)
		{
			list.Add(current.PlayerId);
		}
		// Subscribes with the ids in the order the server ranked them.
		this.SendRankingRequest(this.CurrentType, this.CurrentMode, list);
	}
	// A page that came by the rank-list message (RankingList): stored as OnRankingReceived stores a reply, then shown.
	public void StorePage(RankingType type, int mode, List<PlayerEntity> entries)
	{
		if (!this.categories.ContainsKey(type))
		{
			this.categories.Add(type, new PlayerManager.RankingCategory());
		}
		this.CurrentType = type;
		this.CurrentMode = mode;
		this.categories[type].EntriesByMode[mode] = entries;
		this.categories[type].PageCount = System.Math.Max(this.categories[type].PageCount, mode + 1);
		DlgBase<DlgRankingList, DlgRankingListBehaviour>.singleton.Refresh();
	}
	public void SendRankingRequest(RankingType type, int mode, List<uint> playerIds)
	{
		RankingSubscribeMessage request = new RankingSubscribeMessage();
		request.PlayerIds = playerIds;
		request.RankType = (ushort)type;
		// The byte cast keeps only the low eight bits, so mode 300 is sent as 44.
		request.Mode = (byte)mode;
		NetworkManager.Instance().Connection().Send(request);
	}
	public void OnRankingDetail(EquipSoulData data)
	{
		RankingDetailMessage detail = new RankingDetailMessage();
		detail.Read(data);
		// The type and mode come from the reply, not from CurrentType and CurrentMode.
		DlgBase<DlgRankingList, DlgRankingListBehaviour>.singleton.ShowRankingDetail((RankingType)detail.RankType, detail.Mode, detail.Detail);
	}
	public void RequestShipDetail(uint playerId)
	{
		RankingEntryRequestMessage request = new RankingEntryRequestMessage();
		request.PlayerId = playerId;
		NetworkManager.Instance().Connection().Send(request);
	}
	public void ReqSeeInfoByPlayId(uint playerId) { RequestShipDetail(playerId); }
	public void ShowShipDetail(EquipSoulData data)
	{
		// Reads the ship data straight from the received buffer; nothing is cached.
		ShipInfo shipInfo = new ShipInfo();
		shipInfo.Read(data);
		DlgBase<DlgSeeShip, DlgSeeShipBehaviour>.singleton.ShowShip(shipInfo);
	}
}


}
