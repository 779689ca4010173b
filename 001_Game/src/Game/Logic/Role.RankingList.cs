/*
 * Sends rank-list and player-rank requests and routes each reply by its list type: general lists
 * go to the ranking dialog and tower lists go to EndlessTower.
 */
using Game.Common;
using client.protocol;
using Game.UI;
using Game.Data;

namespace Game.Logic
{
	internal sealed class RankingList
	{
		static readonly RankingList m_Instance = new RankingList();
		private RankingList() { }
		public static RankingList Instance
		{
			get { return m_Instance; }
		}

		public void SendMsgReqRankList(ERankListType rankType, int pageIndex, int itemCount)
		{
			PtcC2GReq_RankList msgReq = new PtcC2GReq_RankList();
			msgReq.m_nListType = rankType;
			// Page and item count are cast to byte, so callers must keep them within 0–255.
			msgReq.m_btPage = (byte)pageIndex;
			msgReq.m_btItemCount = (byte)itemCount;

			Client.Instance.Network.Send(msgReq);
		}

		public void OnMsgServerResRankList(PtcG2CRes_RankList msg)
		{
			switch (msg.m_nListType)
			{
				case ERankListType.ERANKLISTTYPE_LEVEL:
				case ERankListType.ERANKLISTTYPE_FIGHTPOWER:
				case ERankListType.ERANKLISTTYPE_COMPETITIVE:

					DlgRankingList.singleton.UpdateRankList(msg);
					break;
				case ERankListType.ERANKLISTTYPE_TOWERDAY:
				case ERankListType.ERANKLISTTYPE_TOWERWEEK:
				case ERankListType.ERANKLISTTYPE_TOWERFRIENDWEEK:

					EndlessTower.Instance.OnMsgServerResRankList(msg);
					break;
				// Total-gold lists and unknown types are ignored.
				case ERankListType.ERANKLISTTYPE_TOTALADDGOLD:
					break;
				default:
					break;
			}
		}

        public void SendMsgReqPlayerRank(uint playerId, ERankListType rankType)
        {
            PtcC2GReq_GetPlayerRank msgReq = new PtcC2GReq_GetPlayerRank();
            msgReq.m_dwPlayerID = playerId;
            msgReq.m_nListType = rankType;
            Client.Instance.Network.Send(msgReq);
        }

        public void OnMsgServerResPlayerRank(PtcG2CRes_GetPlayerRank msg)
        {
            // Only daily and weekly tower ranks go to EndlessTower; any other type updates the
            // dialog, and only when the reply is for the logged-in role.
            if (msg.m_nListType == ERankListType.ERANKLISTTYPE_TOWERDAY
                || msg.m_nListType == ERankListType.ERANKLISTTYPE_TOWERWEEK)
            {
                EndlessTower.Instance.OnMsgServerResForPlayerRank(msg);
            }
            else
            {
                if (msg.m_dwPlayerID == Login.Instance.m_RoleId)
                {
                    DlgRankingList.singleton.UpdateRoleRank(msg);
                }
            }
        }
	}
}
