/*
 * Revive prompt of the boss fights. It counts down WorldBossManager.m_ReliveTime on the progress bar
 * and the info label, shows the cost the server sent, and the revive button asks the server for an
 * early revive. It hides itself once the role is alive again or the time is up.
 */
using Game.UI.UICommon;
using UnityEngine;
using client.protocol;
using Game.Logic;

namespace Game.UI
{
    public class DlgWorldBossRevive : DlgBase<DlgWorldBossRevive, DlgWorldBossReviveBehaviour>
    {
        // Set by WorldBossManager when the server reports the role's death.
        public int m_iReliveCost = 0;
        private float m_fBeginTime;

        public override string fileName { get { return "dlgworldbossrevive.ui"; } }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Revive.RegisterClickEventHandler(OnClickButtonRevive);
        }

        protected override void OnShow()
        {
            m_fBeginTime = Time.time;
            uiBehaviour.m_Label_Consume.SetText(m_iReliveCost.ToString());
            uiBehaviour.m_Completeness.value = 0f;
            uiBehaviour.m_Label_Info.SetText(((int)WorldBossManager.m_ReliveTime).ToString());
        }

        public override void Update()
        {
            if (!PlayerRole.Instance.IsDead())
            {
                SetVisible(false);
                return;
            }
            float fTotal = WorldBossManager.m_ReliveTime;
            float fPassed = Time.time - m_fBeginTime;
            if (fTotal <= 0f || fPassed >= fTotal)
            {
                SetVisible(false);
                return;
            }
            uiBehaviour.m_Completeness.value = fPassed / fTotal;
            uiBehaviour.m_Label_Info.SetText(Mathf.CeilToInt(fTotal - fPassed).ToString());
        }

        private bool OnClickButtonRevive(IXUIButton button)
        {
            PtcC2GReq_ReliveInWorldBoss msg = new PtcC2GReq_ReliveInWorldBoss();
            Client.Instance.Network.Send(msg);
            return true;
        }
    }
}
