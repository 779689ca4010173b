// Stand-in of the engine's host part: console entry; `Host [workFolder]` (default run/), commands on standard input.
using System;
using System.IO;

namespace Host
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string root = Shell.FindRoot();
            string work = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(root, "run");
            Shell shell = new Shell(root, work);
            string line;
            while (!shell.Quit && (line = Console.ReadLine()) != null)
            {
                string output = shell.Run(line);
                if (output.Length > 0)
                {
                    Console.WriteLine(output);
                }
            }
            if (!shell.Quit)
            {
                shell.Run("quit");
            }
            return 0;
        }
    }
}
