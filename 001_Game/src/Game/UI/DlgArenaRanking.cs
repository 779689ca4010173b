/*
 * Arena ranking list: asks OfflineArena for the first page on show and fills the list and the
 * player's own rank from the reply.
 */
using Game.Logic;
using Game.UI.UICommon;
using Game.Data;
using client.protocol;

namespace Game.UI
{
    public class DlgArenaRanking : DlgBase<DlgArenaRanking, DlgArenaRankingBehaviour>
    {
        public override string fileName
        {
            get { return "DlgArenaRanking.UI"; }
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
        }

        protected override void OnShow()
        {
            uiBehaviour.m_List_Ranking.Clear();
            uiBehaviour.m_Label_RankingMe1.SetText(OfflineArena.Instance.m_iMyRank.ToString());
            OfflineArena.Instance.SendMsgReqArenaRankList(0, OfflineArena.MaxRankListCount);
        }

        public void RefreshRankList(PtcG2CRes_ArenaRankList msg)
        {
            if (!IsVisible() || !Prepared)
            {
                return;
            }
            uiBehaviour.m_List_Ranking.Clear();
            foreach (ArenaRankNode node in msg.m_oVecRList)
            {
                IXUIListItem item = uiBehaviour.m_List_Ranking.AddListItem();
                if (item == null)
                {
                    continue;
                }
                item.SetText("Label_Rank", node.m_wRank.ToString());
                item.SetText("Label_Name", Define.GetStringFromOctets(node.m_strRoleName));
                item.SetText("Label_FightPower", node.m_dwFightPower.ToString());
                item.SetText("Label_Score", node.m_dwScore.ToString());
                item.UId = node.m_dwRoleID;
            }
            uiBehaviour.m_Label_RankingMe1.SetText(OfflineArena.Instance.m_iMyRank.ToString());
        }

        public bool OnClickClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
