/*
 * Shows the reward the server grants for calling a world boss: one line for each nonzero money,
 * gold and exp value and for each known item, the background sized to the line count. A mouse
 * press hides it (UIManager).
 */
using Game.UI.UICommon;
using UnityEngine;
using client.protocol;
using Game.Data;
using Game.Logic;

namespace Game.UI
{
    public class DlgWorldBossCall : DlgBase<DlgWorldBossCall, DlgWorldBossCallBehaviour>
    {
        private PtcG2CRes_WorldBossReward m_Reward;

        public override string fileName { get { return "dlgworldbosscall.ui"; } }

        public void ShowReward(PtcG2CRes_WorldBossReward reward)
        {
            m_Reward = reward;
            SetVisible(true);
        }

        protected override void OnShow()
        {
            FillReward();
        }

        private void FillReward()
        {
            if (m_Reward == null)
            {
                return;
            }
            int iMsgLineNum = 0;
            string msgLine = string.Empty;
            AddLine(ref msgLine, ref iMsgLineNum, LocalString.Instance.Get("LocalName_Attr_Money"), m_Reward.m_dwmoney);
            AddLine(ref msgLine, ref iMsgLineNum, LocalString.Instance.Get("LocalName_Attr_Gold"), m_Reward.m_dwgold);
            AddLine(ref msgLine, ref iMsgLineNum, LocalString.Instance.Get("LocalName_Attr_Exp"), m_Reward.m_dwexp);
            if (m_Reward.m_oVecvItemID.Count == m_Reward.m_oVecvItemNum.Count)
            {
                for (int i = 0; i < m_Reward.m_oVecvItemID.Count; i++)
                {
                    Item item = ItemManager.Instance.GetItem(m_Reward.m_oVecvItemID[i]);
                    if (item != null)
                    {
                        AddLine(ref msgLine, ref iMsgLineNum, item.Base.ItemName, m_Reward.m_oVecvItemNum[i]);
                    }
                }
            }
            uiBehaviour.m_Message1.SetVisible(true);
            uiBehaviour.m_Label_TowerAwardInfo.SetText(msgLine);
            Transform bg = uiBehaviour.m_SlicedSprite_BG.gameObject.transform;
            bg.localScale = new Vector3(bg.localScale.x, WorldBossManager.GetAwardSpriteYScale(iMsgLineNum), bg.localScale.z);
        }

        private static void AddLine(ref string msgLine, ref int iLineNum, string name, uint value)
        {
            if (value == 0)
            {
                return;
            }
            if (!string.IsNullOrEmpty(msgLine))
            {
                msgLine += "\n";
            }
            msgLine += string.Format(LocalString.Instance.Get("WorldBoss_AwardInfo"), name, value);
            iLineNum++;
        }
    }
}
