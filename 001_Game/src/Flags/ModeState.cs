/*
 * Samples the frame rate through a single shared instance. Each Tick adds the current rate to an
 * accumulator. Once more than half a second of real time has passed, Tick publishes the average,
 * picks one of three rating strings and writes both to DlgMeDynamic's name text.
 */
using System;
using UnityEngine;

namespace Flags
{
	internal class ModeState
	{
		public static ModeState GetInstance()
		{
			return ModeState.instance;
		}

		private ModeState()
		{
			this.SetInitialized(false);
			this.SetAverageFps(0f);
		}

		public bool IsInitialized()
		{
			return this.initialized;
		}

		public void SetInitialized(bool s)
		{
			this.initialized = s;
		}

		public float GetAverageFps()
		{
			return this.averageFps;
		}

		protected void SetAverageFps(float s)
		{
			this.averageFps = s;
		}

		public void Tick()
		{
			// unscaledDeltaTime ignores timeScale, so this gives frames per real second; for
			// example, unscaledDeltaTime 0.02 adds 50.
			this.fpsAccumulator += 1f / Time.unscaledDeltaTime;
			this.frameCount += 1u;
			// Real time ignores timeScale, so reports keep coming at the same pace when the game
			// is slowed.
			if (Time.realtimeSinceStartup > this.lastUpdateTime + ModeState.SampleInterval)
			{
				this.lastUpdateTime = Time.realtimeSinceStartup;
				this.SetAverageFps(this.fpsAccumulator / this.frameCount);
				string text;
				// 30 or more gets the top rating, above 10 up to 30 the middle one, and 10 or less
				// the lowest.
				if (this.GetAverageFps() >= 30f)
				{
					text = global::Localization.StringTable.ResourceString200();
				}
				else if (this.GetAverageFps() > 10f)
				{
					text = global::Localization.StringTable.ResourceString199();
				}
				else
				{
					text = global::Localization.StringTable.CachedText620();
				}
				Game.UI.DlgMeDynamic.Instance.SetNameText(string.Format(global::Localization.StringTable.GetString1625(), text, this.GetAverageFps()));
				// Clearing both makes each report the average of its own interval only.
				this.fpsAccumulator = 0f;
				this.frameCount = 0u;
			}
		}

		private const float SampleInterval = 0.5f;

		private float lastUpdateTime;

		private float fpsAccumulator;

		private uint frameCount;

		private static readonly ModeState instance = new ModeState();

		private bool initialized;

		private float averageFps;
	}
}
