// Stand-in of the game server: console entry; port from the first argument, else from the shipped serverlist.xml test server.
using System;
using System.IO;
using System.Threading;
using System.Xml;

namespace GameServer
{
    public static class Program
    {
        public const int FallbackPort = 30000;

        public static int Main(string[] args)
        {
            int port;
            if (args.Length == 0 || !int.TryParse(args[0], out port))
            {
                port = PortFromServerList();
            }
            World world = new World();
            world.Start(port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        // First port of the first test="1" server in 001_Game/GameWindows4.2.0/Data/config/serverlist.xml,
        // looked up from the working folder and the program's folder upwards.
        public static int PortFromServerList()
        {
            string file = ConfigFile("serverlist.xml");
            if (file != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement server in doc.GetElementsByTagName("server"))
                {
                    int port;
                    if (server.GetAttribute("test") == "1" && int.TryParse(server.GetAttribute("port").Split('|')[0], out port))
                    {
                        return port;
                    }
                }
            }
            return FallbackPort;
        }

        // A file of the client's shipped config folder (001_Game/GameWindows4.2.0/Data/config), looked up from the
        // working folder and the program's folder upwards; null if none.
        public static string ConfigFile(string name)
        {
            string rel = Path.Combine("001_Game", "GameWindows4.2.0", "Data", "config", name);
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    if (File.Exists(Path.Combine(d.FullName, rel)))
                    {
                        return Path.Combine(d.FullName, rel);
                    }
                }
            }
            return null;
        }
    }
}
