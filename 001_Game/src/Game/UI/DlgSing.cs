/*
 * Shows a timed casting bar. StartSing stores a name, a duration and a start time, then opens the
 * dialog or redraws it. UpdateView writes the name, and Update fills the progress bar each frame
 * until the duration has passed, then hides the dialog.
 */
using System;
using UnityEngine;
using Localization;


namespace Game.UI
{
    public class DlgSing : DlgBase<DlgSing, DlgSingBehaviour>
    {
        private String m_Name;
        private float m_Duration;
        private float m_LastTime;

        #region public method

        public String GetSpellName()
        {
            return m_Name;
        }

        public override string fileName
        {
            get
            {
                return StringTable.SingFileName();
            }
        }
        /// <summary>
        /// 开始读条
        /// </summary>
        /// <param name="name">标志名</param>
        /// <param name="duration">持续时间</param>
        public void StartSing(String name, float duration)
        {
            m_Name = name;
            m_Duration = duration;
            // Restarting while the bar is visible resets the start time, so the bar begins again
            // from zero.
            m_LastTime = Time.time;

            if (this.IsVisible())
            {
                Refresh();
            }
            else
            {
                SetVisible(true);
            }
        }

        #endregion



        #region override method
        protected override void OnRefresh()
        {
            Refresh();
        }

        protected override void UpdateView()
        {
            behaviour.m_Label_Name.SetText(m_Name);
        }

        public override void Update()
        {
            float time = Time.time - m_LastTime;
            // A duration of zero or less hides the bar at once, which also keeps the division
            // below from dividing by zero. For example, a duration of 2 with 0.5 seconds elapsed
            // sets the bar to 0.25.
            if (time > m_Duration || m_Duration <= 0.0f)
            {
                this.SetVisible(false);
                return;
            }

            behaviour.m_ProgressBar_SingTime.value = time / m_Duration;
        }

        public override void RegisterEvent()
        {

        }
        #endregion
    }
}
