// Stand-in of the game server: placeholder entry built while the server's own sources wait on the client's protocol
// classes (client.protocol) entering Game's build; see GameServer.csproj and the README.
namespace GameServer
{
    internal static class Waiting
    {
        private static int Main(string[] args)
        {
            System.Console.Error.WriteLine("GameServer: not built yet (waits on the client's protocol classes)");
            return 1;
        }
    }
}
