namespace Dispatch
{
	// Animation play modes and clip names used by the foreign actors.
	internal static class ChatUtility
	{
		public enum ChatChannel
		{
			b,
			c,
			Custom,
			Death,
			ACT_ACTION,
			Special,
			Sing
		}

		public static class EffectPhase
		{
			public const string Dead = "dead";
		}
	}
}
