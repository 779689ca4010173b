/*
 * Plain data record pairing an id, priority and name with a Unity-object callback.
 */
namespace Flags
{
	using System;

	internal class PendingRequest
	{
		public uint Id;

		public int Priority;

		public string Name;

		public Action<UnityEngine.Object> Callback;
	}
}
