// Stand-in for the game MOHAA.exe: it only records how it was started, as one line in
// MOHAA.log beside it, so a run can show that CustomSpy sent the player into a server.
using System;
using System.IO;
using System.Reflection;

namespace MOHAA
{
    static class Program
    {
        static void Main(string[] args)
        {
            string line = string.Join(" ", args);
            Console.WriteLine(line);
            // Started by a path with backslashes, the folder shows only once the path is mapped.
            string folder = Path.GetDirectoryName(Path.GetFullPath(Assembly.GetEntryAssembly().Location));
            File.AppendAllText(Path.Combine(folder, "MOHAA.log"), line + Environment.NewLine);
        }
    }
}
