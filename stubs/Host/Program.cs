// Stand-in: placeholder entry until the Host part is written.
namespace Host { internal static class Program { private static int Main(string[] args) { return 0; } } }
