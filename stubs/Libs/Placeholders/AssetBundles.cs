// Stand-in for a `using AssetBundles;` line (Unity's AssetBundle Manager sample): the code uses no type of it, the namespace only has to exist.
namespace AssetBundles
{
    internal static class AssetBundlesPlaceholder
    {
    }
}
