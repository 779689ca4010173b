// The other lineage's server clock, joined to the main Game.Logic.Synchronization.
using System;

namespace App.Tiles
{
	internal sealed class ServerClock
	{
		private static readonly ServerClock instance = new ServerClock();

		private ServerClock()
		{
		}

		public static ServerClock Instance() { return instance; }

		public DateTime GetServerTime() { return Game.Logic.Synchronization.Instance.GetServerTime(); }
		public DateTime GetServerTimeFast() { return GetServerTime(); }
		public DateTime Now { get { return GetServerTime(); } }
		public DateTime get_serversystemtime() { return GetServerTime(); }

		// Entering the world starts from a fresh server time.
		public void Reset()
		{
			Game.Logic.Synchronization.Instance.SendMsgReqServerTime();
		}
	}
}
