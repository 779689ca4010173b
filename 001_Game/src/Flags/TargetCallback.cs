/*
 * Plain data record pairing a Unity object with a callback that receives one.
 */
namespace Flags
{
	using System;
	using Object = UnityEngine.Object;

	internal class TargetCallback
	{
		public Object Target;

		public Action<UnityEngine.Object> Callback;
	}
}
