// The other lineage's friend records, joined to the main Game.Logic.RoleRelation lists.
namespace App.Tiles
{
	internal sealed class PlayerRecordCache
	{
		private static readonly PlayerRecordCache instance = new PlayerRecordCache();

		private PlayerRecordCache()
		{
		}

		public static PlayerRecordCache Instance() { return instance; }
		public static PlayerRecordCache GetInstance() { return instance; }
		public static PlayerRecordCache GetSingleton() { return instance; }
		public static PlayerRecordCache singleton { get { return instance; } }

		// A player on the black list.
		public bool IsBlocked(uint playerId)
		{
			foreach (Game.Logic.RelationWrapper wrapper in Game.Logic.RoleRelation.Instance.GetBlackList())
			{
				if (wrapper != null && wrapper.info != null && wrapper.info.m_dwPlayerID == playerId)
				{
					return true;
				}
			}
			return false;
		}

		// Relation requests by name: type 1 asks for friendship, type 8 puts on the black list.
		private static void SendMakeRelation(string name, ushort type)
		{
			client.protocol.PtcC2GReq_MakeRelation send = new client.protocol.PtcC2GReq_MakeRelation();
			send.m_strPlayerName.replace(System.Text.Encoding.UTF8.GetBytes(name ?? string.Empty));
			send.m_wMkaeType = type;
			Game.Client.Instance.Network.Send(send);
		}

		public void AddFriend(string name)
		{
			SendMakeRelation(name, 1);
			Game.UI.DlgFlyText.singleton.AddSystemInfo(Game.LocalString.Instance.Get("Friend_WaitForAnswer"));
		}

		public void AddFriendRequest(string name) { AddFriend(name); }
		public void FriendSystemBlockReq(string name) { SendMakeRelation(name, 8); }
		public void AddBlackRequest(string name) { SendMakeRelation(name, 8); }

		public void RequestPlayerInfo(string name)
		{
			searchTick = System.Environment.TickCount;
			Game.Logic.RoleRelation.Instance.SendSearchByName(name);
		}

		// Tick of the last search sent, 0 before the first.
		private int searchTick;
		public int GetLastSearchTick() { return searchTick; }

		private static Game.Logic.RoleRelation Relation
		{
			get { return Game.Logic.RoleRelation.Instance; }
		}

		private static System.Collections.Generic.List<Game.Logic.RelationWrapper> GetList(Gameplay2.Permission type)
		{
			switch (type)
			{
				case Gameplay2.Permission.Value1: return Relation.GetFriendList();
				case Gameplay2.Permission.Value2:
				case Gameplay2.Permission.Value8: return Relation.GetBlackList();
				case Gameplay2.Permission.Value4: return Relation.GetTeamList();
				case Gameplay2.Permission.Value16: return Relation.GetContackList();
				default: return new System.Collections.Generic.List<Game.Logic.RelationWrapper>();
			}
		}

		private static System.Collections.Generic.List<PlayerRecord> ToRecords(System.Collections.Generic.List<Game.Logic.RelationWrapper> list)
		{
			System.Collections.Generic.List<PlayerRecord> records = new System.Collections.Generic.List<PlayerRecord>();
			foreach (Game.Logic.RelationWrapper wrapper in list)
			{
				if (wrapper != null && wrapper.info != null)
				{
					records.Add(new PlayerRecord(wrapper.info));
				}
			}
			return records;
		}

		public System.Collections.Generic.List<PlayerRecord> GetRecords(Gameplay2.Permission type) { return ToRecords(GetList(type)); }
		public System.Collections.Generic.List<PlayerRecord> GetFriendListByType(Gameplay2.Permission type) { return ToRecords(GetList(type)); }
		public System.Collections.Generic.List<PlayerRecord> GetAllRecords() { return ToRecords(Relation.GetFriendList()); }

		public PlayerRecord GetFriend(uint playerId)
		{
			return ToRecords(Relation.GetFriendList()).Find(r => r.m_odwUId == playerId);
		}

		// A fresh list of the pending friend requests; callers may filter it.
		public System.Collections.Generic.List<PlayerRecord> FriendRequestList
		{
			get
			{
				System.Collections.Generic.List<PlayerRecord> records = new System.Collections.Generic.List<PlayerRecord>();
				foreach (Game.Logic.ReqInfo info in Relation.AddFreindReqeusltList)
				{
					if (info != null)
					{
						records.Add(new PlayerRecord(info));
					}
				}
				return records;
			}
		}

		public PlayerRecord FindRecommendById(uint playerId)
		{
			return ToRecords(Relation.GetRecommandPlayerList()).Find(r => r.m_odwUId == playerId);
		}

		// Type 0 asks the player with that id; type 1 asks the first recommended player of that vocation.
		public void AddFriendRequest(byte type, uint id)
		{
			if (type == 0)
			{
				Relation.SendReqAddFriend(id);
				return;
			}
			foreach (Game.Logic.RelationWrapper wrapper in Relation.GetRecommandPlayerList())
			{
				if (wrapper != null && wrapper.info != null && wrapper.info.m_wProfession == id && !Relation.IsFriend(wrapper.info.m_dwPlayerID))
				{
					Relation.SendReqAddFriend(wrapper);
					return;
				}
			}
		}

		public void DelFriendRequest(uint playerId, Gameplay2.Permission type)
		{
			foreach (Game.Logic.RelationWrapper wrapper in GetList(type))
			{
				if (wrapper == null || wrapper.info == null || wrapper.info.m_dwPlayerID != playerId)
				{
					continue;
				}
				if (type == Gameplay2.Permission.Value1)
				{
					Relation.SendReqDelFriend(wrapper);
				}
				else if (type == Gameplay2.Permission.Value2 || type == Gameplay2.Permission.Value8)
				{
					Relation.SendReqDelHate(wrapper);
				}
				return;
			}
		}
	}
}
