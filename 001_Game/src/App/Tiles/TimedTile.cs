/*
 * Holds a tile's grid position, display values and a countdown that Tick lowers by Unity's frame
 * delta time.
 */
namespace App.Tiles
{
	internal class TimedTile
	{
		public int Column() => column;

		public void Column(int value)
		{
			column = value;
		}

		public int Row() => row;

		public void Row(int value)
		{
			row = value;
		}

		public float Opacity() => opacity;

		public void Opacity(float value)
		{
			opacity = value;
		}

		public float Scale() => scale;

		public void Scale(float value)
		{
			scale = value;
		}

		public float Cooldown() => cooldown;

		public void Cooldown(float value)
		{
			cooldown = value;
		}

		public float RemainingTime() => remainingTime;

		public void RemainingTime(float value)
		{
			remainingTime = value;
		}

		/// <summary>
		/// Uses the coordinates Get returns for this column and row, and asks GetEntry only when
		/// Get returns null.
		/// </summary>
		public Session.GridCoordinates Coordinates() => Session.CoordinateFactory.Instance().Get(Column(), Row()) ?? Session.CoordinateFactory.Instance().GetEntry(Column(), Row());

        private int column;

		private int row;

		private float opacity;

		private float scale;

		private float cooldown;

		private float remainingTime;

		public void Tick()
		{
			// A finished timer is left untouched, so it stays at zero.
			if (RemainingTime() <= 0f)
			{
				return;
			}
			RemainingTime(RemainingTime() - UnityEngine.Time.deltaTime);
			// Clamps overshoot: with 0.01 left and a 0.016 delta the value would be -0.006, so it
			// becomes 0.
			if (RemainingTime() < 0f)
			{
				RemainingTime(0f);
			}
		}
	}
}
