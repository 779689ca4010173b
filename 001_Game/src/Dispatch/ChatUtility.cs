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

		// The one-shot clip an NPC plays once its model is in (the main Npc's born action).
		public static class ActionLayer
		{
			public const string Full = "born";
		}

		public static class EffectPhase
		{
			public const string Dead = "dead";
		}
	}
}
