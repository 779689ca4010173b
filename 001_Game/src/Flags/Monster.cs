// A monster's actor in ActorRegistry (type mask 8, pooled).
namespace Flags
{
	internal class Monster : global::Gameplay.EntityBase
	{
	}
}
