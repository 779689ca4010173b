/*
 * Estimates frames per second over half-second real-time windows and sends the result to the
 * joystick dialog's FPS display, using one shared instance whose Update is called every frame.
 */
namespace Game
{
    using UnityEngine;

    class ProfileStats
    {
        private float m_LastUpdateTime = 0;
        private const float m_TimeInterval = 0.5f;
        private float m_FramesAccumulated = 0;
        private uint m_Count = 0;

        private static readonly ProfileStats m_Instance;
        public static ProfileStats Instance
        {
            get { return m_Instance; }
        }
        static ProfileStats()
        {
            m_Instance = new ProfileStats();
        }
        private ProfileStats()
        {
            ShowStats = false;
            Fps = 0;
        }

        public bool ShowStats { get; set; }
        public float Fps { get; protected set; }

        /// <summary>
        /// Each frame adds timeScale / deltaTime, which is the frame rate in unscaled time; for
        /// example, timeScale 1 and deltaTime 0.02 add 50. Frames with zero delta add nothing but
        /// are still counted. When the window passes, the average becomes Fps and both sums reset.
        /// </summary>
        public void Update()
        {
            if (Time.deltaTime != 0)
            {
                m_FramesAccumulated += Time.timeScale / Time.deltaTime;
            }
            m_Count++;

            if (Time.realtimeSinceStartup > m_LastUpdateTime + m_TimeInterval)
            {
                m_LastUpdateTime = Time.realtimeSinceStartup;
                if (m_Count != 0)
                {
                    Fps = m_FramesAccumulated / m_Count;
                }
                UI.DlgJoyStick1.singleton.ShowFPS((int)Fps);
                m_FramesAccumulated = 0;
                m_Count = 0;
            }
        }        
    }
}
