// Texts the UI shows for states with no data.
namespace Game.UI
{
    public static class ClientText
    {
        // An empty quick-menu slot shows no name.
        public static readonly string none = string.Empty;
    }
}
