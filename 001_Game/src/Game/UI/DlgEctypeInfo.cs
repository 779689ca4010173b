/*
 * Counts down a time limit on the info panel and hides the panel when it runs out. StartCountdown
 * records the limit and a start time from Time.time, then shows the panel. Update refreshes the
 * time label through GetShowTime, at most every half second, and hides the panel once the limit
 * has elapsed.
 */
using UnityEngine;
using System;
using System.Text;
using App.Configuration;
using Localization;

namespace Game.UI
{
    public class DlgEctypeInfo : DlgBase<DlgEctypeInfo, DlgEctypeInfoBehaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.EctypeInfoDialog();
            }
        }

        /// <summary>
        /// The minimum gap in seconds between label refreshes; the expiry check also waits on it,
        /// so hiding can lag the limit by up to half a second.
        /// </summary>
        private const float timeInterval = 0.5f;
        private float timeElapsed = 0.0f;
        private float limitTime = 0.0f;
        private float limitStartTime = 0.0f;

        public override void Update()
        {
            if (Time.time - timeElapsed > timeInterval)
            {
                timeElapsed = Time.time;
                this.behaviour.m_Label_Time.SetText(GetShowTime());

                if (Time.time - limitStartTime >= limitTime)
                {
                    SetVisible(false);
                }
            }
        }

        private string GetShowTime()
        {
            // Remaining time is the limit minus the elapsed time; for example, a 90 s limit
            // started 30 s ago gives 60 s.
            TimeSpan ts = TimeSpan.FromSeconds(limitTime - (Time.time - limitStartTime));
            if (ts.TotalSeconds <= 0)
            {
                return TextLocalizer.Instance().GetText(StringTable.TimeLessZero());
            }

            StringBuilder sb = new StringBuilder();
            if (ts.Days > 0)
            {
                sb.AppendFormat(TextLocalizer.Instance().GetText(StringTable.TimeDay()), ts.Days);
            }
            // A larger unit forces the smaller units to print even when they are zero: 3605 s
            // gives hours 1, minutes 0 and seconds 5, while 65 s gives only minutes 1 and seconds
            // 5.
            if (ts.Days > 0 || ts.Hours > 0)
            {
                sb.AppendFormat(TextLocalizer.Instance().GetText(StringTable.TimeHours()), ts.Hours);
            }
            if (ts.Days > 0 || ts.Hours > 0 || ts.Minutes > 0)
            {
                sb.AppendFormat(TextLocalizer.Instance().GetText(StringTable.TimeMinutes()), ts.Minutes);
            }
            sb.AppendFormat(TextLocalizer.Instance().GetText(StringTable.TimeSeconds()), ts.Seconds);
            return sb.ToString();
        }

        public void StartCountdown(int limitTime)
        {
            // A limit of 0 hides the panel and leaves the countdown fields unchanged.
            if (limitTime == 0)
            {
                SetVisible(false);
            }
            else
            {
                this.limitTime = limitTime;
                this.limitStartTime = Time.time;
                // Zeroing this lets the next Update refresh the label at once instead of waiting
                // out the interval.
                this.timeElapsed = 0;

                if (!IsVisible())
                {
                    SetVisible(true);
                }
            }
        }


    }
}
