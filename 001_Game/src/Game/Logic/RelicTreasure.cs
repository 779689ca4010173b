using client.protocol;
using Game.UI;

namespace Game.Logic
{
    /// <summary>
    /// 遗迹寻宝（恶魔之门）：关卡列表，通关后回城重新拉取列表
    /// </summary>
    sealed class RelicTreasure
    {
        private static readonly RelicTreasure m_Instance = new RelicTreasure();

        private bool m_bTreasureEnded;

        private RelicTreasure() { }

        public static RelicTreasure Instance
        {
            get { return m_Instance; }
        }

        public void OnMsgServerResGateList(PtcG2CRes_GateList msg)
        {
            DlgRelicSeekTreasure.singleton.ShowDlg(msg);
        }

        // 寻宝成功结算
        public void RelicTreasureEnd()
        {
            m_bTreasureEnded = true;
        }

        // 回主城时关闭寻宝界面；刚通关则重新请求列表以刷新次数
        public void ClearAllUI()
        {
            DlgRelicSeekTreasureAward.singleton.SetVisible(false);
            DlgRelicSeekTreasure.singleton.SetVisible(false);
            if (m_bTreasureEnded)
            {
                m_bTreasureEnded = false;
                Client.Instance.Network.Send(new PtcC2GReq_GateList());
            }
        }
    }
}
