/*
 * Turns game-context state changes into progress reports sent to GameState. SubscribeHandlers
 * registers three callbacks on the shared GameContext, and RefreshSubscriptions does this only
 * when the channel id is 501. On each change, PublishValue forwards a raw value. The two Report
 * methods compute percentages for registry items of kind 1 or 2 and pass them to RecordProgress,
 * which clamps each one and forwards it only when its label is new or its value has risen.
 */
using System;
using System.Collections.Generic;
using Core;
using Dispatch;
using Flags;
using Gameplay;
using log4net;

namespace Platform
{
	class ProgressReporter
	{
		public void RefreshSubscriptions()
		{
			int num = GameState.r().GetChannelId();
			if (num == 501)
			{
				// Registers on the static Instance rather than on this object, so the handlers are
				// bound to the singleton.
				Instance.SubscribeHandlers();
			}
		}

		/// <summary>
		/// Creates the shared instance on the first call; later calls return the same object.
		/// </summary>
		public static ProgressReporter GetInstance()
		{
			if (ProgressReporter.Instance == null)
			{
				ProgressReporter.Instance = new ProgressReporter();
			}

			return ProgressReporter.Instance;
		}

		public virtual void SubscribeHandlers()
		{
			GameContext.GetInstance().AddStateChanged(new ProgressHandler(this.PublishValue));
			GameContext.GetInstance().AddStateChanged(new ProgressHandler(this.ReportTypeTwoProgress));
			((EntityBase)GameContext.GetInstance()).A(new ProgressHandler(this.ReportTypeOneProgress));
		}

        public void PublishValue()
        {
            long num = Convert.ToInt64(GameContext.GetInstance().I());
            string text = Localization.StringTable.afS();
            ProgressReporter.log.InfoFormat(Localization.StringTable.afs(), num, text);
            GameState.r().A(num, text);
        }

        public void ReportTypeOneProgress()
        {
            foreach (ProgressItem item in ProgressRegistry.a().B())
            {
                if (item == null)
                {
                    // A null entry ends the whole loop, so items after it are not reported in this
                    // pass.
                    return;
                }

                double num = 0.0;
                item.A();

                if (item.C() == 1)
                {
                    // The multiply and divide run in long arithmetic before the cast, so the
                    // fraction is dropped: 7 * 100 / 3 gives 233, which RecordProgress then clamps
                    // to 100.
                    num = (double)(((EntityBase)GameContext.GetInstance()).H() * 100L / item.c());
                    this.RecordProgress(num, item);
                }
            }
        }

        public void ReportTypeTwoProgress()
        {
            foreach (ProgressItem item in ProgressRegistry.a().B())
            {
                if (item == null)
                {
                    return;
                }

                double num = 0.0;
                item.A();

                if (item.C() == 2)
                {
                    // The value is widened to double before scaling, so large counts do not wrap
                    // and fractions are kept.
                    num = (double)GameContext.GetInstance().I() * 100.0 / item.c();
                    this.RecordProgress(num, item);
                }
            }
        }

        /// <summary>
        /// Holds the last percentage sent for each item label, so repeats are not sent again.
        /// </summary>
        private Dictionary<string, Reading> progressByLabel = new Dictionary<string, Reading>();

        private void RecordProgress(double percent, ProgressItem item)
        {
            // Keeps the value within 0 to 100, so -5 becomes 0 and 233 becomes 100.
            percent = Math.Max(percent, 0.0);
            percent = Math.Min(percent, 100.0);

            if (!this.progressByLabel.ContainsKey(item.A()))
            {
                Reading value = default(Reading);
                value.Value = percent;
                value.Label = item.A();
                this.progressByLabel.Add(item.A(), value);
                ProgressReporter.log.InfoFormat(Localization.StringTable.afT(), percent, value.Label);
                GameState.r().A(percent, value.Label);
                return;
            }

            Reading val = this.progressByLabel[item.A()];
            // Only a higher value is sent again: with 40 stored, 35 is ignored, while 60 replaces
            // it and is reported.
            if (!val.Label.Equals(item.A()) || val.Value < percent)
            {
                val.Value = percent;
                val.Label = item.A();
                this.progressByLabel[item.A()] = val;
                ProgressReporter.log.InfoFormat(Localization.StringTable.aft(), percent, val.Label);
                GameState.r().A(percent, val.Label);
            }
        }

		protected static readonly ILog log = LogManager.GetLogger(typeof(ProgressReporter));

		public static ProgressReporter Instance = null;
	}
}
