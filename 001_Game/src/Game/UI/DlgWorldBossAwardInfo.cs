/*
 * Shows the award tips of one world boss, as the boss list's state button asks.
 */
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgWorldBossAwardInfo : DlgBase<DlgWorldBossAwardInfo, DlgWorldBossAwardInfoBehaviour>
    {
        private DataWorldboss m_DataWorldboss;

        public override string fileName { get { return "dlgworldbossawardinfo.ui"; } }

        public void ShowInfo(DataWorldboss dataWorldboss)
        {
            m_DataWorldboss = dataWorldboss;
            SetVisible(true);
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
        }

        protected override void OnShow()
        {
            if (m_DataWorldboss != null)
            {
                uiBehaviour.m_Label_AwardInfo.SetText(m_DataWorldboss.RewardTips);
            }
        }

        private bool OnClickButtonClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
