/*
 * Counts down the time left, shows it in a label and hides itself when the time runs out.
 * StartCountdown starts a countdown by recording the total seconds and the game time at that moment.
 * Update, called every tick, redraws the label at most every half second from those two values.
 * GetLeftTimeStrInfo turns the remaining seconds into text and drops leading units that are zero.
 */
using System;
using System.Text;
using App.Configuration;
using Game.UI.UICommon;
using Localization;
using UnityEngine;

namespace Game.UI
{
    public class DlgGuildBattleTime : DlgBase<DlgGuildBattleTime, DlgGuildBattleTimeBehaviour>
    {
        public override string fileName { get { return StringTable.CachedString2570(); } }

        private const float refreshSpan = 0.5f;
        private float lastTime = 0;

        /// <summary>
        /// Passing 0 hides the dialog instead of starting a countdown. Any other value restarts the
        /// countdown from the current game time, even if one is already running.
        /// </summary>
        public void StartCountdown(int totalSecsLeft)
        {
            if (totalSecsLeft == 0)
            {
                SetVisible(false);
                return;
            }
            this.totalSecsLeft = totalSecsLeft;
            this.startTime = UnityEngine.Time.time;
            // Resetting lastTime makes the next Update redraw at once, rather than showing the old
            // value for up to half a second.
            lastTime = 0;
            if (!IsVisible())
            {
                SetVisible(true);
            }

        }
        float startTime;
        float totalSecsLeft;
        public override void Update()
        {
            if (UnityEngine.Time.time - this.lastTime > refreshSpan)
            {
                this.lastTime = UnityEngine.Time.time;
                this.mBehaviour.m_Label_Time.SetText(this.GetLeftTimeStrInfo());
                // The label is written before this check, so on the last tick it shows the expired
                // text from GetLeftTimeStrInfo and then the dialog hides.
                if (UnityEngine.Time.time - startTime >= this.totalSecsLeft)
                {
                    this.SetVisible(false);
                }
            }
        }

        private string GetLeftTimeStrInfo()
        {
            // Remaining time is the total minus the elapsed game time. For example, totalSecsLeft
            // 3725 with 0 s elapsed gives 1 h 2 min 5 s.
            TimeSpan info = TimeSpan.FromSeconds(totalSecsLeft - (UnityEngine.Time.time - startTime));
            if (info.TotalSeconds <= 0)
            {
                return TextLocalizer.GetInstance().GetText(StringTable.CachedText593());
            }
            StringBuilder stringBuilder = new StringBuilder();
            if (info.Days > 0)
            {
                stringBuilder.AppendFormat(TextLocalizer.GetInstance().GetText(StringTable.CachedText594()), info.Days);
            }
            // Each unit is shown if it or any larger unit is nonzero. So 1 day 0 h 3 min gives
            // day, hour (0), minute and second parts, while 45 s gives only the seconds part.
            if (info.Days > 0 || info.Hours > 0)
            {
                stringBuilder.AppendFormat(TextLocalizer.GetInstance().GetText(StringTable.CachedText595()), info.Hours);
            }
            if (info.Days > 0 || info.Hours > 0 || info.Minutes > 0)
            {
                stringBuilder.AppendFormat(TextLocalizer.GetInstance().GetText(StringTable.CachedText596()), info.Minutes);
            }
            // Seconds is the whole-second component, so 62.7 s remaining displays as 1 minute and
            // 2 seconds.
            stringBuilder.AppendFormat(TextLocalizer.GetInstance().GetText(StringTable.CachedText597()), info.Seconds);

            return stringBuilder.ToString();
        }
    }
}
