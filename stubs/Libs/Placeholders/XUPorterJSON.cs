// Stand-in for a `using XUPorterJSON;` line (XUPorter's MiniJSON): the code uses no type of it, the namespace only has to exist.
namespace XUPorterJSON
{
    internal static class XUPorterJSONPlaceholder
    {
    }
}
