/*
 * Shows a one-line sweep message in one of two modes. In award mode the box can be closed once a
 * fixed delay has passed. In countdown mode Update hides the box by itself when the countdown runs
 * out. Both Show methods make the panel visible, store the text and pass it to the label through
 * Refresh. m_CountDownSeconds selects the mode: above zero means countdown, and
 * -1 means award mode.
 */
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgSweepMessageBox : DlgBase<DlgSweepMessageBox, DlgSweepMessageBoxBehaviour>
    {
        private int m_CountDownSeconds = -1;
        private string MessageString = string.Empty;
        private float m_StartTime;
        private float m_fShowTime;

        public override string fileName
        {
            get 
            {
               return "DlgSweepMessageBox.UI";
            }
        }

        public override void Init()
        {
            
        }

        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            uiBehaviour.m_Label_Sweep.SetText(MessageString);
        }

        public void ShowAwardMessage(string MessageString0, float fIntervalTime)
        {
            if (!IsVisible())
            {
                SetVisible(true);
            }
            m_CountDownSeconds = -1;
            MessageString = MessageString0;
            Refresh();
            // m_fShowTime is an absolute game-time deadline: shown at time 10 with an interval of
            // 3, CanClose starts returning true after 13.
            m_fShowTime = UnityEngine.Time.time + fIntervalTime;
        }

        public void ShowTimerSystemMessage(string MessageString0, int CountDownSeconds)
        {
            if (!IsVisible())
            {
                SetVisible(true);
            }
            MessageString = MessageString0;
            Refresh();
            // A count of zero or less leaves the box out of countdown mode, so Update never hides
            // it by itself.
            m_CountDownSeconds = CountDownSeconds;
            m_StartTime = UnityEngine.Time.time;
        }

        public override void Update()
        {
            if (!Prepared)
            {
                return;
            }

            if (!IsCountDownType())
            {
                return;
            }

            // With 5 seconds started at time 20, the box hides on the first frame after 25 and
            // resets to award mode.
            if (UnityEngine.Time.time - m_StartTime > m_CountDownSeconds)
            {
                SetVisible(false);
                m_CountDownSeconds = -1;
            }
        }

        public bool CanClose()
        {
            if (!IsCountDownType() && UnityEngine.Time.time > m_fShowTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsCountDownType()
        {
            return m_CountDownSeconds > 0;                        
        }
    }
}
