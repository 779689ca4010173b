/*
 * Plain data record holding a Unity object with a float delay.
 */
namespace Flags
{
	using Object = UnityEngine.Object;

	internal class SpawnRecord
	{
		public Object Target;

		public float Delay;
	}
}
