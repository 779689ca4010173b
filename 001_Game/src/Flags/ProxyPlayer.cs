// Another player's stand-in actor in ActorRegistry (type mask 32 | 2, never pooled).
namespace Flags
{
	internal class ProxyPlayer : global::Gameplay.EntityBase
	{
	}
}
