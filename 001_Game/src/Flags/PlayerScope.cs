// Kinds of scene actor, as bits of EntityBase's type mask (ActorRegistry.FindByKind matches any shared bit).
namespace Flags
{
	[System.Flags]
	internal enum PlayerScope
	{
		Self = 1,
		Player = 2,
		Npc = 4,
		Monster = 8,
		Pet = 16,
		Proxy = 32,
		Nearby = Self | Player
	}
}
