// Stand-in for the game's logon and game servers: a console program on 127.0.0.1.
// Usage: GameServer [--port N] [--http N] [--update DIR] [--level N]
using System;
using System.IO;
using System.Threading;

namespace StandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 8600, http = 8700;
            uint level = 1;
            string update = Path.Combine(AppContext.BaseDirectory, "ClientUpdate");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--http") http = int.Parse(args[i + 1]);
                else if (args[i] == "--update") update = args[i + 1];
                else if (args[i] == "--level") level = uint.Parse(args[i + 1]);
            }
            var server = new StandInServer(port, http, update) { NewRoleLevel = level };
            server.Start();
            Console.WriteLine("GameServer on 127.0.0.1:{0}, update files on http://127.0.0.1:{1}/ClientUpdate/", server.Port, server.HttpPort);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
