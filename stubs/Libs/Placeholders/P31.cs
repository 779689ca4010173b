// Stand-in for a `using P31;` line (Prime31 plugins): the code uses no type of it, the namespace only has to exist.
namespace P31
{
    internal static class P31Placeholder
    {
    }
}
