// The other lineage's title service, joined to the main Game.Logic.RoleTitle (title 0 = none worn).
namespace B
{
	internal sealed class TitleManager
	{
		private static readonly TitleManager instance = new TitleManager();

		private TitleManager()
		{
		}

		public static TitleManager GetInstance() { return instance; }
		public static TitleManager Instance() { return instance; }
		public static TitleManager bdo() { return instance; }

		// Asks the server for the owned title list again (the role screen does on show).
		public void RequestTitleList() { Game.Logic.RoleTitle.Instance.SendReqForTitleList(); }

		public System.Collections.Generic.List<TitleData> bdm { get { return GetOwnedTitleList(); } }

		public void RequestEquipTitle(uint titleId)
		{
			Game.Logic.RoleTitle.Instance.SendReqForSetCurtitle((byte)titleId);
		}

		public void RequestUnequipTitle()
		{
			Game.Logic.RoleTitle.Instance.SendReqForSetCurtitle(0);
		}

		// Owned titles by id, from the main title list.
		public System.Collections.Generic.Dictionary<uint, TitleData> TitleMap
		{
			get
			{
				System.Collections.Generic.Dictionary<uint, TitleData> map = new System.Collections.Generic.Dictionary<uint, TitleData>();
				client.protocol.PtcG2CRes_TitleList list = Game.Logic.RoleTitle.Instance.MyTitleList;
				if (list != null)
				{
					foreach (client.protocol.TitleNode node in list.m_oVecRList)
					{
						map[node.m_btTitleID] = new TitleData(node);
					}
				}
				return map;
			}
		}

		public System.Collections.Generic.List<TitleData> GetOwnedTitleList()
		{
			return new System.Collections.Generic.List<TitleData>(TitleMap.Values);
		}

		public TitleData GetTitle(uint titleId)
		{
			TitleData title;
			return TitleMap.TryGetValue(titleId, out title) ? title : null;
		}

		public TitleData GetEquippedTitle()
		{
			client.protocol.PtcG2CRes_TitleList list = Game.Logic.RoleTitle.Instance.MyTitleList;
			return (list == null || list.m_btCurTitleID == 0) ? null : GetTitle(list.m_btCurTitleID);
		}

		// Class ids run from 1 to the highest class of the title table.
		public int GetClassCount()
		{
			int count = 0;
			foreach (int classId in Game.Logic.RoleTitle.Instance.TitleDict.Keys)
			{
				count = System.Math.Max(count, classId);
			}
			return count;
		}

		// The main lineage has no claim request: the server grants titles itself, so this asks for the owned list again.
		public void RequestAcquireTitle(uint titleId)
		{
			Game.Logic.RoleTitle.Instance.SendReqForTitleList();
		}
	}
}
