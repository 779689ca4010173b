// Stand-in for a `using Pathfinding.Serialization.JsonFx;` line (JsonFx JSON serializer of the A* Pathfinding package): the code uses no type of it, the namespace only has to exist.
namespace Pathfinding.Serialization.JsonFx
{
    internal static class JsonFxPlaceholder
    {
    }
}
