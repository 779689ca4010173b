// Stand-in: placeholder entry until the GameServer part is written.
namespace GameServer { internal static class Program { private static int Main(string[] args) { return 0; } } }
