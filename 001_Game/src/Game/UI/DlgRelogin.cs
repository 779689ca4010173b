/*
 * Runs the reconnect notice. SetOffsetY stores a state and shows the panel, and OnShow builds the
 * message, appending an extra line when the state is positive, then restarts both timers. Update
 * logs the session out once after ten seconds of real time and, every second, moves the countdown
 * label through a three-step cycle of strings. The return button hides the panel, first playing
 * the login dialog's close tween when that dialog is visible.
 */
using App.Tiles;
using Flags;
using Game.UI.UICommon;
using Localization;
namespace Game.UI
{
    public class DlgRelogin : DlgBase<DlgRelogin, DlgReloginBehaviour>
    {
        public override string fileName
        {
            get { return StringTable.CachedString2944(); }
        }
        public override int layer
        {
            get { return 1; }
        }

        /// <summary>
        /// The timers use realtimeSinceStartup, so they keep running when Time.timeScale is zero or
        /// changed.
        /// </summary>
        private float m_ShowTimerBegin;
        private bool m_ShowTimerBeginBool = true;
        private int m_ShowTimerSeconds = 10;
        private float m_ReturnTimerBegin;
        private int m_state;
        private string m_ShowTimerContent = string.Empty;



        /// <summary>
        /// The state is assigned before SetVisible, so a show triggered by this call reads the new
        /// value in OnShow.
        /// </summary>
        public void SetOffsetY(int state)
        {
            m_state = state;
            SetVisible(true);
        }

        public void Show(int state)
        {
            SetOffsetY(state);
        }

        protected override void OnShow()
        {
            string content = NetworkManager.Instance().GetString(StringTable.CachedString2945());

            if (m_state > 0)
            {
                content = content + string.Format(StringTable.CachedString2946(), NetworkManager.Instance().GetString(StringTable.CachedString2947()));
            }

            behaviour.m_Label_Info.SetText(content);


            // Both timers and the flag are reset on every show, so each showing gets its own ten
            // seconds and its own single logout.
            m_ShowTimerBeginBool = true;
            m_ShowTimerBegin = UnityEngine.Time.realtimeSinceStartup;
            m_ReturnTimerBegin = UnityEngine.Time.realtimeSinceStartup;
            m_ShowTimerContent = StringTable.ResourceString28();
            behaviour.m_Label_CountDownTime.SetText(m_ShowTimerContent);
        }

        public override void RegisterEvent()
        {
            behaviour.m_Button_Return.RegisterClickEventHandler(OnBtnReturnClick);
        }

        public override void Update()
        {
            // Example: if the notice is shown at 100.0 s real time, the logout fires on the first
            // frame after 110.0 s. Clearing the flag first keeps it from firing again on later
            // frames.
            if (m_ShowTimerBeginBool && UnityEngine.Time.realtimeSinceStartup - m_ShowTimerBegin > m_ShowTimerSeconds)
            {
                m_ShowTimerBeginBool = false;
                Game.Logic.Login.Instance.LoginToServer();
            }

            if (UnityEngine.Time.realtimeSinceStartup - m_ReturnTimerBegin > 1.0f)
            {
                m_ReturnTimerBegin = UnityEngine.Time.realtimeSinceStartup;

                GetShowTimerContent();
                behaviour.m_Label_CountDownTime.SetText(m_ShowTimerContent);
            }
        }

        /// <summary>
        /// Cycles from the first string to the second, then to the third and back to the first. Any
        /// other value restarts the cycle at the first.
        /// </summary>
        private void GetShowTimerContent()
        {
            if (m_ShowTimerContent == StringTable.ResourceString28())
            {
                m_ShowTimerContent = StringTable.CachedString2948();
            }
            else if (m_ShowTimerContent == StringTable.CachedString2948())
            {
                m_ShowTimerContent = StringTable.CachedString2949();
            }
            else
            {
                m_ShowTimerContent = StringTable.ResourceString28();
            }
        }

        private bool OnBtnReturnClick(IXUIButton button)
        {
            if (DlgLoginNew.singleton.IsVisible())
            {
                DlgLoginNew.singleton.PlayCloseTween2ServList(null);
            }
            
            SetVisible(false);
            return true;
        }
    }
}
