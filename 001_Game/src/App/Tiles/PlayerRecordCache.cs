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
		public static PlayerRecordCache A() { return instance; }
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
			Game.Logic.RoleRelation.Instance.SendSearchByName(name);
		}
	}
}
