/*
 * Shows the revive prompt for data stored through SetReviveData. OnShow writes the revive cost and
 * starts the timer. Update counts whole seconds down from the data's lifeTime, which is given in
 * milliseconds, and hides the prompt when GameContext no longer allows it. The registered button
 * sends a ReviveRequest to the server.
 */
using Flags;
using Game.UI.UICommon;
using Localization;
using Payloads;
using UnityEngine;

namespace Game.UI
{
    public class DlgRevive : DlgBase<DlgRevive, DlgReviveBehaviour>
    {
        float m_fBeginTime;
        ReviveRequestNotify m_MobaRevivalData;

        /// <summary>
        /// The new modifier hides the base member of the same name. This version returns the stored
        /// notify data, which is null until SetReviveData is called.
        /// </summary>
        public ReviveRequestNotify ShowDpad()
        {
            return m_MobaRevivalData;
        }

        public void SetReviveData(ReviveRequestNotify data)
        {
            m_MobaRevivalData = data;
        }

        public override string fileName
        {
            get { return StringTable.CachedString2950(); }
        }
        public override int layer
        {
            get { return -3; }
        }

        protected override void OnShow()
        {
            // The data must be set before the prompt is shown, because OnShow reads cost with no
            // null check.
            behaviour.m_Label_Cost.SetText(m_MobaRevivalData.cost.ToString());
            m_fBeginTime = Time.time;
        }

        public override void Update()
        {
            if (m_MobaRevivalData == null)
            {
                return;
            }

            float time = Time.time - m_fBeginTime;

            // Example: a lifeTime of 5000 gives 5.0 s, so at 1.3 s elapsed the label shows
            // (int)3.7 = 3. Once the time runs out, the label is no longer updated and keeps its
            // last value.
            if (time < m_MobaRevivalData.lifeTime * 0.001)
            {
                int tm = (int)(m_MobaRevivalData.lifeTime * 0.001 - time);

                behaviour.m_Label_Count.SetText(tm.ToString());
            }

            if (!GameContext.GetInstance().CanDisplayRevivalDlg())
            {
                SetVisible(false);
            }
        }

        public override void RegisterEvent()
        {
            behaviour.m_ImageButton_Perfect.RegisterClickEventHandler(OnBtnPerfectClick);
        }

        bool OnBtnPerfectClick(IXUIButton button)
        {
            ReviveRequest msg = new ReviveRequest();
            msg.reType = 2;
            NetworkManager.Instance().Connection().SendCommand(msg);
            return true;
        }

        bool OnBtnNormalClick(IXUIButton button)
        {
            ReviveRequest msg = new ReviveRequest();
            msg.reType = 1;
            NetworkManager.Instance().Connection().SendCommand(msg);
            return true;
        }
    }
}
