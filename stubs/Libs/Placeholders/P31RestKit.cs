// Stand-in for a `using P31RestKit;` line (Prime31 REST kit): the code uses no type of it, the namespace only has to exist.
namespace P31RestKit
{
    internal static class P31RestKitPlaceholder
    {
    }
}
